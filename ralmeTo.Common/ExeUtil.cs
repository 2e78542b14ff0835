/*
 * Small process helpers: start a program without waiting for it, count the running processes with
 * a given name, and kill every process with a given name.
 */
using System;
using System.Diagnostics;

namespace ralmeTo.Common
{
    public class ExeUtil
    {
        /// <summary>
        /// 프로그램 파일 실행을 반환합니다.
        /// </summary>
        /// <param name="fileName">파일명</param>
        /// <param name="argument">옵션</param>
        public static void ExecuteProgram(string fileName, string argument)
        {
            // Starts the process and returns at once; nothing here waits for it to exit or reports
            // its exit code.
            Process mProcess = new Process();

            ProcessStartInfo mInfo = new ProcessStartInfo();
            {
                mInfo.FileName = fileName;
                mInfo.Arguments = argument;
                mInfo.WindowStyle = ProcessWindowStyle.Normal;
            }
            mProcess.StartInfo = mInfo;//객체에 실행정보를 할당한다. 

            mProcess.Start();//프로세스를 실행한다. 
            mProcess.Dispose();//실행한 프로세스는 그대로 두고 핸들만 해제한다.

        }

        /// <summary>
        /// 프로세스 실행을 체크합니다.
        /// </summary>
        /// <param name="processName">프로세스 이름</param>
        /// <returns>갯수</returns>
        public static int CheckExistProcess(string processName)
        {
            // Any exception from the lookup is reported as 0, the same result as no matching
            // process.
            try
            {
                Process[] Processes;

                //실행되고 있는지 체크하기 위하여, 프로세스 이름으로 프로세스 목록을 구한다. 
                Processes = Process.GetProcessesByName(processName);

                return Processes.Length;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 응용 프로그램 A 종료
        /// </summary>
        /// <param name="target">응용 프로그램 이름</param>
        public static void ApplicationAExit(string target)
        {
            
            // An exception from any Kill is swallowed and ends the loop, so processes after the
            // failing one are left running.
            try
            {
                //현재 실행되어 있는 프로세스들을 다 받아놓는다. 
                Process[] myProcesses;
                // Matches by process name, the same way CheckExistProcess counts.
                myProcesses = Process.GetProcessesByName(target);

                foreach (Process p in myProcesses)
                {
                    //해당 프로세스를 강제로 종료시켜라.
                    p.Kill();
                }
            }
            catch (Exception)
            {
 
            }
        }


    }
}
