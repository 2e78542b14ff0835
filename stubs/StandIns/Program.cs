// The stand-ins' start: "StandIns sql|udp|stun|admin [options]" runs one stand-in until Enter or
// end of input. See the README for each one's options.
using System;
using System.Linq;

namespace StandIns
{
    class Program
    {
        static void Main(string[] args)
        {
            string mode = args.FirstOrDefault();
            Func<int, string, string> arg = (i, def) => args.Length > i ? args[i] : def;
            switch (mode)
            {
                case "sql":
                    {
                        var server = new SqlServer(int.Parse(arg(1, "1433")), arg(2, "shop.db"));
                        server.Start();
                        Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + arg(1, "1433"));
                        Console.ReadLine();
                        server.Stop();
                        break;
                    }
                default:
                    Console.WriteLine("usage: StandIns sql [port] [dbfile]");
                    break;
            }
        }
    }
}
