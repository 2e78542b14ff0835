using System;
using SolteVan.Common.Util;

namespace SolteVan
{
    class Program
    {
        /// <summary>
        /// POS 단말 서버 시작 : Enter(또는 입력 끝)에 종료한다.
        /// </summary>
        static void Main(string[] args)
        {
            ServiceThread service = new ServiceThread();
            service.Start();
            Console.ReadLine();
            service.Stop();
        }
    }
}
