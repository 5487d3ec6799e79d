/*
 * Builds parameterized where clauses. Terms and their values are collected in step, and ToSql
 * numbers the values through a Statement in render order, appending an OR group of sub-conditions.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dot.StreamObject
{
    /// <summary>
    /// A where clause: its terms are ANDed; its sub-conditions are ORed together and ANDed with the terms.
    /// A column that the entity or query does not map, or an empty one, adds nothing.
    /// </summary>
    public class Condition
    {
        internal readonly List<AttributeMapping> Columns;
        private readonly List<string> _Terms = new List<string>();
        private readonly List<object> _Values = new List<object>();
        private readonly List<Condition> _Conditions = new List<Condition>();

        internal Condition(List<AttributeMapping> columns)
        {
            Columns = columns;
        }

        public Condition NewCondition()
        {
            Condition condition = new Condition(Columns);
            _Conditions.Add(condition);
            return condition;
        }

        public void Equals(string column, object value)
        {
            Add(column, " = {0}", value);
        }

        public void GreaterThan(string column, object value)
        {
            Add(column, " > {0}", value);
        }

        public void LessThan(string column, object value)
        {
            Add(column, " < {0}", value);
        }

        /// <summary>The column contains the text.</summary>
        public void Expression(string column, string text)
        {
            // Backslashes are escaped first so that the escapes added for % and _ are not doubled;
            // "50%_a" becomes the pattern "%50\%\_a%".
            string escaped = (text ?? "").Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
            Add(column, " LIKE {0} ESCAPE '\\'", "%" + escaped + "%");
        }

        private void Add(string column, string term, object value)
        {
            // An unresolved column adds neither a term nor a value, which keeps _Terms and _Values
            // at the same index.
            string name = Resolve(column);
            if (name != null)
            {
                _Terms.Add(name + term);
                _Values.Add(value);
            }
        }

        /// <summary>TABLE.COLUMN of a mapped COLUMN or TABLE.COLUMN, else null.</summary>
        internal string Resolve(string column)
        {
            // Matches a bare column name or TABLE.COLUMN; the first mapping found wins, so a bare
            // name shared by two tables resolves to the earlier one.
            AttributeMapping mapping = Columns.Find(m => m.ColumnName == column || m.TableName + "." + m.ColumnName == column);
            return mapping == null || Util.IsNullOrEmpty(column) ? null : mapping.TableName + "." + mapping.ColumnName;
        }

        internal string ToSql(Statement statement)
        {
            List<string> parts = new List<string>();
            for (int i = 0; i < _Terms.Count; i++)
            {
                // statement.Add appends the value and returns its name, so "T.A = {0}" becomes
                // "T.A = @p0", with numbering that continues after any values already in the
                // statement.
                parts.Add(string.Format(_Terms[i], statement.Add(_Values[i])));
            }
            // Sub-conditions render after this condition's own terms, and empty ones are dropped,
            // so "(())" is never emitted; terms X with alternatives Y and Z give "X AND ((Y) OR
            // (Z))".
            List<string> alternatives = _Conditions.Select(c => c.ToSql(statement)).Where(s => s != "").ToList();
            if (alternatives.Count > 0)
            {
                parts.Add("((" + string.Join(") OR (", alternatives) + "))");
            }
            // With no terms and no alternatives this returns "", which Statement.Select treats as
            // having no WHERE.
            return string.Join(" AND ", parts);
        }
    }
}
