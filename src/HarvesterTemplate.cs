/*
 * Data classes that describe a template as a product line and number with a list of builders. Each
 * builder's files carry Matches, which form a tree of named match expressions. The classes only
 * hold values; nothing here evaluates the expressions.
 */
using System.Collections.Generic;

namespace VellaTia.Common
{
    public class MatchData
    {
        /// <summary>
        /// Set only through the constructor and read through Id(); the parameterless constructor
        /// gives 0.
        /// </summary>
        private int _id;

        public MatchData()
            : this(0)
        { }

        public MatchData(int id)
        {
            _id = id;
            // Created empty, so child matches can be appended without a null check.
            Matches = new List<MatchData>();
        }

        public string Name { get; set; }
        public string MatchExpression { get; set; }
        public List<MatchData> Matches { get; set; }


        public int Id()
        {
            return _id;
        }
    }

    public class TemplateFile
    {
        public string FileName { get; set; }
        public string Source { get; set; }
        public string MatchType { get; set; }
        public MatchData Matches { get; set; }
        public bool OptOut { get; set; }
    }

    public class HarvesterTemplate
    {
        public HarvesterTemplate()
        {
            Builders = new List<HarvesterTemplateBuilder>();
        }

        public string ProductLine { get; set; }
        public string ProductNumber { get; set; }
        public bool OptedOut { get; set; }
        public int? RecordCount { get; set; }
        public List<HarvesterTemplateBuilder> Builders { get; set; }
    }
}
