// Stand-in for the ThinkGeo MapSuite map engine: keeps what the program sets and draws nothing.
namespace ThinkGeo.MapSuite.Drawing
{
    public record GeoColor(byte Alpha, byte Red, byte Green, byte Blue)
    {
        public static class SimpleColors
        {
            public static GeoColor Red { get; } = new(255, 255, 0, 0);
            public static GeoColor Yellow { get; } = new(255, 255, 255, 0);
            public static GeoColor Blue { get; } = new(255, 0, 0, 255);
            public static GeoColor Orange { get; } = new(255, 255, 165, 0);
            public static GeoColor Black { get; } = new(255, 0, 0, 0);
            public static GeoColor Transparent { get; } = new(0, 0, 0, 0);
        }

        public static class StandardColors
        {
            public static GeoColor Pink { get; } = new(255, 255, 192, 203);
        }
    }

    public static class GeoColors
    {
        public static GeoColor Black => GeoColor.SimpleColors.Black;
    }

    public enum DrawingFontStyles { Italic = 2 }

    public enum DrawingQuality { HighQuality = 1 }
}
