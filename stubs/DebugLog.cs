// Stand-in for the maker's HP.SSF.Common library, which no registry serves: only the members
// that VellaTia.Common calls.
using System;

namespace HP.SSF.Common
{
    public static class DebugLog
    {
        /// <summary>
        /// Off until a caller sets it.
        /// </summary>
        public static bool IsDebug { get; set; }

        /// <summary>
        /// Writes the message as a line to standard error.
        /// </summary>
        public static void LogDebugMessage(string message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
