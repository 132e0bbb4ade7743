/*
 * Small static string helpers, plus a logging helper that builds its message only when debug
 * logging is on.
 */
using System;
using System.Linq;
using System.Text;
using HP.SSF.Common;

namespace VellaTia.Common
{
    public static class Utilities
    {
        public static bool IsNullOrWhiteSpace(string source)
        {
            return string.IsNullOrEmpty(source) || source.Trim() == string.Empty;
        }

        /// <summary>
        /// Only the very first character is upper-cased and all the rest are lower-cased, so hELLO
        /// wORLD becomes Hello world. A null word throws.
        /// </summary>
        public static string ToPascal(string word)
        {
            var chars = word.ToCharArray();
            var pascal = new StringBuilder(chars.Length);
            for (int i = 0; i < chars.Length; i++)
            {
                string charString = chars[i].ToString();
                pascal.Append(i == 0 ? charString.ToUpperInvariant() : charString.ToLowerInvariant());
            }
            return pascal.ToString();
        }

        /// <summary>
        /// The delegate runs only in debug mode, so costly message building is skipped otherwise.
        /// Exceptions from the delegate or from ToString, including a null result, are discarded.
        /// </summary>
        public static void DebugExpensive(Func<Object> createLogMessage)
        {
            if (DebugLog.IsDebug)
            {
                try
                {
                    DebugLog.LogDebugMessage(createLogMessage().ToString());
                }
                catch
                {
                }
            }
        }
    }
}
