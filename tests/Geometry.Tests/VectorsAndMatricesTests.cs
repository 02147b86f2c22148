/*
 * Checks 2D and 3D vector and matrix operations against hand-worked values. The cases cover 2D
 * rotation, cross products, parallel and sector tests, and a 2D Jacobi step. For 3x3 matrices they
 * cover inversion, determinant, rotation recognition and frame construction. Transforms are
 * composed, inverted and edited by entry, quaternions are converted to and from matrices and
 * multiplied, and planes are intersected with rays and other planes. The failure cases check the
 * false return and what the output holds afterwards.
 */
using System;
using Bentley.Geometry;
using Xunit;

namespace Geometry.Tests
{
    public class VectorsAndMatricesTests
    {
        static void Near (DMatrix3d expected, DMatrix3d actual)
        {
            // Two matrices match when their largest entry difference is under 1e-12.
            Assert.True (expected.MaxAbsDiff (ref actual) < 1.0e-12);
        }

        [Fact]
        public void PlaneVectorsRotateAndPointsInterpolate ()
        {
            DVector2d v = new DVector2d (3, 4);
            Assert.Equal (5.0, v.Magnitude, 12);
            // Turning (3,4) by 90 degrees gives (-4,3), and w x v = 1*3 - 0*(-4) = 3.
            v.Rotate (Angle.FromDegrees (90));
            Assert.Equal (-4.0, v.x, 12);
            Assert.Equal (3.0, v.y, 12);
            DVector2d w = new DVector2d (1, 0);
            Assert.Equal (3.0, w.CrossProduct (ref v), 12);
            DVector2d along = new DVector2d (-8, 6), opposite = new DVector2d (8, -6);
            // along is 2v and opposite is -2v, so parallel here also needs the same direction.
            Assert.True (v.IsParallelTo (ref along));
            Assert.False (v.IsParallelTo (ref opposite));
            // v and w have a dot product of -4, so they are not perpendicular.
            Assert.False (v.IsPerpendicularTo (ref w));
            DVector2d up = new DVector2d (0, 1), diagonal = new DVector2d (1, 1);
            Assert.True (diagonal.IsVectorInSmallerSector (ref w, ref up));
            // The diagonal lies between +x and +y, while v = (-4,3) lies outside the
            // counterclockwise sector from x to y.
            Assert.False (v.IsVectorInCCWSector (ref w, ref up));

            // A two-sided step on [[2,1,1],[1,2,0],[1,0,3]] turns 45 degrees and moves the z entries too.
            double xx = 2, xy = 1, xz = 1, yx = 1, yy = 2, yz = 0, zx = 1, zy = 0, cosine, sine;
            DVector2d r = DVector2d.UnitX, s = DVector2d.UnitY;
            DVector2d.JacobiStep (ref xx, ref xy, ref xz, ref yx, ref yy, ref yz, ref zx, ref zy, out cosine, out sine, ref r, ref s);
            // The 45 degree turn zeroes the xy coupling and mixes the z couplings 1 and 0 into
            // +-sqrt(0.5) each.
            Assert.Equal (0.0, xy, 12);
            double half = Math.Sqrt (0.5);
            double[] expected = { half, half, -half, -half }, found = { xz, zx, yz, zy };
            for (int i = 0; i < 4; i++)
                Assert.Equal (expected[i], found[i], 12);

            DPoint2d a = new DPoint2d (0, 0), b = new DPoint2d (10, 20);
            // Halfway to (10,20) is (5,10), and the distance is sqrt(100 + 400).
            DPoint2d mid = DPoint2d.FromInterpolate (ref a, 0.5, ref b);
            Assert.Equal (10.0, mid.y);
            Assert.Equal (Math.Sqrt (500), a.Distance (ref b), 12);
            DPoint2d c = new DPoint2d (1, 5);
            Assert.True (c.IsPointInCCWSector (ref a, ref b, ref c));
            DPoint4d h = new DPoint4d (2, 4, 6, 2);
            DRange3d range = DRange3d.NullRange;
            // The homogeneous point (2,4,6,2) is divided by its weight to (1,2,3) before extending
            // the range.
            range.Extend (ref h);
            Assert.Equal (3.0, range.high.z);
        }

