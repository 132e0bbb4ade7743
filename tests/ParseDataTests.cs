/*
 * Checks ParseData as a list of rows of key-value pairs. Add fills row zero or opens a new row,
 * AddToAll reaches every row, and Join builds the cross product of two instances.
 */
using System.Linq;
using Xunit;

namespace VellaTia.Common.Tests
{
    public class ParseDataTests
    {
        static string Rows(ParseData<int> data)
        {
            // Writes each key and value run together, with pairs split by ',' and rows by '|', so
            // "a1,b2|c3" means two rows.
            return string.Join("|", data.Values.Select(row => string.Join(",", row.Select(pair => pair.Key + pair.Value))));
        }

        [Fact]
        public void JoinCrossesEachSourceRowWithEachDeltaRow()
        {
            var source = new ParseData<int>("a", 1);
            source.Add("b", 2, true);
            var delta = new ParseData<int>("x", 7);
            delta.Add("y", 8, true);
            delta.Add("z", 9, true);

            var joined = ParseData<int>.Join(source, delta);

            Assert.Equal("a1,x7|a1,y8|a1,z9|b2,x7|b2,y8|b2,z9", Rows(joined));
            // Join leaves both inputs unchanged and returns new rows.
            Assert.Equal("a1|b2", Rows(source));
            Assert.Equal("x7|y8|z9", Rows(delta));
        }

        [Fact]
        public void JoinWithNullOrEmptySideGivesTheOtherAsItIs()
        {
            var data = new ParseData<int>("a", 1);

            // When one side is null or has no rows, Join returns the other instance itself, not a
            // copy.
            Assert.Same(data, ParseData<int>.Join(data, null));
            Assert.Same(data, ParseData<int>.Join(data, new ParseData<int>()));
            Assert.Same(data, ParseData<int>.Join(null, data));
            Assert.Same(data, ParseData<int>.Join(new ParseData<int>(), data));
            Assert.Equal(0, ParseData<int>.Join(null, null).ListCount);
        }

        [Fact]
        public void AddGoesToRowZeroOrANewRowAndAddToAllToEveryRow()
        {
            var data = new ParseData<int>();
            data.Add("a", 1);
            data.Add("c", 3, true);
            data.Add("b", 2);
            data.AddToAll("d", 4);

            Assert.Equal("a1,b2,d4|c3,d4", Rows(data));
            Assert.Equal(2, data.ListCount);
            Assert.Equal(5, data.TotalCount);
        }
    }
}
