/*
 * Exercises the Query collection of QueryElement filters: its XML round trip through Serialize and
 * Deserialize, adding, indexing and removing elements, and ordering queries by Time. The expected
 * strings fix the text form these tests rely on: each element becomes its Name, a colon, the
 * operator symbol and the value, followed by a comma. Between adds no symbol.
 */
using System;
using System.Resources;
using System.Xml;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    public class QueryTests
    {
        [Fact]
        public void SerializeAndDeserializeKeepTheElements()
        {
            var query = new Query();
            query.Add(new QueryElement { Name = "Level", Value = 3, Operator = QueryOperator.Gt });
            query.Add(new QueryElement("Kind", "River", QueryOperator.Between));
            // Shifting Time back a day lets the last assertion tell a restored Time apart from the
            // value a new Query starts with.
            query.Time = query.Time.AddDays(-1);
            var doc = new XmlDocument();
            var element = doc.CreateElement("Query");
            doc.AppendChild(element);
            query.Serialize(element);

            var copy = new Query();
            copy.Deserialize(element);

            Assert.Equal("Level:>3,Kind:River,", copy.ToString());
            // The copy's Description is expected to hold the original's text form, so Deserialize
            // restores it as well as the elements.
            Assert.Equal(query.ToString(), copy.Description);
            Assert.Equal(QueryOperator.Between, copy[1].Operator);
            Assert.Equal(query.Time, copy.Time);
        }

        [Fact]
        public void ElementsAreAddedOnceAndRemoved()
        {
            var query = new Query();
            // An empty query returns null for index 0 instead of throwing, while an out-of-range
            // index on a filled query throws below.
            Assert.Null(query[0]);
            var level = new QueryElement("Level", 3, QueryOperator.Lte);
            query.Add(level);
            // Adding the same instance twice leaves one entry. A second element with the same Name
            // but another value and operator still counts, giving Count 2.
            query.Add(level);
            query.Add(new QueryElement("Level", 4, QueryOperator.Neq));

            Assert.Equal(2, query.Count);
            Assert.Equal("Level:<=3,Level:<>4,", query.ToString());
            Assert.Throws<ArgumentOutOfRangeException>(() => query[2]);

            query.Remove(level);
            Assert.False(query.Contains(level));
            Assert.Equal(1, query.Count);
        }

        [Fact]
        public void NewerQueriesSortFirstAndNullIsRefused()
        {
            var older = new Query();
            older.Time = older.Time.AddMinutes(-1);
            var newer = new Query();

            // CompareTo ranks a later Time first: the older query compares as 1 against the newer
            // one, so an ascending sort puts the newest first.
            Assert.Equal(1, older.CompareTo(newer));
            Assert.Equal(-1, newer.CompareTo(older));
            Assert.Equal(0, newer.CompareTo(newer));

            // The expected message is looked up by the ObjectNotOfQueryType key in the library's
            // own resources, so the check follows whatever text that resource holds.
            var resources = new ResourceManager("LANNOLOR.Solutions.Generic.Properties.Resources", typeof(Query).Assembly);
            var ex = Assert.Throws<ArgumentException>(() => newer.CompareTo(null));
            Assert.Equal(resources.GetString("ObjectNotOfQueryType"), ex.Message);
        }
    }
}
