<%@ Page Language="C#" CodeFile="Camera.aspx.cs" Inherits="Camera" %>
<!DOCTYPE html>
<html>
<body>
<video id="video" autoplay></video>
<script>
navigator.mediaDevices.getUserMedia({ video: true }).then(function (stream) {
    document.getElementById("video").srcObject = stream;
});
</script>
</body>
</html>
