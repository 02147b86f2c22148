/*
 * Checks rays, segments and ranges in 3D. It covers fractional evaluation, transforms applied to
 * points and vectors, closest-point projection with and without clamping, closest approach between
 * two lines, intersection in the XY plane, and ranges built from buffers, ellipses and rotated
 * boxes. Degenerate inputs (parallel lines, zero-length directions, parallel segments) are checked
 * for a false return and for which fractions are still filled in.
 */
using System;
using Bentley.Geometry;
using Xunit;

namespace Geometry.Tests
{
    public class PointsAndLinesTests
    {
        static void Near (DPoint3d expected, DPoint3d actual)
        {
            // Compares points by distance within 1e-12 and reports both points in full on failure.
            Assert.True (expected.Distance (ref actual) < 1.0e-12, $"expected {expected.x},{expected.y},{expected.z} got {actual.x},{actual.y},{actual.z}");
        }

        [Fact]
        public void PointsMoveAlongRaysAndUnderTransforms ()
        {
            DPoint3d a = new DPoint3d (1, 2, 3), b = new DPoint3d (5, 2, 0);
            // The direction b - a = (4,0,-3) has length 5; fraction 0.5 gives (1,2,3) + (2,0,-1.5)
            // = (3,2,1.5).
            DRay3d ray = DRay3d.FromOriginAndTarget (ref a, ref b);
            Near (new DPoint3d (3, 2, 1.5), ray.PointAtFraction (0.5));
            Assert.Equal (5.0, new DSegment3d (ref a, ref b).Length, 12);

            // Each row is three matrix entries followed by a translation. Applied to (1,2,3), the
            // x row gives -2 + 10 = 8, and the other rows give 21 and 33.
            DTransform3d shift = new DTransform3d (0, -1, 0, 10, 1, 0, 0, 20, 0, 0, 1, 30);
            DSegment3d moved = new DSegment3d ();
            DSegment3d segment = new DSegment3d (ref a, ref b);
            moved.ProductOf (ref shift, ref segment);
            Near (new DPoint3d (8, 21, 33), moved.StartPoint);
            DVector3d v = new DVector3d (1, 2, 3);
            // A vector takes only the matrix part, so (1,2,3) becomes (-2,1,3) even when passed as
            // both input and output.
            v.ProductOf (ref shift, ref v);
            Assert.Equal (-2.0, v.x, 12);
            Assert.Equal (1.0, v.y, 12);
        }

        [Fact]
        public void RaysProjectAndApproach ()
        {
            DPoint3d origin = new DPoint3d (0, 0, 0);
            DVector3d direction = new DVector3d (2, 0, 0);
            DRay3d ray = DRay3d.FromOriginAndDirection (ref origin, ref direction);
            DPoint3d space = new DPoint3d (3, 5, 0);
            double fraction;
            DPoint3d close;
            // The direction has length 2, so the foot at x = 3 is fraction 1.5. With bounding on,
            // the fraction clamps to 1.
            ray.ClosestFractionAndPoint (ref space, false, out fraction, out close);
            Assert.Equal (1.5, fraction, 12);
            Near (new DPoint3d (3, 0, 0), close);
            ray.ClosestFractionAndPoint (ref space, true, out fraction, out close);
            Assert.Equal (1.0, fraction, 12);

            // The other line runs down from (1,1,4). The nearest points are (1,0,0) on the ray at
            // fraction 0.5 and (1,1,0) at fraction 2, since 4 - 2*2 = 0.
            DRay3d other = DRay3d.FromOriginAndDirection (1, 1, 4, 0, 0, -2);
            DSegment3d approach;
            double fa, fb;
            Assert.True (DRay3d.ClosestApproachSegment (ref ray, ref other, out approach, out fa, out fb));
            Near (new DPoint3d (1, 0, 0), approach.StartPoint);
            Near (new DPoint3d (1, 1, 0), approach.EndPoint);
            Assert.Equal (0.5, fa, 12);
            Assert.Equal (2.0, fb, 12);

            DRay3d parallel = DRay3d.FromOriginAndDirection (0, 1, 0, 4, 0, 0);
            Assert.False (DRay3d.ClosestApproachSegment (ref ray, ref parallel, out approach, out fa, out fb));
            DRay3d still = DRay3d.FromOriginAndDirection (1, 1, 4, 0, 0, 0);
            // With a zero direction the call fails, but fa still holds 0.5, the projection of
            // (1,1,4) onto the first ray, and fb is 0.
            Assert.False (DRay3d.ClosestApproachSegment (ref ray, ref still, out approach, out fa, out fb));
            Assert.Equal (0.5, fa, 12);
            Assert.Equal (0.0, fb);
        }

        [Fact]
        public void RaysIntersectInXY ()
        {
            // Ray A runs from (0,0) along (2,0) and ray B from (1,-1) along (0,4). They meet at
            // (1,0), which is fraction 1/2 of A and 1/4 of B.
            DRay3d rayA = DRay3d.FromOriginAndDirection (0, 0, 2, 0);
            DRay3d rayB = DRay3d.FromOriginAndDirection (1, -1, 0, 4);
            double fa, fb;
            DPoint3d pa, pb;
            Assert.True (DRay3d.IntersectXY (ref rayA, ref rayB, out fa, out pa, out fb, out pb));
            Assert.Equal (0.5, fa, 12);
            Assert.Equal (0.25, fb, 12);
            Near (new DPoint3d (1, 0, 0), pa);
        }

