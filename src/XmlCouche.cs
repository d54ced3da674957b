/*
 * One layer entry of the XML file, mapped element by element by XmlSerializer. Type1 holds the raw
 * kind word, and Type converts it on every read, so a bad word only fails when Type is first
 * accessed.
 */
using System;
using System.Xml.Serialization;
using ThinkGeo.MapSuite.Drawing;

namespace _20190218_TicketViewAnalyseTerre
{
    [Serializable]
    public class XmlCouche
    {
        [XmlElement("Nom")]
        public string Nom { get; set; }

        [XmlElement("Type1")]
        public string Type1 { get; set; }

        [XmlElement("Repertoire")]
        public string Repertoire { get; set; }

        [XmlElement("Couleur")]
        public string Couleur { get; set; }

        [XmlElement("CoucheBase")]
        public bool CoucheBase { get; set; }

        [XmlElement("Libelle")]
        public string Libelle { get; set; }

        [XmlElement("Style")]
        public string Style { get; set; }

        [XmlElement("SchemaTable")]
        public string SchemaTable { get; set; }

        [XmlElement("FeatureIdColumn")]
        public string FeatureIdColumn { get; set; }

        [XmlElement("CustomGeometryColumnName")]
        public string CustomGeometryColumnName { get; set; }

        /// <summary>
        /// Not serialized; it is recomputed from Type1 on each access and throws for an unknown
        /// word.
        /// </summary>
        [XmlIgnore]
        public ConstantsMap.TypeCouche Type { get { return ConstantsMap.RenvoyerTypeCouche(Type1); } }
    }
}
