using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// An event handed to the model: its code (UDEF_CODE), action (Events), view status, sender,
    /// how many records to read (Top) and its named values (Data, a missing key reads "").
    /// </summary>
    public class XEventArgs
    {
        public int Top { get; set; }
        public VContexts Data { get; } = new VContexts();
        public string UDEF_CODE { get; set; } = "";
        public string Events { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string Sender { get; set; } = "";
    }
}
