/*
 * Runs parameterized queries against the "POS" connection string and turns the results into either
 * a row count or a filled record. GetData binds each value in argument order as @p0, @p1 and so
 * on, so the SQL placeholders must follow that same order. GetPOS_ecrdat copies the columns of the
 * first matching row into the record's public fields by matching field names. It trims text and
 * maps null or DBNull to an empty string.
 */
using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using moduleENtities;

namespace mainlib
{
    public class mainfunc
    {
        DataView GetData(string sql, params string[] values)
        {
            ConnectionStringSettings _pos = ConfigurationManager.ConnectionStrings["POS"];
            SqlDataSource _source = new SqlDataSource(_pos.ProviderName, _pos.ConnectionString, sql) { CancelSelectOnNullParameter = false };
            foreach (string _value in values)
            {
                _source.SelectParameters.Add("p" + _source.SelectParameters.Count, _value);
            }
            return (DataView)_source.Select(DataSourceSelectArguments.Empty);
        }

        public int CheckUserMenu(string userId, string menuId)
        {
            return GetData("SELECT * FROM USERMENU WHERE USERID=@p0 AND MENUID=@p1", userId, menuId).Count;
        }

        public dblib.cPOS_ecrdat GetPOS_ecrdat(string ecrNo)
        {
            dblib.cPOS_ecrdat _POS_ecrdat = new dblib.cPOS_ecrdat();
            DataView _view = GetData("SELECT * FROM POS_ECRDAT WHERE ECR_NO=@p0", ecrNo);
            foreach (FieldInfo _field in typeof(dblib.cPOS_ecrdat).GetFields())
            {
                // With no matching row, every field becomes an empty string. A field with no
                // column of the same name makes the row indexer throw.
                _field.SetValue(_POS_ecrdat, ISDBNULLT(_view.Count > 0 ? _view[0][_field.Name] : null));
            }
            return _POS_ecrdat;
        }

        public string ISDBNULLT(object value)
        {
            return (value == null || value == DBNull.Value) ? "" : value.ToString().Trim();
        }
    }
}
