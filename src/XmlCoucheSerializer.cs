/*
 * Reads the layer XML file into an XmlCoucheCollection.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace _20190218_TicketViewAnalyseTerre
{
    public class XmlCoucheSerializer
    {
        public static XmlCoucheCollection DeserialiserXml(string nomFichier)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(XmlCoucheCollection));
            using (TextReader fileStream = new StreamReader(nomFichier))
            {
                // A malformed document returns null instead of throwing, but a missing file still
                // throws from the StreamReader, outside this try.
                try
                {
                    return (XmlCoucheCollection)deserializer.Deserialize(fileStream);
                }
                catch (Exception)
                {}
            }
            return null;
        }
    }
}
