<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Admin.master" Inherits="System.Web.Mvc.ViewPage<IList<PELVELIA.Portal.Entities.PortalPage>>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Pages</h2>
    <%= Html.RenderTreeView(Model, p => Html.ActionLink(p.Name, "Design", "PortalPageDesigner", new { id = p.Id }, null).ToString()) %>
</asp:Content>
