using System.Data.SqlClient;
using System.Linq;
using ralmeVio.Data.DataContext;
using Xunit;

namespace ralmeVio.Data.Tests
{
    public class MappingTests
    {
        /// <summary>
        /// The attribute mapping of every table (with its associations, both ends resolved) and of
        /// every function result row loads; no server is needed for that.
        /// </summary>
        [Fact]
        public void EveryTableAndFunctionResultOfTheDataContextMaps()
        {
            var context = new calviNoDataContext(new SqlConnection("Data Source=none"));
            var tables = context.Mapping.GetTables().ToList();
            Assert.Equal(typeof(calviNoDataContext).GetProperties().Count(p => p.PropertyType.Name == "Table`1"), tables.Count);
            foreach (var association in tables.SelectMany(t => t.RowType.InheritanceTypes).SelectMany(t => t.Associations))
            {
                Assert.Equal(association.ThisKey.Count, association.OtherKey.Count);
                Assert.True(association.OtherMember == null || association.OtherMember.Association.OtherType.Type.IsAssignableFrom(association.ThisMember.DeclaringType.Type));
            }
            Assert.All(context.Mapping.GetFunctions().SelectMany(f => f.ResultRowTypes), row => Assert.NotEmpty(row.DataMembers));
        }
    }
}
