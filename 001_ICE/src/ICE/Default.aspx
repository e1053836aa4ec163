<%@ Page Language="C#" AutoEventWireup="true" Inherits="ICE._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>ICE</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
