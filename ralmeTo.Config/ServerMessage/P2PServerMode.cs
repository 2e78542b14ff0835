/*
 * Describes a user's peer-to-peer server endpoint: its address, two ports in P2pPort and P2pUPort,
 * a start flag and a tick count. Each is held in a plain settable field that BinaryFormatter
 * writes by name.
 */
using System;

namespace ralmeTo.Config.ServerMessage
{
    [Serializable()]
    public class P2PServerMode
    {
        private string userID;
        private string p2pServerTitle;
        private string p2pAddress;
        private int p2pPort;
        private int p2pUPort;
        /// <summary>
        /// IsStart is a string passed through without interpretation, and it starts null.
        /// </summary>
        private string isStart;
        /// <summary>
        /// TimeTicks is a plain long with no unit enforced here, and it starts at 0.
        /// </summary>
        private long timeTicks;

        public P2PServerMode()
        {
        }

        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }
        public string P2pAddress
        {
            get { return p2pAddress; }
            set { p2pAddress = value; }
        }
        public int P2pPort
        {
            get { return p2pPort; }
            set { p2pPort = value; }
        }
        public int P2pUPort
        {
            get { return p2pUPort; }
            set { p2pUPort = value; }
        }
        
        public string IsStart
        {
            get { return isStart; }
            set { isStart = value; }
        }

       /// <summary>
       /// TimeTicks : 핑크 타임 
       /// </summary>
        public long TimeTicks
        {
            get { return timeTicks; }
            set { timeTicks = value; }
        }
    }
}
