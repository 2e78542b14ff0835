using System;
using System.IO;
using System.Linq;
using System.Threading;
using StandIns;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shop.Tests
{
    /// <summary>
    /// The stand-ins under stubs/, started once for the test run, and the waits the tests share.
    /// </summary>
    static class Servers
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
        public static readonly string ShutdownRecord = Path.Combine(Path.GetTempPath(), "shop-tests-" + Guid.NewGuid().ToString("N") + ".shutdown");
        public static readonly UdpServer Udp = new UdpServer(5653, TextWriter.Null);
        public static readonly StunServer Stun = new StunServer(19302, 19303);
        public static readonly AdminService Admin = new AdminService(8733, Path.Combine(Stubs, "StandIns/corps.xml"));
        private static readonly SqlServer sql = new SqlServer(1433, Path.Combine(Path.GetTempPath(), "shop-tests-" + Guid.NewGuid().ToString("N") + ".db"));

        static Servers()
        {
            // The restart command's stand-in comes first on PATH, so no test reaches the real one.
            if (!File.Exists(Path.Combine(Stubs, "bin/shutdown"))) throw new InvalidOperationException("stubs/bin/shutdown is missing");
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Stubs, "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("SHUTDOWN_RECORD", ShutdownRecord);
            // Each run starts with empty logs, since the tests read them.
            foreach (string log in new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"), Path.GetFullPath("Log") })
                if (Directory.Exists(log)) Directory.Delete(log, true);
            sql.Start();
            Udp.Start();
            Stun.Start();
            Admin.Start();
        }

        public static void Start() { }

        /// <summary>Waits up to ms for the condition.</summary>
        public static bool Eventually(Func<bool> condition, int ms = 10000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(100))
                if (condition()) return true;
            return condition();
        }

        /// <summary>Today's text of a daily log folder ("Log/Biz", or "Log" for IxroTix.FileLog).</summary>
        public static string LogText(string folder)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder, DateTime.Now.ToString("yyyyMMdd") + ".log");
            if (!File.Exists(file)) file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".log");
            if (!File.Exists(file)) return "";
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }
    }
}
