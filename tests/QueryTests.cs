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
            var doc = new XmlDocument();
            var element = doc.CreateElement("Query");
            doc.AppendChild(element);
            query.Serialize(element);

            var copy = new Query();
            copy.Deserialize(element);

            Assert.Equal(query.ToString(), copy.ToString());
        }
    }
}
