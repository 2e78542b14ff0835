using System.IO;
using System.IO.Compression;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using System.Security.Cryptography;
using ralmeTo.Config.ServerMessage;
using System.Runtime.Remoting.Messaging;


namespace ralmeTo.Config
{
    /// <summary>
    /// 자료 압축 등 시스템 공통 처리 하는 함수 모음
    /// </summary>
    public class ServiceCommon
    {
        public ServiceCommon() 
        {

        } // Constructor

        /// <summary>
        /// Compress a byte array and return a byte array 
        /// </summary>
        public byte[] Compression(byte[] key) {

            MemoryStream ms = new MemoryStream();
            DeflateStream comps = new DeflateStream(ms, CompressionMode.Compress);
            comps.Write(key, 0, key.Length);
            comps.Flush();
            comps.Dispose();

            return ms.ToArray();
        } //Compression


        /// <summary>
        /// Deompress a byte array and return a byte array
        /// </summary>
        public byte[] DeCompression(byte[] key) {

            MemoryStream ms = new MemoryStream(key);
            ms.Seek(0, SeekOrigin.Begin);

            DeflateStream decomps = new DeflateStream(ms, CompressionMode.Decompress, true);

            byte[] des = ReadFullStream(decomps);

            decomps.Flush();
            decomps.Close();

            return des;

        } // DeCompression

        /// <summary>
        /// Compress a DataSet and return a byte array 
        /// </summary>
        public byte[] CompressDataSet(DataSet ds) {

            byte[] dsByte = new byte[8192];

            ds.RemotingFormat = System.Data.SerializationFormat.Binary;
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms1 = new MemoryStream();
            bf.Serialize(ms1, ds);
            dsByte = ms1.ToArray();

            MemoryStream ms2 = new MemoryStream();
            DeflateStream comps = new DeflateStream(ms2, CompressionMode.Compress);
            comps.Write(dsByte, 0, dsByte.Length);
            comps.Flush();
            comps.Close();

            return ms2.ToArray();
        } // CompressDataSet


        /// <summary>
        /// Compress a DataTable and return a byte array 
        /// </summary>
        public byte[] CompressDataTable(DataTable dt)
        {

            byte[] dsByte = new byte[8192];

            dt.RemotingFormat = System.Data.SerializationFormat.Binary;
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms1 = new MemoryStream();
            bf.Serialize(ms1, dt);
            dsByte = ms1.ToArray();

            MemoryStream ms2 = new MemoryStream();
            DeflateStream comps = new DeflateStream(ms2, CompressionMode.Compress);
            comps.Write(dsByte, 0, dsByte.Length);
            comps.Flush();
            comps.Close();

            return ms2.ToArray();
        } // CompressDataTable



        /// <summary>
        /// Deompress a byte array and return a DataSet
        /// </summary>
        public DataSet DecompressDataSet(byte[] bytDs) {

            DataSet ds = new DataSet();

            MemoryStream ms1 = new MemoryStream(bytDs);
            ms1.Seek(0, SeekOrigin.Begin);
            DeflateStream decomps = new DeflateStream(ms1, CompressionMode.Decompress, true);
            byte[] ddsByte = ReadFullStream(decomps);
            decomps.Flush();
            decomps.Close();

            MemoryStream ms2 = new MemoryStream(ddsByte);
            ms2.Seek(0, SeekOrigin.Begin);
            ds.RemotingFormat = System.Data.SerializationFormat.Binary;
            BinaryFormatter bf = new BinaryFormatter();
            return (DataSet)bf.Deserialize(ms2);

        } // DecompressDataSet

        /// <summary>
        /// Deompress a byte array and return a DataTable
        /// </summary>
        public DataTable DecompressDataTable(byte[] bytDs)
        {

            DataTable dt = new DataTable();

            MemoryStream ms1 = new MemoryStream(bytDs);
            ms1.Seek(0, SeekOrigin.Begin);
            DeflateStream decomps = new DeflateStream(ms1, CompressionMode.Decompress, true);
            byte[] ddsByte = ReadFullStream(decomps);
            decomps.Flush();
            decomps.Close();

            MemoryStream ms2 = new MemoryStream(ddsByte);
            ms2.Seek(0, SeekOrigin.Begin);
            dt.RemotingFormat = System.Data.SerializationFormat.Binary;
            BinaryFormatter bf = new BinaryFormatter();
            return (DataTable)bf.Deserialize(ms2);

        } // DecompressDataTable



        /// <summary>
        /// Compress a FolderFileInfo byte array and return a byte array 
        /// </summary>
        public byte[] CompressFolderFileInfo(FolderFileInfo ffInfo) {

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms1 = new MemoryStream();
            bf.Serialize(ms1, ffInfo);
            byte[] ffInfoByte = ms1.ToArray();

            MemoryStream ms2 = new MemoryStream();
            DeflateStream comps = new DeflateStream(ms2, CompressionMode.Compress);
            comps.Write(ffInfoByte, 0, ffInfoByte.Length);
            comps.Flush();
            comps.Close();

            return ms2.ToArray();

        } // CompressFolderFileInfo


