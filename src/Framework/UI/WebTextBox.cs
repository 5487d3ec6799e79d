/*
 * A text box that, with a Browser set, adds a list attribute and writes the browser's datalist
 * under the id Name_list so the input offers those choices.
 */
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A text box; with a Browser it offers the browser's choices while editable.
    /// </summary>
    public class WebTextBox : AComponent
    {
        public WebBrowser Browser { get; set; }
        public string UGET_CODE { get; set; } = "";

        protected override string Attributes(bool editable)
        {
            return Browser != null && editable ? " list=\"" + Encode(Name) + "_list\"" : "";
        }

        public override void Render(HtmlTextWriter writer, string viewStatus, StreamContext trans)
        {
            base.Render(writer, viewStatus, trans);
            // The datalist query runs only when the box is not hidden and the view status is in
            // its STATUS_CODE.
            if (Browser != null && !IsHidden && InStatus(STATUS_CODE, viewStatus))
            {
                Browser.Render(writer, Name + "_list", trans);
            }
        }
    }
}