        [Fact]
        public void MatricesInvertMultiplyAndRecogniseRotations ()
        {
            DMatrix3d m = new DMatrix3d (2, 1, 0, 0, 3, 1, 1, 0, 4);
            DMatrix3d inverse = new DMatrix3d (), product = new DMatrix3d ();
            Assert.True (inverse.InverseOf (ref m));
            product.ProductOf (ref m, ref inverse);
            Near (DMatrix3d.Identity, product);
            // Expanding along the first row gives 2*(12 - 0) - 1*(0 - 1) = 25.
            Assert.Equal (25.0, m.Determinant (), 12);

            DMatrix3d turn = new DMatrix3d ();
            turn.InitRotation (0, Angle.FromDegrees (30));
            Angle angle;
            Assert.True (turn.IsRigid ());
            Assert.True (turn.IsYZRotation (out angle));
            Assert.Equal (30.0, angle.Degrees, 9);
            Assert.False (turn.IsXYRotation (out angle));

            DVector3d axis = new DVector3d (1, 1, 1), foundAxis;
            DMatrix3d general = new DMatrix3d ();
            // A 120 degree turn about (1,1,1) cycles the axes, so x maps to y. The recovered axis
            // is normalised, giving sqrt(1/3) in each component.
            general.InitRotation (ref axis, Angle.FromDegrees (120));
            DVector3d x = new DVector3d (1, 0, 0), image = new DVector3d ();
            image.ProductOf (ref general, ref x);
            Assert.Equal (1.0, image.y, 12);
            Assert.True (general.ToAxisAndAngleOfRotation (out foundAxis, out angle));
            Assert.Equal (120.0, angle.Degrees, 9);
            Assert.Equal (Math.Sqrt (1.0 / 3), foundAxis.z, 12);

            // Long vectors 45 degrees apart still make a frame.
            DVector3d u = new DVector3d (1e7, 0, 0), v = new DVector3d (1e7, 1e7, 0);
            DMatrix3d frame = new DMatrix3d ();
            Assert.True (frame.InitOrthogonalFrameFromXYVectors (ref u, ref v));
            Assert.True (frame.IsRigid ());
            // u and v span the XY plane, so the second column becomes the unit y vector.
            Assert.Equal (1.0, frame.GetEntry (1, 1), 12);

            // Secondary axis 2 is not the successor of primary axis 0; the frame stays rigid.
            DMatrix3d identity = DMatrix3d.Identity;
            Assert.True (frame.SquareAndNormalizeColumnsOf (ref identity, 0, 2));
            Near (DMatrix3d.Identity, frame);
        }

        [Fact]
        public void SingularAndMirroredMatricesAreRejected ()
        {
            DMatrix3d singular = new DMatrix3d (1, 2, 3, 2, 4, 6, 0, 1, 1), inverse = new DMatrix3d ();
            Assert.False (inverse.InverseOf (ref singular));
            // A failed inversion leaves the output holding the identity.
            Assert.True (inverse.IsIdentity ());
            DMatrix3d zero = DMatrix3d.Zero;
            Assert.False (inverse.InverseOf (ref zero));
            // diag(1,1,-1) is orthogonal, but its determinant is -1, so it is not rigid and has no
            // axis and angle.
            DMatrix3d mirror = new DMatrix3d (1, 1, -1);
            Assert.True (mirror.IsOrthogonal ());
            Assert.False (mirror.IsRigid ());
            DVector3d axis;
            Angle angle;
            Assert.False (mirror.ToAxisAndAngleOfRotation (out axis, out angle));
            DVector3d u = new DVector3d (1, 0, 0), parallel = new DVector3d (-3, 0, 0);
            Assert.False (inverse.InitOrthogonalFrameFromXYVectors (ref u, ref parallel));
        }

