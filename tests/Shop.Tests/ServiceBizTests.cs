/*
 * Tests DalneLix's ServiceBiz on the local POS database and the admin web service. It covers
 * stamping a POS, backing up sales from a date, and full downloads versus downloads of rows
 * changed since the last update. It also covers caching of a known corp lookup, logging of failed
 * lookups, and unpacking a Base64 compressed DataSet. Facts that write rows use corp codes of
 * their own, so their rows never mix. Text runs raw SQL on the same connection that ServiceBiz
 * reads.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DalneLix.Common.Biz;
using ralmeTo.Config;
using ralmeTo.Data;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// DalneLix's ServiceBiz: the local POS database (SQL Server stand-in) and the admin web service stand-in.
    /// </summary>
    public class ServiceBizTests
    {
        private readonly ServiceBiz biz = new ServiceBiz();

        public ServiceBizTests() { Servers.Start(); }

        /// <summary>
        /// Text returns only the first table, so the insert-only statements below end with SELECT 1
        /// to make sure a table exists.
        /// </summary>
        private DataTable Text(string sql)
        {
            using (var db = new DataBase(biz.LocalDBConn()))
                return db.ExecuteDataSet(sql, CommandType.Text, null).Tables[0];
        }

        [Fact]
        public void PosUpdateStampsThePosAndSaleBackUpGivesSalesFromTheDate()
        {
            // The login comes from the settings, not from the code.
            Assert.Contains("User ID=sa;Password=standin;", biz.LocalDBConn());
            biz.DB_Server_Pos_Update("UPDATE", "C0002", "S01", "1");
            Assert.Equal(1, Text("SELECT * FROM son_Pos WHERE CorpCode = 'C0002'").Rows.Count);

            Text("INSERT INTO cl_sale (SaleNo, CorpCode, RegDate) VALUES ('B1', 'C0002', '2026-03-01'), ('B2', 'C0002', '2026-03-05'); SELECT 1");
            // Only sales dated on or after the requested date come back: B1 falls before it and B2
            // after it.
            DataTable sales = biz.DB_Local_Sale_BackUp("2026-03-02").Tables[0];
            Assert.Equal(new[] { "B2" }, sales.Select("CorpCode = 'C0002'").Select(r => (string)r["SaleNo"]));
        }

        [Fact]
        public void DownloadsGiveAllRowsOnStartAndOnlyChangedRowsAfterAnUpdate()
        {
            // START asks for all of the store's rows, while UPDATE asks only for rows changed
            // since the POS's last update stamp.
            var start = new ServiceEntity { CRUD = "START", CorpCode = "C0003", StCode = "S01", PosNo = "1" };
            var update = new ServiceEntity { CRUD = "UPDATE", CorpCode = "C0003", StCode = "S01", PosNo = "1" };
            var downloads = new Func<ServiceEntity, DataSet>[] { biz.DB_Local_Product_Down, biz.DB_Local_Customer_Down, biz.DB_Local_GroupEvent_Down };
            string[] tables = { "son_Product (CorpCode, StCode, ProductCode, UpdateDate)", "son_Customer (CorpCode, StCode, CustomerCode, UpdateDate)", "son_GroupEvent (CorpCode, StCode, EventCode, UpdateDate)" };
            // Each table gets an old row for S01 and a row for another store. The POS is then
            // stamped, and afterwards a row with a far-future UpdateDate is added so that it
            // counts as changed.
            foreach (string table in tables)
                Text("INSERT INTO " + table + " VALUES ('C0003', 'S01', 'OLD', '2020-01-01'), ('C0003', 'S02', 'OTHER', '2020-01-01'); SELECT 1");
            biz.DB_Server_Pos_Update("UPDATE", "C0003", "S01", "1");
            foreach (string table in tables)
                Text("INSERT INTO " + table + " VALUES ('C0003', 'S01', 'NEW', '2999-01-01'); SELECT 1");

            foreach (var download in downloads)
            {
                // START returns S01's old and new rows but not the other store's row. UPDATE
                // returns only the NEW row, whose code sits in the third column.
                Assert.Equal(2, download(start).Tables[0].Rows.Count);
                DataTable changed = download(update).Tables[0];
                Assert.Equal(1, changed.Rows.Count);
                Assert.Equal("NEW", changed.Rows[0][2]);
            }
        }

        [Fact]
        public void KnownCorpIsLookedUpOnce()
        {
            // CorpRequests counts lookups made to the admin service. Two checks for the same corp
            // on one instance must cost a single request.
            int before = Servers.Admin.CorpRequests;
            biz.ServerConnectCheck("C0001");
            biz.ServerConnectCheck("C0001");
            Assert.Equal(before + 1, Servers.Admin.CorpRequests);
            // The non-public ServerConn is read through reflection to see the connection built
            // from the admin answer.
            string conn = (string)typeof(ServiceBiz).GetProperty("ServerConn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(biz);
            Assert.Contains("Initial Catalog=Garvivo", conn);
        }

        [Fact]
        public void UnknownCorpAndServiceDownAreLogged()
        {
            new ServiceBiz().ServerConnectCheck("C9999");
            Assert.Contains("ServerConnectCheck() 실패", Servers.LogText("Log/Biz"));

            // The negative lookahead counts only ServerConnectCheck entries that are not the
            // failure message, so bringing the service down must add exactly one such error.
            Func<int> errors = () => Regex.Matches(Servers.LogText("Log/Biz"), @"ServerConnectCheck\(\) (?!실패)\S").Count;
            int before = errors();
            Servers.Admin.Stop();
            try
            {
                new ServiceBiz().ServerConnectCheck("C0001");
                Assert.Equal(before + 1, errors());
            }
            finally
            {
                // The admin service is restarted in finally, so later facts find it running.
                Servers.Admin.Start();
            }
        }

        [Fact]
        public void GetDataSetUnpacksTheAnswerAndRefusesNonBase64()
        {
            var ds = new DataSet();
            ds.Tables.Add("Corp").Columns.Add("CorpCode");
            ds.Tables[0].Rows.Add("C0001");
            // GetDataSet takes Base64 of CompressDataSet's output. Text that is not Base64 gives
            // null instead of an exception.
            DataSet back = ServiceBiz.GetDataSet(Convert.ToBase64String(new ServiceCommon().CompressDataSet(ds)));
            Assert.Equal("C0001", back.Tables["Corp"].Rows[0]["CorpCode"]);
            Assert.Null(ServiceBiz.GetDataSet("not base64 at all!"));
        }
    }
}
