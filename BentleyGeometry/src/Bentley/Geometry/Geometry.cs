using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Bentley.Geometry
    {
    /// <summary>Pervasive utility methods</summary>
    public class Geometry
    {
        //! <summary>A tolerance for near-zero angle.</summary>
        [Description ("A tolerance for near-zero angle.")]
        public static readonly double SmallAngle = 1.0e-12;   

        //! <summary>A tight tolerance, near to machine precision.</summary>
        [Description ("A tight tolerance, near to machine precision.")]
        public static readonly double TightRelTol = 1.0e-15;

        //! <summary>A medium tolerance, midway between single and double precision.</summary>
        [Description ("A medium tolerance, midway between single and double precision.")]
        public static readonly double MediumRelTol = 1.0e-12;

        //! <summary>A loose tolerance, just a bit tighter than single precision.</summary>
        [Description ("A loose tolerance, just a bit tighter than single precision.")]
        public static readonly double LooseRelTol = 1.0e-8;

        /// <summary>Cyclic adjustment into 0,1,2, i.e. modulo 3 with proper adjustment for negatives.</summary>
        /// <param name="axis">Index to adjust.</param>

        [Description ("Cyclic adjustment into 0,1,2, i.e. modulo 3 with proper adjustment for negatives.")]
        public static int Cyclic3dAxis
            (
            [Description("Index to adjust.")]
            int axis
            )
            {
            // Fast paths skip the modulo for the usual small inputs; for example 4 gives 1 and 7
            // falls through to 7 % 3 = 1.
            if (axis >= 0)
                {
                if (axis < 3)
                    return axis;
                if (axis < 6)
                    return axis - 3;
                return axis % 3;
                }
            else
                {
                // Inputs -3..-1 map to 0..2 by adding 3; for example -1 gives 2.
                int axis1 = axis + 3;
                if (axis1 >= 0)
                    return axis1;
                // C# % keeps the sign of the dividend, so the value is mirrored first; for -4, (-1
                // - -4) % 3 = 0 and 2 - 0 = 2, which is -4 mod 3.
                return 2 - (- 1 - axis) % 3;
                }
            }

        /// <summary>Cyclic adjustment into 0,1,2,3, i.e. modulo 4 with proper adjustment for negatives.</summary>
        /// <param name="axis">Index to adjust.</param>

        [Description ("Cyclic adjustment into 0,1,2,3, i.e. modulo 4 with proper adjustment for negatives.")]
        public static int Cyclic4dAxis
            (
            [Description("Index to adjust.")]
            int axis
            )
            {
            // Masking the low two bits of a two's-complement int gives a non-negative mod 4 even
            // for negatives; -1 & 3 = 3.
            return axis & 3;
            }

        /// <summary>Cyclic adjustment into 0,1, i.e. modulo 2 with proper adjustment for negatives.</summary>
        /// <param name="axis">Index to adjust.</param>

        [Description ("Cyclic adjustment into 0,1, i.e. modulo 2 with proper adjustment for negatives.")]
        public static int Cyclic2dAxis
            (
            [Description("Index to adjust.")]
            int axis
            )
            {
            // Low bit gives a non-negative mod 2 for negatives as well; -3 & 1 = 1.
            return axis & 1;
            }

        //! <summary>Relative tolerance for safe divide.</summary>
        private static double s_safeDivideRelTol = 1.0e-14;

        /// <summary>Divide numerator by denominator, using a relative tolerance in test for near-zero denominator.
        /// Return false if unable to divide.</summary>
        /// <param name="numerator">Numerator</param>
        /// <param name="denominator">Denominator</param>
        /// <param name="defaultQuotient">Quotent value to return in divide-by-zero case.</param>
        /// <param name="quotient">Computed quotient.</param>

        [Description ("Divide numerator by denominator, using a relative tolerance in test for near-zero denominator.    Return false if unable to divide.")]
        [return:MarshalAs (UnmanagedType.U1)]
        public static bool SafeDivide
          (
          [Description ("Computed quotient.")]out double quotient,
          [Description ("Numerator")]double numerator,
          [Description ("Denominator")]double denominator,
          [Description ("Quotent value to return in divide-by-zero case.")]double defaultQuotient
          )
            {
            // The zero test scales with the numerator, so a tiny denominator still divides when
            // the numerator is tinier. With numerator 0 the test reduces to denominator == 0, so
            // 0/1e-300 succeeds and gives 0.
            if (Math.Abs (denominator) <= Math.Abs (numerator) * s_safeDivideRelTol)
                {
                quotient = defaultQuotient;
                return false;
                }

            quotient = numerator / denominator;
            return true;
            }

        /// <summary>Divide and replace, using a relative tolerance times numerator magnituce in test for near-zero denominator.
        /// Return false and leave numerators unchanged if unable to divide.</summary>
        /// <param name="a0">Numerator</param>
        /// <param name="denominator">Denominator</param>

        [Description ("Divide and replace, using a relative tolerance times numerator magnituce in test for near-zero denominator.    Return false and leave numerators unchanged if unable to divide.")]
        [return:MarshalAs (UnmanagedType.U1)]
        public static bool SafeDivideInPlace
          (
          [Description ("Numerator")]ref double a0,
          [Description ("Denominator")]double denominator
          )
            {
            // Only the caller's value is compared against the denominator; if the test fails a0 is
            // left untouched.
            double aa0 = Math.Abs (a0);
            if (Math.Abs (denominator) <= s_safeDivideRelTol * aa0)
                {   // Too small relative to the data.
                return false;
                }
            a0 = (1.0 / denominator) * a0;
            return true;
            }

        /// <summary>Divide multiple values by denominator, using a relative tolerance times largest numerator magnituce in test for near-zero denominator.
        /// Return false and leave numerators unchanged if unable to divide.</summary>
        /// <param name="a0">Numerator</param>
        /// <param name="a1">Numerator</param>
        /// <param name="denominator">Denominator for all divisions</param>

        [Description ("Divide multiple values by denominator, using a relative tolerance times largest numerator magnituce in test for near-zero denominator.    Return false and leave numerators unchanged if unable to divide.")]
        [return:MarshalAs (UnmanagedType.U1)]
        public static bool SafeDivideInPlace
          (
          [Description ("Numerator")]ref double a0,
          [Description ("Numerator")]ref double a1,
          [Description ("Denominator for all divisions")]double denominator
          )
            {
            // The largest numerator magnitude sets the threshold, so all values are divided or
            // none are.
            double aa0 = Math.Abs (a0);
            double aa1 = Math.Abs (a1);
            double aa = aa0;
            if (aa1 > aa)
                aa = aa1;
            if (Math.Abs (denominator) <= s_safeDivideRelTol * aa)
                {   // Too small relative to the data.
                return false;
                }
            // One reciprocal is formed and reused so every numerator is scaled by exactly the same
            // factor.
            double a = 1.0 / denominator;
            a0 = a0 * a;
            a1 = a1 * a;
            return true;
            }

        /// <summary>Divide multiple values by denominator, using a relative tolerance times largest numerator magnituce in test for near-zero denominator.
        /// Return false and leave numerators unchanged if unable to divide.</summary>
        /// <param name="a0">Numerator</param>
        /// <param name="a1">Numerator</param>
        /// <param name="a2">Numerator</param>
        /// <param name="denominator">Denominator for all divisions</param>

        [Description ("Divide multiple values by denominator, using a relative tolerance times largest numerator magnituce in test for near-zero denominator.    Return false and leave numerators unchanged if unable to divide.")]
        [return:MarshalAs (UnmanagedType.U1)]
        public static bool SafeDivideInPlace
          (
          [Description ("Numerator")]ref double a0,
          [Description ("Numerator")]ref double a1,
          [Description ("Numerator")]ref double a2,
          [Description ("Denominator for all divisions")]double denominator
          )
            {
            // Same rule as the two-value form: threshold from the largest of the three, and
            // nothing is changed on failure.
            double aa0 = Math.Abs (a0);
            double aa1 = Math.Abs (a1);
            double aa = aa0;
            if (aa1 > aa)
                aa = aa1;
            double aa2 = Math.Abs (a2);
            if (aa2 > aa)
                aa = aa2;
            if (Math.Abs (denominator) <= s_safeDivideRelTol * aa)
                {   // Too small relative to the data.
                return false;
                }
            double a = 1.0 / denominator;
            a0 = a0 * a;
            a1 = a1 * a;
            a2 = a2 * a;
            return true;
            }

        /// <summary>Divide multiple values by denominator, using a relative tolerance times largest numerator magnituce in test for near-zero denominator.
        /// Return false and leave numerators unchanged if unable to divide.</summary>
        /// <param name="a0">Numerator.</param>
        /// <param name="a1">Numerator.</param>
        /// <param name="a2">Numerator.</param>
        /// <param name="a3">Numerator.</param>
        /// <param name="denominator">Denominator for all divisions</param>

        [Description ("Divide multiple values by denominator, using a relative tolerance times largest numerator magnituce in test for near-zero denominator.    Return false and leave numerators unchanged if unable to divide.")]
        [return:MarshalAs (UnmanagedType.U1)]
        public static bool SafeDivideInPlace
          (
          [Description ("Numerator")]ref double a0,
          [Description ("Numerator")]ref double a1,
          [Description ("Numerator")]ref double a2,
          [Description ("Numerator")]ref double a3,
          [Description ("Denominator for all divisions")]double denominator
          )
            {
            // Same rule as the two-value form, extended to four numerators.
            double aa0 = Math.Abs (a0);
            double aa1 = Math.Abs (a1);
            double aa = aa0;
            if (aa1 > aa)
                aa = aa1;
            double aa2 = Math.Abs (a2);
            if (aa2 > aa)
                aa = aa2;
            double aa3 = Math.Abs (a3);
            if (aa3 > aa)
                aa = aa3;
            if (Math.Abs (denominator) <= s_safeDivideRelTol * aa)
                {   // Too small relative to the data.
                return false;
                }
            double a = 1.0 / denominator;
            a0 = a0 * a;
            a1 = a1 * a;
            a2 = a2 * a;
            a3 = a3 * a;
            return true;
            }
        
        /// <summary>
        /// Solve a 2x2 system of linear equations.  Return false if singuler.
        /// First equation is [axx x + ayy y = bx]
        /// Second equation is [ayx x + ayy y = by]
        /// </summary>
        [Description ("Solve a 2x2 system of linear equations.  Return false if singuler.    First equation is [axx x + ayy y = bx]    Second equation is [ayx x + ayy y = by]")]
        [return:MarshalAs (UnmanagedType.U1)]
        public static bool Solve2x2 
            (
            [Description ("x solution")]out double xx, 
            [Description ("y solution")]out double yy, 
            [Description ("x coefficient, first equation")]double axx, 
            [Description ("y coefficient, first equation")]double axy, 
            [Description ("x coefficient, second equation")]double ayx, 
            [Description ("y coefficient, second equation")]double ayy, 
            [Description ("x right hand side")]double bx, 
            [Description ("y right hand side")]double by
            )
        {

        // Cramer's rule; delta is the determinant. For axx=2, axy=1, ayx=1, ayy=3, bx=5, by=10:
        // delta = 6 - 1 = 5, x = (15-10)/5 = 1, y = (20-5)/5 = 3.
        double axx_ayy = axx * ayy;        
        double axy_ayx = axy * ayx;
        double delta = axx_ayy - axy_ayx;        
        // rterm measures the size of the two products, so the singularity test is relative. A
        // delta within a few ulps of rterm counts as cancellation and is rejected.
        double rterm = Math.Abs (axx_ayy) + Math.Abs (axy_ayx);

        if (    Math.Abs (delta) > 4.0e-16 * rterm
            &&  SafeDivide (out xx, ayy * bx - axy * by, delta, 0.0)
            &&  SafeDivide (out yy, axx * by - ayx * bx, delta, 0.0))
            {
            return true;
            }
        else
            {
            // Both outputs are zeroed on failure, including when only the second division fails
            // after xx was already written.
            yy = xx = 0.0;
            return false;
            }
        }
        
        /// <summary>Update an evolving signed min/max pair with a new value.</summary>
        /// <param name="minValue">Evolving signed min.</param>
        /// <param name="maxValue">Evolving signed max.</param>
        /// <param name="newValue">value to test</param>

        [Description ("Update an evolving signed min/max pair with a new value.")]
        public static void UpdateMinMax
            (
            [Description ("Evolving signed min.")]
            ref double minValue,
            [Description ("Evolving signed max.")]
            ref double maxValue,
            [Description ("value to test")] 
             double newValue
             )
            {
            // Two independent tests, so a single first value updates both ends when the pair
            // starts inverted, for example min = +inf and max = -inf.
            if (newValue < minValue)
                minValue = newValue;
            if (newValue > maxValue)
                maxValue = newValue;
            }

        /// <summary>Update an evolving signed maximum with a new value.</summary>
        /// <param name="maxValue">Evolving signed max.</param>
        /// <param name="newValue">value to test</param>

        [Description ("Update an evolving signed maximum with a new value.")]
        public static void UpdateMax
            (
            [Description ("Evolving signed max.")]
            ref double maxValue,
            [Description ("value to test")]
             double newValue
             )
            {
            if (newValue > maxValue)
                maxValue = newValue;
            }

        /// <summary>Update an evolving absolute maximum with a new value.</summary>
        /// <param name="maxValue">Evolving absolute max.</param>
        /// <param name="newValue">value to test</param>

        [Description ("Update an evolving absolute maximum with a new value.")]
        public static void UpdateMaxAbs
            (
            [Description ("Evolving absolute max.")]
            ref double maxValue,
            [Description ("value to test")] double newValue
             )
            {
            // maxValue is compared as is, so it should start non-negative, such as 0, for the
            // result to be a true absolute max.
            newValue = Math.Abs (newValue);
            if (newValue > maxValue)
                maxValue = newValue;
            }

        /// <summary>Update an evolving absolute signed minimum with a new value.</summary>
        /// <param name="minValue">Evolving signed min.</param>
        /// <param name="newValue">value to test</param>

        [Description ("Update an evolving absolute signed minimum with a new value.")]
        public static void UpdateMin
            (
            [Description ("Evolving signed min.")]
            ref double minValue,
            [Description ("value to test")] double newValue
             )
            {
            // Signed compare; no absolute value is taken here.
            if (newValue < minValue)
                minValue = newValue;
            }

        }   // end of utility class Geometry

    /// <summary>Simple static methods for gaussian quadrature.</summary> 
    public class GaussianQuadrature
        {
        private GaussianQuadrature ()
            {
            }

        /// <summary>Get abcissas and weights for 2-point Gauss quadrature on an interval.</summary>
        /// <param name="a">Start of interval</param>
        /// <param name="b">End of interval</param>
        /// <param name="x0">First evaluation point.</param>
        /// <param name="w0">First weight.</param>
        /// <param name="x1">Second evaluation point.</param>
        /// <param name="w1">Second weight.</param>

        [Description ("Get abcissas and weights for 2-point Gauss quadrature on an interval.")]
        public static unsafe void GetRule2 
            (
            [Description ("Start of interval")]double a, 
            [Description ("End of interval")]double b, 
            [Out]
            [Description ("First evaluation point.")]double *x0, 
            [Out]
            [Description ("First weight.")]double *w0, 
            [Out]
            [Description ("Second evaluation point.")]double *x1, 
            [Out]
            [Description ("Second weight.")]double *w1
            )
            {
            // Maps the rule on [-1,1] to [a,b]: the weights become (b-a)/2 each and the points are
            // mid plus or minus halfLength/sqrt(3). On [0,2] the points are 1 -/+ 0.577 with
            // weights 1. A reversed interval gives negative weights, which keeps the integral's
            // sign.
            double halfLength = 0.5 * (b - a);
            double mid = 0.5 * (a + b);
            *w0 = halfLength;
            *w1 = halfLength;

            double xx = halfLength / Math.Sqrt (3.0);
            *x0 = mid - xx;
            *x1 = mid + xx;
            }

        /// <summary>Get abcissas and weights for 3-point Gauss quadrature on an interval.</summary>
        /// <param name="a">Start of interval</param>
        /// <param name="b">End of interval</param>
        /// <param name="x0">First evaluation point.</param>
        /// <param name="w0">First weight.</param>
        /// <param name="x1">Second evaluation point.</param>
        /// <param name="w1">Second weight.</param>
        /// <param name="x2">Third evaluation point.</param>
        /// <param name="w2">Third weight.</param>

        [Description ("Get abcissas and weights for 2-point Gauss quadrature on an interval.")]
        public static unsafe void GetRule3 
            (
            [Description ("Start of interval")]double a, 
            [Description ("End of interval")]double b, 
            [Out]
            [Description ("First evaluation point.")]double *x0, 
            [Out]
            [Description ("First weight.")]double *w0, 
            [Out]
            [Description ("Second evaluation point.")]double *x1, 
            [Out]
            [Description ("Second weight.")]double *w1, 
            [Out]
            [Description ("Third evaluation point.")]double *x2, 
            [Out]
            [Description ("Third weight.")]double *w2
            )
            {
            // Standard 3-point rule scaled to [a,b]: points are mid and mid plus or minus
            // halfScale*sqrt(3/5). Weights are 5/9, 8/9 and 5/9 times halfScale, summing to b-a.
            double mid;
            double halfScale = 0.5 * (b - a);
            mid = 0.5 * (a + b);
            *w2 = *w0 = halfScale * (5.0 / 9.0);
            *w1 = halfScale * (8.0 / 9.0);
            // sqrt(15)*0.2 equals sqrt(3/5), about 0.7746.
            double np12 = Math.Sqrt (15.0) * halfScale * 0.2;
            *x0 = (mid - np12);
            *x1 = (mid);
            *x2 = (np12 + mid);
            }

        /// <summary>Integrate a function over an interval, summing a Gauss rule over equal steps no longer than maxStep.</summary>
        /// <param name="f">Function to integrate.</param>
        /// <param name="a">Start of interval</param>
        /// <param name="b">End of interval</param>
        /// <param name="maxStep">Largest step length.  Zero or negative for a single step.</param>
        /// <param name="numGauss">Number of Gauss points per step: 2, or 3 for any larger value.</param>

        [Description ("Integrate a function over an interval, summing a Gauss rule over equal steps no longer than maxStep.")]
        public static unsafe double Integrate
            (
            [Description ("Function to integrate.")]IScalarFunction f,
            [Description ("Start of interval")]double a,
            [Description ("End of interval")]double b,
            [Description ("Largest step length.  Zero or negative for a single step.")]double maxStep,
            [Description ("Number of Gauss points per step: 2, or 3 for any larger value.")]int numGauss
            )
            {
            int numStep = 1;
            if (maxStep > 0.0)
                numStep = Math.Max (1, (int)Math.Ceiling (Math.Abs (b - a) / maxStep));
            double x0, w0, x1, w1, x2, w2;
            double sum = 0.0;
            for (int i = 0; i < numStep; i++)
                {
                // Step ends come from a and b directly, so the last one ends exactly at b.
                double a1 = a + (b - a) * i / numStep;
                double b1 = a + (b - a) * (i + 1) / numStep;
                if (numGauss <= 2)
                    {
                    GetRule2 (a1, b1, &x0, &w0, &x1, &w1);
                    sum += w0 * f.Eval (x0) + w1 * f.Eval (x1);
                    }
                else
                    {
                    GetRule3 (a1, b1, &x0, &w0, &x1, &w1, &x2, &w2);
                    sum += w0 * f.Eval (x0) + w1 * f.Eval (x1) + w2 * f.Eval (x2);
                    }
                }
            return sum;
            }
        }       // end of class gaussianQuadrature
    }
