using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The status fields of the page: read from the request, written back as hidden fields.
    /// </summary>
    public class XStatus : VContexts
    {
        private static readonly string[] Fields = { "ZZLiveBlock", "LOGON_LANG", "ZZEventArgs", "ZZEventStatus", "ZZEventStage",
            "ZZEventOpts", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };

        public void OnInit(HttpContext context)
        {
            foreach (string field in Fields)
            {
                this[field] = context.Request[field];
            }
        }
    }
}
