// The stand-ins' start: "StandIns sql|udp|stun|admin [options]" runs one stand-in until end of
// input (or an empty line; the udp one takes commands on its input). The README names each one.
using System;
using System.IO;
using System.Linq;

namespace StandIns
{
    class Program
    {
        static void Main(string[] args)
        {
            Func<int, string, string> arg = (i, def) => args.Length > i ? args[i] : def;
            switch (args.FirstOrDefault())
            {
                case "sql":
                    {
                        var server = new SqlServer(int.Parse(arg(1, "1433")), arg(2, "shop.db"));
                        server.Start();
                        Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + arg(1, "1433"));
                        Wait();
                        server.Stop();
                        break;
                    }
                case "udp":
                    {
                        var server = new UdpServer(int.Parse(arg(1, "5653")), Console.Out);
                        server.Start();
                        Console.WriteLine("UDP socket server stand-in on 127.0.0.1:" + arg(1, "5653")
                            + "; type \"<RESP_HARD_SPACE|RESP_REBOOT|RESP_STATE|RESP_NAT_TYPE|ALL_WAIT> <Corp-St-Pos>\" or \"PAIR <Corp-St-Pos> <Corp-St-Pos>\"");
                        string line;
                        while (!string.IsNullOrEmpty(line = Console.ReadLine()))
                        {
                            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            bool sent = words.Length == 3 && words[0] == "PAIR" ? server.Pair(words[1], words[2])
                                      : words.Length == 2 && server.Send(words[0], words[1]);
                            if (!sent) Console.WriteLine("no such kiosk or command: " + line);
                        }
                        server.Stop();
                        break;
                    }
                case "stun":
                    {
                        var server = new StunServer(19302, 19303);
                        server.Start();
                        Console.WriteLine("STUN stand-in on 127.0.0.1:19302 and 19303");
                        Wait();
                        server.Stop();
                        break;
                    }
                case "admin":
                    {
                        var server = new AdminService(int.Parse(arg(1, "8733")), arg(2, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "corps.xml")));
                        server.Start();
                        Console.WriteLine("Admin web service stand-in on http://127.0.0.1:" + arg(1, "8733") + "/");
                        Wait();
                        server.Stop();
                        break;
                    }
                default:
                    Console.WriteLine("usage: StandIns sql [port] [dbfile] | udp [port] | stun | admin [port] [corps.xml]");
                    break;
            }
        }

        private static void Wait()
        {
            while (!string.IsNullOrEmpty(Console.ReadLine())) { }
        }
    }
}
