using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// Base of the business classes: the signed-in block, the user and the database context they work in.
    /// </summary>
    public class BLogic
    {
        public string ZZLiveBlock { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; } = "";
    }
}
