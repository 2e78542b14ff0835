/*
 * Drives ralmeTo.Data.DataBase against the test SQL Server: stored procedures and text commands
 * that return DataSets, row counts, scalars and a return status. It checks that SQL errors reach
 * both the caller and the error log, that commit and rollback end a transaction differently, and
 * that an encrypted connection string still connects. It also exercises LocalDatabaseBiz's kiosk
 * registration and socket list, including the null result when nothing listens on its port. Every
 * DataBase is disposed through a using block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using IxroTix;
using ralmeTo.Cryptogram;
using ralmeTo.Data;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// ralmeTo.Data.DataBase (through SqlHelper) and IxroTix's LocalDatabaseBiz, on the SQL Server stand-in.
    /// </summary>
    public class DataBaseTests
    {
        /// <summary>
        /// The full connection string for facts that do not go through a settings name.
        /// </summary>
        private const string Conn = "Persist Security Info=False;User ID=sa;Password=standin;Initial Catalog=Garvivo;Data Source=127.0.0.1";

        public DataBaseTests() { Servers.Start(); }

        [Fact]
        public void ProceduresAndTextGiveDataSetsCountsScalarsAndReturnStatus()
        {
            // This is a settings name rather than a connection string; the test expects DataBase
            // to look the connection up under that name.
            using (var db = new DataBase("conn.ConnectionString"))
            {
                // ExecuteNonQuery returns the affected row count, which is 1 for a single inserted
                // row.
                Assert.Equal(1, db.ExecuteNonQuery("INSERT INTO cl_sale (SaleNo, SaleAmt, RegDate) VALUES (@No, @Amt, '2026-01-01')", CommandType.Text,
                    new[] { DataBase.SetParameter("@No", "T1"), DataBase.SetParameter("@Amt", 1500) }));
                // The overload without a CommandType runs the name as a stored procedure.
                DataSet ds = db.ExecuteDataSet("Garvivo_Sale_BackUp", new[] { DataBase.SetParameter("@RegDate", "2026-01-01") });
                Assert.Equal(1500, ds.Tables[0].Select("SaleNo = 'T1'")[0]["SaleAmt"]);
                Assert.Equal(1500, db.ExecuteScalar("SELECT SaleAmt FROM cl_sale WHERE SaleNo = 'T1'", CommandType.Text, null));

                // CreateReturnParam gives a parameter that receives the procedure's return value
                // once the call has run; the test expects 1 from this update.
                SqlParameter status = DataBase.CreateReturnParam();
                db.ExecuteNonQuery("Garvivo_Pos_Update", new[] { DataBase.SetParameter("@CRUD", "UPDATE"), DataBase.SetParameter("@CorpCode", "C0001"),
                    DataBase.SetParameter("@StCode", "S01"), DataBase.SetParameter("@PosNo", "1"), status });
                Assert.Equal(1, status.Value);
            }
        }

        [Fact]
        public void SqlErrorReachesCallerAndErrorLog()
        {
            using (var db = new DataBase(Conn))
            {
                var ex = Assert.Throws<SqlException>(() => db.ExecuteDataSet("Garvivo_No_Such"));
                Assert.Contains("Garvivo_No_Such", ex.Message);
                Assert.Throws<SqlException>(() => db.ExecuteScalar("SELECT * FROM no_such_table", CommandType.Text, null));
            }
            // The failing command text reaches Log/Error even though the exception is also passed
            // on to the caller.
            Assert.Contains("no_such_table", Servers.LogText("Log/Error"));
        }

        [Fact]
        public void CommittedTransactionKeepsItsRowsAndRolledBackLeavesNone()
        {
            // Each way of ending a transaction gets a fresh DataBase. The row is keyed by the
            // enum's name, so the two runs never see each other's row.
            foreach (Transaction end in new[] { Transaction.Comiit, Transaction.RollBack })
            {
                using (var db = new DataBase(Conn))
                {
                    db.BeginTransaction();
                    db.ExecuteNonQuery("INSERT INTO cl_sale (SaleNo) VALUES (@No)", CommandType.Text, new[] { DataBase.SetParameter("@No", end.ToString()) });
                    db.EndTransaction(end);
                    // The same instance works on without a transaction after it.
                    object count = db.ExecuteScalar("SELECT COUNT(*) FROM cl_sale WHERE SaleNo = @No", CommandType.Text, new[] { DataBase.SetParameter("@No", end.ToString()) });
                    // The count is expected boxed as a long, in the form this server returns it.
                    Assert.Equal(end == Transaction.Comiit ? 1L : 0L, count);
                }
            }
        }

        [Fact]
        public void EncryptedConnectionStringConnects()
        {
            // The string is a key, the separator character, and then the connection string
            // encrypted with that key; DataBase has to split and decrypt it before it can connect.
            using (var db = new DataBase("key†" + Cipher.Encrypt(Conn, "key")))
                Assert.Equal(1L, db.ExecuteScalar("SELECT 1", CommandType.Text, null));
        }

        [Fact]
        public void KioskSocketListAndRegistration()
        {
            var biz = new IxroTix.LocalDatabaseBiz();
            biz.DatabaseBind();
            var corp = new Corporation { Cmd = "INSERT", ConnectIP = "127.0.0.1", ConnectPort = "40000", NatType = EnumNATType.FullCone, HDDDrive = "/", HDDTotalSpace = 5000000000L, HDDFreeSpace = 1 };
            // The returned row shows how each field is stored: the port as text, the total space
            // as a long beyond the int range, and the NAT type as its int value.
            DataRow row = biz.Kiosk_Socket_Regist("C0001-S01-1", corp).Tables[0].Rows[0];
            Assert.Equal("40000", row["ClientPort"]);
            Assert.Equal(5000000000L, row["HDDTotalSpace"]);
            Assert.Equal((int)EnumNATType.FullCone, row["NatType"]);

            using (var db = new DataBase(Conn))
                db.ExecuteNonQuery("INSERT INTO SocketList VALUES ('K1', '1', '9', NULL)", CommandType.Text, null);
            Assert.Equal("K1", biz.Socket_List("LIST", null, "9").Tables[0].Rows[0]["SocketKey"]);

            // With the server down (nothing on the port) both give null.
            typeof(IxroTix.LocalDatabaseBiz).GetProperty("LocalPort", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(biz, "1");
            Assert.Null(biz.Socket_List("LIST", null, "1"));
            Assert.Null(biz.Kiosk_Socket_Regist("C0001-S01-1", corp));
        }
    }
}
