using System;
using System.IO;
using ralmeVio.Data.Entities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ralmeVio.Data.Tests
{
    /// <summary>
    /// A new SQLite file behind the SQL Server stand-in for one test class, its schema made by
    /// calviNoDataContext.CreateDatabase(); the Factory of the test thread is pointed at it.
    /// </summary>
    public class StandInDatabase : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ralmeVio-" + Guid.NewGuid().ToString("N"));

        public StandInDatabase()
        {
            Directory.CreateDirectory(Folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder);
            new Factory().Dispose();
            new Factory().FactoryContext.CreateDatabase();
            new Factory().Dispose();
        }

        public void Dispose()
        {
            new Factory().Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