        [Fact]
        public void TransformsComposeInvertAndApply ()
        {
            DTransform3d t = new DTransform3d (0, -1, 0, 5, 1, 0, 0, 6, 0, 0, 2, 7);
            DPoint3d p = new DPoint3d (1, 2, 3), q = new DPoint3d ();
            // The rows (0,-1,0,5), (1,0,0,6), (0,0,2,7) take (1,2,3) to (3,7,13).
            t.Multiply (ref q, ref p);
            Assert.Equal (3.0, q.x, 12);
            Assert.Equal (7.0, q.y, 12);
            Assert.Equal (13.0, q.z, 12);
            DVector3d v = new DVector3d (1, 2, 3);
            // A vector skips the translation, so z is 2*3 = 6.
            t.MultiplyInPlace (ref v);
            Assert.Equal (6.0, v.z, 12);
            Assert.Equal (6.0, t.GetEntry (1, 3));
            Assert.Equal (0.0, t.GetEntry (1, 2));
            // Column 3 holds the translation. It is restored to 7 so that the inverse below
            // inverts the original t.
            t.SetEntry (2, 3, 9.0);
            Assert.Equal (9.0, t.GetTranslation ().z);
            Assert.Equal (2.0, t.GetEntry (2, 2));
            t.SetEntry (2, 3, 7.0);

            DTransform3d inverse = new DTransform3d (), both = new DTransform3d ();
            Assert.True (inverse.InverseOf (ref t));
            // Applying the inverse takes (3,7,13) back to p.
            inverse.MultiplyInPlace (ref q);
            Assert.True (q.MaxAbsDiff (ref p) < 1.0e-12);
            both.ProductOf (ref t, ref inverse);
            DTransform3d identity = DTransform3d.Identity;
            Assert.True (both.MaxAbsDiff (ref identity) < 1.0e-12);

            DTransform3d shift = DTransform3d.Identity;
            DVector3d step = new DVector3d (1, 0, 0);
            shift.InitTranslation (ref step);
            // The shift is applied first: (1,2,3) becomes (2,2,3), and t then gives x = -2 + 5 = 3
            // and y = 2 + 6 = 8.
            both.ProductOf (ref t, ref shift);
            both.Multiply (ref q, ref p);
            Assert.Equal (3.0, q.x, 12);
            Assert.Equal (8.0, q.y, 12);
            Assert.Equal (0.0, shift.SumOffDiagonalSquares ());

            DTransform3d flat = new DTransform3d (1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0);
            // A zero z row makes the matrix singular.
            Assert.False (inverse.InverseOf (ref flat));
        }

        [Fact]
        public unsafe void QuaternionsRoundTripRotations ()
        {
            DVector3d axis = new DVector3d (0, 0, 2);
            // The axis has length 2, yet the angle reads back as 90 degrees, and the matrix
            // matches a plain 90 degree turn about z.
            DQuaternion q = DQuaternion.FromAxisAndAngle (ref axis, Angle.FromDegrees (90));
            Assert.Equal (90.0, q.Angle.Degrees, 9);
            DMatrix3d turn = new DMatrix3d ();
            turn.InitRotation (2, Angle.FromDegrees (90));
            Near (turn, q.AsDMatrix3d);

            bool success;
            DQuaternion back = DQuaternion.FromRotMatrix (ref turn, false, &success);
            Assert.True (success);
            Near (turn, back.AsDMatrix3d);
            DMatrix3d transpose = new DMatrix3d ();
            transpose.TransposeOf (ref turn);
            // With the transpose flag set, the quaternion gives the transposed rotation.
            Near (transpose, DQuaternion.FromRotMatrix (ref turn, true, &success).AsDMatrix3d);
            DMatrix3d skew = new DMatrix3d (1, 2, 0, 0, 1, 0, 0, 0, 1);
            // A sheared matrix is not a rotation, so the conversion reports failure.
            DQuaternion.FromRotMatrix (ref skew, false, &success);
            Assert.False (success);

            DQuaternion product = new DQuaternion ();
            // Squaring a 90 degree turn gives 180 degrees. The in-place form with all three
            // references aliased gives the same result.
            product.ProductOf (ref q, ref q);
            DMatrix3d half = new DMatrix3d ();
            half.InitRotation (2, Angle.FromDegrees (180));
            Near (half, product.AsDMatrix3d);
            DQuaternion squared = q;
            squared.ProductOf (ref squared, ref squared);
            Near (half, squared.AsDMatrix3d);
            DQuaternion none = new DQuaternion ();
            DQuaternion conjugate = q.Conjugate ();
            // A quaternion times its conjugate is the identity.
            none.ProductOf (ref q, ref conjugate);
            Assert.True (none.IsIdentity);

            DVector3d from = new DVector3d (1, 0, 0), to = new DVector3d (0, 3, 0), image = new DVector3d ();
            // Only direction counts: x maps onto the unit y vector even though the target has
            // length 3.
            DMatrix3d between = DQuaternion.FromRotationBetweenVectors (ref from, ref to).AsDMatrix3d;
            image.ProductOf (ref between, ref from);
            Assert.Equal (1.0, image.y, 12);
            DVector3d back180 = new DVector3d (-1, 0, 0);
            // For opposite vectors a 180 degree turn still takes x to -x.
            between = DQuaternion.FromRotationBetweenVectors (ref from, ref back180).AsDMatrix3d;
            image.ProductOf (ref between, ref from);
            Assert.Equal (-1.0, image.x, 12);
        }

