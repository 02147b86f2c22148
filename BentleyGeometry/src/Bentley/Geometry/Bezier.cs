using System.ComponentModel;
namespace Bentley.Geometry
    {
    /// <summary>
    /// Static helpers only. The private constructor prevents instances.
    /// </summary>
    internal unsafe class Bezier
        {
        private Bezier ()
            {
            }

        /// <summary>
        /// Subdivide by DeCastlejou, using explicit target buffers and sizes.
        /// </summary>
        [DescriptionAttribute (" Subdivide by DeCastlejou, using explicit target buffers and sizes.")]
        static void Subdivide (double* pLeft, double* pRight, double[]ControlPoints, int numControlPoints, double u)
            {
            int i;
            // Copies the managed array into pLeft first, because the pointer overload works in
            // place on its left buffer. pLeft must hold at least numControlPoints values.
            for (i = 0; i < numControlPoints; i++)
                pLeft[i] = ControlPoints[i];
           
            // Passing pLeft as the source makes the pointer overload skip its own copy and
            // subdivide in place.
            Subdivide (pLeft, pRight, pLeft, numControlPoints, u);
            }

        /// <summary>
        /// Subdivide by DeCastlejou.
        /// </summary>
        [DescriptionAttribute (" Subdivide by DeCastlejou.")]
        static void Subdivide (double* pLeft, double* pRight, double* pControlPoints, int numControlPoints, double u)
            {
            int n, i, j;
            // The complementary weight. The loop mixes adjacent values with u and 1 - u.
            double u1 = 1.0 - u;
            n = numControlPoints - 1;
            // The copy is skipped when source and target already alias, or when the count is zero
            // or negative.
            if (pLeft != pControlPoints
                && numControlPoints > 0)
                {
                for (i = 0; i < numControlPoints; i++)
                    pLeft[i] = pControlPoints[i];
                }

            // With numControlPoints of 0, n is -1 and this index falls before pRight. Callers must
            // pass at least one control point.
            pRight[n] = pLeft[n];
            // Each pass overwrites pLeft from its end down to index j, so every entry still reads
            // the previous pass's pLeft[i - 1], keeping the entries below j as finished left-half
            // values. The last entry of each pass fills pRight from its end toward the start.
            for (j = 1; j < numControlPoints; j++)
                {
                for (i = n; i >= j; i--)
                    pLeft[i] = u1 * pLeft[i - 1] + u * pLeft[i];

                pRight[n - j] = pLeft[n];
                }
            }
        }
    }
