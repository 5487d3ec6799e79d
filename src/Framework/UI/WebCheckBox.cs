/*
 * A check box whose input posts YES; it is drawn checked when Text reads true to VContexts.IsTrue,
 * and when not editable its clicks are cancelled so the state cannot change.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A check box that posts YES when checked.
    /// </summary>
    public class WebCheckBox : AComponent
    {
        protected override string InputType
        {
            get { return "checkbox"; }
        }

        protected override string Value
        {
            get { return "YES"; }
        }

        protected override string Attributes(bool editable)
        {
            return (VContexts.IsTrue(Text) ? " checked" : "") + (editable ? "" : " onclick=\"return false\"");
        }
    }
}