        /// <summary>
        /// Deompress a Compress a FolderFileInfo byte array and return a FolderFileInfo Class 
        /// </summary>
        public FolderFileInfo DecompressFolderFileInfo(byte[] bytDs)
        {

           FolderFileInfo ffInfo = new FolderFileInfo();

            MemoryStream ms1 = new MemoryStream(bytDs);
            ms1.Seek(0, SeekOrigin.Begin);
            DeflateStream decomps = new DeflateStream(ms1, CompressionMode.Decompress, true);
            byte[] ddsByte = ReadFullStream(decomps);
            decomps.Flush();
            decomps.Close();

            MemoryStream ms2 = new MemoryStream(ddsByte);
            ms2.Seek(0, SeekOrigin.Begin);

            BinaryFormatter bf = new BinaryFormatter();
            return (FolderFileInfo)bf.Deserialize(ms2);

        } // DecompressFolderFileInfo





        /// <summary>
        /// Compress a UserBuyInfo byte array and return a byte array 
        /// </summary>
        public byte[] CompressUserBuyInfo(UserBuyInfo ubInfo)
        {

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms1 = new MemoryStream();
            bf.Serialize(ms1, ubInfo);
            byte[] ubInfoByte = ms1.ToArray();

            MemoryStream ms2 = new MemoryStream();
            DeflateStream comps = new DeflateStream(ms2, CompressionMode.Compress);
            comps.Write(ubInfoByte, 0, ubInfoByte.Length);
            comps.Flush();
            comps.Close();

            return ms2.ToArray();

        } // CompressUserBuyInfo


        /// <summary>
        /// Deompress a Compress a UserBuyInfo byte array and return a UserBuyInfo Class 
        /// </summary>
        public UserBuyInfo DecompressUserBuyInfo(byte[] bytDs)
        {

            UserBuyInfo ubInfo = new UserBuyInfo();

            MemoryStream ms1 = new MemoryStream(bytDs);
            ms1.Seek(0, SeekOrigin.Begin);
            DeflateStream decomps = new DeflateStream(ms1, CompressionMode.Decompress, true);
            byte[] ddsByte = ReadFullStream(decomps);
            decomps.Flush();
            decomps.Close();

            MemoryStream ms2 = new MemoryStream(ddsByte);
            ms2.Seek(0, SeekOrigin.Begin);

            BinaryFormatter bf = new BinaryFormatter();
            return (UserBuyInfo)bf.Deserialize(ms2);

        } // DecompressUserBuyInfo

        /// <summary>
        /// Compress a FileSendInfo byte array and return a byte array 
        /// </summary>
        public byte[] CompressFileSendInfo(FileSendInfo fsInfo)
        {

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms1 = new MemoryStream();
            bf.Serialize(ms1, fsInfo);
            byte[] fsInfoByte = ms1.ToArray();

            MemoryStream ms2 = new MemoryStream();
            DeflateStream comps = new DeflateStream(ms2, CompressionMode.Compress);
            comps.Write(fsInfoByte, 0, fsInfoByte.Length);
            comps.Flush();
            comps.Close();

            return ms2.ToArray();

        } // CompressFileSendInfo


        /// <summary>
        /// Deompress a Compress a FileSendInfo byte array and return a FileSendInfo Class 
        /// </summary>
        public FileSendInfo DecompressFileSendInfo(byte[] bytDs)
        {

            FileSendInfo fsInfo = new FileSendInfo();

            MemoryStream ms1 = new MemoryStream(bytDs);
            ms1.Seek(0, SeekOrigin.Begin);
            DeflateStream decomps = new DeflateStream(ms1, CompressionMode.Decompress, true);
            byte[] ddsByte = ReadFullStream(decomps);
            decomps.Flush();
            decomps.Close();

            MemoryStream ms2 = new MemoryStream(ddsByte);
            ms2.Seek(0, SeekOrigin.Begin);

            BinaryFormatter bf = new BinaryFormatter();
            return (FileSendInfo)bf.Deserialize(ms2);

        } // DecompressFileSendInfo


        //Read all the current available bytes available from the upstream source
        // and return the bytes in an array
        public byte[] ReadFullStream(Stream stream)
        {
            byte[] streamData;

            byte[] buffer = new byte[32768];

            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);

                    //no data
                    if (read <= 0)
                    {
                        streamData = ms.ToArray();
                        break;
                    }

                    ms.Write(buffer, 0, read);
                }
            }

            return streamData;
        } // ReadFullStream
    }
}
