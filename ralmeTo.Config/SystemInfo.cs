/*
 * Holds program-wide settings as public static fields: default port numbers, display strings,
 * server and site addresses, an admin ID, a user-mode switch, and date-based folder and log file
 * paths. The fields are not readonly, so any code can change them at run time and later readers
 * see the new value.
 */
using System;
using System.Windows.Forms;

namespace ralmeTo.Config
{
    /// <summary>
    /// 시스템 사용 변수 설정 
    /// </summary>
    public class SystemInfo
    {
        public SystemInfo()
        {
        } // Constructor

        public static int intTongServerPort = 28000;
        public static int intTongClientPort = 11002;
        public static int intUdpServerPort  = 11003;
        public static int intClientPort = 11006;
        public static int intFilePort = 58000;

        public static int intChatPort = 38500;

        public static int intSharePort = 7080;
        
        public static string strp2pServerTitle = "공유 여행";


        public static string strName = "ZalroZa";

        public static string strMsgVersion = @"1.0.0.0";

        public static string strCompany = @"";

        public static string strInternetURL = "http://www..com";          // 인터넷 홈페이지

        public static string strGamjaURL = "http://www..com";
        public static string serverIP = "tong..com";
        public static string devEmailAddress = @"dev@mail.example";


        public static bool userMode = false;               // 시스템에 등록된 UserID로 사용 여부 (테스트 사용시 업데이트 유무 때문에 );
        public static string AdminID = "ZALROZA";               // 서버 허용 아이디 시스템 관리자 

        /// <summary>
        /// The path fields are built once, when the class is first used, from the date at that
        /// moment. A process that runs past midnight keeps the earlier day's yyyy\MM\dd\ folder and
        /// log file names.
        /// </summary>
        public static string strSaveFolderPath = DateTime.Now.ToString("yyyy") + @"\" + DateTime.Now.ToString("MM") + @"\" + DateTime.Now.ToString("dd") + @"\";
        /// <summary>
        /// This is the same date laid out with forward slashes instead of backslashes.
        /// </summary>
        public static string strloadFilePath = DateTime.Now.ToString("yyyy") + "/" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/";

        public static string SocketLogFilePath = Application.StartupPath + @"\Temp\SocketLogFile_" + DateTime.Now.ToString("yyyyMMdd") + ".log";
        public static string LogFilePath = Application.StartupPath + @"\Log\LogFile_" + DateTime.Now.ToString("yyyyMMdd") + ".log";
    }
}
