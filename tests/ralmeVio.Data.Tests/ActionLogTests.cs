using System.Data.Linq;
using System.Linq;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using ralmeVio.Log;
using Xunit;

namespace ralmeVio.Data.Tests
{
    public class ActionLogTests
    {
        /// <summary>A data context with no tables: submitting it only writes the pending logs.</summary>
        public class EmptyContext : DataContext
        {
            public EmptyContext() : base(new Mono.Data.Sqlite.SqliteConnection("Data Source=:memory:")) { }
        }

        [Fact]
        public void CommittedEntriesAreWrittenOnSubmitOpenOnesDroppedAndHandOverClears()
        {
            using (var trace = new TraceCapture())
            {
                var taxes = new Taxes();
                taxes.Heating = "Gas";
                taxes.PropertyChanging += (s, e) => throw new System.InvalidOperationException();
                Assert.Throws<System.InvalidOperationException>(() => taxes.Sewer = "City");
                taxes.Save();
                new GenericActionLog().AddLog("Listing Deleted", 42, null, ActionType.Delete);
                Factory<EmptyContext>.SubmitChanges();

                Assert.Contains("ActionLog Update Taxes 0 Heating: '' -> 'Gas'", trace.Lines);
                Assert.DoesNotContain(trace.Lines, l => l.Contains("Sewer"));
                Assert.Contains("ActionLog Delete GenericActionLog 42 Listing Deleted: '42' -> ''", trace.Lines);

                trace.Lines.Clear();
                taxes.Save();
                Factory<EmptyContext>.SubmitChanges();
                Assert.DoesNotContain(trace.Lines, l => l.StartsWith("ActionLog"));
            }
        }
    }
}
