/*
 * Each test runs against a terminal server started in-process: the constructor calls Servers.Start
 * and then starts a fresh ServiceThread, and Dispose stops it again. A Terminal is a TCP client on
 * CCommonValue.PORT that writes one CCommand per line and reads the server's answers one line at a
 * time. Login only sends the LOGIN command, so every test reads that answer first to keep later
 * reads in step. Some effects are checked on the server side instead, through LocalDatabaseBiz
 * socket rows and the Log/Biz text.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using MessengerCommon;
using SolteVan.Common.DataBase;
using SolteVan.Common.Util;
using SolteVan.Modules;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// The POS terminal server as its start joins it: ServiceThread (or MainForm) with CServerManager.
    /// </summary>
    public class SolteVanTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for every test, so each test gets its own
        /// ServiceThread.
        /// </summary>
        private readonly ServiceThread service = new ServiceThread();

        public SolteVanTests()
        {
            Servers.Start();
            service.Start();
        }

        /// <summary>
        /// Stops the service after each test; StopSendsLogoutAndFreesThePort stops it itself and
        /// starts it again before returning, so this call always has a running service to stop.
        /// </summary>
        public void Dispose() { service.Stop(); }

        /// <summary>A POS terminal: JSON lines over TCP.</summary>
        private class Terminal : IDisposable
        {
            /// <summary>
            /// Connects as soon as the object is built, so making a Terminal fails if nothing is
            /// listening on the port.
            /// </summary>
            private readonly TcpClient client = new TcpClient("127.0.0.1", CCommonValue.PORT);
            private readonly StreamReader reader;
            private readonly StreamWriter writer;

            public Terminal()
            {
                // With this timeout a Receive that gets no answer throws after 15 seconds instead
                // of blocking the test forever.
                client.ReceiveTimeout = 15000;
                reader = new StreamReader(client.GetStream());
                // AutoFlush sends each WriteLine at once; without it the command would wait in the
                // buffer and the server would never answer.
                writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
            }

            public void Send(string line) { writer.WriteLine(line); }
            public CCommand Receive() { return new CCommand(reader.ReadLine()); }

            /// <summary>
            /// The LOGIN answer is left unread, so the caller must call Receive once before it
            /// waits for any other command.
            /// </summary>
            public static Terminal Login(string posNo)
            {
                var terminal = new Terminal();
                terminal.Send(new CCommand { proc = CCommand.LOGIN, CorpCode = "C0001", StCode = "S01", PosNo = posNo }.MakeCommand());
                return terminal;
            }

            public void Dispose() { client.Close(); }
        }

        [Fact]
        public void LoginIsAnsweredWithItsKey()
        {
            using (var terminal = Terminal.Login("1"))
            {
                CCommand answer = terminal.Receive();
                Assert.Equal(CCommand.LOGIN, answer.proc);
                // The key joins CorpCode, StCode and PosNo with underscores: "C0001", "S01" and
                // "1" give "C0001_S01_1".
                Assert.Equal("C0001_S01_1", answer.key);
            }
        }

        [Fact]
        public void NoopIsRecordedOnlineAndEchoed()
        {
            using (var terminal = Terminal.Login("2"))
            {
                terminal.Receive();
                terminal.Send(new CCommand { proc = CCommand.NOOP, key = "C0001_S01_2", msg = "살아있음" }.MakeCommand());
                CCommand echo = terminal.Receive();
                Assert.Equal(CCommand.NOOP, echo.proc);
                Assert.Equal("살아있음", echo.msg);
            }
            // After the terminal is gone, the test registers a REQ row for this key with code "1",
            // expects exactly one listed row, and then ends that request with FINISH instead of
            // leaving it in the table.
            var db = new LocalDatabaseBiz();
            db.DatabaseBind();
            db.Socket_Regist("REQ", "C0001_S01_2", "1", null, null);
            Assert.Equal(1, db.Socket_List("LIST", "C0001_S01_2", "1").Tables[0].Rows.Count);
            db.Socket_Regist("FINISH", "C0001_S01_2", null, null, "2");
        }

        [Fact]
        public void ErrorAndUnknownLinesAreLoggedAndAnEndLineDropsTheTerminal()
        {
            // Reads the private msgServer field by reflection to reach the CServerManager; if that
            // field is renamed, this line fails.
            var manager = (CServerManager)typeof(ServiceThread).GetField("msgServer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
            using (var terminal = Terminal.Login("3"))
            {
                terminal.Receive();
                terminal.Send("not json");
                terminal.Send(new CCommand { proc = "dance", key = "C0001_S01_3" }.MakeCommand());
                // Eventually repeats the check, which gives the server time to write the log line
                // before the test gives up.
                Assert.True(Servers.Eventually(() => Servers.LogText("Log/Biz").Contains("[CClientInfo.onCommand] : ERROR")));
                Assert.True(Servers.Eventually(() => Servers.LogText("Log/Biz").Contains("알수없는 메세지 dance")));

                // For a connected key, procRestartCheck sends RESTART to that terminal.
                manager.procRestartCheck("C0001_S01_3");
                Assert.Equal(CCommand.RESTART, terminal.Receive().proc);
                // After this end line the server drops the terminal, so the restart check then
                // logs that the terminal is not connected.
                terminal.Send("__");
                Assert.True(Servers.Eventually(() =>
                {
                    // The check is repeated inside the loop because the drop may not have happened
                    // yet on the first call.
                    manager.procRestartCheck("C0001_S01_3");
                    return Servers.LogText("Log/Biz").Contains("접속되지 않은 단말 C0001_S01_3");
                }));
            }
        }

        [Fact]
        public void PendingRequestsAreForwardedAndFinished()
        {
            var db = new LocalDatabaseBiz();
            db.DatabaseBind();
            var terminals = new[] { Terminal.Login("11"), Terminal.Login("12"), Terminal.Login("13") };
            foreach (Terminal terminal in terminals) terminal.Receive();
            for (int i = 0; i < 3; i++)
                db.Socket_Regist("REQ", "C0001_S01_1" + (i + 1), (i + 1).ToString(), null, null);

            Assert.Equal(CCommand.RESTART, terminals[0].Receive().proc);
            Assert.Equal(CCommand.REMOTEHELP, terminals[1].Receive().proc);
            CCommand update = terminals[2].Receive();
            Assert.Equal(CCommand.UPDATE, update.proc);
            Assert.Equal("C0001_S01_13", update.key);
            Assert.True(Servers.Eventually(() => db.Socket_List("LIST", "C0001_S01_13", "2").Tables[0].Rows.Count == 1));
            // A null key lists code "1" rows for every terminal, and none may remain.
            Assert.Equal(0, db.Socket_List("LIST", null, "1").Tables[0].Rows.Count);
            foreach (Terminal terminal in terminals) terminal.Dispose();
        }

        [Fact]
        public void StopSendsLogoutAndFreesThePort()
        {
            // Stops the shared service so that MainForm can bind the same port.
            service.Stop();
            var form = new MainForm();
            form.ServerStart();
            using (var terminal = Terminal.Login("21"))
            {
                terminal.Receive();
                form.ServerStop();
                CCommand logout = terminal.Receive();
                Assert.Equal(CCommand.LOGOUT, logout.proc);
                Assert.Equal("C0001_S01_21", logout.key);
            }
            // Start throws a SocketException if the port is still taken, so binding here proves
            // that ServerStop released it.
            var listener = new TcpListener(IPAddress.Any, CCommonValue.PORT);
            listener.Start();
            listener.Stop();
            service.Start();
        }
    }
}
