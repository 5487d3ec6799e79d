using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The quick lookup: its text (Txt_Quick_Lookup) with suggestions from its UGET_CODE query, the
    /// column option and the button that posts RETRIEVE:LOOKUP.
    /// </summary>
    public class WebLookup
    {
        internal const string Name = "Txt_Quick_Lookup";

        public string UGET_CODE { get; set; } = "";
        public string DbName { get; set; } = "";
        public string Text { get; set; } = "";
        public StreamContext Trans { get; set; }
        public WebOption XWebOption { get; set; }

        internal void Render(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"lookup\"><input type=\"text\" name=\"" + Name + "\" id=\"" + Name + "\" value=\""
                + AComponent.Encode(Text) + "\" list=\"" + Name + "_list\">");
            new WebBrowser { UGET_CODE = UGET_CODE }.Render(writer, Name + "_list", Trans);
            if (XWebOption != null)
            {
                XWebOption.Render(writer);
            }
            writer.Write("<button type=\"button\" id=\"btn_LOOKUP\" onclick=\"ZZPost('RETRIEVE:LOOKUP','')\">Lookup</button></div>");
        }
    }
}
