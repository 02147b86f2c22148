/*
 * Checks the numeric helpers. Gaussian rules are checked against exact polynomial integrals, and
 * the step count of the adaptive integrator is read back from an evaluation counter. The
 * tridiagonal solver is taken through multiply, factor, solve, defactor and failure. The file also
 * covers keyed insertion sort, tolerance comparisons that mix absolute and relative modes, guarded
 * division and 2x2 solves, axis wrap-around, min/max accumulators, and the start and stop calls of
 * the first runtime.
 */
using System;
using Bentley.Geometry;
using Xunit;

namespace Geometry.Tests
{
    public class NumericsTests
    {
        /// <summary>
        /// Counts Eval calls, so a test can tell how many sample points Integrate used.
        /// </summary>
        class Cubic : IScalarFunction
        {
            public int Calls;
            public double Eval (double x) { Calls++; return x * x * x; }
        }

        [Fact]
        public unsafe void GaussRulesIntegrateOverSteps ()
        {
            double x0, w0, x1, w1, x2, w2;
            // The two-point rule is exact for cubics: the integral of x^3 over [0,2] is 16/4 = 4.
            GaussianQuadrature.GetRule2 (0, 2, &x0, &w0, &x1, &w1);
            Assert.Equal (4.0, w0 * x0 * x0 * x0 + w1 * x1 * x1 * x1, 12);
            // The three-point rule is exact for x^4: 32/5 = 6.4 over [0,2].
            GaussianQuadrature.GetRule3 (0, 2, &x0, &w0, &x1, &w1, &x2, &w2);
            Assert.Equal (6.4, w0 * Math.Pow (x0, 4) + w1 * Math.Pow (x1, 4) + w2 * Math.Pow (x2, 4), 12);

            Cubic f = new Cubic ();
            // A step of 0.5 over a length of 2 gives 4 intervals of 2 points each, hence 8 calls.
            Assert.Equal (4.0, GaussianQuadrature.Integrate (f, 0, 2, 0.5, 2), 12);
            Assert.Equal (8, f.Calls);
            f.Calls = 0;
            // Reversed limits negate the result, and a step of 0.7 over a length of 2 needs 3
            // intervals of 3 points, so 9 calls.
            Assert.Equal (-4.0, GaussianQuadrature.Integrate (f, 2, 0, 0.7, 3), 12);
            Assert.Equal (9, f.Calls);
            f.Calls = 0;
            // A zero step falls back to a single interval, so the 2-point rule makes 2 calls.
            Assert.Equal (4.0, GaussianQuadrature.Integrate (f, 0, 2, 0.0, 2), 12);
            Assert.Equal (2, f.Calls);
        }

        [Fact]
        public void TriDiagonalSystemsSolveAndMultiply ()
        {
            // Rows (0,2,1), (1,2,1), (1,2,0) with x = (1,2,3) give b = (4,8,8).
            TriDiagonalSystem system = new TriDiagonalSystem (3);
            // Each row is set as its below-diagonal, diagonal and above-diagonal entries, so row 0
            // has no left neighbour and row 2 has no right one.
            system.SetRow (0, 0, 2, 1);
            system.SetRow (1, 1, 2, 1);
            system.SetRow (2, 1, 2, 0);
            for (int i = 0; i < 3; i++)
                system.SetX (i, i + 1);
            Assert.True (system.MultiplyAX ());
            Assert.Equal (new[] { 4.0, 8.0, 8.0 }, new[] { system.GetB (0), system.GetB (1), system.GetB (2) });
            // The copy is taken while b still holds (4,8,8) and before any factoring.
            TriDiagonalSystem copy = system.Copy ();

            for (int i = 0; i < 3; i++)
                system.SetX (i, 0);
            // x is zeroed first, so the 1,2,3 that comes back must be solved from the b kept by
            // MultiplyAX.
            Assert.True (system.FactorAndBackSubstitute ());
            for (int i = 0; i < 3; i++)
                Assert.Equal (i + 1.0, system.GetX (i), 12);
            Assert.True (system.MultiplyAX ());
            Assert.Equal (8.0, system.GetB (2), 12);
            // After Defactor, MultiplyAX still succeeds and still gives b[1] = 8 from x = (1,2,3).
            Assert.True (system.Defactor ());
            Assert.True (system.MultiplyAX ());
            Assert.Equal (8.0, system.GetB (1), 12);

            copy.AddToB (0, 1);
            // With b[0] made 5, the diagonal of row 0 drops from 2 to 0, a zero first pivot, so
            // the factor fails, and after that MultiplyAX fails too.
            copy.AddToRow (0, 0, -2, 0);
            Assert.False (copy.FactorAndBackSubstitute ());
            Assert.False (copy.MultiplyAX ());
            copy.Reset ();
            Assert.Equal (0.0, copy.GetB (0));

            // [[1,1],[1,1]] is singular in its last pivot.
            TriDiagonalSystem singular = new TriDiagonalSystem (2);
            singular.SetRow (0, 0, 1, 1);
            singular.SetRow (1, 1, 1, 0);
            singular.SetB (0, 1);
            singular.SetB (1, 2);
            // The first pivot is 1; the second is 1 - 1*1 = 0, so the solve fails.
            Assert.False (singular.FactorAndBackSubstitute ());
        }

