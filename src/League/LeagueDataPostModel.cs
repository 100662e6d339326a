/*
 * Writes a list of leagues and a frame-data flag to an XML file with DataContractSerializer, and
 * reads such a file back. The class has no [DataContract], so the serializer falls back to its
 * public read-write properties.
 */
namespace QuadeRo.Integration.League
{
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml;

    public class LeagueDataPostModel
    {
        public List<LeagueDetail> Leagues { get; set; }

        public bool? IsFrameDataPindicated { get; set; }

        /// <summary>
        /// Builds the whole indented XML in memory and then writes it in one go. The StreamWriter
        /// replaces any existing file at that path.
        /// </summary>
        public void Serialize(string file)
        {
            DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(LeagueDataPostModel));
            using (StreamWriter writer = new StreamWriter(file))
            {
                using (StringWriter stringWriter = new StringWriter())
                {
                    using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter))
                    {
                        xmlTextWriter.Formatting = Formatting.Indented;
                        dataContractSerializer.WriteObject(xmlTextWriter, this);
                        // The flush must happen before the StringWriter is read, or buffered XML
                        // would be left out of the file.
                        xmlTextWriter.Flush();

                        writer.Write(stringWriter.ToString());
                    }
                }
            }
        }

        public static LeagueDataPostModel Deserialize(string file)
        {
            var ret = new LeagueDataPostModel();
            DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(LeagueDataPostModel));
            // FileMode.Open throws if the file is missing; it does not return an empty model.
            using (FileStream reader = new FileStream(file, FileMode.Open))
            {
                // The default reader quotas cap things such as nesting depth and string length, so
                // a file that goes past them throws.
                using (var xmlReader = XmlDictionaryReader.CreateTextReader(reader, new XmlDictionaryReaderQuotas()))
                {
                    ret = (LeagueDataPostModel)dataContractSerializer.ReadObject(xmlReader);
                    xmlReader.Close();
                    reader.Close();
                }
            }

            return ret;
        }
    }
}
