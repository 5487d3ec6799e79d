/*
 * Applies string.IsNullOrEmpty: true for null or zero-length text.
 */
namespace Dot.StreamObject
{
    public static class Util
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
