using System;
using System.IO;

namespace IxroTix
{
    public static class FileLog
    {
        private static readonly object logLock = new object();

        // 프로그램 실행 디렉터리
        private static readonly string programDirectory = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// 로그 기록 (로그파일은 일자단위로 파일을 생성하여 저장하는 방식)
        /// </summary>
        public static void Write(string message)
        {
            try
            {
                // 로그 디렉터리 경로
                string logDirectory = Path.Combine(programDirectory, "Log");
                // One file per local calendar day, e.g. 20240131 becomes "20240131.log".
                string date = System.DateTime.Now.ToString("yyyyMMdd");
                string fileName = date + ".log";

                string logFilePath = Path.Combine(logDirectory, fileName);

                // 폴더가 없으면 생성
                if (!Directory.Exists(logDirectory))
                    Directory.CreateDirectory(logDirectory);

                // 파일이 없으면 생성
                if (!File.Exists(logFilePath))
                    File.Create(logFilePath).Close();

                // 로그 파일 정리 (50일 지난 파일 삭제)
                DeleteOldLogs(logDirectory);

                // 파일 쓰기 (lock으로 안전하게)
                lock (logLock)
                {
                    // The lock serialises writers within this process only; another process
                    // writing the same file is not coordinated.
                    using (StreamWriter sw = new StreamWriter(logFilePath, true))
                    {
                        sw.WriteLine($"[{System.DateTime.Now:yyyy-MM-dd HH:mm:ss}] {message}");
                    }
                }
            }
            catch (Exception ex)
            {
                // 로그 실패시 콘솔 알림
                Console.WriteLine($"[로그 기록 실패] {ex.Message}");
            }
        }

        /// <summary>
        /// 오래된 로그파일 삭제 (50일)
        /// </summary>
        private static void DeleteOldLogs(string logDirectory)
        {
            foreach (var file in Directory.GetFiles(logDirectory, "*.log"))
            {
                var fileName = Path.GetFileName(file);
                // Names shorter than eight characters cannot hold a date and are skipped; files
                // whose first eight characters are not a date are also kept.
                if (fileName.Length < 8)
                    continue;
                DateTime fileDate;
                if (DateTime.TryParseExact(fileName.Substring(0, 8), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out fileDate))
                {
                    // The parsed date is midnight, so a file is removed once 50 days have passed
                    // since the start of its day.
                    if ((System.DateTime.Now - fileDate).TotalDays >= 50) // TotalDays : 일단위 
                    {
                        File.Delete(file);
                    }
                }
            }
        }
    }
}
