<%@ Page Language="C#" %>
<%-- Registration of the copy: the two routes, by hand with an unlock code (ManReg.aspx) or online through the
     vendor's registration service (AutoReg.aspx). Both come back here; the query string (home, ...) is carried on. --%>
<!DOCTYPE html>
<html>
<head>
    <title>AssetExpert - Registration</title>
    <link href="css/site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function Go(page) {
            var q = location.search.replace(/^\?/, '').replace(/(^|&)key=[^&]*/g, ''), key = document.getElementById('txtKey').value;
            location.href = page + '?' + q + (q ? '&' : '') + 'key=' + encodeURIComponent(key);
            return false;
        }
    </script>
</head>
<body>
    <h3>Register AssetExpert</h3>
    <p>CD key <input type="text" id="txtKey" /></p>
    <p><a id="lnkManReg" href="ManReg.aspx" onclick="return Go('ManReg.aspx');">Register with an unlock code</a></p>
    <p><a id="lnkAutoReg" href="AutoReg.aspx" onclick="return Go('AutoReg.aspx');">Register online</a></p>
</body>
</html>
