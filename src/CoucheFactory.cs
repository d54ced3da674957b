/*
 * Builds map layers from the entries read from the layer XML, keeping only entries whose kind is
 * in the caller's selection and adding them in file order. Shapefile entries are indexed and
 * styled, and one flagged as base layer also sets the zoom range and BoundingBox. Raster entries
 * each get a reference file whose name depends on how many layers were built before them, so entry
 * order matters. SQL entries become SQL Server feature layers in SRID 2154 with area or point
 * styling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ThinkGeo.MapSuite.Drawing;
using ThinkGeo.MapSuite.Layers;
using ThinkGeo.MapSuite.Shapes;
using ThinkGeo.MapSuite.Styles;
using ThinkGeo.MapSuite.WpfDesktopEdition;

namespace _20190218_TicketViewAnalyseTerre
{
    public class CoucheFactory
    {
        /// <summary>
        /// liste de couches shp, raster
        /// </summary>
        private List<Layer> layers;

        /// <summary>
        /// Limites d'affichage de la couche
        /// </summary>
        private double zoomMin, zoomMax;

        /// <summary>
        /// Liste des couches
        /// </summary>
        public List<Layer> Layers
        {
            get { return layers; }
            private set { layers = value; }
        }

        /// <summary>
        /// Boite englobante de la couche
        /// </summary>
        public RectangleShape BoundingBox { get; private set; }

        public CoucheFactory(XmlCoucheCollection couches, List<ConstantsMap.TypeCouche> select)
        {
            layers = new List<Layer>();
            // With no XmlCouche elements, Layers stays an empty list rather than null, and
            // BoundingBox stays null.
            if (couches.XmlCouches == null)
                return;
            foreach (XmlCouche coucheXml in couches.XmlCouches)
            {
                // Reading Type parses Type1, so an entry with an unknown type word throws here
                // even when its kind would not have been selected.
                if (select.Contains(coucheXml.Type))
                {
                    switch (coucheXml.Type)
                    {
                        case ConstantsMap.TypeCouche.shp:
                            // Couche shp
                            layers.Add(initialiserCoucheShp(coucheXml));
                            break;
                        case ConstantsMap.TypeCouche.raster:
                            // Couche raster
                            layers.Add(initialiserCoucheRaster(coucheXml));
                            break;
                        case ConstantsMap.TypeCouche.sql:
                            // Couche sql
                            layers.Add(initialiserCoucheSql(coucheXml));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Initialiser la couche shp
        /// </summary>
        /// <param name="coucheXml"></param>
        private ShapeFileFeatureLayer initialiserCoucheShp(XmlCouche coucheXml)
        {
            // Path("SHP\\") ends with a separator and Repertoire is appended as plain text, so
            // Repertoire must name the .shp file relative to the SHP folder.
            var chemin = OutilsOvLyr.Path("SHP\\") + coucheXml.Repertoire;
            var layer = new ShapeFileFeatureLayer(chemin);
            layer.Name = coucheXml.Nom;
            // The spatial index is rebuilt on every construction, because the layer is then marked
            // as requiring one.
            ShapeFileFeatureSource.BuildIndexFile(chemin, BuildIndexMode.Rebuild);
            layer.RequireIndex = true;
            // Appliquer le style
            layer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(AreaStyles.CreateSimpleAreaStyle(GeoColor.SimpleColors.Transparent, ConstantsMap.RenvoyerCouleur(coucheXml.Couleur), 3));
            layer.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
            // Appliquer l'étiquette
            layer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(TextStyles.CreateSimpleTextStyle(coucheXml.Libelle, "Arial", 10, DrawingFontStyles.Italic, ConstantsMap.RenvoyerCouleur(coucheXml.Couleur)));
            // The area and label styles both sit on ZoomLevel01 and apply through level 20, so
            // they show at every zoom; this assignment repeats the earlier one.
            layer.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
            // Initialiser le zoom
            if (coucheXml.CoucheBase)
            {
                // If several entries are flagged as base layers, the last one's zoom range and
                // bounding box are kept.
                zoomMin = layer.ZoomLevelSet.ZoomLevel01.Scale;
                zoomMax = layer.ZoomLevelSet.ZoomLevel20.Scale;
                // A failure to open or measure the layer is swallowed: BoundingBox keeps its
                // previous value (null if no earlier base layer) and the layer is still returned.
                try
                {
                    layer.Open();
                    BoundingBox = layer.GetBoundingBox();
                }
                catch (Exception)
                { }
            }
            return layer;
        }

        /// <summary>
        /// Initialiser la couche raster
        /// </summary>
        /// <param name="coucheXml"></param>
        private MultiGeoRasterLayer initialiserCoucheRaster(XmlCouche coucheXml)
        {
            // Each layer gets its own reference file: the first REFERENCEFILE_V3.TXT, the next ones
            // prefixed with the number of layers built before them, so no entry rewrites another's.
            var referenceFile = Path.Combine(OutilsOvLyr.PathRefTxtRaster, (layers.Count == 0 ? "" : layers.Count + "_") + ConstantsMap.REFERENCETXT);
            // The prefix counts every layer already added, shapefile and SQL ones included, so
            // with two earlier layers the file is 2_REFERENCEFILE_V3.TXT.
            var layer = new MultiGeoRasterLayer(referenceFile, 5.9059179e+08, 1126.464443206787, coucheXml.Nom);
            // Here Repertoire is relative to the application folder, not to RASTER.
            layer.BuildReferenceFile(referenceFile, OutilsOvLyr.Path(coucheXml.Repertoire));
            return layer;
        }

        /// <summary>
        /// Initialiser la couche sqlfeature
        /// </summary>
        private MsSqlFeatureLayer initialiserCoucheSql(XmlCouche coucheXml)
        {
            // Repertoire is passed as the connection string here. SchemaTable is split on dots:
            // "dbo.zones" gives table zones and schema dbo; with no dot, both parts are the whole
            // string.
            MsSqlFeatureLayer layer = new MsSqlFeatureLayer(coucheXml.Repertoire, coucheXml.SchemaTable.Split('.').Last(), coucheXml.FeatureIdColumn);
            layer.CustomGeometryColumnName = coucheXml.CustomGeometryColumnName;
            layer.SchemaName = coucheXml.SchemaTable.Split('.').First();
            layer.Name = coucheXml.Libelle;
            layer.Srid = 2154;
            // Any Style other than "point", including a missing one, gives an outlined area; the
            // ?. keeps a null Style from throwing.
            if (coucheXml.Style?.ToLower() != "point")
            {
                layer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(AreaStyles.CreateSimpleAreaStyle(GeoColor.SimpleColors.Transparent, ConstantsMap.RenvoyerCouleur(coucheXml.Couleur), 3));
            }
            else
            {
                // For points, a size-20 circle in the entry's colour with a black outline is
                // drawn, along with a width-20 area outline.
                layer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(PointStyles.CreateSimpleCircleStyle(ConstantsMap.RenvoyerCouleur(coucheXml.Couleur), 20, GeoColors.Black, 3));
                layer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(AreaStyles.CreateSimpleAreaStyle(GeoColor.SimpleColors.Transparent, ConstantsMap.RenvoyerCouleur(coucheXml.Couleur), 20));
            }
            layer.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
            // Appliquer l'étiquette
            layer.ZoomLevelSet.ZoomLevel01.CustomStyles.Add(TextStyles.CreateSimpleTextStyle(coucheXml.Libelle, "Arial", 10, DrawingFontStyles.Italic, GeoColor.SimpleColors.Black));
            layer.ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
            return layer;
        }
    }
}
