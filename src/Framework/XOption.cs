using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// A screen's options; the screen sets only its code and context.
    /// </summary>
    public class XOption : BLogic
    {
        public string UID_CODE { get; set; } = "";
    }
}
