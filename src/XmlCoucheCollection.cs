/*
 * Root object: each repeated XmlCouche element becomes one array item.
 */
using System.Xml.Serialization;

namespace _20190218_TicketViewAnalyseTerre
{
    public class XmlCoucheCollection
    {
        [XmlElement("XmlCouche")]
        public XmlCouche[] XmlCouches
        {
            get; set;
        }
    }
}
