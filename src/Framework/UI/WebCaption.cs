using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// Text shown on the form; it does not post back.
    /// </summary>
    public class WebCaption : AComponent
    {
        public override void Render(HtmlTextWriter writer, string viewStatus, StreamContext trans)
        {
            writer.Write("<span id=\"" + Encode(Name) + "\">" + Encode(Text) + "</span>");
        }
    }
}
