using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The panel state of the screens by screen and key; the Window carries it across requests in
    /// the hidden field ZZPanels, as Base64 "key=value" pairs joined by '|'.
    /// </summary>
    public class WebPanels : VContexts
    {
        public string this[string uidCode, string key]
        {
            get { return this[uidCode + "." + key]; }
            set { this[uidCode + "." + key] = value; }
        }

        public void setValue(string uidCode, string key, VContexts value)
        {
            this[uidCode, key] = Pack(value);
        }

        public VContexts getVContexts(string uidCode, string key)
        {
            return Unpack(this[uidCode, key]);
        }

        internal static string Pack(VContexts value)
        {
            return string.Join("|", value.Select(pair => ZZGeneral.Base64Encoder(pair.Key + "=" + pair.Value)));
        }

        internal static Spliter Unpack(string text)
        {
            Spliter pairs = new Spliter(text);
            pairs.DecodeBase64 = true;
            pairs.Split();
            return pairs;
        }
    }
}
