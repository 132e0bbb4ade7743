/*
 * A plain holder for a file's relative path, name and text. DebuggerDisplay makes the debugger
 * show each instance as RelativePath:Filename.
 */
using System.Diagnostics;

namespace VellaTia.Common
{
    [DebuggerDisplay("{RelativePath}:{Filename}")]
    public class HarvestedFile
    {
        public string RelativePath { get; set; }
        public string Filename { get; set; }
        public string Text { get; set; }
    }
}
