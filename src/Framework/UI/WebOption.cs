/*
 * Renders a named choice list from value and caption pairs added through Add, either as a select
 * or, when STATUS_CODE is HIDDEN, as one hidden field. Text holds the value to select;
 * Window.OnInit fills it from the posted field, so the choice survives a postback.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A select of options; when its STATUS_CODE is HIDDEN it is not shown and posts its first option.
    /// </summary>
    public class WebOption
    {
        /// <summary>
        /// Kept in Add order, which is the order shown; duplicate values are kept.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _Options = new List<KeyValuePair<string, string>>();

        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";

        public void Add(string value, string caption)
        {
            _Options.Add(new KeyValuePair<string, string>(value, caption));
        }

        internal void Render(HtmlTextWriter writer)
        {
            string name = AComponent.Encode(Name);
            // Hidden posts the first option's value, or "" when no option was added.
            if (STATUS_CODE == "HIDDEN")
            {
                writer.Write("<input type=\"hidden\" name=\"" + name + "\" value=\"" + AComponent.Encode(_Options.Count > 0 ? _Options[0].Key : "") + "\">");
                return;
            }
            writer.Write("<select name=\"" + name + "\" id=\"" + name + "\">");
            foreach (KeyValuePair<string, string> option in _Options)
            {
                // The option whose value equals Text is marked selected; when none matches, the
                // browser selects the first.
                writer.Write("<option value=\"" + AComponent.Encode(option.Key) + "\"" + (option.Key == Text ? " selected" : "") + ">"
                    + AComponent.Encode(option.Value) + "</option>");
            }
            writer.Write("</select>");
        }
    }
}
