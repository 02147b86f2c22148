/*
 * Exercises DEllipse3d: building arcs from points, rays and tangents, evaluating at fractions,
 * finding closest points, reversing, transforming, measuring arc length, converting to major/minor
 * form and intersecting in xy. Near compares points by 3d distance under one tolerance, and
 * EllipsePerimeter21 is the reference perimeter for the full ellipse with semi axes 2 and 1.
 */
using System;
using Bentley.Geometry;
using Xunit;

namespace Geometry.Tests
{
    public class EllipseTests
    {
        const double EllipsePerimeter21 = 9.688448220547675; // full ellipse with axes 2 and 1

        static void Near (DPoint3d expected, DPoint3d actual, double tol = 1.0e-10)
        {
            // Distance bounds all three coordinates together, and the message prints both points
            // when the check fails.
            Assert.True (expected.Distance (ref actual) < tol, $"expected {expected.x},{expected.y},{expected.z} got {actual.x},{actual.y},{actual.z}");
        }

        [Fact] // construction and evaluation
        public void ArcsAreBuiltAndEvaluated ()
        {
            DPoint3d a = new DPoint3d (1, 0), b = new DPoint3d (0, 1), c = new DPoint3d (-1, 0);
            DEllipse3d arc = new DEllipse3d ();
            DPoint3d zero = DPoint3d.Zero, twoX = new DPoint3d (2, 0);
            // (0,0), (1,0) and (2,0) are collinear, so no circle passes through them.
            Assert.False (arc.InitCircularArcFromStartMiddleEnd (ref zero, ref a, ref twoX));
            Assert.True (arc.InitCircularArcFromStartMiddleEnd (ref a, ref b, ref c));
            Near (DPoint3d.Zero, arc.Center);
            Assert.Equal (180.0, arc.SweepAngle.Degrees, 9);
            // A quarter of a 180 degree sweep starting at angle 0 is 45 degrees.
            Near (new DPoint3d (Math.Sqrt (0.5), Math.Sqrt (0.5)), arc.PointAtFraction (0.25));
            DVector3d tangent;
            arc.PointAtFraction (0.5, out tangent);
            // At the top of the counterclockwise half circle, travel is in the -x direction.
            Assert.Equal (-1.0, tangent.x, 12);

            DPoint3d space = new DPoint3d (0, -3, 0);
            double fraction;
            DPoint3d close;
            arc.ClosestFractionAndPoint (ref space, true, out fraction, out close);
            // The two arc ends are equally far from (0,-3), so either end is accepted.
            Assert.True (fraction == 0.0 || fraction == 1.0);
            arc.ClosestFractionAndPoint (ref space, false, out fraction, out close);
            // Without the restriction, the nearest point on the full circle is (0,-1).
            Near (new DPoint3d (0, -1, 0), close);
            DEllipse3d quarter = new DEllipse3d (0, 0, 2, 0, 0, 2, Angle.FromDegrees (0), Angle.FromDegrees (90));
            space = new DPoint3d (-3, -1);
            // The full-circle nearest point lies near 198 degrees, outside the 0 to 90 sweep; the
            // end (0,2) is sqrt 18 away, nearer than (2,0) at sqrt 26.
            quarter.ClosestFractionAndPoint (ref space, true, out fraction, out close);
            Assert.Equal (1.0, fraction);
            Near (new DPoint3d (0, 2), close);

            DPoint3d corner = new DPoint3d (0, 0, 0);
            DVector3d alongX = new DVector3d (1, 0, 0), alongY = new DVector3d (0, 1, 0);
            DRay3d rayA = DRay3d.FromOriginAndDirection (ref corner, ref alongX);
            DRay3d rayB = DRay3d.FromOriginAndDirection (ref corner, ref alongY);
            DEllipse3d fillet = new DEllipse3d ();
            // Rays along x and y from the origin give a fillet of radius 2 turning 90 degrees.
            Assert.True (fillet.InitCircularFilletBetweenRays (ref rayA, ref rayB, 2.0));
            Assert.Equal (90.0, fillet.SweepAngle.Degrees, 9);
            Assert.Equal (2.0, fillet.Vector0.Magnitude, 12);

            DPoint3d start = new DPoint3d (0, 0), end = new DPoint3d (2, 2);
            DEllipse3d tangentArc = new DEllipse3d ();
            // Starting at the origin heading along +x and ending at (2,2) forces centre (0,2),
            // radius 2 and a quarter turn.
            Assert.True (tangentArc.InitCircularArcFromStartTangentEnd (ref start, ref alongX, ref end));
            Near (new DPoint3d (0, 2), tangentArc.Center);
            Near (end, tangentArc.PointAtFraction (1.0));

            tangentArc.ReverseInPlace ();
            Near (end, tangentArc.PointAtFraction (0.0));
            // The complement of a 90 degree sweep covers the other 270 degrees of the circle.
            tangentArc.ReverseComplementInPlace ();
            Assert.Equal (270.0, tangentArc.SweepAngle.Degrees, 9);

            // Rows give x' = 1 - y, y' = 2 + x, z' = 3 + z: a quarter turn about z, then a shift.
            DTransform3d turnAndMove = new DTransform3d (0, -1, 0, 1, 1, 0, 0, 2, 0, 0, 1, 3);
            DEllipse3d arc30To120 = new DEllipse3d (0, 0, 2, 0, 0, 2, Angle.FromDegrees (30), Angle.FromDegrees (90));
            DEllipse3d moved = new DEllipse3d ();
            moved.ProductOf (ref turnAndMove, ref arc30To120);
            Assert.Equal (90.0, moved.SweepAngle.Degrees, 9);
            // The start (sqrt 3, 1) at 30 degrees maps to (1 - 1, 2 + sqrt 3, 3), and the end (-1,
            // sqrt 3) maps to (1 - sqrt 3, 1, 3).
            Near (new DPoint3d (0, 2 + Math.Sqrt (3), 3), moved.PointAtFraction (0.0));
            Near (new DPoint3d (1 - Math.Sqrt (3), 1, 3), moved.PointAtFraction (1.0));
        }

