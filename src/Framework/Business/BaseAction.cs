/*
 * Serves one screen per HTTP request in three fixed steps: OnInit reads the request, Process
 * dispatches the posted event, and Render writes the page to the response. All hooks are empty
 * virtual methods, so a screen overrides only the ones it needs. Process splits ZZEventArgs at the
 * first colon into an action and a code and picks the handler by the action.
 */
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The handler of a screen: reads the request (OnInit), dispatches the event ZZEventArgs
    /// ("ACTION" or "ACTION:CODE") to its handler (Process), and writes the page (Render).
    /// </summary>
    public abstract class BaseAction : IHttpHandler
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string ZZVIEW_STATUS_CODE { get; set; } = "";

        /// <summary>
        /// False makes ASP.NET build a new handler for each request, so the per-request properties
        /// above are never shared between requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            // Order matters: Process sees what OnInit read, and Render sees what the handler
            // changed.
            OnInit(context);
            Process();
            HtmlTextWriter writer = new HtmlTextWriter(context.Response.Output);
            Render(writer);
            writer.Flush();
        }

        public virtual void OnInit(HttpContext context)
        {
        }

        public virtual void Render(HtmlTextWriter writer)
        {
        }

        public virtual void Process()
        {
            // The limit of 2 keeps later colons in the code: "RETRIEVE:A:B" gives action RETRIEVE
            // and code "A:B"; a null ZZEventArgs becomes "" and so retrieves.
            string[] parts = (ZZEventArgs ?? "").Split(new char[] { ':' }, 2);
            string code = parts.Length > 1 ? parts[1] : "";
            switch (parts[0])
            {
                // An empty action, as on a first load or a page link, is handled as a retrieve
                // with code "".
                case "":
                case "RETRIEVE":
                    OnRetrieve(code);
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                // Any other action, such as "SAVE:X", goes to OnUserDef with "SAVE" and "X".
                default:
                    OnUserDef(parts[0], code);
                    break;
            }
        }

        public virtual void OnRetrieve(String cDefined_Code)
        {
        }

        public virtual void OnDefault()
        {
        }

        public virtual void OnAddNew()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnDelete()
        {
        }

        public virtual void OnUserDef(String cAction_Code, String cDefined_Code)
        {
        }
    }
}
