/*
 * Turns text such as "a=1|b=2" into the entries of the VContexts it derives from, Base64-decoding
 * each part as UTF-8 first when DecodeBase64 is set; set the separators before calling Split.
 */
using System.Text;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Splits "key=value" pairs joined by Separator ('|'), each in Base64 when DecodeBase64, into itself.
    /// </summary>
    public class Spliter : VContexts
    {
        private readonly string _Text;

        public char Separator { get; set; } = '|';
        public char Separatorb { get; set; } = '=';
        public bool DecodeBase64 { get; set; }

        public Spliter(string text)
        {
            _Text = text ?? "";
        }

        public void Split()
        {
            foreach (string part in _Text.Split(Separator))
            {
                // An empty part, as from "a=1||b=2", skips decoding and is then dropped by the
                // index check.
                string pair = DecodeBase64 && part != "" ? Encoding.UTF8.GetString(System.Convert.FromBase64String(part)) : part;
                int index = pair.IndexOf(Separatorb);
                // An index of 0 or -1 drops the part, so "=x" and "flag" add nothing; "a=b=c"
                // gives key "a" and value "b=c".
                if (index > 0)
                {
                    this[pair.Substring(0, index)] = pair.Substring(index + 1);
                }
            }
        }
    }
}
