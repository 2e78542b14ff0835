using System.Data;
using ralmeTo.Data;
using Xunit;

namespace Shop.Tests
{
    public class DataBaseTests
    {
        [Fact]
        public void ProcedureAndText()
        {
            Servers.Sql();
            using (var db = new DataBase("conn.ConnectionString"))
            {
                Assert.Equal(1, db.ExecuteNonQuery("INSERT INTO cl_sale (SaleNo, RegDate) VALUES (@No, '2026-01-01')", CommandType.Text, new[] { DataBase.SetParameter("@No", "S1") }));
                DataSet ds = db.ExecuteDataSet("Garvivo_Sale_BackUp", new[] { DataBase.SetParameter("@RegDate", "2025-12-31") });
                Assert.Equal("S1", ds.Tables[0].Rows[0]["SaleNo"]);
                Assert.Equal(1L, db.ExecuteScalar("SELECT COUNT(*) FROM cl_sale", CommandType.Text, null));
            }
        }
    }
}
