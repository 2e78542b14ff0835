/*
 * Checks ServiceCommon's compress and decompress pairs for raw bytes, DataSet, DataTable and three
 * message objects. It also checks that decompression refuses payloads carrying types that none of
 * those messages hold. Finally it tests UpDateCheck's version comparison and how it reads an
 * update XML served by a local HttpListener. The serializing facts share the one `com` instance.
 * The update fact runs its own listener thread and stops it before the unreachable case, so that
 * last check relies on the stop having happened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Net;
using System.Text;
using System.Threading;
using ralmeTo.Config;
using ralmeTo.Config.ServerMessage;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// ralmeTo.Config: ServiceCommon's compression and UpDateCheck.
    /// </summary>
    public class ConfigTests
    {
        /// <summary>
        /// xUnit builds a new ConfigTests per fact, so this instance is shared only within one fact
        /// and carries no state between facts.
        /// </summary>
        private readonly ServiceCommon com = new ServiceCommon();

        [Fact]
        public void CompressionRoundTrips()
        {
            // Five thousand repeated characters compress well, which lets the size assertion hold.
            // The trailing multi-byte character checks that non-ASCII bytes come back unchanged.
            byte[] bytes = Encoding.UTF8.GetBytes(new string('a', 5000) + "끝");
            byte[] packed = com.Compression(bytes);
            Assert.True(packed.Length < bytes.Length);
            Assert.Equal(bytes, com.DeCompression(packed));

            var table = new DataTable("Pos");
            table.Columns.Add("PosNo", typeof(int));
            table.Rows.Add(7);
            var ds = new DataSet();
            ds.Tables.Add(table);
            // The cell comes back boxed as an int, so comparing it with 7 through Assert.Equal
            // checks the value as well as the column type.
            Assert.Equal(7, com.DecompressDataSet(com.CompressDataSet(ds)).Tables["Pos"].Rows[0]["PosNo"]);
            Assert.Equal(7, com.DecompressDataTable(com.CompressDataTable(table.Copy())).Rows[0]["PosNo"]);

            Assert.Equal("a.txt", com.DecompressFolderFileInfo(com.CompressFolderFileInfo(new FolderFileInfo { FileName = "a.txt", FileSize = 3 })).FileName);
            Assert.Equal("user", com.DecompressUserBuyInfo(com.CompressUserBuyInfo(new UserBuyInfo { UserID = "user" })).UserID);
            Assert.Equal(9, com.DecompressFileSendInfo(com.CompressFileSendInfo(new FileSendInfo { FileIdx = 9 })).FileIdx);
        }

        [Fact]
        public void DecompressRefusesTypesThatNoMessageHolds()
        {
            var foreign = new MemoryStream();
            // A List<int> is serialized and then compressed like any message, so its type is the
            // only thing wrong with the payload; decompression has to throw rather than hand it
            // back.
            new BinaryFormatter().Serialize(foreign, new List<int> { 1 });
            Assert.Throws<SerializationException>(() => com.DecompressFileSendInfo(com.Compression(foreign.ToArray())));

            // A DataSet packs each table with a BinaryFormatter of its own; that table is checked too.
            var table = new DataTable("Pos");
            // An object-typed column lets a List<int> sit in a cell, so the outer DataSet looks
            // acceptable while the table stream inside carries the foreign type.
            table.Columns.Add("Value", typeof(object));
            table.Rows.Add(new List<int> { 1 });
            var ds = new DataSet();
            ds.Tables.Add(table);
            Assert.Throws<SerializationException>(() => com.DecompressDataSet(com.CompressDataSet(ds)));

            // The Xml remoting form, which builds any type its schema names, is not taken.
            table.Rows[0][0] = 1;
            ds.RemotingFormat = SerializationFormat.Xml;
            var xml = new MemoryStream();
            new BinaryFormatter().Serialize(xml, ds);
            // The refusal can arrive wrapped in another exception, so GetBaseException digs down
            // to the SerializationException beneath it.
            Assert.IsType<SerializationException>(Assert.ThrowsAny<Exception>(() => com.DecompressDataSet(com.Compression(xml.ToArray()))).GetBaseException());
        }

        [Fact]
        public void VersionCheck()
        {
            var check = new UpDateCheck();
            // Parts compare as numbers, so a third part of 10 beats 9 even though "10" sorts
            // before "9" as text. Equal versions give false, and so does a server version with
            // fewer parts.
            Assert.True(check.VersionCheck("1.5.9", "1.5.10"));
            Assert.False(check.VersionCheck("1.5.10", "1.5.9"));
            Assert.False(check.VersionCheck("1.5.9", "1.5.9"));
            Assert.False(check.VersionCheck("1.5.9", "1.5"));
        }

        [Fact]
        public void IsUpdateReadsTheServersUpdateXml()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:8734/");
            listener.Start();
            // This background thread answers every request with the same update XML. When Stop is
            // called, GetContext throws HttpListenerException, which ends the loop. IsBackground
            // keeps the thread from holding the test process open.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        byte[] xml = Encoding.UTF8.GetBytes("<update><last_version><version>1.5.1016</version></last_version></update>");
                        context.Response.OutputStream.Write(xml, 0, xml.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
            }) { IsBackground = true }.Start();
            try
            {
                // A local version of 1015 is older than the served 1016, so an update is reported.
                // With equal versions IsUpdate is false, yet UpdateVersion still holds the version
                // read from the XML.
                Assert.True(new UpDateCheck { AppVersion = "1.5.1015" }.IsUpdate("http://127.0.0.1:8734/"));
                var same = new UpDateCheck { AppVersion = "1.5.1016" };
                Assert.False(same.IsUpdate("http://127.0.0.1:8734/"));
                Assert.Equal("1.5.1016", same.UpdateVersion);
            }
            finally
            {
                // Stopping in finally frees the prefix even when an assertion fails.
                listener.Stop();
            }
            // Once the listener is stopped nothing answers, and IsUpdate must return false rather
            // than throw.
            var unreachable = new UpDateCheck { AppVersion = "1.0.0" };
            Assert.False(unreachable.IsUpdate("http://127.0.0.1:8734/"));
        }
    }
}