        [Fact]
        public unsafe void KeysSortWithTheirTags ()
        {
            double* key = stackalloc double[] { 3, -1, 2, -1, 0 };
            int* tag = stackalloc int[] { 0, 1, 2, 3, 4 };
            // The tags follow their keys: 3 came from tag 0, 2 from tag 2 and 0 from tag 4. The
            // order of the two -1 keys is not checked.
            Sort.InsertionSort (key, tag, 5);
            for (int i = 0; i < 4; i++)
                Assert.True (key[i] <= key[i + 1]);
            Assert.Equal (0, tag[4]);
            Assert.Equal (2, tag[3]);
            Assert.Equal (4, tag[2]);
            Assert.Equal (-1.0, key[0]);
        }

        [Fact]
        public void ComparatorsApplyTolerances ()
        {
            Comparator comparator = new Comparator ();
            comparator.SetCoordinateTol (1.0e-6, 0.0);
            // The negative absolute unit tolerance reads back as 0, leaving only the relative
            // 1e-3.
            comparator.SetUnitTol (-1.0, 1.0e-3);
            Assert.Equal (0.0, comparator.UnitAbsTol);
            DTransform3d a = new DTransform3d (1, 0, 0, 100, 0, 1, 0, 0, 0, 0, 1, 0);
            DTransform3d b = new DTransform3d (1, 0, 0, 100.0 + 1.0e-7, 0, 1.0 + 1.0e-4, 0, 0, 0, 0, 1, 0);
            // The matrix part is compared in Unit mode, where 1e-4 is within the relative 1e-3.
            // The translation is compared in Coordinate mode, where 1e-7 is within the absolute
            // 1e-6.
            Assert.True (comparator.WithinTolerance (ref a, ref b, ToleranceMode.Unit, ToleranceMode.Coordinate));
            b = new DTransform3d (1, 0, 0, 100.0 + 1.0e-5, 0, 1.0 + 1.0e-4, 0, 0, 0, 0, 1, 0);
            // A translation gap of 1e-5 exceeds the absolute 1e-6, and the relative coordinate
            // tolerance is 0.
            Assert.False (comparator.WithinTolerance (ref a, ref b, ToleranceMode.Unit, ToleranceMode.Coordinate));
            // Comparing the translation in Unit mode instead lets the relative 1e-3 accept the
            // 1e-5 gap at magnitude 100.
            Assert.True (comparator.WithinTolerance (ref a, ref b, ToleranceMode.Unit, ToleranceMode.Unit));

            // At magnitude 1000 the relative 1e-3 admits the 0.5 difference, which the absolute
            // 1e-6 rejects.
            Assert.True (comparator.WithinTolerance (1000.0, 1000.5, ToleranceMode.Unit));
            Assert.False (comparator.WithinTolerance (1000.0, 1000.5, ToleranceMode.Coordinate));
            DPoint3d p = new DPoint3d (1, 2, 3), q = new DPoint3d (1, 2, 3.0000001);
            Assert.True (comparator.WithinTolerance (ref p, ref q, ToleranceMode.Coordinate));
            Comparator exact = new Comparator ();
            exact.SetCoordinateTol (0.0, 0.0);
            // Even with zero tolerances, equal values still compare as within tolerance.
            Assert.True (exact.WithinTolerance (2.0, 2.0, ToleranceMode.Coordinate));

            // Angles a full turn apart differ in the plain comparison but match in the periodic
            // one.
            Assert.False (comparator.WithinTolerance (Angle.FromRadians (0.01), Angle.FromRadians (0.01 + Angle.TWOPI.Radians)));
            Assert.True (comparator.WithinPeriodicTolerance (Angle.FromRadians (0.01), Angle.FromRadians (0.01 - Angle.TWOPI.Radians)));
            DVector3d x = new DVector3d (1, 0, 0), y = new DVector3d (0, 2, 0), minusX = new DVector3d (-3, 0, 0);
            Assert.True (comparator.ArePerpendicular (ref x, ref y));
            Assert.True (comparator.AreParallel (ref x, ref minusX));
            Assert.False (comparator.AreParallel (ref x, ref y));
        }

