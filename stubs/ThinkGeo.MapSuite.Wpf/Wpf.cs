// Stand-in for the ThinkGeo MapSuite map engine: keeps what the program sets and draws nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using ThinkGeo.MapSuite.Drawing;
using ThinkGeo.MapSuite.Layers;
using ThinkGeo.MapSuite.Shapes;

namespace ThinkGeo.MapSuite.Wpf
{
    public enum TileType { SingleTile = 1, HybridTile = 2 }

    public class LayerOverlay
    {
        public string Name { get; set; }

        public Collection<Layer> Layers { get; } = new Collection<Layer>();

        public int TileWidth { get; set; }

        public int TileHeight { get; set; }

        public int TileBuffer { get; set; }

        public TileType TileType { get; set; }

        public FileBitmapTileCache TileCache { get; set; }

        public DrawingQuality DrawingQuality { get; set; }
    }

    /// <summary>
    /// The map control. Refresh renders nothing: the renderer is not rebuilt.
    /// </summary>
    public class WpfMap : Control
    {
        public GeographyUnit MapUnit { get; set; }

        /// <summary>
        /// The overlays by key, in the order they were added.
        /// </summary>
        public OrderedDictionary<string, LayerOverlay> Overlays { get; } = new OrderedDictionary<string, LayerOverlay>();

        public RectangleShape CurrentExtent { get; set; }

        public void Refresh()
        {
        }
    }
}
