/*
 * Renders a form control as one HTML input element. Render tests the view status against the
 * control's comma list through InStatus to decide editability, and uses hidden in place of the
 * virtual InputType when the control is hidden. Every text it writes passes through Encode, and
 * subclasses change the posted value and add attributes through the virtual Value and Attributes
 * members. WebBTNS uses InStatus and Encode as well.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A control of a form: editable when the view status is in its STATUS_CODE (a ',' list),
    /// hidden when that is HIDDEN, read-only otherwise; its value posts back under its Name.
    /// </summary>
    public abstract class AComponent
    {
        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public string Text { get; set; } = "";
        public string OnBlurEvents { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public int COLSPAN { get; set; }
        public int ROWSPAN { get; set; }
        public int Index { get; set; }
        public bool Compulsory { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }
        /// <summary>The name of the control this one depends on (ZXDEPTB).</summary>
        internal string DEPEND_NAME = "";

        /// <summary>
        /// Compares the whole STATUS_CODE, so a list such as "HIDDEN,NEW" does not count as hidden.
        /// </summary>
        public bool IsHidden
        {
            get { return STATUS_CODE == "HIDDEN"; }
        }

        protected virtual string InputType
        {
            get { return "text"; }
        }

        protected virtual string Value
        {
            get { return Text; }
        }

        /// <summary>More attributes of the input.</summary>
        protected virtual string Attributes(bool editable)
        {
            return "";
        }

        public virtual void Render(HtmlTextWriter writer, string viewStatus, StreamContext trans)
        {
            bool editable = InStatus(STATUS_CODE, viewStatus);
            // The maxlength attribute is written only when Length is positive, and onblur only on
            // editable inputs.
            writer.Write("<input type=\"" + (IsHidden ? "hidden" : InputType) + "\" name=\"" + Encode(Name) + "\" id=\"" + Encode(Name)
                + "\" value=\"" + Encode(Value) + "\"" + (Length > 0 ? " maxlength=\"" + Length + "\"" : "")
                + (editable ? "" : " readonly") + (editable && OnBlurEvents != "" ? " onblur=\"" + Encode(OnBlurEvents) + "\"" : "")
                + (DEPEND_NAME != "" ? " data-depend=\"" + Encode(DEPEND_NAME) + "\"" : "") + Attributes(editable) + ">");
        }

        internal static bool InStatus(string codes, string status)
        {
            // Wrapping both sides in commas matches whole entries only: codes "NEW,EDIT" with
            // status "EDIT" finds ",EDIT," and is true, while status "ED" finds no ",ED," and is
            // false.
            return ("," + codes + ",").Contains("," + status + ",");
        }

        internal static string Encode(object text)
        {
            // Convert.ToString turns null into "", and the encoding escapes quotes so the text can
            // sit inside the double-quoted attributes.
            return HttpUtility.HtmlEncode(System.Convert.ToString(text));
        }
    }
}