        [Fact]
        public void NumericUtilitiesDivideSolveAndCycle ()
        {
            double q;
            // On success the quotient is returned (1/4); on a zero divisor the call returns false
            // and the quotient is the supplied default 7.
            Assert.True (Bentley.Geometry.Geometry.SafeDivide (out q, 1.0, 4.0, 7.0));
            Assert.Equal (0.25, q);
            Assert.False (Bentley.Geometry.Geometry.SafeDivide (out q, 1.0, 0.0, 7.0));
            Assert.Equal (7.0, q);
            double a = 2, b = 4, c = 6;
            // All three values are divided by 2, so c goes from 6 to 3. A zero divisor returns
            // false and leaves c at 3.
            Assert.True (Bentley.Geometry.Geometry.SafeDivideInPlace (ref a, ref b, ref c, 2.0));
            Assert.Equal (3.0, c);
            Assert.False (Bentley.Geometry.Geometry.SafeDivideInPlace (ref a, ref b, ref c, 0.0));
            Assert.Equal (3.0, c);

            double x, y;
            // Solves 2x + y = 5 and x + 3y = 10, giving x = 1 and y = 3.
            Assert.True (Bentley.Geometry.Geometry.Solve2x2 (out x, out y, 2, 1, 1, 3, 5, 10));
            Assert.Equal (1.0, x, 12);
            Assert.Equal (3.0, y, 12);
            // The rows (1,2) and (2,4) are proportional, so the solve fails and x comes back as 0.
            Assert.False (Bentley.Geometry.Geometry.Solve2x2 (out x, out y, 1, 2, 2, 4, 1, 1));
            Assert.Equal (0.0, x);

            // Axis indices wrap around: -1 becomes 2 and 7 becomes 1 for three axes, -1 becomes 3
            // for four, and -3 becomes 1 for two.
            Assert.Equal (2, Bentley.Geometry.Geometry.Cyclic3dAxis (-1));
            Assert.Equal (1, Bentley.Geometry.Geometry.Cyclic3dAxis (7));
            Assert.Equal (3, Bentley.Geometry.Geometry.Cyclic4dAxis (-1));
            Assert.Equal (1, Bentley.Geometry.Geometry.Cyclic2dAxis (-3));

            double low = 5, high = 5, max = -1;
            Bentley.Geometry.Geometry.UpdateMinMax (ref low, ref high, 2);
            Bentley.Geometry.Geometry.UpdateMinMax (ref low, ref high, 9);
            Bentley.Geometry.Geometry.UpdateMaxAbs (ref max, -4);
            Bentley.Geometry.Geometry.UpdateMin (ref low, 1);
            // Starting from 5..5, the value 2 lowers low and 9 raises high. MaxAbs takes |-4| = 4
            // over -1, and UpdateMin brings low to 1.
            Assert.Equal (new[] { 1.0, 9.0, 4.0 }, new[] { low, high, max });
        }

        [Fact]
        public void FirstPartRuntimeStartsAndStops ()
        {
            // Initialize and Terminate each return 1.
            Assert.Equal (1, Bentley.Geometry.MixedDllInitializer.Initialize ());
            Assert.Equal (1, Bentley.Geometry.MixedDllInitializer.Terminate ());
        }
    }
}
