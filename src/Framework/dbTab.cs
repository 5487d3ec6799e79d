using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
    /// <summary>
    /// Makes the panels of a screen.
    /// </summary>
    public class dbTab : BLogic
    {
        public string UID_CODE { get; set; } = "";
        public WebPanels Panels { get; set; }

        public void Create()
        {
            Panels = new WebPanels();
        }
    }
}
