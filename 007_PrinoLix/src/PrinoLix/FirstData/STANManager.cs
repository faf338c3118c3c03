using System;
using System.IO;
using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <summary>
    /// The last System Trace Audit Number sent, as kept between requests.
    /// </summary>
    public class STANData
    {
        public string STAN { get; set; }
    }

    /// <summary>
    /// Keeps the STAN of the First Data requests in STAN.xml beside the program: each request reads the last
    /// one, takes the next (six digits, 000001 to 999999, then 000001 again) and saves it before sending.
    /// </summary>
    public class STANManager
    {
        private static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "STAN.xml");

        public STANData DeserializeSTAN()
        {
            if (!File.Exists(FilePath))
            {
                return new STANData { STAN = "000000" };
            }

            XmlSerializer serializer = new XmlSerializer(typeof(STANData));
            using (StreamReader reader = new StreamReader(FilePath))
            {
                return (STANData)serializer.Deserialize(reader);
            }
        }

        public string GetNextSTAN(string stan)
        {
            int last;
            int.TryParse(stan, out last);
            int next = last >= 999999 ? 1 : last + 1;
            return next.ToString("000000");
        }

        public void SerializeSTAN(string stan)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(STANData));
            using (StreamWriter writer = new StreamWriter(FilePath))
            {
                serializer.Serialize(writer, new STANData { STAN = stan });
            }
        }
    }
}
