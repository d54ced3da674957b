// Stand-in for the ThinkGeo MapSuite map engine: keeps what the program sets and draws nothing.
// Real work only where the program reads a result: the shapefile's index and extent, the raster
// reference file.
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ThinkGeo.MapSuite.Shapes;
using ThinkGeo.MapSuite.Styles;

namespace ThinkGeo.MapSuite.Layers
{
    public abstract class Layer
    {
        public string Name { get; set; }

        public ZoomLevelSet ZoomLevelSet { get; } = new ZoomLevelSet();
    }

    public class ZoomLevel
    {
        public double Scale { get; set; }

        public Collection<Style> CustomStyles { get; } = new Collection<Style>();

        public ApplyUntilZoomLevel ApplyUntilZoomLevel { get; set; }
    }

    public enum ApplyUntilZoomLevel { Level20 = 20 }

    public class ZoomLevelSet
    {
        public ZoomLevel ZoomLevel01 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel02 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel03 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel04 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel05 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel06 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel07 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel08 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel09 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel10 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel11 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel12 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel13 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel14 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel15 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel16 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel17 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel18 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel19 { get; } = new ZoomLevel();
        public ZoomLevel ZoomLevel20 { get; } = new ZoomLevel();
    }

    public enum BuildIndexMode { Rebuild = 1 }

    public static class ShapeFileFeatureSource
    {
        /// <summary>
        /// Writes beside the .shp its index: the offset of each record, one a line.
        /// </summary>
        public static void BuildIndexFile(string shapePathFilename, BuildIndexMode buildIndexMode)
        {
            // Unlike ThinkGeo, which builds a binary spatial index, this stub writes a text file
            // of record byte offsets. It also ignores buildIndexMode and always overwrites an
            // existing index.
            var offsets = new List<long>();
            using (var shp = new BinaryReader(File.OpenRead(shapePathFilename)))
            {
                // Records follow the 100-byte header: a big-endian number and content length in
                // 16-bit words, then the content.
                for (long offset = 100; offset + 8 <= shp.BaseStream.Length; offset += 8 + 2L * BinaryPrimitives.ReverseEndianness(shp.ReadInt32()))
                {
                    offsets.Add(offset);
                    shp.BaseStream.Position = offset + 4;
                }
            }
            File.WriteAllLines(ShapeFileFeatureLayer.IndexPathFilename(shapePathFilename), offsets.Select(o => o.ToString()));
        }
    }

    public class ShapeFileFeatureLayer : Layer
    {
        private RectangleShape boundingBox;

        public ShapeFileFeatureLayer(string shapePathFilename)
        {
            ShapePathFilename = shapePathFilename;
        }

        public string ShapePathFilename { get; }

        public bool RequireIndex { get; set; }

        internal static string IndexPathFilename(string shapePathFilename)
        {
            return Path.ChangeExtension(shapePathFilename, ".idx");
        }

        /// <summary>
        /// Reads the extent from the .shp header: Xmin, Ymin, Xmax, Ymax, little-endian doubles
        /// from byte 36.
        /// </summary>
        public void Open()
        {
            if (RequireIndex && !File.Exists(IndexPathFilename(ShapePathFilename)))
                throw new FileNotFoundException("Index file not found", IndexPathFilename(ShapePathFilename));
            using (var shp = new BinaryReader(File.OpenRead(ShapePathFilename)))
            {
                shp.BaseStream.Position = 36;
                double minX = shp.ReadDouble(), minY = shp.ReadDouble(), maxX = shp.ReadDouble(), maxY = shp.ReadDouble();
                boundingBox = new RectangleShape(minX, maxY, maxX, minY);
            }
        }

        public RectangleShape GetBoundingBox()
        {
            return boundingBox;
        }
    }

    public class MultiGeoRasterLayer : Layer
    {
        private static readonly string[] ImageExtensions = { ".jp2", ".jpg", ".jpeg", ".png", ".tif", ".tiff", ".bmp", ".ecw", ".sid" };

        public MultiGeoRasterLayer(string referenceFilePathName, double upperThreshold, double lowerThreshold, string name)
        {
            ReferenceFilePathName = referenceFilePathName;
            UpperThreshold = upperThreshold;
            LowerThreshold = lowerThreshold;
            Name = name;
        }

        public string ReferenceFilePathName { get; }

        public double UpperThreshold { get; }

        public double LowerThreshold { get; }

        /// <summary>
        /// Writes into the reference file the path of each image of the folder, one a line.
        /// </summary>
        public void BuildReferenceFile(string referenceFilePathName, string rasterFolder)
        {
            var images = Directory.GetFiles(rasterFolder).Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f);
            Directory.CreateDirectory(Path.GetDirectoryName(referenceFilePathName));
            File.WriteAllLines(referenceFilePathName, images);
        }
    }

    public class FileBitmapTileCache
    {
        public FileBitmapTileCache(string cacheDirectory, string cacheId)
        {
            CacheDirectory = cacheDirectory;
            CacheId = cacheId;
        }

        public string CacheDirectory { get; }

        public string CacheId { get; }
    }
}
