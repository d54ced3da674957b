/*
 * Tests that XmlCoucheSerializer.DeserialiserXml reads an XmlCoucheCollection file into its
 * XmlCouches in document order, with each element mapped to its field. Elements an entry leaves
 * out come back as defaults: false for CoucheBase and null for Style. A file whose root is
 * something else gives null rather than an exception, and a path with no file throws
 * FileNotFoundException.
 */
using System.IO;
using System.Linq;
using _20190218_TicketViewAnalyseTerre;
using Xunit;

namespace TicketViewAnalyseTerre.Tests
{
    public class XmlCoucheSerializerTests
    {
        [Fact]
        public void DeserialiserXml_GivesEveryEntryInOrderWithItsFields()
        {
            var couches = ListeCouches.Charger(
                "<XmlCouche><Nom>Zone</Nom><Type1>shape</Type1><Repertoire>Zone.shp</Repertoire><Couleur>rouge</Couleur>" +
                "<CoucheBase>true</CoucheBase><Libelle>NOM</Libelle></XmlCouche>",
                "<XmlCouche><Nom>Parcelles</Nom><Type1>sql</Type1><Repertoire>Server=localhost;Database=Geo</Repertoire><Couleur>bleu</Couleur>" +
                "<Libelle>Parcelles</Libelle><Style>point</Style><SchemaTable>dbo.Parcelles</SchemaTable>" +
                "<FeatureIdColumn>ID</FeatureIdColumn><CustomGeometryColumnName>GEOM</CustomGeometryColumnName></XmlCouche>");

            Assert.Equal(new[] { "Zone", "Parcelles" }, couches.XmlCouches.Select(c => c.Nom));
            var shape = couches.XmlCouches[0];
            // This entry has no Style element, so Style is null, and CoucheBase "true" is read as
            // the boolean true.
            Assert.Equal(("shape", "Zone.shp", "rouge", true, "NOM", null), (shape.Type1, shape.Repertoire, shape.Couleur, shape.CoucheBase, shape.Libelle, shape.Style));
            var sql = couches.XmlCouches[1];
            // This entry has no CoucheBase element, so it reads as false. The SQL fields
            // SchemaTable, FeatureIdColumn and CustomGeometryColumnName are kept as plain strings,
            // with "dbo.Parcelles" left unsplit.
            Assert.Equal(("sql", "Server=localhost;Database=Geo", "bleu", false, "Parcelles", "point", "dbo.Parcelles", "ID", "GEOM"),
                (sql.Type1, sql.Repertoire, sql.Couleur, sql.CoucheBase, sql.Libelle, sql.Style, sql.SchemaTable, sql.FeatureIdColumn, sql.CustomGeometryColumnName));
        }

        [Fact]
        public void DeserialiserXml_GivesNullForOtherContentAndThrowsForAMissingFile()
        {
            // GetTempFileName creates the file, so appending ".absent" below gives a path that was
            // never created.
            var fichier = Path.GetTempFileName();
            File.WriteAllText(fichier, "<AutreChose />");

            Assert.Null(XmlCoucheSerializer.DeserialiserXml(fichier));
            Assert.Throws<FileNotFoundException>(() => XmlCoucheSerializer.DeserialiserXml(fichier + ".absent"));
        }
    }
}
