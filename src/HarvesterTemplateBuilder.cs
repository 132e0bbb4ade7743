/*
 * Groups a description and service name with its template files. Files is not created here, so it
 * stays null until assigned.
 */
using System.Collections.Generic;

namespace VellaTia.Common
{
    public class HarvesterTemplateBuilder
    {
        public string Description { get; set; }
        public string Service { get; set; }
        public List<TemplateFile> Files { get; set; }
    }
}