        [Fact]
        public void PlanesMeetRaysPointsAndPlanes ()
        {
            DPlane3d plane = new DPlane3d (0, 0, 2, 0, 0, 1);
            DPoint3d space = new DPoint3d (1, 2, 5), close, hit;
            // For the plane z = 2 with a unit normal, (1,2,5) evaluates to 5 - 2 = 3, and its
            // closest point has z 2.
            Assert.Equal (3.0, plane.Evaluate (ref space), 12);
            Assert.True (plane.ClosestPoint (ref space, out close));
            Assert.Equal (2.0, close.z, 12);

            DRay3d ray = DRay3d.FromOriginAndDirection (0, 0, 4, 1, 0, -4);
            double fraction;
            // The ray drops 4 in z per unit fraction from z 4, so it reaches z 2 at fraction 0.5,
            // where x is 0.5.
            Assert.True (DPlane3d.Intersect (ref plane, ref ray, out fraction, out hit));
            Assert.Equal (0.5, fraction, 12);
            Assert.Equal (0.5, hit.x, 12);
            DRay3d level = DRay3d.FromOriginAndDirection (0, 0, 4, 1, 0, 0);
            Assert.False (DPlane3d.Intersect (ref plane, ref level, out fraction, out hit));

            DPlane3d wall = new DPlane3d (1, 0, 0, 1, 0, 0);
            DRay3d line;
            // The planes z = 2 and x = 1 meet in a line through x 1, z 2, running along y.
            Assert.True (DPlane3d.Intersect (ref plane, ref wall, out line));
            Assert.Equal (1.0, line.Origin.x, 12);
            Assert.Equal (2.0, line.Origin.z, 12);
            Assert.Equal (1.0, Math.Abs (line.Direction.y), 12);
            DPlane3d floor = new DPlane3d (0, 0, 0, 0, 0, 1);
            // Parallel planes give no line.
            Assert.False (DPlane3d.Intersect (ref plane, ref floor, out line));

            DPlane3d bisector = new DPlane3d ();
            Assert.True (bisector.BisectorOf (ref plane, ref wall));
            DPoint3d onBisector = new DPoint3d (2, 5, 1);
            // (2,5,1) lies 1 unit from each plane on opposite sides, and it lies on the bisector.
            Assert.Equal (0.0, bisector.Evaluate (ref onBisector), 12);
            // With parallel planes the call returns false, but the origin is left at z 1, midway
            // between z = 2 and z = 0.
            Assert.False (bisector.BisectorOf (ref plane, ref floor));
            Assert.Equal (1.0, bisector.Origin.z, 12);

            DTransform3d toWorld, toPlane;
            Assert.True (wall.GetTransforms (out toWorld, out toPlane));
            DPoint3d local = new DPoint3d ();
            // space has x = 1, so it lies on the wall and maps to local z 0.
            toPlane.Multiply (ref local, ref space);
            Assert.Equal (0.0, local.z, 12);
        }
    }
}
