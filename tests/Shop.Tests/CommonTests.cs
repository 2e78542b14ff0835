/*
 * Exercises the shop's common helpers, one behaviour per test: logging and its off switch, the ID
 * and text validators, the text and number helpers, image resizing, cell addresses, file-kind
 * filters, starting and ending a process, the compressed market-config and socket-message round
 * trips, and the spreadsheet wrapper. Each test builds its own inputs, mostly under unique temp
 * paths, so the tests do not depend on one another. The constructor calls Servers.Start before
 * every test, and the log test reads back what Log wrote through Servers.LogText.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;
using ralmeTo.Common;
using ralmeTo.Common.MsgWin32;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// ralmeTo.Common: Log, Util, CellAddress, IsFileInfo, ExeUtil, market config, socket message, ExcelManager.
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so Servers.Start is called
        /// once before each test rather than once in all.
        /// </summary>
        public CommonTests() { Servers.Start(); }

        [Fact]
        public void LogWritesDailyFilesUnlessOff()
        {
            Log.BizLog("[CommonTests]", "biz line");
            Log.ErrorLog(new InvalidOperationException("error entry"));
            Assert.Contains("[CommonTests] biz line", Servers.LogText("Log/Biz"));
            Assert.Contains("System.InvalidOperationException: error entry", Servers.LogText("Log/Error"));

            // BizLogMode is a public static field reached through reflection. The finally sets it
            // back to "on" even if the call throws; otherwise biz logging would stay silent for
            // every test that runs afterwards in the same process.
            FieldInfo mode = typeof(LogConfig).GetField("BizLogMode");
            mode.SetValue(null, "off");
            try { Log.BizLog("[CommonTests]", "not written"); }
            finally { mode.SetValue(null, "on"); }
            Assert.DoesNotContain("not written", Servers.LogText("Log/Biz"));
        }

        [Fact]
        public void Validators()
        {
            // The two numbers differ only in their last digit, so exactly one of them carries a
            // valid check digit. The gender and age helpers throw on a number that is too short
            // instead of returning a value.
            Assert.True(Util.IsSSN("800101", "1000008"));
            Assert.False(Util.IsSSN("800101", "1000009"));
            Assert.Throws<Exception>(() => Util.GetGenderBySSN("800101"));
            Assert.Equal("Female", Util.GetGenderBySSN("8001012000000"));
            Assert.Throws<Exception>(() => Util.GetAgeBySSN("80"));
            // Age is the current year minus the birth year, with no birthday adjustment. The
            // seventh digit sets the century: with 1, "90" means 1990, and with 3, "05" means
            // 2005.
            Assert.Equal((DateTime.Now.Year - 1990).ToString(), Util.GetAgeBySSN("9001011000000"));
            Assert.Equal((DateTime.Now.Year - 2005).ToString(), Util.GetAgeBySSN("0501013000000"));
            Assert.True(Util.IsEmail("dev@mail.co.kr"));
            Assert.False(Util.IsEmail("dev@"));
            Assert.True(Util.IsHangul("한글"));
            Assert.False(Util.IsHangul("한ㄱ"));
            Assert.True(Util.IsEnglish("abcXYZ"));
            Assert.False(Util.IsEnglish("abc1"));
            Assert.True(Util.IsNumberEnglish("abc123"));
            Assert.False(Util.IsNumberEnglish("abc 123"));
            Assert.True(Util.IsHangulEnglishNumber("한a1"));
            Assert.False(Util.IsHangulEnglishNumber("한a1!"));
            Assert.True(Util.IsNumber("123"));
            Assert.False(Util.IsNumber("abc"));
        }

        [Fact]
        public void TextHelpers()
        {
            // A leading one is dropped before 천 (1500 gives 천오백) but kept before 만 (10020 gives
            // 일만이십). Groups are joined with no separator, so 10001000 gives 천만천.
            Assert.Equal("천오백", Util.NumberToHangle(1500));
            Assert.Equal("일만이십", Util.NumberToHangle(10020));
            Assert.Equal("천만", Util.NumberToHangle(10000000));
            Assert.Equal("천만천", Util.NumberToHangle(10001000));
            // Limits count bytes, with a Hangul syllable as two, which is why GetByteLength("a가나")
            // is 5. A limit of 3 on "가나다" therefore keeps only 가, and a limit of 4.0 keeps 가나. The
            // two-argument form appends "..." by default.
            Assert.Equal("ab...", Util.GetString("abcdef", 2));
            Assert.Equal("가...", Util.GetString("가나다", 0, 3, "..."));
            Assert.Equal("가나..", Util.GetString("가나다", 4.0, ".."));
            Assert.Equal(5, Util.GetByteLength("a가나"));
            Assert.Equal(new ArrayList { "a", "b", "c" }, Util.Splitter("|", "a|b|c"));
            Assert.Equal("Hello Big World", Util.ToUpperFirstLetter("hello big world"));
            // The string overload rounds 1536 bytes up to "2KB", while the long overload returns
            // whole kilobytes and gives 1.
            Assert.Equal("2KB", Util.FileSizeCheck("1536"));
            Assert.Equal(1L, Util.FileSizeCheck(1536L));
            Assert.Equal("가a1", Util.RemoveSpecialCharacters("가-a!1"));
            Assert.Equal("0101234", Util.OnlyNumbersRemove("010-1234"));
            Assert.Equal("bold", Util.RemoveHTML("<b>bold</b>"));
            Assert.Equal("a^b", Util.StrDistinct("a^b^a"));
            Assert.Equal(new DateTime(2007, 7, 1), Util.ConvertDateTime("2007/07/01", "yyyy/MM/dd"));
            Assert.Equal("Sunday", Util.GetDayName("2007/07/01"));
            Assert.Equal("Sunday", Util.GetDayName(new DateTime(2007, 7, 1)));
            string random = Util.RandomString(20);
            Assert.Matches("^[0-9A-Za-z]{20}$", random);
        }

        [Fact]
        public void ImageResizer()
        {
            // A percentage scales both sides alike, so 50 turns 100x50 into 50x25. The stream
            // overload takes an explicit width and height instead, so the square 40x40 becomes
            // 10x20 with its aspect ratio dropped.
            using (var source = new Bitmap(100, 50))
            using (Image half = Util.ImageResizer(source, 50))
                Assert.Equal(new Size(50, 25), half.Size);

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            var png = new MemoryStream();
            using (var source = new Bitmap(40, 40)) source.Save(png, ImageFormat.Png);
            png.Position = 0;
            Util.ImageResizer(png, 10, 20, file, ImageFormat.Png);
            using (Image saved = Image.FromFile(file)) Assert.Equal(new Size(10, 20), saved.Size);
        }

        [Fact]
        public void CellAddressBothWays()
        {
            // Column letters are bijective base 26: Z is 26, AA is 27, and ZZ is 26×26+26 = 702.
            // The R1C1 form puts the row first, so AB3 becomes R3C28.
            foreach (var pair in new[] { Tuple.Create("A", 1), Tuple.Create("Z", 26), Tuple.Create("AA", 27), Tuple.Create("ZZ", 702) })
            {
                Assert.Equal(pair.Item1 + "7", new CellAddress(pair.Item2, 7).Address);
                Assert.Equal(pair.Item2, new CellAddress(pair.Item1 + "7").ColumnIndex);
            }
            Assert.Equal("R3C28", new CellAddress("AB3").ToR1C1Address());
        }

        [Fact]
        public void FileKinds()
        {
            Assert.True(IsFileInfo.FileExt(".AVI"));
            Assert.False(IsFileInfo.FileExt(".exe"));
            Assert.True(IsFileInfo.FileViewExt(".jpeg"));
            Assert.False(IsFileInfo.FileViewExt(".png"));
            Assert.False(IsFileInfo.FileFillter("Thumbs.db"));
            Assert.True(IsFileInfo.FileFillter("a.txt"));
        }

        [Fact]
        public void ExeUtilStartsCountsAndEndsAProgram()
        {
            // /bin/sleep is copied under a unique directory and an unusual name, so counting
            // processes by that name finds only this copy; the test therefore needs /bin/sleep to
            // exist. Eventually polls because the process neither appears nor ends at once.
            string program = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "shoptestsleep");
            Directory.CreateDirectory(Path.GetDirectoryName(program));
            File.Copy("/bin/sleep", program);
            ExeUtil.ExecuteProgram(program, "30");
            Assert.True(Servers.Eventually(() => ExeUtil.CheckExistProcess("shoptestsleep") == 1));
            ExeUtil.ApplicationAExit("shoptestsleep");
            Assert.True(Servers.Eventually(() => ExeUtil.CheckExistProcess("shoptestsleep") == 0));
        }

        [Fact]
        public void MarketConfigRoundTripRefusesForeignTypes()
        {
            var table = new DataTable();
            // Only the first five columns receive values and the rest stay DBNull; the assertion
            // shows that SetMarketLoginConfig turns the empty IsMultiID into "0".
            foreach (string column in "CorpCode MarketIDX MID MarketID MarketPwd CustNo CustKey SiteId SellType IsMultiID ScPwd EntrNo".Split(' '))
                table.Columns.Add(column);
            DataRow row = table.Rows.Add("C0001", "1", "M", "id", "pw");
            MarketConfig config = new SetMarketConfig().SetMarketLoginConfig(row);
            Assert.Equal("0", config.IsMultiID);

            var com = new ComMarketConfig();
            Assert.Equal("id", com.DecompressMessageInfo(com.CompressMessageInfo(config)).MarketID);

            // The payload is a BinaryFormatter stream of a Version, wrapped in a DeflateStream.
            // The test expects DecompressMessageInfo to refuse that type with a
            // SerializationException rather than hand it back.
            var foreign = new MemoryStream();
            new BinaryFormatter().Serialize(foreign, new Version(1, 2));
            var packed = new MemoryStream();
            using (var deflate = new DeflateStream(packed, CompressionMode.Compress)) deflate.Write(foreign.ToArray(), 0, (int)foreign.Length);
            Assert.Throws<SerializationException>(() => com.DecompressMessageInfo(packed.ToArray()));
        }

        [Fact]
        public void SocketMessageRoundTrip()
        {
            var config = new CompressConfig();
            var message = new SocketMessage { SendMode = Command.Login, CorpCode = "C0001", dataTable = "<rows/>" };
            SocketMessage back = config.DecompressMessageInfo(config.CompressMessageInfo(message));
            Assert.Equal(Command.Login, back.SendMode);
            Assert.Equal("<rows/>", back.dataTable);

            // A List<int> in ObjMsg makes the round trip fail with a SerializationException, so
            // only the expected types come back, not every serializable one.
            message.ObjMsg = new System.Collections.Generic.List<int> { 1 };
            Assert.Throws<SerializationException>(() => config.DecompressMessageInfo(config.CompressMessageInfo(message)));
        }

        [Fact]
        public void ExcelManagerOnTheStandIn()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string book = Path.Combine(dir, "book.xls");
            // An XML workbook with three visible sheets, one of which holds a single cell, B2,
            // typed by its .NET type name.
            File.WriteAllText(book, "<Workbook><Worksheet Name=\"Sheet1\" Visible=\"-1\" /><Worksheet Name=\"Data\" Visible=\"-1\">"
                + "<Cell Address=\"B2\" Type=\"System.Double\">12.5</Cell></Worksheet><Worksheet Name=\"Old\" Visible=\"-1\" /></Workbook>");

            var excel = new ExcelManager(book);
            Assert.False(excel.SetActiveSheet("None"));
            // The sheet name matches regardless of case: "data" selects the sheet named Data.
            // SetActiveSheet returns false for a name that does not exist.
            excel.ActiveSheetName = "data";
            Assert.Equal(12.5, excel.GetNumericValue(new CellAddress("B2")));
            excel.SetValue("C3", 7);
            excel.SetValue(new CellAddress(1, 1), "제목");
            Assert.Equal("7", excel.GetFormattedValue("C3"));
            // A cell that was never set reads as 0 through GetNumericValue. After DeleteRange,
            // GetValue gives null for the deleted cell.
            Assert.Equal(0, excel.GetNumericValue("D4"));
            excel.DeleteRange("B2", "B2");
            Assert.Null(excel.GetValue("B2"));
            excel.SetSheetVisible("Sheet1", false);
            excel.RemoveSheet("Old");
            excel.RefreshAllPivotTables();
            excel.Save();
            excel.SaveAs(Path.Combine(dir, "copy.xls"));
            excel.SaveAsHtml(Path.Combine(dir, "book.html"));

            // Reopening the files checks what was actually saved. Old is gone after RemoveSheet
            // and Save, and the SaveAs copy holds C3 as the double 7.0 although it was set from
            // the int 7.
            var reopened = new ExcelManager(book);
            reopened.ActiveSheetName = "Data";
            Assert.Equal("제목", reopened.GetValue("A1"));
            Assert.False(reopened.SetActiveSheet("Old"));
            var copy = new ExcelManager(Path.Combine(dir, "copy.xls"));
            copy.ActiveSheetName = "Data";
            Assert.Equal(7.0, copy.GetValue("C3"));
            Assert.Contains("<td>7</td>", File.ReadAllText(Path.Combine(dir, "book.html")));
        }
    }
}
