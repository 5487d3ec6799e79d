using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// Key numbering; the screen sets only its context.
    /// </summary>
    public class ZZHDKeyLib : BLogic
    {
    }
}
