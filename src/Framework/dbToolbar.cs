using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
    /// <summary>
    /// The toolbar: the buttons of its sets, of any class.
    /// </summary>
    public class dbToolbar : ZZBTNS
    {
        public WebBTNS XWebBTNS
        {
            get { return BTNS ?? new WebBTNS(); }
        }
    }
}
