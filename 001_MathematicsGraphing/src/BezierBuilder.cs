using Mathematics.BaseClasses;
using System;
using System.Windows;
using System.Windows.Media;

namespace Mathematics.Graphing {
    /// <summary>
    /// Class for a Bezier segment.
    /// </summary>
    class BezierBuilder {
        private BezierSegment mBs;

        /// <summary>
        /// Get indicator that the Bezier has points that are the same, or close to the same.
        /// </summary>
        public bool IsStable { get; private set; }

        /// <summary>
        /// Get distance between points if not stable.
        /// </summary>
        public double PointDistance { get; private set; }

        /// <summary>
        /// Get last point in Bezier.
        /// </summary>
        public Point FinalPoint { get; private set; }

        /// <summary>
        /// Constructor for Bezier segment.
        /// </summary>
        /// <param name="c">Curve the Bezier is to map to.</param>
        /// <param name="i">First point at which bounded curve is considered.</param>
        /// <param name="j">Last point at which bounded curve is considered.</param>
        public BezierBuilder(CurveBase c, double i, double j) {
            // Tangent slopes at both ends steer the control points along the curve's direction.
            double lS1 = c.Slope(i);
            double lS2 = c.Slope(j);
            Point lP0 = new Point(c.X(i), c.Y(i));
            FinalPoint = new Point(c.X(j), c.Y(j));

            // Get angle between slope of the line, and the tangents at that point.
            double lT = Geometry.Slope(lP0, FinalPoint);
            double lTheta1 = Geometry.AngleBetweenLines(lT, lS1);
            double lTheta2 = Geometry.AngleBetweenLines(lT, lS2);

            // Determine the lengths of the points away.
            double lC = Geometry.Distance(lP0, FinalPoint) / 3;
            // Control distance is a third of the chord divided by cos(theta), so the projection
            // onto the chord stays a third of it. Example: chord 30 and theta 60 degrees give 10 /
            // 0.5 = 20.
            double lP0a = lC / Math.Sin((Math.PI / 2) - lTheta1);
            double lP2a = lC / Math.Sin((Math.PI / 2) - lTheta2);

            // Compute points.
            Point lPP0 = Geometry.AtDistanceFromPointOnLine(lP0, c.Dx(i), c.Dy(i), lP0a);
            // The direction is negated so the second control point sits back along the curve,
            // before the end point.
            Point lPP2 = Geometry.AtDistanceFromPointOnLine(FinalPoint, -c.Dx(j), -c.Dy(j), lP2a);

            mBs = new BezierSegment(lPP0,
                lPP2,
                FinalPoint,
                true);

            // Stable only when both control distances are shorter than the whole chord, that is,
            // when cos(theta) > 1/3 at both ends. Steep tangent angles push the control points far
            // away.
            IsStable = lC * 3 > lP0a && lC * 3 > lP2a;
            PointDistance = Geometry.Distance(lP0, FinalPoint);
        }

        /// <summary>
        /// Get reference to the Bezier segment.
        /// </summary>
        public BezierSegment BezierSegment {
            get {
                return mBs;
            }
        }
    }
}
