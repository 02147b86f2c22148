/*
 * Checks the angle, half-angle, power-polynomial and root-finding helpers against values worked by
 * hand. Each fact builds its inputs, calls Angle, Trig, Polynomials.Power, Polynomials.Trig or
 * Roots, and compares returned counts, out values and filled arrays with known answers, mostly to
 * 9 or 12 decimal places. Facts share no state, and every array a call fills is created inside the
 * fact that reads it.
 */
using System;
using Bentley.Geometry;
using Xunit;

namespace Geometry.Tests
{
    public class AnglesAndPolynomialsTests
    {
        [Fact]
        public void AnglesNormalizeSweepAndComplement ()
        {
            Angle a = Angle.FromDegrees (450);
            // 450 degrees less one full turn is 90, the positive representative.
            Assert.Equal (90.0, a.NormalizeToPositive ().Degrees, 9);
            Assert.Equal (-90.0, Angle.FromDegrees (270).NormalizeAroundZero ().Degrees, 9);
            // An input of exactly pi comes back as -pi, so the expected range around zero holds
            // -pi and not +pi.
            Assert.Equal (-Math.PI, Angle.NormalizeRadiansAroundZero (Math.PI), 12);
            Assert.Equal (60.0, Angle.Acos (0.5).Degrees, 9);
            // The expected 135 degrees is the direction of the point (-1, 1), so the y part is the
            // first argument.
            Assert.Equal (135.0, Angle.Atan2 (1, -1).Degrees, 9);

            Angle start = Angle.FromDegrees (30), sweep = Angle.FromDegrees (90);
            // The sweep runs from 30 to 120 degrees, so 100 lies inside it and 130 lies outside.
            Assert.True (Angle.FromDegrees (100).InSweep (start, sweep));
            Assert.False (Angle.FromDegrees (130).InSweep (start, sweep));
            // -280 plus a full turn is 80, so whole turns are ignored when testing membership.
            Assert.True (Angle.FromDegrees (-280).InSweep (start, sweep));
            // A negative sweep runs clockwise, here from 120 down to 30, which covers 40.
            Assert.True (Angle.FromDegrees (40).InSweep (Angle.FromDegrees (120), Angle.FromDegrees (-90)));
            // 75 is 45 degrees past the start of a 90 degree sweep: 45 / 90 = 0.5.
            Assert.Equal (0.5, Angle.AngleToFractionInSweep (Angle.FromDegrees (75), start, sweep), 12);
            // Out of the sweep, the fraction is measured from the nearer equivalent angle.
            Assert.Equal (0.5, Angle.AngleToFractionInSweep (Angle.FromDegrees (435), start, sweep), 12);
            // -105 lies 135 degrees before the start, giving -135 / 90 = -1.5, rather than the
            // equivalent 255 degrees, which would give 225 / 90 = 2.5.
            Assert.Equal (-1.5, Angle.AngleToFractionInSweep (Angle.FromDegrees (-105), start, sweep), 12);

            // The expected -90 is 270 less a full turn, and the forward complement's expected 90
            // is a full turn less 270.
            Assert.Equal (-90.0, Angle.FromDegrees (270).ReverseComplement ().Degrees, 9);
            Assert.Equal (90.0, Angle.FromDegrees (270).ForwardComplement ().Degrees, 9);
            Assert.Equal (120.0, (Angle.FromDegrees (100) + Angle.FromDegrees (20)).Degrees, 9);
            Assert.Equal (50.0, (0.5 * Angle.FromDegrees (100)).Degrees, 9);
            // A full circle is recognised in either direction, but 359 degrees is not one.
            Assert.True (Angle.TWOPI.IsFullCircle && Angle.NEGATIVE_TWOPI.IsFullCircle);
            Assert.False (Angle.FromDegrees (359).IsFullCircle);
        }

