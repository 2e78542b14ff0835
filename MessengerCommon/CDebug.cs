/*
 * Appends timestamped, prefixed lines to a log file through a trace listener named "Debug" that is
 * created on first use.
 */
using System;
using System.Diagnostics;

namespace MessengerCommon
{
    public class CDebug
    {
        public static String filename = "\\debug.log";
        public static void printConsole(String msg)
        {
            CDebug.printDebug("Console : " + msg);
        }
        public static void printMessage(String msg)
        {
            CDebug.printDebug("Message : " + msg);
        }
        public static void printWorning(String msg)
        {
            CDebug.printDebug("Worning : " + msg);
        }
        public static void printError(String msg)
        {
            CDebug.printDebug("Error : " + msg);
        }
        public static void printDebug(String msg)
        {
            // The listener is added once and found by name afterwards; "\\debug.log" is rooted at
            // the current drive, not the working folder.
            if (Debug.Listeners["Debug"] == null)
            {
                Debug.Listeners.Add(new TextWriterTraceListener(CDebug.filename, "Debug"));
            }
            // The category overload puts "Debug: " first, giving e.g. "Debug: [07 14:05:09] Error
            // : disk full"; flushing after every line keeps the file current.
            Debug.Listeners["Debug"].WriteLine("[" + DateTime.Now.ToString("dd HH:mm:ss") + "] " + msg, "Debug");
            Debug.Listeners["Debug"].Flush();
        }
    }
}
