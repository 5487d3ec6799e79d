using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    /// <summary>
    /// The captions of ZXCAPTB by screen and label id.
    /// </summary>
    public class ZZCaptions
    {
        private readonly Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public string DbName { get; set; } = "";

        public void LoadCaption()
        {
            foreach (VContexts row in new StreamContext(DbName).Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZXCAPTB"))
            {
                _Captions[row["UID_CODE"] + "." + row["LABEL_ID"]] = row["CAPTION"];
            }
        }

        /// <summary>The caption, else the label id itself.</summary>
        public string Caption(string uidCode, string labelId)
        {
            string caption;
            return _Captions.TryGetValue(uidCode + "." + labelId, out caption) ? caption : labelId;
        }
    }
}
