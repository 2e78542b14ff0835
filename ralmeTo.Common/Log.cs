/*
 * Appends timestamped lines to one file per day under a configured folder. Business and error logs
 * are switched on separately through LogConfig. Both go through Write, which locks so lines
 * written from different threads do not interleave.
 */
using System;
using System.IO;

namespace ralmeTo.Common
{
    /// <summary>
    /// LogConfig 의 설정대로 일자별 로그 파일에 기록한다. (BizLog : BizLogPath, ErrorLog : ErrorLogPath)
    /// </summary>
    public class Log
    {
        private static readonly object logLock = new object();

        public static void BizLog(string title, string message)
        {
            Write(LogConfig.BizLogMode, LogConfig.BizLogPath, title + " " + message);
        }

        public static void ErrorLog(Exception ex)
        {
            Write(LogConfig.ErrorLogMode, LogConfig.ErrorLogPath, ex.ToString());
        }

        private static void Write(string mode, string path, string message)
        {
            // Only the exact lowercase "on" enables writing. Any other value, null included, skips
            // it.
            if (mode != "on")
            {
                return;
            }
            lock (logLock)
            {
                try
                {
                    // Creates the folder on first use and does nothing once it exists.
                    Directory.CreateDirectory(path);
                    // FileShare.ReadWrite lets other readers and writers keep the file open while
                    // this line is appended.
                    using (StreamWriter sw = new StreamWriter(new FileStream(Path.Combine(path, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
                    {
                        sw.WriteLine("[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] " + message);
                    }
                }
                catch (Exception ex)
                {
                    // 로그 실패시 콘솔 알림
                    Console.WriteLine("[로그 기록 실패] " + ex.Message);
                }
            }
        }
    }
}
