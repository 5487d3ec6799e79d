/*
 * Extends the string dictionary so that reads never give null, and the typed getters read values
 * from its text.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// A map of strings in which a missing key reads "".
    /// </summary>
    public class VContexts : Dictionary<string, string>
    {
        /// <summary>
        /// A null key, an absent key and a stored null all read as "", and a null write is stored
        /// as "".
        /// </summary>
        public new string this[string key]
        {
            get
            {
                string value;
                return key != null && TryGetValue(key, out value) && value != null ? value : "";
            }
            set { base[key] = value ?? ""; }
        }

        public string getValue(string key)
        {
            return this[key];
        }

        /// <summary>
        /// Text that is not an integer, such as "12abc" or "", gives 0.
        /// </summary>
        public int getInteger(string key)
        {
            int value;
            int.TryParse(this[key], out value);
            return value;
        }

        /// <summary>YES, 1 and TRUE, in any case, are true.</summary>
        public bool getBoolean(string key)
        {
            return IsTrue(this[key]);
        }

        internal static bool IsTrue(string value)
        {
            // Uppercasing first lets "yes" and "True" match.
            value = value.ToUpperInvariant();
            return value == "YES" || value == "1" || value == "TRUE";
        }

        public void set(string key, string value)
        {
            this[key] = value;
        }
    }
}
