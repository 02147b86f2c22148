using System;
using Bentley.Geometry;
using Xunit;

namespace Geometry.Tests
{
    public class NumericsTests
    {
        class Cubic : IScalarFunction
        {
            public int Calls;
            public double Eval (double x) { Calls++; return x * x * x; }
        }

        [Fact] // job 16
        public unsafe void GaussRulesIntegrateOverSteps ()
        {
            double x0, w0, x1, w1, x2, w2;
            GaussianQuadrature.GetRule2 (0, 2, &x0, &w0, &x1, &w1);
            Assert.Equal (4.0, w0 * x0 * x0 * x0 + w1 * x1 * x1 * x1, 12);
            GaussianQuadrature.GetRule3 (0, 2, &x0, &w0, &x1, &w1, &x2, &w2);
            Assert.Equal (6.4, w0 * Math.Pow (x0, 4) + w1 * Math.Pow (x1, 4) + w2 * Math.Pow (x2, 4), 12);

            Cubic f = new Cubic ();
            Assert.Equal (4.0, GaussianQuadrature.Integrate (f, 0, 2, 0.5, 2), 12);
            Assert.Equal (8, f.Calls);
            f.Calls = 0;
            Assert.Equal (-4.0, GaussianQuadrature.Integrate (f, 2, 0, 0.7, 3), 12);
            Assert.Equal (9, f.Calls);
            f.Calls = 0;
            Assert.Equal (4.0, GaussianQuadrature.Integrate (f, 0, 2, 0.0, 2), 12);
            Assert.Equal (2, f.Calls);
        }

        [Fact] // job 24, first part
        public void FirstPartRuntimeStartsAndStops ()
        {
            Assert.Equal (1, Bentley.Geometry.MixedDllInitializer.Initialize ());
            Assert.Equal (1, Bentley.Geometry.MixedDllInitializer.Terminate ());
        }
    }
}
