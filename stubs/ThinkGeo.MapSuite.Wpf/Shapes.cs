// Stand-in for the ThinkGeo MapSuite map engine: keeps what the program sets and draws nothing.
using System;

namespace ThinkGeo.MapSuite.Shapes
{
    /// <summary>
    /// A rectangle given by its upper-left and lower-right corners.
    /// </summary>
    public record RectangleShape(double UpperLeftX, double UpperLeftY, double LowerRightX, double LowerRightY)
    {
        /// <summary>
        /// The same rectangle, its corners in order whichever way they were passed.
        /// </summary>
        public RectangleShape GetBoundingBox()
        {
            return new RectangleShape(Math.Min(UpperLeftX, LowerRightX), Math.Max(UpperLeftY, LowerRightY),
                Math.Max(UpperLeftX, LowerRightX), Math.Min(UpperLeftY, LowerRightY));
        }
    }
}
