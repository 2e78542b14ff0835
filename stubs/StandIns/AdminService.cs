// Stand-in for the admin web service SvcAdminBiz (SOAP 1.1 over HTTP), which is outside the
// project. It answers the Corp operation from a small data file of corps (corps.xml, a DataSet
// XML): for a known CorpCode its row, for an unknown one an empty table, as the service does: a
// DataSet compressed by ralmeTo.Config.ServiceCommon, in base64. Other operations get a SOAP fault.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using ralmeTo.Config;

namespace StandIns
{
    public class AdminService
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly DataTable corps;

        /// <summary>How many Corp requests were answered.</summary>
        public int CorpRequests;

        public AdminService(int port, string corpsFile)
        {
            var file = new DataSet();
            file.ReadXml(corpsFile);
            corps = file.Tables[0];
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true) Answer(listener.GetContext());
                }
                catch (HttpListenerException) { }   // Stop
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Stop(); }

        private void Answer(HttpListenerContext context)
        {
            XDocument request;
            using (var reader = new StreamReader(context.Request.InputStream)) request = XDocument.Parse(reader.ReadToEnd());
            XElement corp = request.Descendants(XName.Get("Corp", "http://tempuri.org/")).FirstOrDefault();
            string body;
            if (corp == null)
            {
                context.Response.StatusCode = 500;
                body = "<s:Fault><faultcode>s:Client</faultcode><faultstring>Only Corp is served here</faultstring></s:Fault>";
            }
            else
            {
                Interlocked.Increment(ref CorpRequests);
                string corpCode = corp.Descendants().Where(e => e.Name.LocalName == "CorpCode").Select(e => e.Value).FirstOrDefault();
                DataTable table = corps.Clone();
                foreach (DataRow row in corps.Rows.Cast<DataRow>().Where(r => r["CorpCode"].ToString() == corpCode))
                    table.ImportRow(row);
                var ds = new DataSet();
                ds.Tables.Add(table);
                body = "<CorpResponse xmlns=\"http://tempuri.org/\"><CorpResult>"
                     + Convert.ToBase64String(new ServiceCommon().CompressDataSet(ds)) + "</CorpResult></CorpResponse>";
            }
            byte[] data = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}
