using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The test classes that reach the database derive from this: a new database file is made from
    /// the shipped schema once per run.
    /// </summary>
    public abstract class TestDb
    {
        static TestDb()
        {
            string file = System.Configuration.ConfigurationManager.AppSettings["strOLEConnection"];
            File.Delete(file);
            DAL.OleDbHelper.ExecuteNonQuery(DAL.OleDbHelper.ConnectionString1, CommandType.Text, File.ReadAllText("Database.sql"));
        }
    }
}
