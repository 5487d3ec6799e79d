using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    /// <summary>
    /// The live blocks (ZXLIVETB): a signed-in block gives LOGON_ID and LOGON_LANG; an unknown one gives nothing.
    /// </summary>
    public class XLiveManagement
    {
        private static readonly XLiveManagement _Instance = new XLiveManagement();

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public string DbName { get; set; } = "";

        public VContexts this[string liveBlock]
        {
            get
            {
                return new StreamContext(DbName).Rows("SELECT LOGON_ID, LOGON_LANG FROM ZXLIVETB WHERE LIVE_BLOCK = @p0", liveBlock)
                    .FirstOrDefault() ?? new VContexts();
            }
        }
    }
}
