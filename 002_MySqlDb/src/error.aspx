<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>AssetExpert</title><link href="css/site.css" rel="stylesheet" type="text/css" /></head>
<body class="login">
    <div class="loginBox">
        <p class="lblmsgerr">This page can only be opened from within AssetExpert.</p>
        <p><a href="login.aspx">Go to the login page</a></p>
    </div>
</body>
</html>
