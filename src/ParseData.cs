/*
 * Holds parsed values as a list of rows, each row an ordered list of key/value pairs in which keys
 * may repeat. The single-value constructors make one row with one pair. Add fills the first row or
 * starts a new one, AddToAll appends a pair to every row, and Join combines two instances as a
 * cross product of their rows.
 */
using System.Collections.Generic;
using System.Linq;

namespace VellaTia.Common
{
    public class ParseData<T>
    {
        public ParseData()
        {
            Values = new List<List<KeyValuePair<string, T>>>();
        }

        /// <summary>
        /// The key is the runtime type name of value: for example, 5 with T as object gives key
        /// Int32. A null value throws here.
        /// </summary>
        public ParseData(T value)
            : this(new KeyValuePair<string, T>(value.GetType().Name, value))
        { }

        public ParseData(string key, T value)
            : this(new KeyValuePair<string, T>(key, value))
        { }

        public ParseData(KeyValuePair<string, T> value)
            : this()
        {
            Values.Add(new List<KeyValuePair<string, T>>());
            Values[0].Add(value);
        }

        public List<List<KeyValuePair<string, T>>> Values { get; set; }

        public int ListCount
        {
            get { return Values.Count; }
        }

        public int TotalCount
        {
            get
            {
                int c = 0;
                foreach (List<KeyValuePair<string, T>> ls in Values)
                    c += ls.Count;
                return c;
            }
        }

        /// <summary>
        /// Every source row is concatenated with every delta row, source first: 2 source rows and 3
        /// delta rows give 6 rows, with row i*3+j holding source[i] then delta[j]. When one side is
        /// null or empty, the other argument itself is returned, not a copy; a null source with an
        /// empty delta gives null.
        /// </summary>
        public static ParseData<T> Join(ParseData<T> source, ParseData<T> delta)
        {
            if (source == null && delta == null)
                return new ParseData<T>();

            if (delta == null || delta.Values == null || delta.Values.Count == 0)
                return source;

            if (source == null || source.Values == null || source.Values.Count == 0)
                return delta;

            var retVal = new ParseData<T>();

            for (int rowNumber = 0; rowNumber < source.Values.Count; rowNumber++)
                foreach (var list in delta.Values)
                {
                    retVal.Values.Add(source.Values[rowNumber].AsQueryable().Concat(list).ToList());
                }

            return retVal;
        }

        public void Add(string key, T value, bool newList = false)
        {
            Add(new KeyValuePair<string, T>(key, value), newList);
        }

        public void Add(KeyValuePair<string, T> pair, bool newList = false)
        {
            // Without newList the pair always goes into row 0, which is created if there are no
            // rows; with newList it opens a new last row.
            if (newList)
            {
                Values.Add(new List<KeyValuePair<string, T>>());
                Values[Values.Count - 1].Add(pair);
            }
            else
            {
                if (Values.Count == 0)
                    Values.Add(new List<KeyValuePair<string, T>>());
                Values[0].Add(pair);
            }
        }

        public void AddToAll(string key, T value)
        {
            AddToAll(new KeyValuePair<string, T>(key, value));
        }

        /// <summary>
        /// When there are no rows, nothing is added.
        /// </summary>
        public void AddToAll(KeyValuePair<string, T> pair)
        {
            Values.ForEach(list => list.Add(pair));
        }

    }
}
