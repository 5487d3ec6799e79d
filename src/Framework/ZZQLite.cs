using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    /// <summary>
    /// Builds the SELECT of a stored query's columns with where clauses; the values go as parameters.
    /// </summary>
    public class ZZQLite
    {
        private Condition _Where;

        public List<AttributeMapping> AttributeMappings { get; } = new List<AttributeMapping>();
        public int Restrict { get; set; }
        public Statement SQLStatement { get; private set; }

        private Condition Where
        {
            get { return _Where ?? (_Where = new Condition(AttributeMappings)); }
        }

        /// <summary>
        /// A column (mode "") or any column of a ';' list (mode ZZLOOKUP_ANY_COLUMN) contains the value;
        /// nothing when fields or value is empty.
        /// </summary>
        public void AddXWhereClause(string mode, string fields, string value)
        {
            if (Dot.StreamObject.Util.IsNullOrEmpty(fields) || Dot.StreamObject.Util.IsNullOrEmpty(value))
            {
                return;
            }
            if (mode == "ZZLOOKUP_ANY_COLUMN")
            {
                foreach (string field in fields.Split(';'))
                {
                    Where.NewCondition().Expression(field, value);
                }
            }
            else
            {
                Where.Expression(fields, value);
            }
        }

        /// <summary>Makes SQLStatement, ordered by the first column.</summary>
        public void Make()
        {
            SQLStatement = Statement.Select(Where, AttributeMappings[0].TableName + "." + AttributeMappings[0].ColumnName, Restrict);
        }
    }
}
