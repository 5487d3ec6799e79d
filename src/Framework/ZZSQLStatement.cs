using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// A stored query of ZXUSQLTB: Process reads its columns into oZZQLite; Restrict limits its rows (0 = all).
    /// </summary>
    public class ZZSQLStatement : BLogic
    {
        public string UID_CODE { get; set; } = "";
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; set; } = new ZZQLite();

        public void Process(string usqlCode)
        {
            oZZQLite = new ZZQLite();
            oZZQLite.Restrict = Restrict;
            foreach (VContexts row in Trans.Rows("SELECT TABLE_NAME, COLUMN_NAME FROM ZXUSQLTB WHERE USQL_CODE = @p0 ORDER BY ORDINAL", usqlCode))
            {
                oZZQLite.AttributeMappings.Add(new AttributeMapping { TableName = row["TABLE_NAME"], ColumnName = row["COLUMN_NAME"], Name = row["COLUMN_NAME"] });
            }
        }
    }
}
