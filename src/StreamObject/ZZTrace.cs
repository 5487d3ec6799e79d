using System;

namespace Dot.StreamObject
{
    /// <summary>
    /// Trace to standard error; Debug lines only while IXLELIN_DEBUG_LOG is on.
    /// </summary>
    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string file, string message)
        {
            if (IXLELIN_DEBUG_LOG)
            {
                Console.Error.WriteLine("DEBUG " + file + ": " + message);
            }
        }

        public static void Error(string file, object message)
        {
            Console.Error.WriteLine("ERROR " + file + ": " + message);
        }
    }
}
