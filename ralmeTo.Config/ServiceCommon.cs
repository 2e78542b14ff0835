/*
 * Turns data sets, data tables and message classes into compact byte arrays and back. Each value
 * is serialized with BinaryFormatter and then compressed with a raw DeflateStream; the reverse
 * inflates first and deserializes second. Every inflate path drains the DeflateStream through
 * ReadFullStream. Every deserialize path installs MessageBinder, which limits the types a payload
 * may name and swaps DataSet and DataTable for subclasses that check their data before the base
 * class builds anything. Compress and Decompress methods must be used in matching pairs, because
 * the result is cast back to the type the caller expects.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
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
        public byte[] Compression(byte[] data) {

            // The DeflateStream must be disposed before ToArray, since the final compressed block
            // is written on dispose; reading ms earlier gives truncated data. Disposing also
            // closes ms, which is fine because MemoryStream.ToArray still works after closing.
            MemoryStream ms = new MemoryStream();
            DeflateStream comps = new DeflateStream(ms, CompressionMode.Compress);
            // A null array throws here at data.Length, while an empty array still yields a small
            // valid deflate stream.
            comps.Write(data, 0, data.Length);
            comps.Flush();
            comps.Dispose();

            return ms.ToArray();
        } //Compression


        /// <summary>
        /// Deompress a byte array and return a byte array
        /// </summary>
        public byte[] DeCompression(byte[] data) {

            MemoryStream ms = new MemoryStream(data);
            ms.Seek(0, SeekOrigin.Begin);

            // leaveOpen is true, so closing decomps leaves ms open. The input is raw deflate with
            // no gzip header, so it must come from Compression or the Compress methods here, not
            // from GZipStream.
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

            byte[] dsByte;

            // This switches the caller's DataSet to binary remoting format as a side effect. The
            // receiving side depends on it, because CheckData rejects any DataSet payload not in
            // Binary format.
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

            byte[] dsByte;

            // The same side effect applies to the caller's DataTable, and DecompressDataTable
            // refuses a table serialized in Xml format.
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

            MemoryStream ms1 = new MemoryStream(bytDs);
            ms1.Seek(0, SeekOrigin.Begin);
            // The returned object is really a CheckedDataSet, because MessageBinder substitutes
            // that subclass for DataSet; the cast to DataSet still succeeds.
            DeflateStream decomps = new DeflateStream(ms1, CompressionMode.Decompress, true);
            byte[] ddsByte = ReadFullStream(decomps);
            decomps.Flush();
            decomps.Close();

            MemoryStream ms2 = new MemoryStream(ddsByte);
            ms2.Seek(0, SeekOrigin.Begin);
            BinaryFormatter bf = new BinaryFormatter();
            // Without this binder, BinaryFormatter would create any type the payload names; with
            // it, an unlisted type throws SerializationException while types are being resolved.
            bf.Binder = new MessageBinder();
            return (DataSet)bf.Deserialize(ms2);

        } // DecompressDataSet

        /// <summary>
        /// Deompress a byte array and return a DataTable
        /// </summary>
        public DataTable DecompressDataTable(byte[] bytDs)
        {

            MemoryStream ms1 = new MemoryStream(bytDs);
            ms1.Seek(0, SeekOrigin.Begin);
            DeflateStream decomps = new DeflateStream(ms1, CompressionMode.Decompress, true);
            byte[] ddsByte = ReadFullStream(decomps);
            decomps.Flush();
            decomps.Close();

            MemoryStream ms2 = new MemoryStream(ddsByte);
            ms2.Seek(0, SeekOrigin.Begin);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new MessageBinder();
            // A payload holding some other allowed type deserializes without error and then throws
            // InvalidCastException on this cast.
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

            MemoryStream ms1 = new MemoryStream(bytDs);
            ms1.Seek(0, SeekOrigin.Begin);
            DeflateStream decomps = new DeflateStream(ms1, CompressionMode.Decompress, true);
            byte[] ddsByte = ReadFullStream(decomps);
            decomps.Flush();
            decomps.Close();

            MemoryStream ms2 = new MemoryStream(ddsByte);
            ms2.Seek(0, SeekOrigin.Begin);

            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new MessageBinder();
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

            MemoryStream ms1 = new MemoryStream(bytDs);
            ms1.Seek(0, SeekOrigin.Begin);
            DeflateStream decomps = new DeflateStream(ms1, CompressionMode.Decompress, true);
            byte[] ddsByte = ReadFullStream(decomps);
            decomps.Flush();
            decomps.Close();

            MemoryStream ms2 = new MemoryStream(ddsByte);
            ms2.Seek(0, SeekOrigin.Begin);

            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new MessageBinder();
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

            MemoryStream ms1 = new MemoryStream(bytDs);
            ms1.Seek(0, SeekOrigin.Begin);
            DeflateStream decomps = new DeflateStream(ms1, CompressionMode.Decompress, true);
            byte[] ddsByte = ReadFullStream(decomps);
            decomps.Flush();
            decomps.Close();

            MemoryStream ms2 = new MemoryStream(ddsByte);
            ms2.Seek(0, SeekOrigin.Begin);

            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new MessageBinder();
            return (FileSendInfo)bf.Deserialize(ms2);

        } // DecompressFileSendInfo


        //Read all the current available bytes available from the upstream source
        // and return the bytes in an array
        public byte[] ReadFullStream(Stream stream)
        {
            byte[] streamData;

            // Chunks of up to 32768 bytes are copied into ms until Read returns zero, so the whole
            // stream is held in memory. For example, 70000 inflated bytes take reads of 32768,
            // 32768 and 4464 (more if Read returns less) before a zero read ends the loop.
            byte[] buffer = new byte[32768];

            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    // Read may return fewer bytes than requested, so only the bytes read are
                    // written. On a socket stream, the zero return comes only when the peer
                    // closes, so the loop waits until then.
                    int read = stream.Read(buffer, 0, buffer.Length);

                    //no data
                    if (read <= 0)
                    {
                        // An empty source yields an empty array, not null.
                        streamData = ms.ToArray();
                        break;
                    }

                    ms.Write(buffer, 0, read);
                }
            }

            return streamData;
        } // ReadFullStream

        /// <summary>
        /// 역직렬화 시 이 어셈블리의 메시지와 DataSet/DataTable(검사하는 CheckedDataSet/CheckedDataTable 로), 그 값에 필요한 형식만 허용합니다.
        /// </summary>
        private sealed class MessageBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for a name it cannot resolve, and a null type falls
                // through to the exception at the end.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                // DataSet and DataTable are never bound as themselves; the checked subclasses run
                // CheckData in their serialization constructors before the base class reads any
                // schema or rows.
                if (type == typeof(DataSet))
                    return typeof(CheckedDataSet);
                if (type == typeof(DataTable))
                    return typeof(CheckedDataTable);
                // The namespace test is exact, so Hashtable and ArrayList pass while
                // System.Collections.Generic types such as List<T> are rejected. Giving a message
                // class a field of a new type means listing that type here too, or every payload
                // containing it throws.
                if (type != null &&
                    (type.Assembly == typeof(ServiceCommon).Assembly
                     || type.IsPrimitive
                     || type == typeof(string)
                     || type == typeof(decimal)
                     || type == typeof(DateTime)
                     || type == typeof(TimeSpan)
                     || type == typeof(Guid)
                     || type == typeof(Version)
                     || type.FullName == "System.UnitySerializationHolder"
                     || type.Namespace == "System.Collections"
                     || type == typeof(PropertyCollection)
                     || (type.Namespace == "System.Data" && type.IsEnum)))
                {
                    return type;
                }
                // This is thrown from inside Deserialize, so the Decompress caller gets the
                // exception and no object.
                throw new SerializationException("Unexpected type in message data: " + typeName);
            }
        }

        /// <summary>
        /// DataSet/DataTable 은 Binary 형식만 받는다 (Xml 형식은 스키마에 적힌 아무 형식이나 만든다).
        /// DataSet 은 테이블마다 따로 BinaryFormatter 로 풀기 때문에, 그 바이트도 DataSet 과 같은 Context 와 같은 검사로 먼저 풀어 본다.
        /// </summary>
        private static SerializationInfo CheckData(SerializationInfo info, StreamingContext context, string prefix)
        {
            if ((SerializationFormat)info.GetValue(prefix + ".RemotingFormat", typeof(SerializationFormat)) != SerializationFormat.Binary)
                throw new SerializationException("Unexpected remoting format in message data: " + prefix);
            // The prefix test comes first, so a DataTable never looks up DataSet.Tables.Count,
            // which its data lacks. For a DataSet with two tables, Tables_0 and Tables_1 are
            // deserialized under MessageBinder and the results discarded, so a disallowed type
            // inside a table throws before the base constructor runs.
            for (int i = 0; prefix == "DataSet" && i < info.GetInt32("DataSet.Tables.Count"); i++)
            {
                BinaryFormatter bf = new BinaryFormatter(null, new StreamingContext(context.State, false));
                bf.Binder = new MessageBinder();
                bf.Deserialize(new MemoryStream((byte[])info.GetValue("DataSet.Tables_" + i, typeof(byte[]))));
            }
            // Returning info lets the call sit inline as the base constructor's argument, which is
            // what makes the check run first.
            return info;
        }

        [Serializable]
        private sealed class CheckedDataSet : DataSet
        {
            /// <summary>
            /// Both constructors are private and the class is private to ServiceCommon, so
            /// instances come from deserialization through MessageBinder.
            /// </summary>
            private CheckedDataSet() { }
            /// <summary>
            /// CheckData is evaluated in the base-constructor argument list, so it finishes before
            /// DataSet's serialization constructor builds any tables.
            /// </summary>
            private CheckedDataSet(SerializationInfo info, StreamingContext context) : base(CheckData(info, context, "DataSet"), context) { }
        }

        [Serializable]
        private sealed class CheckedDataTable : DataTable
        {
            private CheckedDataTable() { }
            /// <summary>
            /// The same order holds here: the format check runs before DataTable's serialization
            /// constructor, and the table loop in CheckData is skipped for this prefix.
            /// </summary>
            private CheckedDataTable(SerializationInfo info, StreamingContext context) : base(CheckData(info, context, "DataTable"), context) { }
        }
    }
}
