/*
 * Builds a one-row Corp table, compresses it with ServiceCommon into base64 text as the admin web
 * service sends it, unpacks it to print the recovered CorpCode, then prints a version-string
 * comparison.
 */
using System;
using System.Data;
using ralmeTo.Config;
using ralmeTo.Config.ServerMessage;

namespace Examples
{
    /// <summary>ralmeTo.Config: a DataSet packed as the admin web service sends it, and a version check.</summary>
    static class ConfigExample
    {
        public static void Run()
        {
            var ds = new DataSet();
            ds.Tables.Add("Corp").Columns.Add("CorpCode");
            ds.Tables[0].Rows.Add("C0001");
            string packed = Convert.ToBase64String(new ServiceCommon().CompressDataSet(ds));
            Console.WriteLine("packed " + packed.Length + " chars, back: " + new ServiceCommon().DecompressDataSet(Convert.FromBase64String(packed)).Tables[0].Rows[0][0]);
            Console.WriteLine("1.5.1016 is newer than 1.5.999: " + new UpDateCheck().VersionCheck("1.5.999", "1.5.1016"));
        }
    }
}
