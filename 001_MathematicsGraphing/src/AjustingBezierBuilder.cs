using Mathematics.BaseClasses;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Mathematics.Graphing {
    /// <summary>
    /// Class for building a Bezier segment.
    /// </summary>
    class AjustingBezierBuilder {
        private List<PathSegment> mSegments = new List<PathSegment>();

        /// <summary>
        /// Constructor for Bezier segment builder.
        /// </summary>
        /// <param name="c">Curve the Bezier is to map to.</param>
        /// <param name="i">First point at which bounded curve is considered.</param>
        /// <param name="j">Last point at which bounded curve is considered.</param>
        public AjustingBezierBuilder(CurveBase c, double i, double j) {
            // Get first segment.
            BezierBuilder lFirst = new BezierBuilder(c, i, j);

            // If the first segment is stable, we are done.
            if (lFirst.IsStable) {
                // Finished.
                mSegments.Add(lFirst.BezierSegment);
            } else {
                // Get points.
                double t0 = i;
                // t1 and t2 are equal, and t3 and t4 are equal, so the three pieces share their
                // endpoints and cover i..j without gaps.
                double t1 = (2 * i + j) / 3;

                double t2 = (2 * i + j) / 3;
                double t3 = (2 * j + i) / 3;

                double t4 = (2 * j + i) / 3;
                double t5 = j;

                BezierBuilder lLeft = new BezierBuilder(c, t0, t1);
                BezierBuilder lMid = new BezierBuilder(c, t2, t3);
                BezierBuilder lRight = new BezierBuilder(c, t4, t5);

                // Set once all three pieces are stable, which ends the loop.
                bool lEnds = false;

                // Until point distance is less than one or until the curve converges at the ends.
                while (lMid.PointDistance > 1 && !lEnds) {
                    // Loop if the half-way distance between points is still greater than 1 pixel.
                    if (lLeft.IsStable && lMid.IsStable && lRight.IsStable) {
                        lEnds = true;
                    } else {
                        if (!lLeft.IsStable) {
                            t5 = j;
                            // Shrinks the left piece toward i and moves the middle piece with
                            // it, keeping the shared endpoints t1 = t2 and t3 = t4, so the pieces
                            // still cover i..j.
                            t4 = (2 * t4 + i) / 3;
                            t2 = (t1 * 2 + i) / 3;
                            t3 = t4;
                            t0 = i;
                            t1 = (t1 * 2 + i) / 3;
                        } else if (!lMid.IsStable) {
                            t5 = j;
                            // Narrows the middle to its own inner third and widens the left and
                            // right pieces to meet it, keeping the shared endpoints t1 = t2 and t3
                            // = t4.
                            t4 = (t2 + (2 * t3)) / 3;
                            t0 = i;
                            t1 = (t2 * 2 + t3) / 3;
                            t2 = t1;
                            t3 = t4;
                        } else if (!lRight.IsStable) {
                            t0 = i;
                            // Moves the left and middle pieces into the right third, so the right
                            // piece shrinks toward j.
                            t1 = (t4 * 2 + j) / 3;
                            t2 = (t4 * 2 + j) / 3;
                            t3 = (t4 + (2 * j)) / 3;
                            t5 = j;
                            t4 = (t4 + (2 * j)) / 3;
                        }

                        // Rebuilds all three fits for the new parameter ranges before the next
                        // stability and distance check.
                        lLeft = new BezierBuilder(c, t0, t1);
                        lMid = new BezierBuilder(c, t2, t3);
                        lRight = new BezierBuilder(c, t4, t5);
                    }
                }

                // The first segment, there is no line before it, so add that first, then the curve that fits inside the line.
                mSegments.Add(lLeft.BezierSegment);
                // The middle section is so small that to just straight line it.
                mSegments.Add(new LineSegment(lMid.FinalPoint, true));
                // Final section.
                mSegments.Add(lRight.BezierSegment);
            }
        }

        /// <summary>
        /// Add to the PathFigure object.
        /// </summary>
        /// <param name="pf">PathFigure to draw to.</param>
        public void AddTo(PathFigure pf) {
            // Segments are appended in left, middle, right order; each one continues from the
            // previous segment's end point.
            foreach (PathSegment ps in mSegments) {
                pf.Segments.Add(ps);
            }
        }
    }
}
