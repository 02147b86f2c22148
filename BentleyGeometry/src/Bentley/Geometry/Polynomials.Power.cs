/*
 * Power-basis polynomial arithmetic on double arrays, where index i holds the coefficient of x^i.
 * Results go into arrays the caller supplies, or back into the input for Accumulate and
 * ProductWithLinearFactorInPlace, so sizing the output is the caller's job. Most routines end by
 * trimming exactly-zero leading coefficients and return the resulting degree, with -1 for the zero
 * polynomial. The Evaluate overload that takes a degree returns 0 for such a negative degree.
 * Overloads without a degree argument treat every array entry as a coefficient, taking Length-1 as
 * the degree.
 */
using System.ComponentModel;
namespace Bentley.Geometry
{
    public partial class Polynomials
    {
        public class Power
        {
            [DescriptionAttribute("Form the product of two standard basis polynomials.                Returns the degree of the product after eliminating leading true zeros (no tolerance).")]
            public static int Product ([DescriptionAttribute("First factor.   Degree is (CoffP.Length-1)")]
              double[] CoffP, [DescriptionAttribute("Second factor.   Degree is (CoffQ.Length-1)")]
              double[] CoffQ, [DescriptionAttribute("Product array.  Assumed to have been allocated with size at least (DegreeP + DegreeQ - 1)")]
              double[] CoffPQ)
            {
                // Trailing zeros in either array still count toward the degree here, so CoffPQ
                // must hold CoffP.Length + CoffQ.Length - 1 entries.
                return Product (CoffP, CoffP.Length - 1, CoffQ, CoffQ.Length - 1, CoffPQ);
            }

            [DescriptionAttribute("Form the product of two standard basis polynomials.                Returns the degree of the product after eliminating leading true zeros (no tolerance).")]
            public static int Product ([DescriptionAttribute("First factor")]
              double[] CoffP, [DescriptionAttribute("Degree of first factor")]
              int DegreeP, [DescriptionAttribute("Second factor")]
              double[] CoffQ, [DescriptionAttribute("Degree of second factor")]
              int DegreeQ, [DescriptionAttribute("Product array.  Assumed to have been allocated with size at least (DegreeP + DegreeQ - 1)")]
              double[] CoffPQ)
            {
                int DegreePQ = DegreeP + DegreeQ;
                int i, j; 
                // Entries 0 through DegreeP+DegreeQ are cleared and then accumulated into, so
                // CoffPQ needs at least DegreeP+DegreeQ+1 entries; entries above that are left
                // untouched.
                for (i = 0;i <= DegreePQ;i++)
                {
                    CoffPQ[i] = 0.0;
                }
                
                for (i = 0;i <= DegreeP;i++)
                {
                    double a = CoffP[i];
                    for (j = 0;j <= DegreeQ;j++)
                    {
                        // The term x^i times x^j lands at x^(i+j); for example [1,1] times [1,1],
                        // that is (1+x)², accumulates to [1,2,1].
                        CoffPQ[i + j] = CoffQ[j] * a + CoffPQ[i + j];
                    }
                    
                }
                
                // Trimming uses exact equality, so tiny rounding residue keeps the degree; [1,0]
                // at degree 1 times [2] gives [2,0] and returns 0, and an all-zero result returns
                // -1.
                if (DegreePQ >= 0)
                {
                    while (CoffPQ[DegreePQ] == 0.0)
                    {
                        DegreePQ -= 1;
                        if (DegreePQ < 0)
                            break;
                    }
                }
                
                return DegreePQ;
            }

            [DescriptionAttribute("Evaluate a standard basis polynomial.")]
            public static double Evaluate ([DescriptionAttribute("Polynomial coefficients")]
              double[] Coff, [DescriptionAttribute("Ordinate")]
              double x)
            {
                int i;
                int degree = Coff.Length - 1;
                // Horner's rule runs from the top coefficient down; [1,2,3] at x=2 gives 3, then
                // 2+3·2=8, then 1+8·2=17. An empty array fails on this first read because the
                // degree is -1.
                double f = Coff[degree];
                
                for (i = degree - 1;i >= 0;i--)
                {
                    f = Coff[i] + f * x;
                }
                
                return f;
            }

