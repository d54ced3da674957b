/*
 * Tests that layer lists, written as XML through ListeCouches.Charger, are turned by CoucheFactory
 * into layers, styles and an extent. Each test pairs a list with a type selection: ShpEtSql for
 * shapefiles and SQL tables, Raster for images. Shapefile tests first write a minimal .shp where
 * the factory reads it and delete any old .idx, so a fresh index proves the factory built it. The
 * raster test writes empty image files and clears the reference folder first. The SQL test needs
 * no database, since MsSqlFeatureLayer in the stubs connects nothing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using _20190218_TicketViewAnalyseTerre;
using ThinkGeo.MapSuite.Drawing;
using ThinkGeo.MapSuite.Layers;
using ThinkGeo.MapSuite.Shapes;
using ThinkGeo.MapSuite.Styles;
using ThinkGeo.MapSuite.WpfDesktopEdition;
using Xunit;

namespace TicketViewAnalyseTerre.Tests
{
    /// <summary>
    /// The layer list read, then built by the factories with the selections that MainWindow uses.
    /// </summary>
    public class CoucheFactoryTests
    {
        /// <summary>
        /// The selection MainWindow uses for vector layers. Raster entries in a list read with it
        /// give no layer.
        /// </summary>
        private static readonly List<ConstantsMap.TypeCouche> ShpEtSql = new List<ConstantsMap.TypeCouche> { ConstantsMap.TypeCouche.shp, ConstantsMap.TypeCouche.sql };

        /// <summary>
        /// With only rasters selected, shape entries are skipped. The raster test adds one whose
        /// file is missing, and no exception comes from it.
        /// </summary>
        private static readonly List<ConstantsMap.TypeCouche> Raster = new List<ConstantsMap.TypeCouche> { ConstantsMap.TypeCouche.raster };

        /// <summary>
        /// Couleur bleu and Libelle NOM are what the first test checks: a Blue outline and a text
        /// style on the NOM column. Type1 "shape" is the XML spelling of the enum's shp.
        /// </summary>
        private static string Shape(string nom, string repertoire, bool coucheBase)
        {
            return $"<XmlCouche><Nom>{nom}</Nom><Type1>shape</Type1><Repertoire>{repertoire}</Repertoire><Couleur>bleu</Couleur>" +
                   $"<CoucheBase>{(coucheBase ? "true" : "false")}</CoucheBase><Libelle>NOM</Libelle></XmlCouche>";
        }

        /// <summary>
        /// Repertoire carries the connection string, and SchemaTable "dbo.Parcelles" is split by
        /// the factory into schema "dbo" and table "Parcelles". No Nom is given, so the layer takes
        /// its name from Libelle.
        /// </summary>
        private static string Sql(string libelle, string style)
        {
            return $"<XmlCouche><Type1>sql</Type1><Repertoire>Server=localhost;Database=Geo</Repertoire><Couleur>rouge</Couleur><Libelle>{libelle}</Libelle>" +
                   $"<Style>{style}</Style><SchemaTable>dbo.Parcelles</SchemaTable><FeatureIdColumn>ID</FeatureIdColumn><CustomGeometryColumnName>GEOM</CustomGeometryColumnName></XmlCouche>";
        }

        /// <summary>
        /// Writes, where the factory looks for it, a .shp header with its extent and no record.
        /// </summary>
        private static string EcrireShp(string repertoire, double minX, double minY, double maxX, double maxY)
        {
            // 36 zero bytes, then four doubles, then 32 zero bytes make exactly the 100-byte
            // header: 36 + 4×8 + 32 = 100. BinaryWriter writes the doubles little-endian, so the
            // extent lands at bytes 36 to 67, where ShapeFileFeatureLayer.Open reads it.
            var chemin = OutilsOvLyr.Path("SHP\\") + repertoire;
            Directory.CreateDirectory(Path.GetDirectoryName(chemin));
            // A leftover index from an earlier run would let the index assertion pass even if the
            // factory built none.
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
            // Only this entry is marked CoucheBase, so its extent, not the wider one of Autre,
            // must become the factory's bounding box.
            var zone = EcrireShp("Base.shp", 614999.75, 6665001.25, 619999.75, 6670001.25);

            var factory = new CoucheFactory(ListeCouches.Charger(Shape("Autre", "Autre.shp", false), Shape("Base", "Base.shp", true)), ShpEtSql);

            Assert.Equal(new[] { "Autre", "Base" }, factory.Layers.Select(l => l.Name));
            Assert.All(new[] { autre, zone }, chemin => Assert.True(File.Exists(Path.ChangeExtension(chemin, ".idx"))));
            // The extent minX 614999.75, minY 6665001.25, maxX 619999.75, maxY 6670001.25 comes
            // back with the upper-left corner (minX, maxY) first and the lower-right corner (maxX,
            // minY) second.
            Assert.Equal(new RectangleShape(614999.75, 6670001.25, 619999.75, 6665001.25), factory.BoundingBox);
            // The area style comes first and the text style second, at zoom level 1.
            var styles = factory.Layers[0].ZoomLevelSet.ZoomLevel01.CustomStyles;
            Assert.Equal(GeoColor.SimpleColors.Blue, Assert.IsType<AreaStyle>(styles[0]).OutlineColor);
            Assert.Equal("NOM", Assert.IsType<TextStyle>(styles[1]).TextColumnName);
        }

        [Fact]
        public void AShapeEntryWithoutItsShapefile_StopsTheConstruction()
        {
            // A missing shapefile that is selected makes the construction throw; the entry is not
            // skipped.
            Assert.Throws<FileNotFoundException>(() => new CoucheFactory(ListeCouches.Charger(Shape("Absente", "Absente.shp", true)), ShpEtSql));
        }

        [Fact]
        public void RasterEntries_EachGiveOneLayerOverAReferenceFileOfItsOwnImages()
        {
            // Two folders, RASTER_TEST0 holding a.jp2 and b.tif and RASTER_TEST1 holding c.png.
            // Names are listed in sorted order so they match the reference file. The files are
            // empty because only their names and extensions are read.
            var images = new[] { new[] { "a.jp2", "b.tif" }, new[] { "c.png" } }.Select((noms, i) =>
            {
                var dossier = OutilsOvLyr.Path("RASTER_TEST" + i);
                Directory.CreateDirectory(dossier);
                var chemins = noms.Select(nom => Path.Combine(dossier, nom)).ToArray();
                foreach (var image in chemins)
                    File.WriteAllText(image, "");
                return chemins;
            }).ToList();
            // Removing the folder makes the factory create it and write the reference files anew,
            // instead of passing on files from an earlier run.
            if (Directory.Exists(OutilsOvLyr.PathRefTxtRaster))
                Directory.Delete(OutilsOvLyr.PathRefTxtRaster, true);

            // Type1 is given as "Raster" once and "raster" once, and both must give a layer, so
            // the type is matched whatever its case.
            var factory = new CoucheFactory(ListeCouches.Charger(Shape("Zone", "Absente.shp", true),
                "<XmlCouche><Nom>Ortho</Nom><Type1>Raster</Type1><Repertoire>RASTER_TEST0</Repertoire></XmlCouche>",
                "<XmlCouche><Nom>Scan</Nom><Type1>raster</Type1><Repertoire>RASTER_TEST1</Repertoire></XmlCouche>"), Raster);

            var layers = factory.Layers.Cast<MultiGeoRasterLayer>().ToList();
            Assert.Equal(new[] { "Ortho", "Scan" }, layers.Select(l => l.Name));
            Assert.Equal(Path.Combine(OutilsOvLyr.PathRefTxtRaster, ConstantsMap.REFERENCETXT), layers[0].ReferenceFilePathName);
            // Each layer must list only its own folder's images. If both layers shared one
            // reference file, the second write would replace the first and layer 0 would read
            // c.png.
            Assert.Equal(images, layers.Select(l => File.ReadAllLines(l.ReferenceFilePathName)));
        }

        [Fact]
        public void SqlEntries_GiveLayersOnTheirTableWithCirclesOnlyForPoints()
        {
            // Style "point" must add a circle style ahead of the area and text styles; "surface"
            // gives only the area and text styles.
            var factory = new CoucheFactory(ListeCouches.Charger(Sql("Points", "point"), Sql("Parcelles", "surface")), ShpEtSql);

            var layers = factory.Layers.Cast<MsSqlFeatureLayer>().ToList();
            Assert.Equal(new[] { "Points", "Parcelles" }, layers.Select(l => l.Name));
            Assert.All(layers, l => Assert.Equal(("Server=localhost;Database=Geo", "dbo", "Parcelles", "ID", "GEOM", 2154),
                (l.ConnectionString, l.SchemaName, l.TableName, l.FeatureIdColumn, l.CustomGeometryColumnName, l.Srid)));
            Assert.Equal(new[] { typeof(PointStyle), typeof(AreaStyle), typeof(TextStyle) }, layers[0].ZoomLevelSet.ZoomLevel01.CustomStyles.Select(s => s.GetType()));
            Assert.Equal(new[] { typeof(AreaStyle), typeof(TextStyle) }, layers[1].ZoomLevelSet.ZoomLevel01.CustomStyles.Select(s => s.GetType()));
        }

        [Fact]
        public void AnUnknownType_StopsTheConstructionEvenWhenNotSelected()
        {
            // The type check runs over every entry before the selection is applied, so "jpeg"
            // throws even though rasters are selected.
            var couches = ListeCouches.Charger("<XmlCouche><Nom>Image</Nom><Type1>jpeg</Type1><Repertoire>RASTER</Repertoire></XmlCouche>");

            Assert.Throws<FileFormatException>(() => new CoucheFactory(couches, Raster));
        }

        [Fact]
        public void RenvoyerCouleur_IgnoresCaseAndGivesBlackForAnUnknownName()
        {
            // "ROSE" in capitals still maps to Pink. "vert" has no mapping and falls back to Black
            // rather than throwing.
            Assert.Equal(GeoColor.StandardColors.Pink, ConstantsMap.RenvoyerCouleur("ROSE"));
            Assert.Equal(GeoColor.SimpleColors.Black, ConstantsMap.RenvoyerCouleur("vert"));
        }
    }
}
