/*
 * Runs CClientManager agents against the shared helper servers and checks what they send. That
 * covers CONNECT with the agent's NAT type, repeated PING, and DISCONNECT on Stop. It also covers
 * the answers to disk-space, reboot, state and NAT-type requests, and keep-alive between paired
 * agents. Every agent uses the same corp and store codes with its own POS number, so the
 * received-message filter keeps facts apart even though one UDP server collects everything. Agents
 * work on their own threads, so every check polls through Servers.Eventually instead of asserting
 * at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DalneLix.Common.Entity;
using IxroTix;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// The kiosk agent (CClientManager) against the UDP socket server, STUN and restart-command stand-ins.
    /// </summary>
    public class DalneLixTests
    {
        public DalneLixTests() { Servers.Start(); }

        /// <summary>
        /// Each agent registers under the fixed corp and store codes plus the given POS number, and
        /// talks to the local UDP server on its port. The ping setting is passed through as text.
        /// </summary>
        private static CClientManager Agent(string posNo, string ping = "300")
        {
            var agent = new CClientManager();
            agent.Start("C0001", "S01", posNo, "127.0.0.1", "5653", ping);
            return agent;
        }

        /// <summary>
        /// The lock is needed because the UDP server adds to Received from its own thread. ToArray
        /// copies under the lock, so callers can enumerate safely after it is released. The joined
        /// key picks out exactly one agent.
        /// </summary>
        private static Corporation[] Received(string cmd, string posNo)
        {
            lock (Servers.Udp.Received)
                return Servers.Udp.Received.Where(c => c.Cmd == cmd && c.MyCorpCode + "-" + c.MyStCode + "-" + c.MyPosNo == "C0001-S01-" + posNo).ToArray();
        }

        /// <summary>
        /// The count lets a fact wait for the n-th message of a kind, for example the third PING.
        /// </summary>
        private static bool Got(string cmd, string posNo, int count = 1)
        {
            return Servers.Eventually(() => Received(cmd, posNo).Length >= count);
        }

        /// <summary>
        /// Reads the shared Log directory. A short ms value turns a false result into proof that a
        /// line did not appear within that window.
        /// </summary>
        private static bool Logged(string text, int ms = 10000)
        {
            return Servers.Eventually(() => Servers.LogText("Log").Contains(text), ms);
        }

        [Fact]
        public void ConnectsWithItsNatTypeThenPingsAndStopDisconnects()
        {
            CClientManager agent = Agent("31");
            Assert.True(Got("CONNECT", "31"));
            Assert.Equal(EnumNATType.FullCone, Received("CONNECT", "31")[0].NatType);
            Assert.True(Got("PING", "31", 3));
            agent.Stop();
            Assert.True(Got("DISCONNECT", "31"));
            Assert.True(Logged("서버가 정상적으로 중지되었습니다."));
            // Stop cancels the ping loop, so it ends without sending on the closed socket.
            Assert.False(Logged("New Ping Task 실행 중 예외", 1500));
        }

        [Fact]
        public void HardSpaceRequestIsAnsweredWithDriveTotalAndFree()
        {
            Agent("32");
            Assert.True(Got("CONNECT", "32"));
            Servers.Udp.Send("RESP_HARD_SPACE", "C0001-S01-32");
            Assert.True(Got("FREE_HARD_SPACE", "32"));
            Corporation answer = Received("FREE_HARD_SPACE", "32")[0];
            // The agent reports the root of the drive its own assembly sits on, together with a
            // total that is at least the positive free space.
            Assert.Equal(Path.GetPathRoot(typeof(CClientManager).Assembly.Location), answer.HDDDrive);
            Assert.True(answer.HDDTotalSpace >= answer.HDDFreeSpace && answer.HDDFreeSpace > 0);
        }

        [Fact]
        public void RebootFromTheServerDisconnectsAndRestartsButNotFromAnotherAddress()
        {
            Agent("33");
            Assert.True(Got("CONNECT", "33"));
            using (var other = new UdpClient(0))
            {
                byte[] data = Encoding.UTF8.GetBytes(Corp_Create.MakeSendCommand(new Corporation { Cmd = "RESP_REBOOT" }));
                other.Send(data, data.Length, Servers.Udp.EndPointOf("C0001-S01-33"));
                // The expected log line names the sender's port, which the OS picked for the
                // socket bound to port 0 and is read back from its local endpoint.
                Assert.True(Logged("서버가 아닌 곳에서 받은 요청 무시 [127.0.0.1:" + ((IPEndPoint)other.Client.LocalEndPoint).Port + "]"));
            }
            // A reboot request from an address other than the server must cause neither a
            // DISCONNECT nor a restart command.
            Assert.Empty(Received("DISCONNECT", "33"));
            Assert.False(File.Exists(Servers.ShutdownRecord));

            Servers.Udp.Send("RESP_REBOOT", "C0001-S01-33");
            Assert.True(Got("DISCONNECT", "33"));
            Assert.True(Servers.Eventually(() => File.Exists(Servers.ShutdownRecord)));
            // The restart command writes its arguments to ShutdownRecord. The test expects the
            // restart and force flags with a zero delay.
            Assert.Equal("-r -f -t 0", File.ReadAllText(Servers.ShutdownRecord).Trim());
        }

        [Fact]
        public void StateAndNatTypeAreLoggedAndAllWaitTurnsPingsIntoConnect()
        {
            Agent("34");
            Assert.True(Got("PING", "34"));
            Servers.Udp.Send("RESP_STATE", "C0001-S01-34");
            Servers.Udp.Send("RESP_NAT_TYPE", "C0001-S01-34");
            // Both requests are answered only with a log line that names the command, the NAT type
            // where one applies, and the target key.
            Assert.True(Logged("[Recv RESP_STATE] Msg = RESP_STATE to C0001-S01-34"));
            Assert.True(Logged("[Recv RESP_NAT_TYPE] Nat_Type = FullCone Msg = RESP_NAT_TYPE to C0001-S01-34"));

            Servers.Udp.Send("ALL_WAIT", "C0001-S01-34");
            // The next ping goes out as CONNECT; its WELCOME turns the pings back into PING.
            Assert.True(Got("CONNECT", "34", 2));
            // PINGs are counted after the second CONNECT; waiting for one more proves that pings
            // resumed after the WELCOME.
            int pings = Received("PING", "34").Length;
            Assert.True(Got("PING", "34", pings + 1));
        }

        [Fact]
        public void PairedAgentsKeepEachOtherAliveAndASilentPeerIsDropped()
        {
            Agent("41", "1000");
            Agent("42", "1000");
            Agent("43", "1000");
            Assert.True(Got("CONNECT", "41") && Got("CONNECT", "42") && Got("CONNECT", "43"));
            // Pair has the server introduce agents 41 and 42 to each other. Each one logs the
            // other's P2P_CONNECT, and a P2P_WELCOME follows.
            Servers.Udp.Pair("C0001-S01-41", "C0001-S01-42");
            Assert.True(Logged("[Recv P2P_CONNECT ClientID= C0001-S01-41]"));
            Assert.True(Logged("[Recv P2P_CONNECT ClientID= C0001-S01-42]"));
            Assert.True(Logged("[Recv P2P_WELCOME]"));

            using (var silent = new UdpClient(0))
            {
                // This socket poses as POS 49, sends a single P2P_CONNECT to agent 43 and never
                // answers again, so 43 must drop it and log a timeout. The wait allows up to forty
                // seconds for that.
                byte[] data = Encoding.UTF8.GetBytes(Corp_Create.MakeSendCommand(new Corporation { Cmd = "P2P_CONNECT", MyCorpCode = "C0001", MyStCode = "S01", MyPosNo = "49" }));
                silent.Send(data, data.Length, Servers.Udp.EndPointOf("C0001-S01-43"));
                Assert.True(Logged("[Recv P2P_CONNECT ClientID= C0001-S01-49]"));
                Assert.True(Logged("[Timeout client] C0001-S01-49", 40000));
            }
            string log = Servers.LogText("Log");
            // The paired agents keep answering each other, so neither one is timed out. No
            // P2P_PING from 41 reaches the server, which shows that peer pings travel between the
            // agents directly.
            Assert.DoesNotContain("[Timeout client] C0001-S01-41", log);
            Assert.DoesNotContain("[Timeout client] C0001-S01-42", log);
            Assert.Empty(Received("P2P_PING", "41"));
        }
    }
}