            [DescriptionAttribute("Evaluate a standard basis polynomial.")]
            public static double Evaluate ([DescriptionAttribute("Polynomial coefficients")]
              double[] Coff, [DescriptionAttribute("Polynomial degree")]
              int degree, [DescriptionAttribute("Ordinate")]
              double x)
            {
                int i;
                // A negative degree, as returned by the trimming routines for the zero polynomial,
                // evaluates to 0 without touching Coff.
                if (degree < 0)
                {
                    return 0.0;
                }
                
                double f = Coff[degree];
                
                for (i = degree - 1;i >= 0;i--)
                {
                    f = Coff[i] + f * x;
                }
                
                return f;
            }

            [DescriptionAttribute("Sum two polynomials with scale factors.  Returns degree after eliminating leading zeros.")]
            public static int Sum ([DescriptionAttribute("First polynomial to scale.")]
              double[] CoffP, [DescriptionAttribute("Degree for CoffP.")]
              int DegreeP, [DescriptionAttribute("Scale factor for CoffP.")]
              double ScaleP, [DescriptionAttribute("Second polynomial to scale.")]
              double[] CoffQ, [DescriptionAttribute("Degree for CoffQ.")]
              int DegreeQ, [DescriptionAttribute("Scale factor for CoffQ.")]
              double ScaleQ, [DescriptionAttribute("Product coefficients.")]
              double[] CoffR)
            {
                int k;
                // CoffR needs max(DegreeP, DegreeQ)+1 entries; indices present in both inputs
                // combine both scaled terms, and the rest copy the longer input scaled. With
                // P=[1,1], Q=[0,-1] and both scales 1, R becomes [1,0] and degree 0 is returned.
                if (DegreeP > DegreeQ)
                {
                    int i;
                    for (i = 0; i <= DegreeQ; i += 1)
                    {
                        CoffR[i] = CoffP[i] * ScaleP + CoffQ[i] * ScaleQ;
                    }
                    for (i = DegreeQ + 1; i <= DegreeP; i += 1)
                    {
                        CoffR[i] = CoffP[i] * ScaleP;
                    }
                    k = DegreeP;
                }
                else
                {
                    for (k = 0; k <= DegreeP; k += 1)
                    {
                        CoffR[k] = CoffP[k] * ScaleP + CoffQ[k] * ScaleQ;
                    }
                    for (k = DegreeP + 1; k <= DegreeQ; k += 1)
                    {
                        CoffR[k] = CoffQ[k] * ScaleQ;
                    }
                    // k is reused as the starting degree for the trimming below.
                    k = DegreeQ;
                }
                // Exact leading zeros are trimmed, as in Product.
                while (k >= 0 && CoffR[k] == 0.0)
                    k -= 1;
                return k;
            }

            [DescriptionAttribute("Accumulate Q*scale into P.        Return the result degree ignoring exact zeros in leading coefficients.        Both are treated as full degree.        (Expect Address exceptions if P is smaller than Q)")]
            public static int Accumulate ([DescriptionAttribute("Coefficients of polynomial P")]
              double[] CoffP, [DescriptionAttribute("Coefficients of polynomial Q.")]
              double[] CoffQ, [DescriptionAttribute("Scale factor to apply to Q.")]
              double ScaleQ)
            {
                int i;
                int degreeP = CoffP.Length - 1;
                int degreeQ = CoffQ.Length - 1;
                
                // Only Q's entries are added, in place into P, so CoffP must be at least as long
                // as CoffQ, and its higher entries keep their values.
                for (i = 0;i <= degreeQ;i++)
                {
                    CoffP[i] = CoffQ[i] * ScaleQ + CoffP[i];
                }
                
                // Trimming starts from P's full length, so the result may exceed Q's degree; -1
                // means P became all zeros.
                if (degreeP >= 0)
                {
                    while (CoffP[degreeP] == 0.0)
                    {
                        degreeP -= 1;
                        if (degreeP < 0)
                            break;
                    }
                }
                
                return degreeP;
            }

