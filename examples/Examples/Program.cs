/*
 * Runs the examples in a fixed order. With no argument every one runs; with an argument only the
 * example whose name equals it runs.
 */
using System;

namespace Examples
{
    /// <summary>
    /// One short example per library: "Examples" runs them all, "Examples Data" (or another name) one.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            var examples = new[] {
                Tuple.Create("IxroTix", (Action)IxroTixExample.Run),
                Tuple.Create("MessengerCommon", (Action)MessengerCommonExample.Run),
                Tuple.Create("Common", (Action)CommonExample.Run),
                Tuple.Create("Config", (Action)ConfigExample.Run),
                Tuple.Create("Cryptogram", (Action)CryptogramExample.Run),
                Tuple.Create("Data", (Action)DataExample.Run) };
            foreach (var example in examples)
            {
                // Matching is exact and case-sensitive, so an unknown name runs nothing and prints
                // nothing.
                if (args.Length > 0 && args[0] != example.Item1) continue;
                Console.WriteLine("== " + example.Item1);
                example.Item2();
            }
        }
    }
}
