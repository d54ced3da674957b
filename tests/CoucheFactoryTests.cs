using System.Collections.Generic;
using System.IO;
using System.Linq;
using _20190218_TicketViewAnalyseTerre;
using ThinkGeo.MapSuite.Drawing;
using ThinkGeo.MapSuite.Shapes;
using ThinkGeo.MapSuite.Styles;
using Xunit;

namespace TicketViewAnalyseTerre.Tests
{
    /// <summary>
    /// The layer list read, then built by the factories with the selections that MainWindow uses.
    /// </summary>
    public class CoucheFactoryTests
    {
        private static readonly List<ConstantsMap.TypeCouche> ShpEtSql = new List<ConstantsMap.TypeCouche> { ConstantsMap.TypeCouche.shp, ConstantsMap.TypeCouche.sql };

        private static string Shape(string nom, string repertoire, bool coucheBase)
        {
            return $"<XmlCouche><Nom>{nom}</Nom><Type1>shape</Type1><Repertoire>{repertoire}</Repertoire><Couleur>bleu</Couleur>" +
                   $"<CoucheBase>{(coucheBase ? "true" : "false")}</CoucheBase><Libelle>NOM</Libelle></XmlCouche>";
        }

        /// <summary>
        /// Writes, where the factory looks for it, a .shp header with its extent and no record.
        /// </summary>
        private static string EcrireShp(string repertoire, double minX, double minY, double maxX, double maxY)
        {
            var chemin = OutilsOvLyr.Path("SHP\\") + repertoire;
            Directory.CreateDirectory(Path.GetDirectoryName(chemin));
            File.Delete(Path.ChangeExtension(chemin, ".idx"));
            using (var shp = new BinaryWriter(File.Create(chemin)))
            {
                shp.Write(new byte[36]);
                shp.Write(minX); shp.Write(minY); shp.Write(maxX); shp.Write(maxY);
                shp.Write(new byte[32]);
            }
            return chemin;
        }

        [Fact]
        public void ShapeEntries_GiveIndexedLayersInFileOrderAndTheBaseLayersExtent()
        {
            var autre = EcrireShp("Autre.shp", 600000, 6600000, 700000, 6700000);
            var zone = EcrireShp("Base.shp", 614999.75, 6665001.25, 619999.75, 6670001.25);

            var factory = new CoucheFactory(ListeCouches.Charger(Shape("Autre", "Autre.shp", false), Shape("Base", "Base.shp", true)), ShpEtSql);

            Assert.Equal(new[] { "Autre", "Base" }, factory.Layers.Select(l => l.Name));
            Assert.All(new[] { autre, zone }, chemin => Assert.True(File.Exists(Path.ChangeExtension(chemin, ".idx"))));
            Assert.Equal(new RectangleShape(614999.75, 6670001.25, 619999.75, 6665001.25), factory.BoundingBox);
            var styles = factory.Layers[0].ZoomLevelSet.ZoomLevel01.CustomStyles;
            Assert.Equal(GeoColor.SimpleColors.Blue, Assert.IsType<AreaStyle>(styles[0]).OutlineColor);
            Assert.Equal("NOM", Assert.IsType<TextStyle>(styles[1]).TextColumnName);
        }

        [Fact]
        public void AShapeEntryWithoutItsShapefile_StopsTheConstruction()
        {
            Assert.Throws<FileNotFoundException>(() => new CoucheFactory(ListeCouches.Charger(Shape("Absente", "Absente.shp", true)), ShpEtSql));
        }
    }
}
