#!/bin/bash
# Builds and starts the site, drives its pages as a browser posts them, and checks what they answer.
cd "$(dirname "$0")"
u=http://127.0.0.1:8080
t=$(mktemp -d)
setsid ./run.sh > run.log 2>&1 &
trap "kill -- -$!; rm -rf $t" EXIT
for i in $(seq 120); do curl -sf $u/ > /dev/null && break; sleep 1; done
passed=0 failed=0
check() { # NAME TEXT: passes when the last answer holds TEXT
    if grep -qF -- "$2" $t/out; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}
post() { # PAGE FIELD...: posts PAGE back with its hidden fields and the fields given
    fields=$(curl -s $u/$1 | grep -o 'name="__[A-Z]*" id="[^"]*" value="[^"]*"' | sed 's/name="\([^"]*\)".*value="/--form-string \1=/; s/"$//')
    curl -s $fields "${@:2}" $u/$1 > $t/out
}
read_picture() { post GeneratorAndReadQRCode.aspx -F fuImageQRCode=@$1 -F btnReadQRCode=Read; }

post Default.aspx -F "txtCode=hello world" -F btnGenerate=Generate
check "Default generates a PNG" 'src="data:image/png;base64,'
sed -n 's/.*data:image\/png;base64,\([^"]*\)".*/\1/p' $t/out | base64 -d > $t/qr.png
read_picture $t/qr.png
check "the PNG reads back" "QR Code :  hello world"

post GeneratorAndReadQRCode.aspx -F txtCode=page2 -F btnGenerator=Generate
check "Generate shows its JPEG" 'src="Uploads/Images/page2.jpg"'
curl -sf $u/Uploads/Images/page2.jpg -o $t/page2.jpg
read_picture $t/page2.jpg
check "the JPEG reads back" "QR Code :  page2"
echo iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg== | base64 -d > $t/blank.png
read_picture $t/blank.png
check "a picture with no QR code" "Chưa có mã QRCode!!!"

post Default.aspx -F txtCode=saved -F btnSaveQRCode="Save QR"
check "Save links its JPEG" '<a href="/Uploads/Images/saved.jpg">'
{ curl -sf $u/Uploads/Images/saved.jpg > /dev/null && echo served; } > $t/out
check "the saved JPEG is served" served
post Default.aspx -F txtCode=saved -F btnDecode="Decode QR"
check "Decode reads the saved code" "QR Code :  saved"
post Default.aspx -F txtCode=never-saved -F btnDecode="Decode QR"
check "Decode of a text never saved" "Chưa có mã QRCode!!!"
post Default.aspx -F txtCode=../x -F btnSaveQRCode="Save QR"
post GeneratorAndReadQRCode.aspx -F txtCode=../x -F btnGenerator=Generate
{ [ -e src/Uploads/x.jpg ] || echo kept; } > $t/out
check "texts that leave Uploads/Images save nothing" kept

curl -sf $u/Camera.aspx > $t/out
check "Camera has its video" '<video id="video"'
check "Camera asks for the camera" "getUserMedia({ video: true })"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