        [Fact]
        public void HalfAngleFunctionsComeFromScaledDoubleAngle ()
        {
            double c, s;
            // (0, 5) points at 90 degrees, so the half angle is 45 degrees and the length 5 does
            // not matter.
            Trig.HalfAngleFunctions (out c, out s, 0.0, 5.0);
            Assert.Equal (Math.Cos (Math.PI / 4), c, 12);
            Assert.Equal (Math.Sin (Math.PI / 4), s, 12);
            // (-3, -3 sqrt 3) points at -120 degrees, and the expected half angle is -60 rather
            // than 120.
            Trig.HalfAngleFunctions (out c, out s, -3.0, -3.0 * Math.Sqrt (3));
            Assert.Equal (Math.Cos (-Math.PI / 3), c, 12);
            Assert.Equal (Math.Sin (-Math.PI / 3), s, 12);
            // A zero vector has no direction, and the expected fallback is the zero angle (cos 1,
            // sin 0).
            Trig.HalfAngleFunctions (out c, out s, 0.0, 0.0);
            Assert.Equal (1.0, c);
            Assert.Equal (0.0, s);
        }

        [Fact]
        public void PowerPolynomialsEvaluateAndCombine ()
        {
            // Coefficients run from the constant term upward: 1 + 2x + 3x^2, which is 1 + 4 + 12 =
            // 17 at x = 2.
            double[] p = { 1, 2, 3 };
            Assert.Equal (17.0, Polynomials.Power.Evaluate (p, 2.0));
            // A degree of -1 makes the evaluation 0.
            Assert.Equal (0.0, Polynomials.Power.Evaluate (p, -1, 2.0));
            double[] q = { -1, 1 };
            double[] pq = new double[4];
            // Multiplying by x - 1 returns degree 3, and the product at 2 is 17 * 1 = 17.
            Assert.Equal (3, Polynomials.Power.Product (p, q, pq));
            Assert.Equal (17.0, Polynomials.Power.Evaluate (pq, 2.0));
            double[] r = new double[3];
            // 2p - q = (2 + 4x + 6x^2) - (-1 + x) = 3 + 3x + 6x^2, with degree 2 returned.
            Assert.Equal (2, Polynomials.Power.Sum (p, 2, 2.0, q, 1, -1.0, r));
            Assert.Equal (new double[] { 3, 3, 6 }, r);
            // (1 + x^2) - x^2 leaves only the constant term, so the returned degree drops to 0.
            Assert.Equal (0, Polynomials.Power.Sum (new double[] { 1, 0, 1 }, 2, 1.0, new double[] { 0, 0, 1 }, 2, -1.0, r));
            double[] f = new double[3];
            // (x - 1)(x - 3) = 3 - 4x + x^2, so the factor given by 3.0 is x - 3.
            Assert.Equal (2, Polynomials.Power.ProductWithLinearFactor (q, 1, 3.0, f));
            Assert.Equal (new double[] { 3, -4, 1 }, f);
            double[] g = { -1, 1, 0 };
            // The in-place form needs one spare trailing slot, here the 0, to hold the raised
            // degree.
            Assert.Equal (2, Polynomials.Power.ProductWithLinearFactorInPlace (g, 1, 3.0));
            Assert.Equal (f, g);
            double[] acc = { 1, 0, -1 };
            // Adding x^2 to 1 - x^2 cancels the top term, so the degree reported is 0.
            Assert.Equal (0, Polynomials.Power.Accumulate (acc, new double[] { 0, 0, 1 }, 1.0));
            double[] copy = { 9, 9, 9, 9 };
            // Only coefficients up to degree 1 are copied, and the remaining slots are set to
            // zero.
            Assert.Equal (1, Polynomials.Power.Copy (p, 1, copy));
            Assert.Equal (new double[] { 1, 2, 0, 0 }, copy);
            Polynomials.Power.Zero (copy);
            Assert.Equal (new double[4], copy);
        }

