using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Bentley.Geometry
    {
    public class Roots
        {
        static private readonly double s_quadricRelTol = 1.0e-14;
        /// <summary>
        /// Absolute zero band of +/-1e-9, shared by every solver here.
        /// </summary>
        static private bool IsZero (double x) {return x > -1.0e-9 && x < 1.0e-9;}

        // disable constructor
        private Roots ()
            {
            }

        /// <summary>
        /// Solve the standard basis quadratic equation<para>
        ///         c[0] + c[1] x + c[2] x^2 = 0</para><para>
        /// Function return value is the number of roots placed in the result array.
        /// </para>
        /// </summary>
        /// <param name="c">Array of 3 coefficients of <1,x,x^2></param>
        /// <param name="s">Array (allocate by caller) to receive up to 2 roots.</param>
        /// <returns></returns>
        [Description ("Solve the standard basis quadratic equation         c[0] + c[1] x + c[2] x^2 = 0Function return value is the number of roots placed in the result array.")]
        public static int SolveQuadric  (
            [Description ("Array of 3 coefficients of <1,x,x^2>")]double []c,
            [Description("Array (allocate by caller) to receive up to 2 roots.")]double []s )
            {

            // a = c1/(2 c2), and b is the discriminant divided by 4 c2^2. Example: 2 - 3x + x^2
            // gives a = -1.5 and b = 0.25, so the roots are 1 and 2. c[2] must be nonzero.
            double     a = c[ 1 ] / (c[ 2 ] * 2.0);
            double     b = a * a - c[ 0 ] / c[ 2 ];
            // Values of b within 1e-9 of zero count as one double root. The band is absolute, not
            // relative.
            if ( IsZero (b) )
                {
                s[0] = -a;
                return  1;
                }
            else if (b < 0.0)
                {
                return 0;
                }
            else if (b > 0.0)  /* twoRoots */
                {
                double dsq = Math.Sqrt (b);
                // Because dsq >= 0, the smaller root is written first, so the two roots come out
                // ascending.
                s[ 0 ] = -dsq - a;
                s[ 1 ] = dsq - a;
                return 2;
                }
            return 0;
            }


         
        /// <summary>
        /// Solve the standard basis cubic equation<para>
        ///         c[0] + c[1] x + c[2] x^2 + c[3] x^3 = 0</para><para>
        /// Function return value is the number of roots placed in the result array.
        /// </para>
        /// </summary>
        /// <param name="c">Array of 4 coefficients of <1,x,x^2,x^3></param>
        /// <param name="s">Array (allocate by caller) to receive up to 3 roots.</param>
        /// <returns></returns>
        [Description ("Solve the standard basis cubic equation         c[0] + c[1] x + c[2] x^2 + c[3] x^3 = 0Function return value is the number of roots placed in the result array.")]
        public static int SolveCubic  (
            [Description ("Array of 4 coefficients of <1,x,x^2,x^3>")]double []c,
            [Description("Array (allocate by caller) to receive up to 3 roots.")]double []s )
            {
            double   cVal, qa, qb, r, r2, s1, s2, sgn, sq, t1, t2, theta;
            int      numRoots;

            double   a1 = c[ 2 ] / c[ 3 ];
            double   a2 = c[ 1 ] / c[ 3 ];
            double   a3 = c[ 0 ] / c[ 3 ];

            // Substituting x = y - a1/3 gives the depressed cubic y^3 + 3q y + 2rr = 0. c[3] must
            // be nonzero.
            double   q = (a2 - a1 * a1 * (1.0 / 3.0)) * (1.0 / 3.0);
            double   rr = (a3 + (a1*a1*a1 * (2.0 / 27.0) - a1 * a2 * (1.0 / 3.0))) / 2.0;

            r2 = rr * rr;
            qa = q * q * q;
            // sq is the Cardano discriminant. Zero means a repeated root, negative means three
            // distinct real roots, and positive means one real root.
            sq = qa + r2;

            /* there are three real roots, but two are equal */
            if ( IsZero (sq) )
                {

                /* all roots real */
                if ( IsZero(rr) )
                    {
                    s[0] = 0.0;
                    numRoots = 1;
                    }
                else
                    {
                    // The cube root is taken on |qb| and the sign restored afterwards, because
                    // Math.Pow returns NaN for a negative base with exponent 1/3.
                    qb = -rr;
                    if (qb > 0.0)
                        r = Math.Pow (qb, 1.0 / 3.0);
                    else if (qb < 0.0)
                        r = -Math.Pow (-qb, 1.0 / 3.0);
                    else
                        {
                        r = 0.0;
                        }
                    // Repeated-root case: the depressed roots are 2r (single) and -r (double),
                    // with r the cube root of -rr.
                    s[0] = r * 2.0;
                    s[1] = -r;
                    numRoots = 2;
                    }
                }
            else if (sq < 0.0)
                {
                /* three real unequal roots */
                theta = Math.Acos (-(rr / Math.Sqrt(-qa))) / 3.0;
                // Trigonometric form for three real roots. q is negative here, so Math.Sqrt(-q) is
                // real.
                r = Math.Sqrt(-q) * 2.0;
                s[0] = Math.Cos (theta) * r;
                s[1] = -(Math.Cos(theta + Math.PI / 3.0) * r);
                s[2] = -(Math.Cos(theta - Math.PI / 3.0) * r);
                numRoots = 3;
                }
            else
                {
                /* one real two imaginary roots */
                s1 = Math.Sqrt (sq);

                // Cardano's formula y = cbrt(s1 - rr) - cbrt(s1 + rr), using a sign-preserving
                // real cube root.
                s2 = s1 - rr;
                if (s2 == 0.0)
                    t2 = 0.0;
                else if (s2 > 0.0)
                    t2 = Math.Pow (s2, 1.0/ 3.0);
                else if (s2 < 0.0)
                    t2 = -Math.Pow (-s2, 1.0 / 3.0);
                else
                    {
                    t2 = 0.0;
                    }
                sgn = s1 + rr;

                if (sgn == 0.0)
                    t1 = 0.0;
                else if (sgn > 0.0)
                    t1 = Math.Pow (sgn, 1.0 / 3.0);
                else if (sgn < 0.0)
                    t1 = -Math.Pow (-sgn, 1.0 / 3.0);
                else
                    {
                    t1 = 0.0;
                    }

                s[0] = -t1 + t2;
                numRoots = 1;
                }

            // This undoes the x = y - a1/3 shift.
            cVal = a1 * (1.0 / 3.0);
            for (int i = 0; i < numRoots; i++)
                {
                s[i] = s[i] - cVal;
                }

            return PackAndSortRoots (s, numRoots, false);
            }


    /// <summary>
    ///  Solve the standard basis quartic equation<para>
    /// c[0] + c[1] x + c[2] x^2 + c[3] x^3 + c[4] x^4= 0</para><para>
    /// Function return value is the number of roots placed in the result array.
    /// </para>
    /// </summary>
    /// <param name="c">Array of 5 coefficients of <1,x,x^2,x^3,x^4></param>
    /// <param name="s">Array (allocate by caller) to receive up to 4 roots.</param>
    /// <returns></returns>
        [Description ("Solve the standard basis quartic equation         c[0] + c[1] x + c[2] x^2 + c[3] x^3 + c[4] x^4= 0Function return value is the number of roots placed in the result array.")]
        public static int SolveQuartic  (
            [Description ("Array of 5 coefficients of <1,x,x^2,x^3,x^4>")]double []c,
            [Description("Array (allocate by caller) to receive up to 4 roots.")]double []s )
            {
            int      numReal;
            double   f, f2;
            int      n;
            double   p2, p3, p4, t, v, w;
            double[]  poly = new double[4];
            int      numChild;


            double    c0 = c[0];
            double    c1 = c[1];
            double    c2 = c[2];
            double    c3 = c[3];
            double    c4 = c[4];

            double    a3  = c3 / c4;
            double    a2  = c2 / c4;
            double    a1  = c1 / c4;
            double    a0  = c0 / c4;

            // Substituting x = y - a3/4 removes the cubic term, leaving y^4 + p2 y^2 + p3 y + p4.
            // c[4] must be nonzero.
            p2 = a2 - a3 * a3 * (3.0 / 8.0);
            p3 = a3 * a3 * a3 * (1.0 / 8.0) - a2 * a3 * (1.0 / 2.0) + a1;
            p4 = a3 * a3 * (a2 * ( 1.0/ 16.0) - a3 * a3 * (3.0 / 256.0))
                    - a1 * a3 * (1.0 / 4.0) + a0;

            // If the constant term p4 is zero, the depressed quartic is y (y^3 + p2 y + p3), so y
            // = 0 is added to the cubic's roots. s must hold 4 entries.
            if ( IsZero (p4) ) 
                {
                poly[0] = p3;
                poly[1] = p2;
                poly[2] = 0.0;
                poly[3] = 1.0;
                numReal = SolveCubic (poly, s);
                s[numReal] = 0.0;
                numReal++;
                }
            else
                {
                // Resolvent cubic in t: t^3 - (p2/2) t^2 - p4 t + (p2 p4/2 - p3^2/8) = 0. Each of
                // its roots lets the depressed quartic split into two real quadratics.
                poly[0] = p4 * p2 * (1.0 / 2.0) - p3 * p3 * (1.0 / 8.0);
                poly[1] = -p4;
                poly[2] = p2 * (-1.0 / 2.0);
                poly[3] = 1.0;

                // SolveCubic returns its roots in ascending order, so s[0] is the smallest
                // resolvent root.
                SolveCubic (poly, s);
            /* Solutions of resolvent equation are squared fs */
                t = s[0];
                // f^2 = t^2 - p4 and v^2 = 2t - p2 are the squared coefficients of the two
                // quadratic factors. A negative value beyond the IsZero band ends the solve with
                // no roots.
                f2 = t * t - p4;

                if (IsZero (f2))
                    {
                    f = 0.0;
                    }
                else
                    {
                    if (f2 > 0.0)
                        f = Math.Sqrt (f2);
                    else
                        {
                        return 0;
                        }
                    }

                v = t * 2.0 - p2;

                if (IsZero (v))
                    {
                    v = 0.0;
                    }
                else
                    {
                    if (v > 0.0)
                        v = Math.Sqrt (v);
                    else
                        {
                        return 0;
                        }
                    }

                // The factors are y^2 +/- v y + (t -/+ f). The sign of v follows p3 so that the
                // y^1 terms of the product add up to p3.
                poly[0] = t - f;
                if (p3 < 0.0) poly[1] = -v;
                else         poly[1] = v;
                poly[2] = 1.0;

                numReal = SolveQuadric (poly, s);

                poly[0] = f + t;
                if (p3 < 0.0)
                    poly[1] = v;
                else
                    poly[1] = -v;

                poly[2] = 1.0;
                // The second quadratic writes to its own array so the roots of the first factor,
                // already in s, are kept.
                double[]  sChild = new double[2];
                numChild = SolveQuadric (poly, sChild);

                for (int i = 0; i < numChild; i++)
                    {
                    s[numReal++] = sChild[i];
                    }
                }

             // This undoes the x = y - a3/4 shift.
             w = a3 * 0.25;

             for (n = 0; n < numReal; n++)
                {
                s[n] = s[n] - w;
                }

             // With bRestrict false, sorting keeps the count, so numReal is still the root count.
             PackAndSortRoots (s, numReal, false); 
           
             return numReal;
            }


        /// <summary>
        ///         Find solutions (u values) of the bezier-form quadratic </para><para>
        ///     y0 (1-u)^2 + 2 y1 u(1-u) + y2 u^2 = e</para><para>
        /// i.e. y0, y1, y2 are coefficients of bezier-basis polynomial, e is y level
        /// whose crossings are needed.
        /// </para>
        /// </summary>
        /// <param name="y0">Bezier coefficient. </param>
        /// <param name="y1">Bezier coefficent.</param>
        /// <param name="y2">Bezier coefficient.</param>
        /// <param name="e">y value for crossings.</param>
        /// <param name="uvals">Array (allocated by caller) to receive 0, 1, or 2 roots.</param>
        /// <param name="bRestrictSolutionsTo01">Pass true to ignore solutions outside
        /// the closed interval [0..1]
        /// </param>
        /// <returns></returns>
        [Description (" Find solutions (u values) of the bezier-form quadratic y0 (1-u)^2 + 2 y1 u(1-u) + y2 u^2 = e i.e. y0, y1, y2 are coefficients of bezier-basis polynomial, e is y level whose crossings are needed.")]
        public static int  SolveBezierQuadric (
            [Description ("Bezier coefficient.")]double y0,
            [Description ("Bezier coefficent.")]double y1,
            [Description ("Bezier coefficient.")]double y2,
            [Description ("y value for crossings.")]double e,
            [Description ("Array (allocated by caller) to receive 0, 1, or 2 roots.")]double[]uvals,
            [Description ("Pass true to ignore solutions outside the closed interval [0..1]")]bool bRestrictSolutionsTo01
            )
            {
            int  numUVal;

            // With u-coefficients a = y0 - 2y1 + y2 and b = y1 - y0, the equation is a u^2 + 2b u
            // + (y0 - e) = 0, so c below is the reduced discriminant b^2 - a(y0 - e) after
            // expanding and cancelling.
            double  a = y0 - y1 * 2.0 + y2;
            double  b = y1 - y0;
            double  c;
            double  rc;
            double  d;
            double  rd, rx;
            double  v0 = y0 - e;
            double  y1y1 = y1 * y1;
            double  y0y2 = y0 * y2;
            double  ae = a * e;
            c = y1y1 - y0y2 + ae;
            // The zero band for c scales with the size of the terms that make it up, so large
            // coefficients do not produce false double roots.
            rd = (Math.Abs (ae) + Math.Abs (y0y2) + Math.Abs (y1y1)) * s_quadricRelTol;

            if (a == 0.0)
                {
                // A linear curve has the one root (y0 - e)/(-2b). A flat one (b = 0 as well) has
                // none that can be listed, so SafeDivide fails and no root is returned.
                numUVal = Geometry.SafeDivide (out rc, -v0, 2.0 * b, 0.0) ? 1 : 0;
                uvals[0] = rc;
                if (bRestrictSolutionsTo01 && (rc < 0.0 || rc > 1.0))
                    numUVal = 0;
                }
            else if (c < -rd)
                numUVal = 0;
            else if (c > rd)
                {
                // The sign of b chooses the sqrt term that adds to -b instead of cancelling it.
                // The roots are then d/a and (y0 - e)/d, because their product is (y0 - e)/a.
                if (b > 0.0)
                    d = -b - Math.Sqrt (c);
                else
                    d = Math.Sqrt (c) - b;
                uvals[0] = d / a;
                uvals[1] = v0 / d;
                // The two quotients come out in either order, so they are swapped to ascending
                // order before filtering.
                if (uvals[0] > uvals[1])
                    {
                    rx = uvals[0];
                    uvals[0] = uvals[1];
                    uvals[1] = rx;
                    }
                numUVal = 2;
                if (bRestrictSolutionsTo01)
                    {
                    // Roots inside [0,1] are copied to the front, keeping the ascending order from
                    // the swap.
                    numUVal = 0;   // restart the counter
                    for (int i = 0; i < 2; i++)
                        {
                        if (uvals[i] >= 0.0 && uvals[i] <= 1.0)
                            {
                            uvals[numUVal] = uvals[i];
                            numUVal++;
                            }
                        }
                    }
                }
            else
                {
                // Inside the band the discriminant is taken as zero, giving the single double root
                // -b/a.
                rc = -b / a;
                uvals[0] = rc;
                numUVal = 1;
                if (bRestrictSolutionsTo01)
                    {
                    if (rc < 0.0 || rc > 1.0)
                        {
                        numUVal = 0;
                        }
                    }
                }

            PackAndSortRoots (uvals, numUVal, false);
            return  numUVal;
            }

        /// <summary>
        /// Pack roots to the front of an array by overwriting non-qualifying roots.<para>
        /// Optionally drop those outside [0..1].</para><para>
        /// Return the number of qualifying roots.
        /// </para>
        /// </summary>
        /// <param name="pRoots">The array.  This is modified.</param>
        /// <param name="NumRoots">The root count</param>
        /// <param name="bRestrict">True to eliminate roots outside [0..1]</param>
        /// <returns>The root count.</returns>
        private static int PackAndSortRoots
        (
        double[] pRoots,                        /* <= list of roots (positions in segment) */
        int NumRoots,                    /* => number of roots */
        System.Boolean bRestrict             /* => limit roots to interval */
        )
            {
            double temp;                  
            int i,j,k;

            if (bRestrict)
                {
                /* accept only roots within [0, 1] */
                for (i = k = 0; i < NumRoots; i++)
                    {
                    if (pRoots[i] >= 0.0 && pRoots[i] <= 1.0)
                        {
                        pRoots[k] = pRoots[i];
                        k++;
                        }
                    }
                NumRoots = k;
                }

            // A simple exchange sort puts the roots in ascending order. It is intended for the 4
            // or fewer entries passed here.
            for (i = 0; i < NumRoots; i++)
                {
                for (j = i + 1; j < NumRoots; j++)
                    {
                    if (pRoots[j] < pRoots[i])
                        {
                        temp = pRoots[i];
                        pRoots[i] = pRoots[j];
                        pRoots[j] = temp;
                        }
                    }
                }

            return  NumRoots;
            }

        /// <summary>
        ///     Find solutions (u values) of the bezier-form quartic 
        ///         y0 (1-u)^4 + 4 y1 u(1-u)^3 + 6 y2 u^2 (1-u)^2
        ///                               + 4 y3 u^3 (1-u)+ y4 u^4= e
        /// i.e. y0, y1, y2, y3, y4 are coefficients of bezier-basis polynomial, e is y level
        ///     whose crossings are needed.
        /// </summary>
        /// <param name="y0">Bezier coefficient. </param>
        /// <param name="y1">Bezier coefficent.</param>
        /// <param name="y2">Bezier coefficient.</param>
        /// <param name="y3">Bezier coefficient.</param>
        /// <param name="y4">Bezier coefficient.</param>
        /// <param name="e">y value for crossings.</param>
        /// <param name="uvals">Array (allocated by caller) to receive 0, 1, 2, or 3, or 4 roots.</param>
        /// <param name="bRestrictSolutionsTo01">Pass true to ignore solutions outside
        /// the closed interval [0..1]
        /// </param>
        [Description (" Find solutions (u values) of the bezier-form cubic y0 (1-u)^4 + 3 y1 u(1-u)^3 + 3 y2 u^2 (1-u)^2 + y3 u^3 (1-u)+ y4 u^4= e i.e. y0, y1, y2, y3, y4 are coefficients of bezier-basis polynomial, e is y level whose crossings are needed.")]
        public static int SolveBezierQuartic
        (
        [Description ("Bezier coefficient.")]double y0,
        [Description ("Bezier coefficent.")]double y1,
        [Description ("Bezier coefficient.")]double y2,
        [Description ("Bezier coefficient.")]double y3,
        [Description ("Bezier coefficient.")]double y4,
        [Description ("y value for crossings.")]double e,
        [Description ("Array (allocated by caller) to receive 0, 1, 2, or 3, or 4 roots.")]double[]uvals,
        [Description ("Pass true to ignore solutions outside the closed interval [0..1]")]bool bRestrictSolutionsTo01
        )
            {
            int numUVal;
            double[] poly = new double[5];

            // These lines convert the Bernstein coefficients to power basis in u. Example: y =
            // 0,0,0,0,1 with e = 0 gives only poly[4] = 1, which is u^4.
            poly[0] = y0 - e;
            poly[1] = (y1 - y0) * 4.0;
            poly[2] = (y0 - y1 * 2.0 + y2) * 6.0;
            poly[3] = (y1 * 3.0 - y0 - y2 * 3.0 + y3) * 4.0;
            poly[4] = y0 - y1 * 4.0 + y2 * 6.0 - y3 * 4.0 + y4;

            numUVal = SolveQuartic (poly, uvals);
            // The [0,1] filter runs after the solve, so uvals must still hold up to 4 roots.
            return PackAndSortRoots (uvals, numUVal, bRestrictSolutionsTo01);
            }


        /// <summary>
        /// Intersect an implicit line with the unit circle.
        /// In (c,s) plane, find (c,s,) such that
        /// <para> alpha + beta c + gamma s = 0
        ///         and   c^2 + s^2 = 1.
        /// </para><para>
        /// Returns number of roots (0,1,2).
        /// </para>
        /// </summary>
        /// <param name="c1">First root c coordinate.</param>
        /// <param name="s1">First root s coordinate.</param>
        /// <param name="c2">Second root c coordinate.</param>
        /// <param name="s2">Second root s coordinate.</param>
        /// <param name="solutionType">Normally returns the root count 0,1, or 2.
        /// <para>Also may return -1 if the line appears degenerate (beta, gamma both zero, alpha nonzero),
        ///   or -2 if the line coefficients alpha, beta, gamma are all zero.</para></param>
        /// <param name="alpha">Line constant coefficient</param>
        /// <param name="beta">Line x coefficient</param>
        /// <param name="gamma">Line y coefficient</param>
        /// <param name="reltol">Relative tolerance for zero tests.  Pass 0 to get default.</param>
        /// <returns></returns>
        [Description ("Intersect an implicit line with the unit circle.In (c,s) plane, find (c,s,) such that         alpha + beta c + gamma s = 0   and   c^2 + s^2 = 1.Returns number of roots (0,1,2).")]
        public static unsafe int IntersectImplicitLineUnitCircle
        (
        [Description("First root c coordinate.")]double *c1,
        [Description("First root s coordinate.")]double *s1,
        [Description("Second root c coordinate.")]double *c2,
        [Description("Second root s coordinate.")]double *s2,
        [Description ("Normally returns the root count 0,1, or 2."
            + "Also may return -1 if the line appears degenerate (beta, gamma both zero, alpha nonzero),"  
            + "   or -2 if the line coefficients alpha, beta, gamma are all zero.")]int *solutionType,
        [Description("Line constant coefficient")]double alpha,
        [Description("Line x coefficient")]double beta,
        [Description("Line y coefficient")]double gamma,
        [Description("Relative tolerance for zero tests.  Pass 0 to get default.")]double reltol
        )
        {
        double x, y, r1, rr, re;
        double inverseQ, footScale, halfChordSquared, unitScale, rrGamma, rrBeta;
        int   numRoot;

        double beta2 = beta * beta;
        double gamma2 = gamma * gamma;
        double a2 = alpha * alpha;
        double q = beta2 + gamma2;

        /* default on fall through */
        *solutionType = 0;

        // A negative tolerance is clamped to 0. Otherwise the band for halfChordSquared is twice
        // reltol.
        if (reltol < 0.0)
            re = 0.0;
        else
            re = reltol * 2.0;

        // When beta and gamma are both zero, the line has no direction. The result is -1, or -2 if
        // alpha is also zero, and all outputs are zeroed.
        if (q <= 0.0)
            {
            numRoot = 0;
            *solutionType = (alpha == 0.0) ? -2 : -1;
            *s2 = 0.0;
            *c2 = 0.0;
            *s1 = 0.0;
            *c1 = 0.0;
            }
        else
            {
            inverseQ = 1.0 / q;

            // (footScale*beta, footScale*gamma) is the foot of the perpendicular from the origin to
            // the line.
            footScale = -inverseQ * alpha;

            // halfChordSquared = 1 - alpha^2/(beta^2+gamma^2) is 1 minus the squared distance from
            // the line to the origin. Negative means the line misses the circle, and near zero means
            // it is tangent.
            halfChordSquared = 1.0 - inverseQ * a2;
            if (halfChordSquared < -re)
                {
                r1 = Math.Sqrt (q);
                // When there is no intersection or a tangent, the first point is that foot and the
                // second is the unit-circle point in the same direction as the foot.
                unitScale = (alpha < 0.0) ? 1.0 / r1 : -1.0 / r1;
                numRoot = 0;
                *c1 = footScale * beta;
                *s1 = footScale * gamma;
                *c2 = unitScale * beta;
                *s2 = unitScale * gamma;
                *solutionType = 0;
                }
            else if (halfChordSquared < re)
                {
                r1 = Math.Sqrt (q);
                unitScale = (alpha < 0.0) ? 1.0 / r1 : -1.0 / r1;
                numRoot = 1;
                *c1 = footScale * beta;
                *s1 = footScale * gamma;
                *c2 = unitScale * beta;
                *s2 = unitScale * gamma;
                *solutionType = 1;
                }
            else
                {
                // The two points are the foot moved by plus and minus
                // sqrt(halfChordSquared/q)·(-gamma, beta) along the line. Example: alpha = -0.5,
                // beta = 1, gamma = 0 gives (0.5, 0.866) and (0.5, -0.866).
                rr = Math.Sqrt (inverseQ * halfChordSquared);
                x = footScale * beta;
                y = footScale * gamma;
                numRoot = 2;
                rrGamma = rr * gamma;
                *c1 = x - rrGamma;
                rrBeta = rr * beta;
                *s1 = rrBeta + y;

                *c2 = rrGamma + x;
                *s2 = y - rrBeta;
                *solutionType = 2;
                }
            }

        return numRoot;
        }

        };
    }
