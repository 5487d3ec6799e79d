using System.Collections.Generic;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// Toolbar buttons (rows of ZXBTNTB): a button shows when the view status is in its
    /// VIEW_STATUS_CODE and its DATA_STATUS_CODE is empty or the record's; it posts its EVENT_ARGS
    /// and EVENT_STATUS.
    /// </summary>
    public class WebBTNS
    {
        public List<VContexts> Buttons { get; set; } = new List<VContexts>();
        public string DATA_STATUS_CODE { get; set; } = "";

        internal void Render(HtmlTextWriter writer, string viewStatus)
        {
            writer.Write("<div class=\"toolbar\">");
            foreach (VContexts button in Buttons)
            {
                if (AComponent.InStatus(button["VIEW_STATUS_CODE"], viewStatus)
                    && (button["DATA_STATUS_CODE"] == "" || button["DATA_STATUS_CODE"] == DATA_STATUS_CODE))
                {
                    writer.Write("<button type=\"button\" id=\"btn_" + AComponent.Encode(button["BTN_CODE"]) + "\" onclick=\"ZZPost('"
                        + AComponent.Encode(button["EVENT_ARGS"]) + "','" + AComponent.Encode(button["EVENT_STATUS"]) + "')\">"
                        + AComponent.Encode(button["CAPTION"]) + "</button>");
                }
            }
            writer.Write("</div>");
        }
    }
}
