/*
 * Builds a CONNECT Corporation message and parses it back to show the round trip. It then prints
 * the server endpoint and ping interval and writes one FileLog line.
 */
using System;
using IxroTix;

namespace Examples
{
    /// <summary>IxroTix: the Corporation XML a kiosk sends, its server endpoint, and the daily FileLog.</summary>
    static class IxroTixExample
    {
        public static void Run()
        {
            string xml = Corp_Create.MakeSendCommand(new Corporation { Cmd = "CONNECT", MyCorpCode = "C0001", MyStCode = "S01", MyPosNo = "1" });
            Console.WriteLine(Corp_Create.ParsingReceiveCommand(xml).Cmd + " from C0001-S01-1");
            Console.WriteLine("server: " + Config_SvrSock.CreateEP("127.0.0.1", "5653") + ", ping every " + Config_SvrSock.PingInterval(null) + " ms");
            FileLog.Write("IxroTix example");
            // The printed path is built here from today's date; it is not read back from FileLog.
            Console.WriteLine("logged to Log/" + DateTime.Now.ToString("yyyyMMdd") + ".log");
        }
    }
}
