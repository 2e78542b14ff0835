using System;
using System.IO;
using StandIns;

namespace Shop.Tests
{
    /// <summary>
    /// The stand-ins under stubs/, started once in this test run.
    /// </summary>
    static class Servers
    {
        private static SqlServer sql;

        public static void Sql()
        {
            lock (typeof(Servers))
            {
                if (sql != null) return;
                string db = Path.Combine(Path.GetTempPath(), "shop-tests-" + Guid.NewGuid().ToString("N") + ".db");
                sql = new SqlServer(1433, db);
                sql.Start();
            }
        }
    }
}
