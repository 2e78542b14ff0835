/*
 * Turns a MarketConfig into a compact byte array and back: the object is binary-serialized and
 * then Deflate-compressed, and the reverse path decompresses fully before deserializing.
 * Deserialization goes through a binder that accepts only a fixed set of types, so the two methods
 * are meant to be used as a pair on the same kind of object.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ralmeTo.Common
{
    public class ComMarketConfig
    {

        public byte[] CompressMessageInfo(MarketConfig mConfig) 
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            MemoryStream TempMs = new MemoryStream();

            //mConfig을 Serialize 시켜 TempMs에 담는다.
            binaryFormatter.Serialize(TempMs, mConfig);
            byte[] sourceBytes = TempMs.ToArray();

            MemoryStream compressedMs = new MemoryStream();
            //compressedMs에 담기는 데이터는 Deflate로 압축이 되어 집니다.
            DeflateStream deflateStream = new DeflateStream(compressedMs, CompressionMode.Compress);
            //byte[] sourceBytes의 값이 압축되어 compressedMs에 담기게 됩니다.
            deflateStream.Write(sourceBytes, 0, sourceBytes.Length);

            deflateStream.Flush();
            // Closing the deflate stream writes its final block; the array is read afterward,
            // which a MemoryStream still allows once closed.
            deflateStream.Close();

            return compressedMs.ToArray();
        }

        public MarketConfig DecompressMessageInfo(byte[] data)
        {
            MarketConfig mConfig;

            //압축이 풀리게됨 
            MemoryStream DecompressMs = new MemoryStream(data);
            DecompressMs.Seek(0, SeekOrigin.Begin);
            // The true argument keeps DecompressMs open when the deflate stream is closed.
            DeflateStream zipStream = new DeflateStream(DecompressMs, CompressionMode.Decompress, true);
            // The whole decompressed payload is read into memory before deserialization starts.
            byte[] reflectionBytes = ReadFullStream(zipStream);
            zipStream.Flush();
            zipStream.Close();

            MemoryStream reflectionMs = new MemoryStream(reflectionBytes);
            reflectionMs.Seek(0, SeekOrigin.Begin);
            BinaryFormatter deBinaryFormatter = new BinaryFormatter();
            // Every type named in the payload passes through MarketConfigBinder.BindToType, and a
            // type outside its allowed set makes Deserialize throw.
            deBinaryFormatter.Binder = new MarketConfigBinder();
            mConfig = (MarketConfig)deBinaryFormatter.Deserialize(reflectionMs);

            return mConfig;
        }
        public byte[] ReadFullStream(Stream stream)
        {
            // Reads in 32 KB chunks until Read returns zero, so the result holds all remaining
            // bytes however few each Read returns.
            byte[] buffer = new byte[32768];
            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                        return ms.ToArray();
                    ms.Write(buffer, 0, read);
                }
            }
        }

        /// <summary>
        /// 역직렬화 시 로그인 설정과 쿠키에 필요한 형식만 허용합니다. (CompressConfig 의 SocketMessage 도 같은 형식으로 검사)
        /// </summary>
        internal sealed class MarketConfigBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // A type that cannot be resolved yields null and falls through to the exception.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                // Allowed are types from MarketConfig's own assembly, primitives, string,
                // DateTime, Uri, and types whose namespace is exactly System.Net or
                // System.Collections; sub-namespaces such as System.Collections.Generic do not
                // match.
                if (type != null &&
                    (type.Assembly == typeof(MarketConfig).Assembly
                     || type.IsPrimitive
                     || type == typeof(string)
                     || type == typeof(DateTime)
                     || type == typeof(Uri)
                     || type.Namespace == "System.Net"
                     || type.Namespace == "System.Collections"))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in market config data: " + typeName);
            }
        }
      
    }
}
