// Stand-in for the ThinkGeo MapSuite map engine: keeps what the program sets and draws nothing.
using ThinkGeo.MapSuite.Drawing;

namespace ThinkGeo.MapSuite.Styles
{
    public abstract record Style;

    public record AreaStyle(GeoColor FillColor, GeoColor OutlineColor, float OutlineWidth) : Style;

    public record TextStyle(string TextColumnName, string FontName, float FontSize, DrawingFontStyles FontStyle, GeoColor TextColor) : Style;

    public record PointStyle(GeoColor FillColor, float Size, GeoColor OutlineColor, float OutlineWidth) : Style;

    public static class AreaStyles
    {
        public static AreaStyle CreateSimpleAreaStyle(GeoColor fillColor, GeoColor outlineColor, float outlineWidth)
        {
            // The colours and width are kept as given, whereas ThinkGeo builds the AreaStyle from
            // a fill brush and an outline pen.
            return new AreaStyle(fillColor, outlineColor, outlineWidth);
        }
    }

    public static class TextStyles
    {
        public static TextStyle CreateSimpleTextStyle(string textColumnName, string fontName, float fontSize, DrawingFontStyles fontStyle, GeoColor textColor)
        {
            return new TextStyle(textColumnName, fontName, fontSize, fontStyle, textColor);
        }
    }

    public static class PointStyles
    {
        public static PointStyle CreateSimpleCircleStyle(GeoColor fillColor, float size, GeoColor outlineColor, float outlineWidth)
        {
            return new PointStyle(fillColor, size, outlineColor, outlineWidth);
        }
    }
}
