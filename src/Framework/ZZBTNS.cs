using System.Collections.Generic;
using System.Linq;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
    /// <summary>
    /// Loads the buttons of the button sets named in BTNS_CODE (';' list) from ZXBTNTB, of class
    /// BTN_CLASS_CODE when one is given, with their captions; BTNS is null when there are none.
    /// </summary>
    public class ZZBTNS : BLogic
    {
        public string BTNS_CODE { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string BTN_CLASS_CODE { get; set; } = "";
        public string DATA_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public WebBTNS BTNS { get; set; }

        public void Process()
        {
            string[] codes = BTNS_CODE.Split(';');
            List<object> values = new List<object> { BTN_CLASS_CODE, UID_CODE };
            values.AddRange(codes);
            WebBTNS buttons = new WebBTNS();
            buttons.DATA_STATUS_CODE = DATA_STATUS_CODE;
            buttons.Buttons = Trans.Rows("SELECT B.*, COALESCE(C.CAPTION, B.LABEL_ID) AS CAPTION FROM ZXBTNTB B"
                + " LEFT JOIN ZXCAPTB C ON C.UID_CODE = @p1 AND C.LABEL_ID = B.LABEL_ID"
                + " WHERE B.BTNS_CODE IN (" + string.Join(", ", codes.Select((code, i) => "@p" + (i + 2))) + ")"
                + " AND (@p0 = '' OR B.BTN_CLASS_CODE = @p0) ORDER BY B.ORDINAL", values.ToArray());
            BTNS = buttons.Buttons.Count > 0 ? buttons : null;
        }
    }
}