        [Fact]
        public void RootsOfPowerAndBezierPolynomials ()
        {
            double[] s = new double[4];
            // x^2 - 3x + 2 = (x - 1)(x - 2); the roots come back in ascending order.
            Assert.Equal (2, Roots.SolveQuadric (new double[] { 2, -3, 1 }, s));
            Assert.Equal (new[] { 1.0, 2.0 }, new[] { s[0], s[1] });
            // x^2 + 1 has no real roots.
            Assert.Equal (0, Roots.SolveQuadric (new double[] { 1, 0, 1 }, s));

            Assert.Equal (3, Roots.SolveCubic (new double[] { -6, 11, -6, 1 }, s));
            Assert.Equal (1.0, s[0], 9);
            Assert.Equal (2.0, s[1], 9);
            Assert.Equal (3.0, s[2], 9);
            // x^3 - 1 has only one real root, at 1.
            Assert.Equal (1, Roots.SolveCubic (new double[] { -1, 0, 0, 1 }, s));
            Assert.Equal (1.0, s[0], 12);

            // The coefficients are those of (x - 1)(x - 2)(x - 3)(x - 4).
            Assert.Equal (4, Roots.SolveQuartic (new double[] { 24, -50, 35, -10, 1 }, s));
            for (int i = 0; i < 4; i++)
                Assert.Equal (i + 1.0, s[i], 9);
            // x^4 + x^2 - 2 = (x^2 + 2)(x^2 - 1), so only plus and minus 1 are real.
            Assert.Equal (2, Roots.SolveQuartic (new double[] { -2, 0, 1, 0, 1 }, s));
            Assert.Equal (-1.0, s[0], 9);
            Assert.Equal (1.0, s[1], 9);

            double[] u = new double[4];
            // In Bernstein form (1, -1, 1) is 1 - 4t + 4t^2; setting it to 0.5 gives t = 0.5 plus
            // or minus sqrt(0.125), the smaller root first.
            Assert.Equal (2, Roots.SolveBezierQuadric (1, -1, 1, 0.5, u, false));
            Assert.Equal (0.5 - Math.Sqrt (0.125), u[0], 12);
            // t^2 = 0.25 has roots plus and minus 0.5, but with the flag true only 0.5 is
            // expected.
            Assert.Equal (1, Roots.SolveBezierQuadric (0, 0, 1, 0.25, u, true));
            Assert.Equal (0.5, u[0], 12);
            Assert.Equal (1, Roots.SolveBezierQuadric (0, 1, 2, 3, u, false));
            Assert.Equal (1.5, u[0], 12);
            // A constant 2 never equals 3.
            Assert.Equal (0, Roots.SolveBezierQuadric (2, 2, 2, 3, u, false));
            // t^4 = 0.0625 at t = 0.5.
            Assert.Equal (1, Roots.SolveBezierQuartic (0, 0, 0, 0, 1, 0.0625, u, true));
            Assert.Equal (0.5, u[0], 9);
        }

        [Fact]
        public void RepeatedRootsAreReportedOnce ()
        {
            double[] s = new double[4];
            // (x - 1)^2 is reported as the single root 1.
            Assert.Equal (1, Roots.SolveQuadric (new double[] { 1, -2, 1 }, s));
            Assert.Equal (1.0, s[0], 12);
            // (x - 1)^2 (x - 2) gives two distinct roots; the double root is only checked to 6
            // places.
            Assert.Equal (2, Roots.SolveCubic (new double[] { -2, 5, -4, 1 }, s));
            Assert.Equal (1.0, s[0], 6);
            Assert.Equal (2.0, s[1], 6);
            Assert.Equal (1, Roots.SolveCubic (new double[] { 0, 0, 0, 1 }, s));
            Assert.Equal (0.0, s[0]);
            // (x - 1)^2 (x - 2)^2 may give a varying count, so only each root's value and a count
            // of at least two are checked.
            int count = Roots.SolveQuartic (new double[] { 4, -12, 13, -6, 1 }, s);
            for (int i = 0; i < count; i++)
                Assert.True (Math.Abs (s[i] - 1) < 1.0e-6 || Math.Abs (s[i] - 2) < 1.0e-6);
            Assert.True (count >= 2);
        }

