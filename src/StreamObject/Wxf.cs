/*
 * Collects grid rows. Columns are declared first, then each row is filled through one current
 * VContexts and appended to Rows by Update.
 */
using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// Grid data: the declared columns and the rows, each with its PK_DATA.
    /// </summary>
    public class Wxf
    {
        public List<AttributeMapping> Columns { get; } = new List<AttributeMapping>();
        public List<VContexts> Rows { get; } = new List<VContexts>();
        /// <summary>
        /// Update appends this same object. AddNew must come before each new row, or later writes
        /// change the appended row and a second Update adds it twice.
        /// </summary>
        private VContexts _Row = new VContexts();

        public void XDeclareStart()
        {
            Columns.Clear();
            Rows.Clear();
        }

        public void XDeclare(AttributeMapping mapping)
        {
            Columns.Add(mapping);
        }

        public void XDeclareFinal()
        {
        }

        public void AddNew()
        {
            _Row = new VContexts();
        }

        public object this[string name]
        {
            get { return _Row[name]; }
            // Values are stored as invariant-culture text, so 12.5 stays "12.5" in any locale.
            set { _Row[name] = System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture); }
        }

        public string PK_DATA
        {
            get { return _Row["PK_DATA"]; }
            set { _Row["PK_DATA"] = value; }
        }

        public void Update()
        {
            Rows.Add(_Row);
        }
    }
}
