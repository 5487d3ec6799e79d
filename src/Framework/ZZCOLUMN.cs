using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// A column's facts from the database's own catalog: PK_COLUMN_BIT is set when it is part of the key.
    /// </summary>
    public class ZZCOLUMN : BLogic
    {
        public bool PK_COLUMN_BIT { get; set; }

        public void getDefault(string tableName, string columnName)
        {
            PK_COLUMN_BIT = Trans.Rows("SELECT 1 FROM pragma_table_info(@p0) WHERE name = @p1 AND pk > 0", tableName, columnName).Count > 0;
        }
    }
}