        [Fact]
        public void SegmentsMeasureProjectAndIntersect ()
        {
            DSegment3d segA = new DSegment3d (0, 0, 4, 0);
            DSegment3d segB = new DSegment3d (1, -1, 5, 1, 1, 5);
            Assert.Equal (4.0, segA.Length, 12);
            Assert.Equal (2.0, segB.LengthXY, 12);
            Near (new DPoint3d (1, 0, 0), segA.PointAtFraction (0.25));

            DPoint3d space = new DPoint3d (-2, 3, 0);
            double fraction;
            DPoint3d close;
            // The point (-2,3) projects to x = -2, which is fraction -0.5 of the length 4.
            // Bounding clamps it to 0.
            segA.ClosestFractionAndPoint (ref space, true, out fraction, out close);
            Assert.Equal (0.0, fraction, 12);
            segA.ClosestFractionAndPoint (ref space, false, out fraction, out close);
            Assert.Equal (-0.5, fraction, 12);

            double fa, fb;
            DPoint3d pa, pb;
            // The crossing at x = 1 is fraction 0.25 of segA and 0.5 of segB. pb keeps segB's z of
            // 5.
            Assert.True (DSegment3d.IntersectXY (ref segA, ref segB, out fa, out pa, out fb, out pb));
            Assert.Equal (0.25, fa, 12);
            Assert.Equal (0.5, fb, 12);
            Near (new DPoint3d (1, 0, 5), pb);

            DSegment3d approach;
            Assert.True (DSegment3d.ClosestApproachSegment (ref segA, ref segB, out approach, out fa, out fb));
            // The segments cross in XY but sit 5 apart in z, so the closest-approach segment has
            // length 5.
            Assert.Equal (5.0, approach.Length, 12);
            DSegment3d dot = new DSegment3d (2, 3, 2, 3);
            // A zero-length segment fails, yet fa still holds 0.5, where (2,3) projects onto segA.
            Assert.False (DSegment3d.ClosestApproachSegment (ref segA, ref dot, out approach, out fa, out fb));
            Assert.Equal (0.5, fa, 12);
            Assert.Equal (0.0, fb);
            DSegment3d segC = new DSegment3d (0, 1, 4, 1);
            // segC runs parallel to segA, one unit up in y, so there is no XY crossing.
            Assert.False (DSegment3d.IntersectXY (ref segA, ref segC, out fa, out pa, out fb, out pb));
        }

        [Fact]
        public void RangesCoverPointsBuffersEllipsesAndTransforms ()
        {
            DPoint3d[] points = { new DPoint3d (1, 5, -1), new DPoint3d (-2, 0, 4), new DPoint3d (3, 1, 0) };
            // Only points 1 and 2 are read, so the y = 5 of point 0 is not in the range.
            DRange3d fromBuffer = DRange3d.FromArray (ref points[1], 2);
            Assert.Equal (-2.0, fromBuffer.low.x);
            Assert.Equal (3.0, fromBuffer.high.x);
            Assert.Equal (1.0, fromBuffer.high.y);
            DRange3d range = DRange3d.FromArray (points);
            Assert.Equal (5.0, range.high.y);
            Assert.True (range.Contains (ref points[0]));
            Assert.False (range.Contains (10, 0, 0));
            Assert.True (DRange3d.NullRange.IsNull ());

            DPoint3d center = new DPoint3d (1, 1, 0);
            DEllipse3d circle = DEllipse3d.FromCenterRadiusXY (ref center, 2);
            // A full circle of radius 2 about (1,1) spans -1..3 on both axes.
            DRange3d circleRange = DRange3d.FromEllipse (ref circle);
            Assert.Equal (-1.0, circleRange.low.x, 12);
            Assert.Equal (3.0, circleRange.high.y, 12);
            // The quarter arc from 0 to 90 degrees only reaches x from 1 (its top) to 3 (its
            // start).
            circle.SetAngleRange (Angle.FromDegrees (0), Angle.FromDegrees (90));
            DRange3d quarter = DRange3d.FromEllipse (ref circle);
            Assert.Equal (1.0, quarter.low.x, 12);
            Assert.Equal (3.0, quarter.high.x, 12);

            DRange3d box = DRange3d.FromPoint (0, 0, 0);
            box.Extend (2, 2, 2);
            DTransform3d turn = DTransform3d.Identity;
            turn.InitRotation (2, Angle.FromDegrees (45));
            // Turning the 0..2 cube 45 degrees about z moves corner (0,2) to x = -sqrt2 and corner
            // (2,2) to y = 2*sqrt2.
            DRange3d turned = DRange3d.FromTransformedRange (ref turn, ref box);
            Assert.Equal (-Math.Sqrt (2), turned.low.x, 12);
            Assert.Equal (2 * Math.Sqrt (2), turned.high.y, 12);
        }
    }
}
