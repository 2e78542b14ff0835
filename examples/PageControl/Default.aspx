<%@ Page Language="C#" %>
<%@ Register Assembly="ralmeTo.CustomControl" Namespace="ralmeTo.CustomControl" TagPrefix="ralmeTo" %>
<%-- PageControl example: 95 records, 10 a page; a click on a page link shows the chosen page. --%>
<script runat="server">
    void Page_Init(object sender, EventArgs e)
    {
        Pager.OnPageIndexChanged += Pager_PageIndexChanged;
    }

    void Pager_PageIndexChanged(object sender, ralmeTo.CustomControl.PageEventArgs e)
    {
        Chosen.Text = "Page " + (e.PageIndex + 1) + " of 95 records";
    }
</script>
<html>
<body>
    <form runat="server">
        <ralmeTo:PageControl ID="Pager" runat="server" VirtualItemCount="95" PageSize="10" />
        <p><asp:Label ID="Chosen" runat="server" Text="Page 1 of 95 records" /></p>
    </form>
</body>
</html>
