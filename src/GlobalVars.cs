/*
 * Holds one shared string constant, so code can refer to it by name instead of repeating the
 * literal.
 */
namespace VellaTia.Common
{
    public class GlobalVars
    {
        public const string LedmTimeOutStr = "HPSaHPsA LEDM TIMEOUT HPsA";
    }
}
