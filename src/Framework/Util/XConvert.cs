/*
 * Converts values to display text: null becomes "", and an unset date becomes "" instead of its
 * text.
 */
using System;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.Util
{
    public class XConvert : BLogic
    {
        public string ToString(string value)
        {
            return value ?? "";
        }

        /// <summary>"" for an unset date.</summary>
        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
