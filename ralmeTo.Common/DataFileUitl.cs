/*
 * Loads the first table that the Excel OLE DB provider lists for a workbook into a DataSet,
 * optionally promoting one data row to column names. The path overload only chooses the provider
 * and connection string; the other overload opens the connection, reads, renames columns and
 * cleans up.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace ralmeTo.Common
{
    /// <summary>
    /// 파일 변환등을 처리
    /// </summary>
    public class DataFileUitl
    {
        public DataFileUitl()
        { }

        /// <summary>
        /// 지정된 폴더내 Excel 파일: Connection 객체 생성
        /// </summary>
        /// <param name="filePath">엑셀파일 경로전체명</param>
        /// <param name="row">컬럼행</param>
        /// <param name="IncludeHeader">해더유무</param>
        /// <returns>DataSet 개체</returns>
        public static DataSet GetDSFromExcelFile(string filePath, int row, bool IncludeHeader)
        {

            // Any path containing ".xlsx", in any case, uses the ACE 12.0 provider; every other
            // path uses Jet 4.0 with the Excel 8.0 format.
            if (filePath.ToLower().IndexOf(".xlsx") != -1)
            {
                string connStringExcel = string.Format(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=""Excel 12.0 Xml;HDR=YES;IMEX=1"";", filePath);
                return GetDSFromExcelFile(row, IncludeHeader, connStringExcel);
            }
            else
            {
                string connStringExcel = String.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source='{0}';Extended Properties=""Excel 8.0; HDR=YES;IMEX=1""; Persist Security Info=False", filePath);
               return GetDSFromExcelFile(row, IncludeHeader, connStringExcel);
            }

     

        }


        public static DataSet GetDSFromExcelFile(int row, bool IncludeHeader, string connStringExcel)
        {
            OleDbConnection myCon = new OleDbConnection(connStringExcel);
            OleDbDataAdapter excelAdapter = null;
            DataSet dSet = new DataSet();
            DataTable dbSchema = null;
            try
            {

                myCon.Open();
                dbSchema = myCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                // Takes the first row of the provider's table list as the sheet to read.
                string worksheet = dbSchema.Rows[0]["TABLE_NAME"].ToString();
                string sheetname = worksheet.Substring(0, worksheet.Length - 1);
                string command = @"SELECT * FROM [" + worksheet + "]";

                excelAdapter = new OleDbDataAdapter(command, myCon);
                excelAdapter.Fill(dSet);

                /*
                 엑셀 자동 컬럼 만들기*/
                if (IncludeHeader == true)
                {
                    String colName = String.Empty;
                    // 컬럼명 변경
                    for (int i = 0; i < dSet.Tables[0].Columns.Count; i++)
                    {
                        colName = dSet.Tables[0].Rows[row][i].ToString();
                        if (colName != "")
                        {
                            if (dSet.Tables[0].Columns.Contains(colName))
                            {
                                colName = colName+i;//중복컬럼명 대처
                            }
                           
                            dSet.Tables[0].Columns[i].ColumnName = colName;
                        }
                    }

                    //첫번째 행 Row는 삭제함
                    for (int i = 0; i <= row; i++)
                    {
                        dSet.Tables[0].Rows[i].Delete();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Cleanup runs whether or not reading succeeded, and the filled DataSet is
                // returned after the connection is closed.
                if (dbSchema != null)
                    dbSchema.Dispose();
                if (excelAdapter != null)
                    excelAdapter.Dispose();
                if (myCon != null)
                    if (myCon.State != ConnectionState.Closed)
                        myCon.Close();
            }
            return dSet;
        }


    }
}
