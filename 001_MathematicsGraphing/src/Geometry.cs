using System;
using System.Windows;

namespace Mathematics.Graphing {
    /// <summary>
    /// String of functions for converting math to screen mapping.
    /// </summary>
    static class Geometry {
        /// <summary>
        /// Determine angle between the slope of two lines.
        /// </summary>
        /// <param name="slope1">First line slope.</param>
        /// <param name="slope2">Second line slope.</param>
        /// <returns>Angle between slopes in Radians.</returns>
        public static double AngleBetweenLines(double slope1, double slope2) {
            // Returns 0 when both slopes are infinite: each infinite branch below gives pi/2 minus
            // Atan of infinity, which is pi/2.
            double lTheta = 0;
            if (!double.IsInfinity(slope1) && !double.IsInfinity(slope2)) {
                double lA = Math.Max(slope2, slope1);
                double lB = Math.Min(slope2, slope1);
                // Uses tan(theta) = (m1 - m2) / (1 + m1*m2); when the lines are perpendicular the
                // denominator is 0 and Atan of infinity gives pi/2. Example: slopes 1 and 0 give
                // Atan(1) = pi/4.
                lTheta = Math.Abs(Math.Atan((lA - lB) / (1 + (lA * lB))));
            } else {
                if (double.IsInfinity(slope1)) {
                    // A vertical line makes angle pi/2 with the x axis, so the angle between the
                    // lines is pi/2 minus the other line's angle with the x axis, |Atan(m)|; it
                    // stays within 0..pi/2 for either sign of the slope.
                    lTheta = (Math.PI / 2) - Math.Abs(Math.Atan(slope2));
                }
                if (double.IsInfinity(slope2)) {
                    lTheta = (Math.PI / 2) - Math.Abs(Math.Atan(slope1));
                }
            }
            return lTheta;
        }

        /// <summary>
        /// Get distance between two points.
        /// </summary>
        /// <param name="p1">First point.</param>
        /// <param name="p2">Second point.</param>
        /// <returns>Double value of distance.</returns>
        public static double Distance(Point p1, Point p2) {
            // Euclidean distance; zero when the points coincide.
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        /// <summary>
        /// Slope between two verticies of a line.
        /// </summary>
        /// <param name="start">Start point of line.</param>
        /// <param name="end">End point of the line.</param>
        /// <returns>Slope of the line.</returns>
        public static double Slope(Point start, Point end) {
            // Equal X values give an infinite slope (or NaN when the points coincide), which
            // AngleBetweenLines handles as a vertical line.
            return (end.Y - start.Y) / (end.X - start.X);
        }

        /// <summary>
        /// Get another point at a specific distance from the current point along a line.
        /// </summary>
        /// <param name="p">Current point.</param>
        /// <param name="dx">X difference of slope.</param>
        /// <param name="dy">Y difference of slope.</param>
        /// <param name="distance">Desired distance.</param>
        /// <returns>Point the specified distance from the starting point on a line.</returns>
        public static Point AtDistanceFromPointOnLine(Point p, double dx, double dy, double distance) {
            // A zero direction vector makes mag 0, so the result coordinates become NaN or
            // infinite.
            double mag = Math.Sqrt(dx * dx + dy * dy);
            // Scales the unit direction by distance. Example: dx 3, dy 4, distance 10 gives an
            // offset of (6, 8).
            double my = dy * distance / mag;
            double mx = dx * distance / mag;
            return new Point(p.X + mx, p.Y + my);
        }
    }
}
