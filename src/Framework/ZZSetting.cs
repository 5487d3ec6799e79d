using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// Settings of ZXSETTB: the user's row, else the row for everyone (LOGON_ID ''), else the default.
    /// </summary>
    public class ZZSetting : BLogic
    {
        public bool getBoolean(string setCode, string defaultValue)
        {
            VContexts row = Trans.Rows("SELECT SET_VALUE FROM ZXSETTB WHERE SET_CODE = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC",
                setCode, ZZLOGON_ID).FirstOrDefault();
            return VContexts.IsTrue(row == null ? defaultValue : row.getValue("SET_VALUE"));
        }
    }
}
