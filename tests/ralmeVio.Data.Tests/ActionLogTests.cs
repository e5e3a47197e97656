/*
 * Checks when action-log entries reach the trace output. Entries come from entity property changes
 * and from GenericActionLog.AddLog, and they show up as "ActionLog" lines only after the shared
 * Factory submits or a Factory is disposed. A change whose PropertyChanging handler throws leaves
 * no entry, and a failed submit drops the entries it held. Each test captures trace lines, clears
 * them between phases and checks what each step added.
 */
using ralmeVio.Data.Entities;
using ralmeVio.Log;
using Xunit;

namespace ralmeVio.Data.Tests
{
    public class ActionLogTests : IClassFixture<StandInDatabase>
    {
        [Fact]
        public void CommittedEntriesAreWrittenOnSubmitOpenOnesDroppedAndHandOverClears()
        {
            using (var trace = new TraceCapture())
            {
                var taxes = new Taxes();
                taxes.Heating = "Gas";
                // The throwing handler aborts the Sewer assignment, so the test expects no Sewer
                // line at all, while the earlier Heating change is still logged.
                taxes.PropertyChanging += (s, e) => throw new System.InvalidOperationException();
                Assert.Throws<System.InvalidOperationException>(() => taxes.Sewer = "City");
                taxes.Save();
                new GenericActionLog().AddLog("Listing Deleted", 42, null, ActionType.Delete);
                Factory.SubmitChanges();

                Assert.Contains("ActionLog Update Taxes 0 Heating: '' -> 'Gas'", trace.Lines);
                Assert.DoesNotContain(trace.Lines, l => l.Contains("Sewer"));
                // For a delete entry, the key 42 is the old value and the new value is empty.
                Assert.Contains("ActionLog Delete GenericActionLog 42 Listing Deleted: '42' -> ''", trace.Lines);

                trace.Lines.Clear();
                // Saving the unchanged Taxes again and submitting must add no ActionLog line, so
                // entries already written are not written again.
                taxes.Save();
                Factory.SubmitChanges();
                Assert.DoesNotContain(trace.Lines, l => l.StartsWith("ActionLog"));
            }
        }

        [Fact]
        public void EntriesHandedOverAfterTheLastSubmitAreWrittenAtDisposeAndAFailedSubmitDropsItsOwn()
        {
            using (var trace = new TraceCapture())
            {
                var office = new Office { OfficeName = "Harbor", OfficeCorporateName = "Harbor Inc" };
                Office.SaveOrUpdate(office);
                office.OfficeName = "Harbor Point";
                Office.SaveOrUpdate(office);
                // SaveOrUpdate alone does not write the rename; the entry is expected only once a
                // new Factory is disposed.
                Assert.DoesNotContain(trace.Lines, l => l.Contains("'Harbor' -> 'Harbor Point'"));
                new Factory().Dispose();
                Assert.Contains("ActionLog Update Office " + office.Id + " OfficeName: 'Harbor' -> 'Harbor Point'", trace.Lines);

                trace.Lines.Clear();
                new GenericActionLog().AddLog("Listing Deleted", 43, null, ActionType.Delete);
                // The blank Campaign is expected to make the submit throw. The delete entry queued
                // before it must then stay unwritten, even when a Factory is disposed afterward.
                new Factory().FactoryContext.GetTable<Campaign>().InsertOnSubmit(new Campaign());
                Assert.ThrowsAny<System.Exception>(() => Factory.SubmitChanges());
                new Factory().Dispose();
                Assert.DoesNotContain(trace.Lines, l => l.StartsWith("ActionLog"));
            }
        }
    }
}
