/*
 * Builds the whole page of a screen as one form posting to UID_CODE.aspx. AddPanels, AddLookUp,
 * AddWebForm, AddWxfPanel and AddToolBar attach the parts; OnInit then copies posted values into
 * them, and Render writes the status fields, panels, toolbar, lookup, form, exceptions and grid in
 * that order. Client script ZZPost fills the hidden event fields and submits, so each button, link
 * or row click comes back as a new request carrying its event.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The page of a screen: one form posting back to itself with the hidden status fields, the
    /// toolbar, the lookup, the form, the exceptions and the grid.
    /// </summary>
    public class Window
    {
        /// <summary>
        /// ZZPost sets ZZEventArgs, uses the current view status when none is given, copies the
        /// stage, sets the options and submits; RefreshData posts "mode:code".
        /// </summary>
        private const string Script = "function ZZPost(args,status,opts){var f=document.forms[0];f.ZZEventArgs.value=args;"
            + "f.ZZEventStatus.value=status||f.ZZVIEW_STATUS_CODE.value;f.ZZEventStage.value=f.ZZVIEW_STAGEU_CODE.value;"
            + "f.ZZEventOpts.value=opts||'';f.submit();}"
            + "function RefreshData(code,mode,name){ZZPost(mode+':'+code,'');}";
        private const string Style = "th{text-align:left;font-weight:normal}input[readonly]{background:#eee}.req{color:#c00}.exceptions{color:#c00}"
            + ".grid{border-collapse:collapse}.grid td,.grid th{border:1px solid #999;padding:2px 6px}.grid tr[onclick]{cursor:pointer}.mark{background:#ffe08a}";

        /// <summary>
        /// Starts empty so Pack in Render works even when AddPanels is never called.
        /// </summary>
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup;
        private XForm _Form;
        private WebCellsPanel _Grid;
        private WebBTNS _Toolbar;

        public StreamContext Trans { get; set; }
        public string DbName { get; set; } = "";
        public string ZZLiveBlock { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string Template { get; set; } = "";
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public XStatus WindowsStatus { get; set; } = new XStatus();
        public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

        public void AddPanels(WebPanels panels)
        {
            _Panels = panels;
        }

        public void AddLookUp(WebLookup lookup)
        {
            _Lookup = lookup;
        }

        public void AddWebForm(XForm form)
        {
            _Form = form;
        }

        public void AddWxfPanel(WebCellsPanel grid)
        {
            _Grid = grid;
        }

        public void AddToolBar(WebBTNS toolbar)
        {
            _Toolbar = toolbar;
        }

        /// <summary>Reads the posted values into the form's controls, the lookup, its option and the panels.</summary>
        public void OnInit(HttpContext context)
        {
            // AddWebForm and AddLookUp must have been called first, since the form and lookup are
            // used here unchecked.
            HttpRequest request = context.Request;
            foreach (AComponent control in _Form.Controls)
            {
                // A field not posted, such as an unchecked check box, reads as "".
                control.Text = request[control.Name] ?? "";
            }
            _Lookup.Text = request[WebLookup.Name] ?? "";
            if (_Lookup.XWebOption != null)
            {
                _Lookup.XWebOption.Text = request[_Lookup.XWebOption.Name] ?? "";
            }
            // Posted panel pairs overwrite entries with the same key and leave other entries as
            // they are.
            foreach (KeyValuePair<string, string> pair in WebPanels.Unpack(request["ZZPanels"]))
            {
                _Panels[pair.Key] = pair.Value;
            }
        }

        public void Render(HtmlTextWriter writer)
        {
            // An empty view status is treated as VIEW for the toolbar and form.
            string status = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
            writer.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + AComponent.Encode(UID_CODE) + "</title><style>"
                + Style + "</style><script>" + Script + "</script></head><body><form method=\"post\" action=\"" + AComponent.Encode(UID_CODE) + ".aspx\">");
            foreach (KeyValuePair<string, string> field in WindowsStatus)
            {
                // IsPostBack is written as 1 and every ZZEvent field as "", so the next post
                // carries only the event ZZPost sets.
                string value = field.Key == "IsPostBack" ? "1" : field.Key.StartsWith("ZZEvent") ? "" : field.Value;
                Hidden(writer, field.Key, value);
            }
            // The panels are packed back so their state returns on the next post.
            Hidden(writer, "ZZPanels", WebPanels.Pack(_Panels));
            // Toolbar and grid are optional; lookup and form are drawn unchecked.
            if (_Toolbar != null)
            {
                _Toolbar.Render(writer, status);
            }
            _Lookup.Render(writer);
            _Form.Render(writer, status, Trans);
            writer.Write("<ul class=\"exceptions\">");
            foreach (LogisticException exception in Exceptions)
            {
                // Each exception is one list item of its Name, Logistic and Refx separated by
                // spaces.
                writer.Write("<li>" + AComponent.Encode(exception.Name + " " + exception.Logistic + " " + exception.Refx) + "</li>");
            }
            writer.Write("</ul>");
            if (_Grid != null)
            {
                _Grid.Render(writer);
            }
            writer.Write("</form></body></html>");
        }

        private static void Hidden(HtmlTextWriter writer, string name, string value)
        {
            writer.Write("<input type=\"hidden\" name=\"" + AComponent.Encode(name) + "\" value=\"" + AComponent.Encode(value) + "\">");
        }
    }
}
