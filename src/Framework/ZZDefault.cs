using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// A screen's default values (ZXDEFTB).
    /// </summary>
    public class ZZDefault : BLogic
    {
        public string UID_CODE { get; set; } = "";

        /// <summary>The stored default of the column, else the value given.</summary>
        public string getDefault(string columnName, string value)
        {
            VContexts row = Trans.Rows("SELECT DEF_VALUE FROM ZXDEFTB WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, columnName)
                .FirstOrDefault();
            return row == null ? value : row.getValue("DEF_VALUE");
        }
    }
}
