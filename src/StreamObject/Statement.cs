using System.Collections.Generic;
using System.Linq;

namespace Dot.StreamObject
{
    /// <summary>
    /// A SQL statement and the values of its parameters @p0, @p1, ...
    /// </summary>
    public class Statement
    {
        public string Text { get; set; }
        public List<object> Values { get; } = new List<object>();

        public Statement(string text, params object[] values)
        {
            Text = text;
            Values.AddRange(values);
        }

        /// <summary>Adds a value and returns its parameter name.</summary>
        internal string Add(object value)
        {
            Values.Add(value);
            return "@p" + (Values.Count - 1);
        }

        /// <summary>SELECT of the condition's columns from the first column's table.</summary>
        internal static Statement Select(Condition where, string orderBy, int top)
        {
            Statement statement = new Statement("");
            string sql = where.ToSql(statement);
            statement.Text = "SELECT " + string.Join(", ", where.Columns.Select(m => m.TableName + "." + m.ColumnName))
                + " FROM " + where.Columns[0].TableName
                + (sql == "" ? "" : " WHERE " + sql)
                + (orderBy == "" ? "" : " ORDER BY " + orderBy)
                + (top > 0 ? " LIMIT " + top : "");
            return statement;
        }
    }
}
