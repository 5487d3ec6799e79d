using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// The custom data fields of a screen (ZXCDFTB), one VContexts a field, by ORDINAL.
    /// </summary>
    public class ZZCDF : BLogic
    {
        public string UID_CODE { get; set; } = "";
        public List<VContexts> ZZCDFS { get; set; } = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = Trans.Rows("SELECT * FROM ZXCDFTB WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }
}
