<%@ Page Language="C#" CodeFile="ECR_PosKeyMaxAmt.aspx.cs" Inherits="ECR_PosKeyMaxAmt" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dx" %>
<html>
<head><meta charset="utf-8" /></head>
<body>
<form runat="server">
<dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1" OnCellEditorInitialize="ASPxGridView1_CellEditorInitialize"
        OnHtmlDataCellPrepared="ASPxGridView1_HtmlDataCellPrepared" OnRowValidating="ASPxGridView1_RowValidating">
    <Columns>
        <dx:GridViewDataColumn FieldName="ECR_NO" />
        <dx:GridViewDataColumn FieldName="ECR_OPER"><DataItemTemplate><dx:ASPxLabel ID="labECR_OPER" runat="server" /></DataItemTemplate></dx:GridViewDataColumn>
        <dx:GridViewDataColumn FieldName="ECR_FLOOR"><DataItemTemplate><dx:ASPxLabel ID="labECR_FLOOR" runat="server" /></DataItemTemplate></dx:GridViewDataColumn>
        <dx:GridViewDataColumn FieldName="ECR_MEMO"><DataItemTemplate><dx:ASPxLabel ID="labECR_MEMO" runat="server" /></DataItemTemplate></dx:GridViewDataColumn>
        <dx:GridViewDataColumn FieldName="VNDRNO"><DataItemTemplate><dx:ASPxLabel ID="labVNDRNO" runat="server" /></DataItemTemplate></dx:GridViewDataColumn>
        <dx:GridViewDataColumn FieldName="VNDRNAME"><DataItemTemplate><dx:ASPxLabel ID="labVNDRNAME" runat="server" /></DataItemTemplate></dx:GridViewDataColumn>
        <dx:GridViewDataColumn FieldName="VNDRNO_SUB"><DataItemTemplate><dx:ASPxLabel ID="labVNDRNO_SUB" runat="server" /></DataItemTemplate></dx:GridViewDataColumn>
        <dx:GridViewDataColumn FieldName="SUBNAME"><DataItemTemplate><dx:ASPxLabel ID="labSUBNAME" runat="server" /></DataItemTemplate></dx:GridViewDataColumn>
        <dx:GridViewDataColumn FieldName="AMOUNT" />
    </Columns>
</dx:ASPxGridView>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:POS %>" ProviderName="<%$ ConnectionStrings:POS.ProviderName %>"
        SelectCommand="SELECT ECR_NO, AMOUNT FROM POS_KEYMAXAMT ORDER BY ECR_NO" UpdateCommand="UPDATE POS_KEYMAXAMT SET AMOUNT=@AMOUNT WHERE ECR_NO=@ECR_NO" />
</form>
</body>
</html>
