/*
 * Lays out a set of controls as a table with one caption cell and one control cell each. Controls
 * added by AddObject are sorted by Index, those added by AuthObject follow in added order; hidden
 * controls are written first, outside the table. AddXDepend sets each control's DEPEND_NAME from a
 * map by control name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A form: its controls by Index, then the controls shown by right (AuthObject), each with its
    /// caption, compulsory ones marked; NEW_LINE starts a row.
    /// </summary>
    public class XForm
    {
        internal readonly List<AComponent> Controls = new List<AComponent>();
        private readonly List<AComponent> _AuthControls = new List<AComponent>();

        public string UID_CODE { get; set; } = "";
        public string DbName { get; set; } = "";

        public void AddObject(AComponent control)
        {
            Controls.Add(control);
        }

        public void AuthObject(AComponent control)
        {
            _AuthControls.Add(control);
        }

        public void AddXDepend(VContexts depends)
        {
            // Only controls already added get a DEPEND_NAME, so call this after AddObject and
            // AuthObject.
            foreach (AComponent control in Controls.Concat(_AuthControls))
            {
                control.DEPEND_NAME = depends[control.Name];
            }
        }

        internal void Render(HtmlTextWriter writer, string viewStatus, StreamContext trans)
        {
            // OrderBy is stable, so controls with equal Index keep their added order.
            List<AComponent> controls = Controls.OrderBy(c => c.Index).Concat(_AuthControls).ToList();
            foreach (AComponent control in controls.Where(c => c.IsHidden))
            {
                control.Render(writer, viewStatus, trans);
            }
            writer.Write("<table class=\"form\"><tr>");
            bool first = true;
            foreach (AComponent control in controls.Where(c => !c.IsHidden))
            {
                // NEW_LINE closes the row only after the first visible control, so the table never
                // starts with an empty row.
                writer.Write((control.NEW_LINE && !first ? "</tr><tr>" : "") + "<th>" + AComponent.Encode(control.Caption)
                    + (control.Compulsory ? "<b class=\"req\">*</b>" : "") + "</th><td>");
                control.Render(writer, viewStatus, trans);
                writer.Write("</td>");
                first = false;
            }
            writer.Write("</tr></table>");
        }
    }
}
