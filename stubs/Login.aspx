<%-- Stands in for the program's sign-in page: ?id=USER signs USER in, no password. --%>
<%@ Page Language="C#" %>
<% Session["LoginUserId"] = Request.QueryString["id"]; Response.Redirect("Components/ECR_PosKeyMaxAmt.aspx?Sel=ECR_PosKeyMaxAmt"); %>
