/*
 * Tests several IxroTix helpers. It round-trips Corporation XML through Corp_Create and checks its
 * failure on broken XML. It checks Config_SvrSock's endpoint and ping defaults and FileLog's daily
 * file with its cleanup of old dated files. It also runs NatTypeCheck with the shared STUN server
 * both running and stopped.
 */
using System;
using System.IO;
using System.Net;
using IxroTix;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// IxroTix: the Corporation XML, server endpoint settings, FileLog and NAT detection.
    /// </summary>
    public class IxroTixTests
    {
        public IxroTixTests() { Servers.Start(); }

        [Fact]
        public void CorporationXmlRoundTripAndMalformedXml()
        {
            var corp = new Corporation { Cmd = "FREE_HARD_SPACE", MyCorpCode = "C0001", NatType = EnumNATType.Symmetric, HDDTotalSpace = 5000000000L, Msg = "남은 용량" };
            // An enum, a long beyond the int range and non-ASCII text all survive MakeSendCommand
            // followed by ParsingReceiveCommand. Truncated XML makes the parser throw
            // InvalidOperationException.
            Corporation back = Corp_Create.ParsingReceiveCommand(Corp_Create.MakeSendCommand(corp));
            Assert.Equal("FREE_HARD_SPACE", back.Cmd);
            Assert.Equal(EnumNATType.Symmetric, back.NatType);
            Assert.Equal(5000000000L, back.HDDTotalSpace);
            Assert.Equal("남은 용량", back.Msg);
            Assert.Throws<InvalidOperationException>(() => Corp_Create.ParsingReceiveCommand("<Corporation><Cmd>"));
        }

        [Fact]
        public void ServerEndPointAndPingSettings()
        {
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, 7000), Config_SvrSock.CreateEP("127.0.0.1", "7000"));
            // A port that is not a number falls back to 5653, and a null host gives no endpoint at
            // all. A null ping setting gives 25000, while a numeric one is used as given.
            Assert.Equal(5653, Config_SvrSock.CreateEP("127.0.0.1", "port").Port);
            Assert.Null(Config_SvrSock.CreateEP(null, "7000"));
            Assert.Equal(25000, Config_SvrSock.PingInterval(null));
            Assert.Equal(1000, Config_SvrSock.PingInterval("1000"));
        }

        [Fact]
        public void FileLogWritesTodaysFileAndRemovesFilesFiftyDaysOld()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(dir);
            // The files are named by date. The one fifty days old must be removed, while the one
            // forty-nine days old and a name that is not a date must stay. Writing a log entry is
            // what sets off the cleanup.
            string old = Path.Combine(dir, DateTime.Now.AddDays(-50).ToString("yyyyMMdd") + ".log");
            string recent = Path.Combine(dir, DateTime.Now.AddDays(-49).ToString("yyyyMMdd") + ".log");
            string other = Path.Combine(dir, "notes.log");
            foreach (string file in new[] { old, recent, other }) File.WriteAllText(file, "");

            FileLog.Write("파일 로그");
            Assert.Contains("파일 로그", Servers.LogText("Log"));
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent) && File.Exists(other));
        }

        [Fact]
        public void NatTypeIsConeWithTheStunServerAndBlockedWithout()
        {
            // With STUN running, detection reports FullCone. With STUN stopped, no answer comes
            // back and the result is UDPBlocked. Restarting STUN in finally leaves it up for later
            // facts.
            Assert.Equal(EnumNATType.FullCone, NatTypeCheck.NatTypeDetect());
            Servers.Stun.Stop();
            try
            {
                Assert.Equal(EnumNATType.UDPBlocked, NatTypeCheck.NatTypeDetect());
            }
            finally
            {
                Servers.Stun.Start();
            }
        }
    }
}