            [DescriptionAttribute("Compute polynomial PQ as the product of polynomial P with a linear factor (x-a).        Return the result degree ignoring exact zeros in leading coefficients.    ")]
            public static int ProductWithLinearFactor ([DescriptionAttribute("Coefficients of (input) polynomial P")]
              double[] CoffP, [DescriptionAttribute("Degree of input P")]
              int DegreeP, [DescriptionAttribute("Zero of linear factor")]
              double a, [DescriptionAttribute("Result polynomial")]
              double[] CoffPQ)
            {
                int resultDegree = DegreeP + 1;
                int i;
                
                // (x-a)P is built as -aP plus P shifted up one place. The second loop reads CoffP
                // after the first has written CoffPQ, so the two must be different arrays, and
                // CoffPQ needs DegreeP+2 entries.
                for (i = 0;i <= DegreeP;i++)
                {
                    CoffPQ[i] = - (CoffP[i] * a);
                }
                
                CoffPQ[resultDegree] = 0.0;
                
                for (i = 0;i <= DegreeP;i++)
                {
                    // With P=[1,1] and a=2, the first loop gives [-2,-2,0] and this one gives
                    // [-2,-1,1], which is x²-x-2 = (x+1)(x-2).
                    CoffPQ[i + 1] = CoffPQ[i + 1] + CoffP[i];
                }
                
                if (resultDegree >= 0)
                {
                    while (CoffPQ[resultDegree] == 0.0)
                    {
                        resultDegree -= 1;
                        if (resultDegree < 0)
                            break;
                    }
                }
                
                return resultDegree;
            }

            [DescriptionAttribute("Update polynomial P in place as the product with a linear factor (x-a).        Return the result degree ignoring exact zeros in leading coefficients.    ")]
            public static int ProductWithLinearFactorInPlace ([DescriptionAttribute("Coefficients of (input/output) polynomial P")]
              double[] CoffP, [DescriptionAttribute("Degree of input P")]
              int DegreeP, [DescriptionAttribute("Zero of linear factor")]
              double a)
            {
                // CoffP needs DegreeP+2 entries; the old leading coefficient moves up to the new
                // top slot.
                if (DegreeP >= 0)
                    CoffP[DegreeP + 1] = CoffP[DegreeP];
                
                // Walking downward means CoffP[i-1] still holds the original value when it is
                // read. With [1,1,_] and a=2 the array becomes [-2,-1,1].
                for (int i = DegreeP;i > 0;--i)
                {
                    CoffP[i] = CoffP[i - 1] - CoffP[i] * a;
                }
                CoffP[0] = -(CoffP[0] * a);
                
                int resultDegree = DegreeP + 1;
                if (resultDegree >= 0)
                {
                    while (CoffP[resultDegree] == 0.0)
                    {
                        resultDegree -= 1;
                        if (resultDegree < 0)
                            break;
                    }
                }
                
                return resultDegree;
            }

            [DescriptionAttribute("Zero all coefficients in a polynomial.")]
            public static void Zero ([DescriptionAttribute("Array to zero")]
              double[] Coff)
            {
				int i;
				// Every entry is cleared, regardless of any degree the caller tracks.
				for (i = 0; i < Coff.Length; i += 1)
				{
					Coff[i] = 0.0;
				}
            }

            [DescriptionAttribute("Copy specified number of coefficients from input to output.        Zero out higher degree coefficients in the output.        Returns Highest nonzero degree of output.")]
            public static int Copy ([DescriptionAttribute("Input coefficients")]
              double[] CoffIn, [DescriptionAttribute("Input degree")]
              int degreeIn, [DescriptionAttribute("Output coefficients")]
              double[] CoffOut)
            {
                int i, j;
                j = 0;
                // CoffOut needs degreeIn+1 entries; entries from degreeIn+1 to its end are then
                // cleared, so only the copied part can hold nonzeros.
                while (j <= degreeIn)
                {
                    CoffOut[j] = CoffIn[j];
                    j += 1;
                }
                i = degreeIn + 1;
                while (i < CoffOut.Length)
                {
                    CoffOut[i] = 0;
                    i += 1;
                }
                // Trimming can start at degreeIn because everything above it is now zero. CoffIn
                // [3,0,0] at degree 2 into a length-4 output gives [3,0,0,0] and returns 0;
                // degreeIn -1 copies nothing, clears the whole output and returns -1.
                i = degreeIn;
                if (i >= 0)
                {
                    while (CoffOut[i] == 0.0)
                    {
                        i -= 1;
                        if (i < 0)
                            break;
                    }
                }
                
                return i;
            }
        }
}
}
