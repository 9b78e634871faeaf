/*
 * An ASP.NET page for editing the upper-limit amount (AMOUNT) for each register in a DevExpress
 * grid. On the first request it checks the session user's menu rights and redirects if access is
 * denied. While the grid renders, each row's ECR_NO cell loads that register's record into a
 * shared field, and the row's label cells then copy their text from that record. The same
 * descriptive columns are locked in edit forms, and row validation rejects an AMOUNT that is
 * empty, non-integer or negative before the row is saved.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

using ASP;
using DevExpress.Web.ASPxEditors;
using System.Collections.Generic;
using DevExpress.Web.ASPxGridView;
using mainlib;
using moduleENtities;
using DevExpress.Web.Data;

public partial class ECR_PosKeyMaxAmt : System.Web.UI.Page
{
    int CONST_FAILURE = 1;
    int CONST_SUCCEED;

    /// <summary>
    /// Holds the record loaded by the most recent ECR_NO cell. Label cells read it, so a row shows
    /// correct values only if its ECR_NO cell is prepared before its other columns.
    /// </summary>
    dblib.cPOS_ecrdat _POS_ecrdat = new dblib.cPOS_ecrdat();


    #region FindControl
    //尋找GridView內部Control
    public T FindControl<T>(string id)
    where T : Control
    {
        return FindControl<T>(Page, id);
    }

    /// <summary>
    /// Depth-first search for the first control of type T whose ID matches case-insensitively;
    /// returns null if none matches. A T with a different ID is skipped without searching its
    /// children, and only controls of other types are descended into.
    /// </summary>
    public static T FindControl<T>(Control startingControl, string id)
    where T : Control
    {
        T found = default(T);

        int controlCount = startingControl.Controls.Count;

        if (controlCount > 0)
        {
            for (int i = 0; i < controlCount; i++)
            {
                Control activeControl = startingControl.Controls[i];
                if (activeControl is T)
                {
                    found = startingControl.Controls[i] as T;

                    if (string.Compare(id, found.ID, true) == 0)
                    {
                        break;
                    }
                    // Resets found so that a type match with the wrong ID is not returned if the
                    // loop ends without a match.
                    found = null;
                }
                else
                {
                    found = FindControl<T>(activeControl, id);

                    if (found != null)
                        break;
                }
            }
        }
        return found;
    }
    #endregion

    public void showAlert(string mesg)
    {
        // The message is JavaScript-encoded so quotes or line breaks cannot break the alert
        // script. The fixed "ALERT" key allows one such script per response.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "ALERT", "alert('" + HttpUtility.JavaScriptStringEncode(mesg) + "');", true);
    }
    #region 顯示預設
    protected void Page_Load(object sender, EventArgs e)
    {
        mainfunc _funcpage = new mainfunc();

        if (Page.IsPostBack == false)
        {
            // A result of 0 means the user lacks access to this menu entry. A missing LoginUserId
            // becomes an empty string. Postbacks skip this check.
            if (_funcpage.CheckUserMenu(Convert.ToString(Session["LoginUserId"]), Request.QueryString["Sel"]) == 0)
            {
                Response.Redirect("MainPage.aspx?Sel=ECR_PosKeyMaxAmt");
            }
        }
    }



    #endregion

    #region Gridview設定
    protected void ASPxGridView1_CellEditorInitialize(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewEditorEventArgs e)
    {
        string _colName = e.Column.FieldName;


        // These columns only display register data filled in by HtmlDataCellPrepared, so their
        // editors are locked and greyed.
        if (_colName == "ECR_NO" || _colName == "ECR_OPER" || _colName == "ECR_FLOOR" || _colName == "ECR_MEMO" || _colName == "VNDRNO" || _colName == "VNDRNAME" || _colName == "VNDRNO_SUB" || _colName == "SUBNAME")
        {
            e.Editor.ReadOnly = true;
            e.Editor.BackColor = System.Drawing.Color.LightGray;
        }
    }

    protected void ASPxGridView1_HtmlDataCellPrepared(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewTableDataCellEventArgs e)
    {
        mainfunc _funcpage = new mainfunc();


        // If the grid cannot be found by ID, no label text is filled.
        ASPxGridView gridView = FindControl<ASPxGridView>("ASPxGridView1");

       

        if (gridView != null)
        {
            if (e.DataColumn.FieldName == "ECR_NO")
            {
                // Refreshes the shared record for the current row. Each ECR_NO cell makes a new
                // lookup call.
                _POS_ecrdat = _funcpage.GetPOS_ecrdat(e.CellValue.ToString());
            }

            if (e.DataColumn.FieldName == "ECR_OPER")
            {
                ASPxLabel _ECR_OPER = gridView.FindRowCellTemplateControl(e.VisibleIndex, e.DataColumn, "labECR_OPER") as ASPxLabel;
                _ECR_OPER.Text = _POS_ecrdat.ECR_OPER;
            }


            if (e.DataColumn.FieldName == "ECR_FLOOR")
            {
                ASPxLabel _ECR_FLOOR = gridView.FindRowCellTemplateControl(e.VisibleIndex, e.DataColumn, "labECR_FLOOR") as ASPxLabel;
                _ECR_FLOOR.Text = _POS_ecrdat.ECR_FLOOR;
            }

            if (e.DataColumn.FieldName == "ECR_MEMO")
            {
                ASPxLabel _ECR_MEMO = gridView.FindRowCellTemplateControl(e.VisibleIndex, e.DataColumn, "labECR_MEMO") as ASPxLabel;
                _ECR_MEMO.Text = _POS_ecrdat.ECR_MEMO;
            }

            if (e.DataColumn.FieldName == "VNDRNO")
            {
                ASPxLabel _VNDRNO = gridView.FindRowCellTemplateControl(e.VisibleIndex, e.DataColumn, "labVNDRNO") as ASPxLabel;
                _VNDRNO.Text = _POS_ecrdat.VNDRNO;
            }

            if (e.DataColumn.FieldName == "VNDRNAME")
            {
                ASPxLabel _VNDRNAME = gridView.FindRowCellTemplateControl(e.VisibleIndex, e.DataColumn, "labVNDRNAME") as ASPxLabel;
                _VNDRNAME.Text = _POS_ecrdat.VNDRNAME;
            }


            if (e.DataColumn.FieldName == "VNDRNO_SUB")
            {
                ASPxLabel _VNDRNO_SUB = gridView.FindRowCellTemplateControl(e.VisibleIndex, e.DataColumn, "labVNDRNO_SUB") as ASPxLabel;
                _VNDRNO_SUB.Text = _POS_ecrdat.VNDRNO_SUB;
            }

            if (e.DataColumn.FieldName == "SUBNAME")
            {
                ASPxLabel _SUBNAME = gridView.FindRowCellTemplateControl(e.VisibleIndex, e.DataColumn, "labSUBNAME") as ASPxLabel;
                _SUBNAME.Text = _POS_ecrdat.SUBNAME;
            }
        }
    }


    protected void ASPxGridView1_RowValidating(object sender, ASPxDataValidationEventArgs e)
    {

        mainfunc _funcpage = new mainfunc();
        Boolean _isError = false;
        string _errorMemo = "";

        // An empty value fails as required, and the numeric checks below are skipped.
        if(_funcpage.ISDBNULLT(e.NewValues["AMOUNT"]).Length ==0){
            AddError(e.Errors, ASPxGridView1.Columns["AMOUNT"], "請輸入上限金額");
            _errorMemo = _errorMemo + "(上限金額)";
            _isError = true;
        } else {

            try
            {
                // Non-integer input throws and is caught below. For example, "12.5" or a value
                // beyond Int32 range becomes a column error, while "-3" parses and fails the
                // negative check.
                int _amount = Convert.ToInt32(_funcpage.ISDBNULLT (e.NewValues["AMOUNT"]));
                if (_amount < 0)
                {
                    AddError(e.Errors, ASPxGridView1.Columns["AMOUNT"], "上限金額不可以<0");
                    _errorMemo = _errorMemo + "(上限金額)";
                    _isError = true;
                }

            }
            catch (Exception err)
            {
                // The whole exception text, including the stack trace, becomes the column error
                // shown to the user.
                AddError(e.Errors, ASPxGridView1.Columns["AMOUNT"], err.ToString());
                _errorMemo = _errorMemo + "(上限金額)";
                _isError = true;
            }
        }



        // The row error tells an insert failure from an edit failure, followed by the names of the
        // failing fields.
        if (_isError == true)
        {
            if (ASPxGridView1.IsNewRowEditing == true)
            {
                e.RowError = "新增錯誤" + _errorMemo;
            }
            else
            {
                e.RowError = "修改錯誤" + _errorMemo;
            }
        }
    }

    void AddError(Dictionary<GridViewColumn, string> errors, GridViewColumn column, string errorText)
    {
        // Only the first error recorded for a column is kept, so later messages for the same
        // column are dropped.
        if (errors.ContainsKey(column)) return;
        errors[column] = errorText;
    }
    #endregion
}
