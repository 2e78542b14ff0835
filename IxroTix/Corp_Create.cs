using System.Xml.Serialization;

namespace IxroTix
{
    /// <summary>
    /// Corporation 클래스를 XML 형식으로 전송/수신하는 처리를 관리하는 클래스
    /// </summary>
    public static class Corp_Create
    {
        /// <summary>
        /// Corporation 정보 XML형태로 전송 전 변환
        /// </summary>
        public static string MakeSendCommand(Corporation corp)
        {
            // Property names of Corporation become XML element names, so renaming a property
            // breaks exchange with peers running older builds.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Corporation));
            using (var sw = new System.IO.StringWriter())
            {
                xmlSerializer.Serialize(sw, corp);
                return sw.ToString();
            }
        }

        /// <summary>
        /// 수신 받은 XML 형태의 정보를 Corporation 클래스 객체로 변환
        /// </summary>
        public static Corporation ParsingReceiveCommand(string xml)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Corporation));
            using (var sr = new System.IO.StringReader(xml))
            {
                // Malformed XML throws InvalidOperationException to the caller; nothing is caught
                // here.
                return (Corporation)xmlSerializer.Deserialize(sr);
            }
        }
    }
}
