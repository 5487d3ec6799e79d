/*
 * Writes an HTML datalist whose options come from the stored query UGET_CODE: ZZSQLStatement
 * builds the SQL, QueryRows reads it row by row. Each option's value is the active column and its
 * label the other columns joined by spaces.
 */
using System.Collections.Generic;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A choice list: the values of ACTIVE_FIELD (else the first column) of its UGET_CODE query,
    /// labelled with the query's other columns.
    /// </summary>
    public class WebBrowser
    {
        public string UGET_CODE { get; set; } = "";
        public string Data_Viewer { get; set; } = "";
        public string ACTIVE_FIELD { get; set; } = "";

        internal void Render(HtmlTextWriter writer, string id, StreamContext trans)
        {
            ZZSQLStatement query = new ZZSQLStatement();
            query.Trans = trans;
            query.Process(UGET_CODE);
            query.oZZQLite.Make();
            List<AttributeMapping> columns = query.oZZQLite.AttributeMappings;
            // FindIndex gives -1 when no column matches ACTIVE_FIELD as "TABLE.COLUMN"; Max turns
            // that into 0, the first column.
            int active = System.Math.Max(0, columns.FindIndex(m => m.TableName + "." + m.ColumnName == ACTIVE_FIELD));
            QueryRows rows = new QueryRows(trans);
            rows.CommandText = query.oZZQLite.SQLStatement;
            rows.Open();
            writer.Write("<datalist id=\"" + AComponent.Encode(id) + "\">");
            for (; !rows.EOF; rows.MoveNext())
            {
                List<string> label = new List<string>();
                for (int i = 0; i < columns.Count; i++)
                {
                    // Example: with three columns and active = 1, the value is rows[1] and the
                    // label is rows[0] and rows[2] separated by a space.
                    if (i != active)
                    {
                        label.Add(System.Convert.ToString(rows[i]));
                    }
                }
                writer.Write("<option value=\"" + AComponent.Encode(rows[active]) + "\">" + AComponent.Encode(string.Join(" ", label)) + "</option>");
            }
            rows.Close();
            writer.Write("</datalist>");
        }
    }
}