        [Fact]
        public unsafe void ImplicitLineCutsUnitCircle ()
        {
            double c1, s1, c2, s2;
            int type;
            // The expected points fit the line -0.5 + 1 c + 0 s = 0, so c = 0.5 and s is plus or
            // minus sqrt(0.75).
            Assert.Equal (2, Roots.IntersectImplicitLineUnitCircle (&c1, &s1, &c2, &s2, &type, -0.5, 1, 0, 0));
            Assert.Equal (2, type);
            Assert.Equal (0.5, c1, 12);
            Assert.Equal (0.5, c2, 12);
            Assert.Equal (0.0, s1 + s2, 12);
            Assert.Equal (1.0, c1 * c1 + s1 * s1, 12);
            // s = 1 only touches the circle at (0, 1), so a single point is reported.
            Assert.Equal (1, Roots.IntersectImplicitLineUnitCircle (&c1, &s1, &c2, &s2, &type, -1, 0, 1, 1.0e-12));
            Assert.Equal (1.0, s1, 12);
            // c = 2 lies outside the unit circle, so there are no points.
            Assert.Equal (0, Roots.IntersectImplicitLineUnitCircle (&c1, &s1, &c2, &s2, &type, -2, 1, 0, 0));
            // With both line coefficients zero, the constant 1 can never vanish, and the type is
            // -1.
            Assert.Equal (0, Roots.IntersectImplicitLineUnitCircle (&c1, &s1, &c2, &s2, &type, 1, 0, 0, 0));
            Assert.Equal (-1, type);
        }

        [Fact]
        public void TrigPolynomialsGiveAngles ()
        {
            // cos(theta) = 0.5, multiplied through by W: C - 0.5 W.
            double[] coff = new double[3];
            Polynomials.Power.Accumulate (coff, Polynomials.Trig.C, 1.0);
            Polynomials.Power.Accumulate (coff, Polynomials.Trig.W, -0.5);
            Angle[] angles = new Angle[3];
            int count;
            Assert.True (Polynomials.Trig.SolveAngles (coff, 2, 1.0, angles, out count));
            Assert.Equal (2, count);
            // Sorting by radians keeps the checks independent of the order in which SolveAngles
            // returns the angles.
            Array.Sort (angles, 0, count, System.Collections.Generic.Comparer<Angle>.Create ((a, b) => a.Radians.CompareTo (b.Radians)));
            Assert.Equal (-60.0, angles[0].Degrees, 9);
            Assert.Equal (60.0, angles[1].Degrees, 9);

            // sin(theta) = -1 is reached only at the point at infinity of the parameter.
            double[] down = new double[3];
            Polynomials.Power.Accumulate (down, Polynomials.Trig.S, 1.0);
            Polynomials.Power.Accumulate (down, Polynomials.Trig.W, 1.0);
            Assert.True (Polynomials.Trig.SolveAngles (down, 2, 1.0, angles, out count));
            Assert.Equal (-90.0, angles[count - 1].Degrees, 9);
            // The zero polynomial makes the call return false.
            Assert.False (Polynomials.Trig.SolveAngles (new double[3], 2, 1.0, angles, out count));

            // Unit circle against the circle of radius 1 centered at (1,0): points at +-60 degrees.
            Angle[] onEllipse = new Angle[4], onCircle = new Angle[4];
            // The six numbers fit a circle centred at (1, 0) with axis vectors (1, 0) and (0, 1).
            Assert.True (Polynomials.Trig.SolveUnitCircleEllipseIntersection (1, 0, 1, 0, 0, 1, onEllipse, onCircle, out count));
            Assert.Equal (2, count);
            for (int i = 0; i < count; i++)
            {
                // The circles meet at (0.5, plus or minus sqrt(3)/2), which is at 60 degrees on
                // the unit circle and at 120 degrees seen from (1, 0).
                Assert.Equal (60.0, Math.Abs (onCircle[i].Degrees), 8);
                Assert.Equal (120.0, Math.Abs (onEllipse[i].Degrees), 8);
            }
        }
    }
}
