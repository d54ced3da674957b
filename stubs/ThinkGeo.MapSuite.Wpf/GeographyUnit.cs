// Stand-in for the ThinkGeo MapSuite map engine: keeps what the program sets and draws nothing.
namespace ThinkGeo.MapSuite
{
    public enum GeographyUnit { Meter = 1 }
}
