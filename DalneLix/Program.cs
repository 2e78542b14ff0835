/*
 * Runs the kiosk agent until its console input ends. The ReadLine between Start and Stop is the
 * only wait, so the agent lives exactly as long as that console read.
 */
using System;
using System.Configuration;
using DalneLix.Common.Entity;

namespace DalneLix
{
    class Program
    {
        /// <summary>
        /// 키오스크 에이전트 시작 : App.config 의 값으로 서버에 접속하고, Enter(또는 입력 끝)에 종료한다.
        /// </summary>
        static void Main(string[] args)
        {
            CClientManager manager = new CClientManager();
            // A key missing from appSettings is passed to Start as null.
            manager.Start(ConfigurationSettings.AppSettings["CorpCode"]
                        , ConfigurationSettings.AppSettings["StCode"]
                        , ConfigurationSettings.AppSettings["PosNo"]
                        , ConfigurationSettings.AppSettings["SvrDomain"]
                        , ConfigurationSettings.AppSettings["SvrPort"]
                        , ConfigurationSettings.AppSettings["SvrPing"]);
            Console.ReadLine();
            manager.Stop();
        }
    }
}
