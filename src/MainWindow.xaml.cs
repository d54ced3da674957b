/*
 * When the map control loads, this code reads layer definitions from an XML file in the working
 * directory and splits them by type into two factories. Raster layers go into a tiled, disk-cached
 * overlay, and shapefile and SQL layers go into a single-tile overlay. The raster overlay is added
 * first. The view is then set to a fixed extent and redrawn. Any error along the way is logged
 * rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using NLog;
using ThinkGeo.MapSuite;
using ThinkGeo.MapSuite.Drawing;
using ThinkGeo.MapSuite.Layers;
using ThinkGeo.MapSuite.Wpf;
using ThinkGeo.MapSuite.Shapes;

namespace _20190218_TicketViewAnalyseTerre
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Only the shapefile/SQL factory is kept past loading; the raster factory lives only
        /// inside Map1_Loaded.
        /// </summary>
        private CoucheFactory _factoryLayer;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public MainWindow()
        {
            InitializeComponent();
        }



        private void Map1_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                XmlCoucheCollection layers = ChargerCouchesXml();

                // Both factories read the same collection, each keeping only the layer types in
                // its list.
                CoucheFactory factoryRaster = new CoucheFactory(layers, new List<ConstantsMap.TypeCouche>{ConstantsMap.TypeCouche.raster});
                _factoryLayer = new CoucheFactory(layers, new List<ConstantsMap.TypeCouche> {ConstantsMap.TypeCouche.shp, ConstantsMap.TypeCouche.sql});

                Map1.MapUnit = GeographyUnit.Meter; //Unité de mesure, car notre projection est en mètre ici

                Map1.Overlays.Add("RASTEROVERLAY_KEY", InitialiserOverlayRaster(factoryRaster.Layers));
                Map1.Overlays.Add("LAYEROVERLAY_KEY", InitialiserOverlayLayer(_factoryLayer.Layers));
                // Corners are given as (minX, maxY) then (maxX, minY); 619999.75 − 614999.75 and
                // 6670001.25 − 6665001.25 both give a 5000 m by 5000 m view.
                Map1.CurrentExtent = new RectangleShape(614999.75, 6670001.25, 619999.75, 6665001.25).GetBoundingBox();
                Map1.Refresh();
                _logger.Info("Hello World");

            }
            catch (Exception err)
            {
                // A missing XML file also lands here, leaving the map without any overlays not yet
                // added.
                _logger.Info(err.Message);
                _logger.Info(err.StackTrace);
                _logger.Info(err.InnerException);
            }
            
        }

        private XmlCoucheCollection ChargerCouchesXml()
        {
            string fichier = Path.Combine(Directory.GetCurrentDirectory(), ConstantsMap.FICHIERXML);
            // The path is resolved against the current directory, so launching from another folder
            // fails here.
            if (!File.Exists(fichier)) throw new FileNotFoundException("Fichier Xml pour chargement des couches non trouvé");

            return XmlCoucheSerializer.DeserialiserXml(fichier);
        }

        private LayerOverlay InitialiserOverlayRaster(IEnumerable<Layer> layers)
        {
            // Tiles are cached on disk in a CacheRaster folder relative to the current directory.
            // A buffer of 2 draws extra tiles around the visible area.
            var ovLayer = new LayerOverlay
                          {
                              TileHeight = 256,
                              TileWidth = 256,
                              TileBuffer = 2,
                              TileType = TileType.HybridTile,
                              TileCache = new FileBitmapTileCache("CacheRaster\\", "ManualCache"),
                              DrawingQuality = DrawingQuality.HighQuality,
                          };
            ovLayer.TileBuffer = 2;
            ovLayer.Name = ConstantsMap.NOMOVERLAYRASTER;

            return InitialiserOverlay(ovLayer, layers);
        }

        private LayerOverlay InitialiserOverlayLayer(IEnumerable<Layer> layers)
        {
            // Single-tile mode draws the whole view as one image, with no tile cache.
            var ovLayer = new LayerOverlay
                          {
                              TileType = TileType.SingleTile,
                              Name = ConstantsMap.NOMOVERLAYLAYER
                          };

            return InitialiserOverlay(ovLayer, layers);
        }


        /// <summary>
        /// Layers are added in enumeration order, which sets their draw order within the overlay.
        /// The same overlay instance is returned.
        /// </summary>
        private LayerOverlay InitialiserOverlay(LayerOverlay ovLayer, IEnumerable<Layer> layers)
        {
            foreach(Layer layer in layers)
            {
                ovLayer.Layers.Add(layer);
            }
            return ovLayer;
        }



    }
}
