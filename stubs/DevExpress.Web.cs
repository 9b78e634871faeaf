// Stands in for DevExpress's ASP.NET controls, over a System.Web GridView.
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxEditors
{
    public class ASPxLabel : Label
    {
    }
}

namespace DevExpress.Web.Data
{
    public class ASPxDataValidationEventArgs : EventArgs
    {
        public IDictionary NewValues;
        public Dictionary<ASPxGridView.GridViewColumn, string> Errors = new Dictionary<ASPxGridView.GridViewColumn, string>();
        public string RowError;
    }
}

namespace DevExpress.Web.ASPxGridView
{
    using DevExpress.Web.Data;

    public class GridViewColumn
    {
        public string FieldName { get; set; }

        public ITemplate DataItemTemplate { get; set; }
    }

    public class GridViewDataColumn : GridViewColumn
    {
    }

    public class GridViewColumnCollection : List<GridViewColumn>
    {
        public GridViewColumn this[string fieldName]
        {
            get { return Find(c => c.FieldName == fieldName); }
        }
    }

    public class ASPxGridViewEditorEventArgs : EventArgs
    {
        public GridViewColumn Column;
        public TextBox Editor;
    }

    public class ASPxGridViewTableDataCellEventArgs : EventArgs
    {
        public GridViewColumn DataColumn;
        public object CellValue;
        public int VisibleIndex;
    }

    [ParseChildren(true)]
    public class ASPxGridView : WebControl, INamingContainer
    {
        GridView _grid = new GridView { AutoGenerateColumns = false, AutoGenerateEditButton = true };
        Dictionary<int, GridViewRow> _rows = new Dictionary<int, GridViewRow>();

        public event EventHandler<ASPxGridViewEditorEventArgs> CellEditorInitialize;
        public event EventHandler<ASPxGridViewTableDataCellEventArgs> HtmlDataCellPrepared;
        public event EventHandler<ASPxDataValidationEventArgs> RowValidating;

        public GridViewColumnCollection Columns { get; } = new GridViewColumnCollection();

        public string DataSourceID { get; set; }

        /// <summary>
        /// This property is never set, so in this stub it is always false, unlike DevExpress, where
        /// it is true while a new row is being edited.
        /// </summary>
        public bool IsNewRowEditing { get; }

        /// <summary>
        /// The column argument is ignored and the whole row is searched, unlike DevExpress, which
        /// looks only inside that column's cell template.
        /// </summary>
        public Control FindRowCellTemplateControl(int visibleIndex, GridViewColumn column, string id)
        {
            return _rows[visibleIndex].FindControl(id);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            _grid.DataSourceID = DataSourceID;
            foreach (GridViewColumn column in Columns)
                _grid.Columns.Add(column.DataItemTemplate == null ? new BoundField { DataField = column.FieldName, HeaderText = column.FieldName }
                    : (DataControlField)new TemplateField { ItemTemplate = column.DataItemTemplate, HeaderText = column.FieldName });
            _grid.RowDataBound += GridRowDataBound;
            _grid.RowUpdating += GridRowUpdating;
            Controls.Add(_grid);
        }

        void GridRowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType != DataControlRowType.DataRow)
                return;
            _rows[e.Row.RowIndex] = e.Row;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (e.Row.RowIndex == _grid.EditIndex && Columns[i].DataItemTemplate == null)
                    CellEditorInitialize?.Invoke(this, new ASPxGridViewEditorEventArgs { Column = Columns[i], Editor = (TextBox)e.Row.Cells[i + 1].Controls[0] });
                PropertyDescriptor field = TypeDescriptor.GetProperties(e.Row.DataItem).Find(Columns[i].FieldName, true);
                HtmlDataCellPrepared?.Invoke(this, new ASPxGridViewTableDataCellEventArgs { DataColumn = Columns[i], CellValue = field?.GetValue(e.Row.DataItem), VisibleIndex = e.Row.RowIndex });
            }
        }

        void GridRowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            ASPxDataValidationEventArgs args = new ASPxDataValidationEventArgs { NewValues = e.NewValues };
            RowValidating?.Invoke(this, args);
            e.Cancel = args.Errors.Count > 0 || args.RowError != null;
            if (e.Cancel)
                Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(args.RowError + " " + string.Join(" ", args.Errors.Values))));
        }
    }
}
