/*
 * Builds a LOGIN line with MakeCommand and parses it back with the CCommand(string) constructor,
 * as onAccept does. It then prints the CUserInfo key, the message and the port.
 */
using System;
using MessengerCommon;

namespace Examples
{
    /// <summary>MessengerCommon: a terminal's login line, as SolteVan reads it.</summary>
    static class MessengerCommonExample
    {
        public static void Run()
        {
            string line = new CCommand { proc = CCommand.LOGIN, CorpCode = "C0001", StCode = "S01", PosNo = "1", msg = "안녕하세요" }.MakeCommand();
            Console.WriteLine(line);
            CCommand login = new CCommand(line);
            Console.WriteLine("key " + new CUserInfo(login).key + ", msg " + login.msg + ", port " + CCommonValue.PORT);
        }
    }
}
