/*
 * Tests MessengerCommon's CCommand JSON form, in which msg travels in a "bytes" field as Base64 of
 * its UTF-16 bytes. It covers parsing that form back and the ERROR commands built from bad input.
 * It also covers key building in CUserInfo, the link between isSave and checksave in
 * CRegistryInfo, the Base64 variants and registry fallback in CFunction, and the log line written
 * by CDebug.
 */
using System;
using System.IO;
using MessengerCommon;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// MessengerCommon: the JSON line protocol, user info, registry and debug log.
    /// </summary>
    public class MessengerCommonTests
    {
        [Fact]
        public void CommandRoundTripsWithItsMessageAsBase64()
        {
            var command = new CCommand { proc = CCommand.NOTICE, CorpCode = "C0001", key = "C0001_S01_1", msg = "공지 사항" };
            string json = command.MakeCommand();
            // msg is carried as Base64 of its Encoding.Unicode bytes, so the test recomputes that
            // value through EncodeBase64B and compares it with the field.
            Assert.Equal(CFunction.EncodeBase64B(System.Text.Encoding.Unicode.GetBytes("공지 사항")), (string)JObject.Parse(json)["bytes"]);

            var back = new CCommand(json);
            Assert.Equal(CCommand.NOTICE, back.proc);
            Assert.Equal("C0001_S01_1", back.key);
            Assert.Equal("공지 사항", back.msg);
            // ToString gives back exactly the JSON text that MakeCommand produced.
            Assert.Equal(json, back.ToString());

            // A bare object with only proc and ip also parses.
            Assert.Equal("127.0.0.1", new CCommand("{\"proc\":\"login\",\"ip\":\"127.0.0.1\"}").ip);

            // Text that cannot be parsed gives an ERROR command whose msg ends with the input.
            // Empty input gives an ERROR with a fixed message instead.
            var broken = new CCommand("{not json");
            Assert.Equal(CCommand.ERROR, broken.proc);
            Assert.EndsWith("{not json", broken.msg);
            var empty = new CCommand("");
            Assert.Equal(CCommand.ERROR, empty.proc);
            Assert.Equal("명령어의 해석이 불가능합니다.", empty.msg);
        }

        [Fact]
        public void UserInfoKeyAndRegistryInfo()
        {
            var user = new CUserInfo(new CCommand { CorpCode = "A01", StCode = "S02", PosNo = "3" });
            // The key joins the corp, store and POS codes with underscores.
            Assert.Equal("A01_S02_3", user.key);
            Assert.Equal("0.0.0.0", new CUserInfo().ip);

            var info = new CRegistryInfo();
            Assert.False(info.isSave);
            info.isSave = true;
            // Setting isSave to true stores the YES value in checksave. Setting checksave to
            // lower-case "yes" reads back as false, so that text does not count as YES.
            Assert.Equal(CCommand.YES, info.checksave);
            info.checksave = "yes";
            Assert.False(info.isSave);
        }

        [Fact]
        public void FunctionBase64FormsAndRegistry()
        {
            Assert.Equal("한글", CFunction.DecodeBase64U(CFunction.EncodeBase64U("한글")));
            // The A form cannot hold Hangul, so each of the two characters comes back as "?".
            Assert.Equal("??", CFunction.DecodeBase64A(CFunction.EncodeBase64A("한글")));
            Assert.Equal(new byte[] { 1, 2, 255 }, CFunction.DecodeBase64B(CFunction.EncodeBase64B(new byte[] { 1, 2, 255 })));
            Assert.Equal("", CFunction.EncodeBase64U(""));
            Assert.Equal("def", CFunction.Valid(null, "def"));

            string value = Guid.NewGuid().ToString();
            // A new Guid makes the stored URL different on every run, so reading it back proves
            // the setter took effect.
            CCommonValue.URL = value;
            Assert.Equal(value, CCommonValue.URL);
            // A missing registry key yields an empty string rather than an exception.
            Assert.Equal("", CFunction.getRegistryKey("SOFTWARE\\Garvivo\\NoSuchKey", "posServer"));
            Assert.Equal(4653, CCommonValue.FILEPORT);
        }

        [Fact]
        public void DebugWritesItsLog()
        {
            CDebug.filename = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            CDebug.printError("디버그 오류");
            // FileShare.ReadWrite lets the test read the file while CDebug may still hold it open.
            // The pattern expects two digits followed by a time before the message.
            using (var reader = new StreamReader(new FileStream(CDebug.filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.Matches(@"Debug: \[\d\d \d\d:\d\d:\d\d\] Error : 디버그 오류", reader.ReadToEnd());
        }
    }
}
