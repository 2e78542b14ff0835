/*
 * Carries a short notice about a folder between a buyer and a seller: the folder index, name and
 * full name, the buyer's ID and nickname, and the seller's ID. It is Serializable for
 * BinaryFormatter. The buyer and seller strings start empty, the folder names start null and the
 * index starts at 0.
 */
using System;
using System.Windows.Forms;

namespace ralmeTo.Config.ServerMessage
{
    /// <summary>
    /// Summary description for MessageInfo
    /// </summary>
    [Serializable()]
    public class MessageInfo
    {
        private int _TongIdx;
        private string _FolderName;
        private string _FullName;
        private string _BuyUserID = "";
        private string _BuyNickName = "";
        private string _SaleUserID = "";

        public string BuyUserID
        {
            get { return _BuyUserID; }
            set { _BuyUserID = value; }
        }
        public string BuyNickName
        {
            get { return _BuyNickName; }
            set { _BuyNickName = value; }
        }
        public string SaleUserID
        {
            get { return _SaleUserID; }
            set { _SaleUserID = value; }
        }
        public int TongIdx
        {
            get { return _TongIdx; }
            set { _TongIdx = value; }
        }
        public string FolderName
        {
            get { return _FolderName; }
            set { _FolderName = value; }
        }
        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

    }
}