        [Fact] // arc length
        public void ArcLengthsMatchKnownValues ()
        {
            DPoint3d origin = DPoint3d.Zero;
            DEllipse3d circle = DEllipse3d.FromCenterRadiusXY (ref origin, 2.0);
            // A circle of radius 2 has circumference 4 pi, and ArcLength2 is expected to agree to
            // the same 8 places.
            Assert.Equal (4 * Math.PI, circle.ArcLength (), 8);
            Assert.Equal (4 * Math.PI, circle.ArcLength2 (0.5, 3), 8);
            DEllipse3d ellipse = new DEllipse3d (0, 0, 2, 0, 0, 1);
            Assert.Equal (EllipsePerimeter21, ellipse.ArcLength (), 7);
            Assert.Equal (EllipsePerimeter21, ellipse.ArcLength2 (0.1, 3), 7);

            double fraction;
            Assert.True (circle.ArcLengthToFraction (Math.PI, out fraction));
            // pi is a quarter of 4 pi.
            Assert.Equal (0.25, fraction, 7);
            // 100 exceeds 4 pi, about 12.57, so the call fails and the fraction stops at 1.
            Assert.False (circle.ArcLengthToFraction (100.0, out fraction));
            Assert.Equal (1.0, fraction);

            DPoint3d start = new DPoint3d (2, 0), end = new DPoint3d (-2, 0);
            DVector3d plane = new DVector3d (0, 1, 0);
            DEllipse3d half = new DEllipse3d ();
            // A chord of 4 and a length of 2 pi give a half circle of radius 2, and the plane
            // vector (0,1,0) puts its middle at (0,2).
            Assert.True (half.InitCircularArcFromStartEndArcLength (ref start, ref end, 2 * Math.PI, ref plane));
            Near (origin, half.Center, 1.0e-9);
            Assert.Equal (Math.PI, half.SweepAngle.Radians, 9);
            Near (new DPoint3d (0, 2), half.PointAtFraction (0.5), 1.0e-9);
            // A length of 3 is shorter than the chord of 4, so no arc fits.
            Assert.False (half.InitCircularArcFromStartEndArcLength (ref start, ref end, 3.0, ref plane));
        }

        [Fact] // major/minor form and intersections
        public void SkewedEllipsesGiveMajorMinorAxesAndIntersections ()
        {
            // Axes (2,0) and (1,1) are skewed; the same ellipse has perpendicular semi axes.
            DEllipse3d skewed = new DEllipse3d (0, 0, 2, 0, 1, 1);
            DPoint3d center;
            DMatrix3d frame;
            double major, minor;
            Angle start, sweep;
            Assert.True (skewed.GetMajorMinorData (out center, out frame, out major, out minor, out start, out sweep));
            // The axis columns (2,0) and (1,1) give A A^T = [[5,1],[1,1]], with eigenvalues 3 plus
            // or minus sqrt 5; their square roots are the semi axes, and their product is |det A|
            // = 2.
            Assert.Equal (Math.Sqrt (3 + Math.Sqrt (5)), major, 12);
            Assert.Equal (Math.Sqrt (3 - Math.Sqrt (5)), minor, 12);
            Assert.Equal (2.0, major * minor, 12);
            DPoint3d startPoint = skewed.PointAtFraction (0.0);
            DEllipse3d shifted = skewed;
            // Moving to true axes keeps the start point and makes the two vectors perpendicular.
            shifted.ShiftAxesToTrueMajorMinorInPlace ();
            Near (startPoint, shifted.PointAtFraction (0.0));
            DVector3d v90 = shifted.Vector90;
            Assert.Equal (0.0, shifted.Vector0.DotProduct (ref v90), 12);

            DPoint3d origin = DPoint3d.Zero, side = new DPoint3d (1, 0, 0);
            DEllipse3d circleA = DEllipse3d.FromCenterRadiusXY (ref origin, 1.0);
            DEllipse3d circleB = DEllipse3d.FromCenterRadiusXY (ref side, 1.0);
            double[] fa = new double[4], fb = new double[4];
            DPoint3d[] pa = new DPoint3d[4], pb = new DPoint3d[4];
            int count;
            // A circle meets itself everywhere, so the call returns false.
            Assert.False (DEllipse3d.IntersectXY (ref circleA, ref circleA, fa, pa, fb, pb, out count));
            // Unit circles centred at (0,0) and (1,0) meet where x = 0.5; fa and pa refer to the
            // first circle, and fb and pb to the second.
            Assert.True (DEllipse3d.IntersectXY (ref circleA, ref circleB, fa, pa, fb, pb, out count));
            Assert.Equal (2, count);
            for (int i = 0; i < count; i++)
            {
                Assert.Equal (0.5, pa[i].x, 9);
                Near (pa[i], pb[i], 1.0e-9);
                Near (pa[i], circleA.PointAtFraction (fa[i]), 1.0e-9);
            }
        }
    }
}
