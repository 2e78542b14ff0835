using System;
using ralmeTo.Common;

namespace Examples
{
    /// <summary>ralmeTo.Common: a few Util helpers, cell addresses and the business log.</summary>
    static class CommonExample
    {
        public static void Run()
        {
            Console.WriteLine("15000 = " + Util.NumberToHangle(15000) + ", 2048 bytes = " + Util.FileSizeCheck("2048"));
            Console.WriteLine("column 28 is " + new CellAddress(28, 1).Address + ", 2007/07/01 was a " + Util.GetDayName("2007/07/01"));
            Log.BizLog("[CommonExample]", "written to BizLogPath");
        }
    }
}
