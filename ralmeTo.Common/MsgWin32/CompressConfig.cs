/*
 * Turns a SocketMessage into a compressed byte array and back. CompressMessageInfo
 * binary-serializes the whole object graph and deflates the result. DecompressMessageInfo inflates
 * the bytes with ReadFullStream and deserializes them through a binder. The output is raw Deflate
 * data with no header or length prefix, so only DecompressMessageInfo can read what
 * CompressMessageInfo writes, and each call must receive exactly one message's bytes.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace ralmeTo.Common.MsgWin32
{
    public class CompressConfig
    {
        public CompressConfig()
        {

        }

        public byte[] CompressMessageInfo(SocketMessage sMessage)
        {
            BinaryFormatter binFormatter = new BinaryFormatter();
            MemoryStream mStream = new MemoryStream();
            byte[] bDS = null;

            // Serialize walks every field, including whatever object is stored in ObjMsg; any
            // non-serializable type there makes this call throw.
            binFormatter.Serialize(mStream, sMessage);
            bDS = mStream.ToArray();

            MemoryStream cmpStream = new MemoryStream();

            DeflateStream decompressedStream = 
                new DeflateStream(cmpStream, CompressionMode.Compress);

            decompressedStream.Write(bDS, 0, bDS.Length);
            decompressedStream.Flush();
            // Close writes the final Deflate block. Calling ToArray before it would return
            // truncated data, and ToArray still works on the closed MemoryStream.
            decompressedStream.Close();

            return cmpStream.ToArray();
        }

        public SocketMessage DecompressMessageInfo(byte[] bytDs)
        {
            SocketMessage getMsg;

            MemoryStream tempStream = new MemoryStream(bytDs);
            tempStream.Seek(0, SeekOrigin.Begin);

            DeflateStream decompressionStream =
                new DeflateStream(tempStream, CompressionMode.Decompress, true);
            // A single Read on a DeflateStream may return fewer bytes than the inflated size,
            // which is not known in advance, so the whole stream is drained first.
            byte[] src = ReadFullStream(decompressionStream);
            decompressionStream.Flush();
            decompressionStream.Close();

            MemoryStream mStream = new MemoryStream(src);
            mStream.Seek(0, SeekOrigin.Begin);

            BinaryFormatter binarFormatter = new BinaryFormatter();
            // Type lookup during deserialization goes through this binder instead of the default
            // resolution.
            binarFormatter.Binder = new ComMarketConfig.MarketConfigBinder();
            getMsg = (SocketMessage)binarFormatter.Deserialize(mStream);

            return getMsg;
        }

        /// <summary>
        /// 32Kb씩 Stream에서 읽어 MemoryStram에 쓴다.
        /// </summary>
        public byte[] ReadFullStream(Stream stream)
        {
            // The loop ends only when Read returns 0. For example, a 70000-byte stream might
            // arrive as reads of 32768, 32768 and 4464 bytes, then 0.
            byte[] buffer = new byte[32768];
            int read;

            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    read = stream.Read(buffer, 0, buffer.Length);
                    if (read > 0)
                        ms.Write(buffer, 0, read);
                    else
                        return ms.ToArray();
                }
            }
        }
        
    }
}
