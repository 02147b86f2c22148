using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Bentley.Geometry
        {
        //! <summary>Setup and solution methods for a tridiagonal system.  Storage is allocated for subdiagonal, diagonal,
        // superdiagonal, solution vector, and right side vector.</summary> 
        [Description ("Setup and solution methods for a tridiagonal system.   Storage is allocated for subdiagonal, diagonal, superdiagonal, solution vector, and right side vector.")]
        public class TriDiagonalSystem
            {
            #region data members
            [Description ("Main diagonal, indexed by rows.")]
            private double[] aDiag;      // Main diagonal, indexed by rows.
            /// <summary>
            /// Each row keeps its own left, diagonal and right entries. After Factor, aLeft holds
            /// the L multipliers and aDiag the U pivots; aRight is unchanged.
            /// </summary>
            [Description ("Lower diagonal, indexed by rows.  (First entry does not participate in factoring.)")]
            private double[] aLeft;      // Lower diagonal, indexed by rows.  First entry does not participate in factoring.
            [Description ("Upper diagonal, indexed by rows.  (Last entry does not participate in factoring.)")]
            private double[] aRight;     // Upper diagonal, indexed by rows.  Last entry does not participate in factoring.
            [Description ("Right side vector")]
            private double[] b;          // Right side vector
            [Description ("Solution vector")]
            private double[] x;          // Solution vector
            /// <summary>
            /// Factor moves RawMatrix to FactorOK or FactorFailed. Defactor returns FactorOK to
            /// RawMatrix. Only Reset clears FactorFailed. SetRow and AddToRow do not change the
            /// state, so editing a factored matrix mixes the two forms.
            /// </summary>
            private enum DataState
                {
                RawMatrix = 0,
                FactorOK = 1,
                FactorFailed = 2
                }
            private DataState dataState;
            #endregion
            /// <summary>Allocate a tridiagonal system of order n.</summary>
            /// <param name="n">Number of equations in system.</param>
            [Description ("Allocate a tridiagonal system of order n.")]
            public TriDiagonalSystem
                (
                [Description ("Number of equations in system.")]int n
                )
                {
                aLeft = new double[n];
                aDiag = new double[n];
                aRight = new double[n];
                b = new double[n];
                x = new double[n];
                Reset ();

                }
            /// <summary>Reset to RawMatrix state with all coefficients zero.</summary>
            [Description ("Reset to RawMatrix state with all coefficients zero.")]
            public void Reset()
                {
                dataState = DataState.RawMatrix;
                int n = aDiag.Length;
                for (int i = 0; i < n; i++)
                    {
                    x[i] = 0.0;
                    b[i] = 0.0;
                    aDiag[i] = 0.0;
                    aRight[i] = 0.0;
                    aLeft[i] = 0.0;
                    }
                }
            /// <summary>Install data in a row of the matrix.</summary>
            /// <param name="row">row to update</param>
            /// <param name="left">Value to install to left of diagaonl.</param>
            /// <param name="diag">Value to install on diagonal.</param>
            /// <param name="right">Value to install to right of diagonal.</param>
            [Description ("Install data in a row of the matrix.")]
            public void SetRow
                (
                [Description ("row to update")]int row,
                [Description ("Value to install to left of diagaonl.")]double left,
                [Description ("Value to install on diagonal.")]double diag,
                [Description ("Value to install to right of diagonal.")]double right
                )
                {
                aLeft[row] = left;
                aDiag[row] = diag;
                aRight[row] = right;
                }

            //! <summary>Add to row of matrix.</summary> 
            [Description ("Add to row of matrix.")]
            public void AddToRow
                (
                [Description ("row to update")]int row,
                [Description ("Value to add to left of diagaonl.")]double left,
                [Description ("Value to add to diagaonl.")]double diag,
                [Description ("Value to add to right of diagaonl.")]double right
                )
                {
                aLeft[row] = aLeft[row] + left;
                aDiag[row] = aDiag[row] + diag;
                aRight[row] = aRight[row] + right;
                }
            /// <summary>Install data in the right side (B) vector.</summary>
            /// <param name="row">Row to update</param>
            /// <param name="bb">Value to install.</param>
            [Description ("Install data in the right side (B) vector.")]
            public void SetB 
                (
                [Description ("Row to update")]int row,
                [Description ("Value to install.")]double bb
                )
                {
                b[row] = bb;
                }
            /// <summary>Add to an entry in the right side (B) vector.</summary>
            /// <param name="row">Row to update</param>
            /// <param name="bb">Value to add.</param>
            [Description ("Add to an entry in the right side (B) vector.")]
            public void AddToB 
                (
                [Description ("Row to update")]int row,
                [Description ("Value to add.")]double bb
                )
                {
                b[row] = b[row] + bb;
                }
            /// <summary>Access data from the right side (B) vector.</summary>
            /// <param name="row">Row to access</param>
            /// <returns>Requested entry.</returns>
            [Description ("Access data from the right side (B) vector.")]
            public double GetB
                (
                [Description ("Row to access")]int row
                )
                {
                return  b [row];
                }
            /// <summary>Install data in a the solution (X) vector.</summary>
            /// <param name="row">Row to update.</param>
            /// <param name="xx">Value to install.</param>
            [Description ("Install data in a the solution (X) vector.")]
            public void SetX
                (
                [Description ("Row to update")]int row,
                [Description ("Value to install.")]double xx
                )
                {
                x[row] = xx;
                }
            /// <summary>Access data from the the solution (X) vector.</summary>
            /// <param name="row">Row to access</param>
            /// <returns>Requested entry.</returns>
            [Description ("Access data from the the solution (X) vector.")]
            public double GetX
                (
                [Description ("Row to access")]int row
                )
                {
                return x[row];
                }
            /// <value>Get method for matrix and vector order.</value>
            public int Order
                {
                [Description ("Get method for matrix and vector order.")]
                get {return aDiag.Length;}
                }
            /// <summary>Compute product of AX and save as B.</summary>
            [Description ("Compute product of AX and save as B.")]
            [return:MarshalAs (UnmanagedType.U1)]
            public bool MultiplyAX()
                {
                
                int i;
                // In factored form A = L*U, so U*x is formed first and L is then applied from the
                // bottom row upward. Going upward leaves b[i-1] still holding U*x when row i reads
                // it.
                if(dataState == DataState.FactorFailed)
                    return false;
                if(dataState == DataState.FactorOK)
                    {
                    // here's how the factors should be postmul'ed ...
                    int iLast0  = aDiag.Length - 1;
                    for (i = 0; i < iLast0; i++)
                        {
                        int i1 = i + 1;
                        b[i] =   x[i] * aDiag[i] + x[i1] * aRight[i];
                        }
                    b[iLast0] = x[iLast0] * aDiag[iLast0];
                    for (i = iLast0; i > 0; i--)
                        {
                        int iPrev = i - 1;
                        b[i] = b[iPrev] * aLeft[i] + b[i];
                        }
                    return true;
                    }

                
                // In raw form each row is left*x[i-1] + diag*x[i] + right*x[i+1]. The end rows
                // omit the term that falls outside the matrix, and the loop assumes at least two
                // rows.
                int n = aDiag.Length;
                double sum;
                int iLast = n - 1;
                // do the first and last equation separately since they have special forms
                b[0] = aRight[0] * x[1] + x[0] * aDiag[0];
                for (i = 1; i < iLast; i++)
                    {
                    int i1 = i + 1;
            
                    // a tridiagonal matrix has only three non-zero band values
                    // note that these values are all stored by rows (since the
                    // tridiagonal matrix is symmetric, the values are stored by
                    // columns as well)
                    sum = x[i - 1] * aLeft[i] + x[i1] * aRight[i] + x[i] * aDiag[i];
                    b[i] = sum;
                    }

                // Here the loop has left i equal to iLast, so aDiag[i] is the last diagonal.
                b[iLast] = x[n - 2] * aLeft[iLast] + aDiag[i] * x[iLast];

                return true;
                }

            /// <summary>Multiply the stored factors together to return to plain matrix form</summary>
            [Description ("Multiply the stored factors together to return to plain matrix form")]
            [return:MarshalAs (UnmanagedType.U1)]
            public bool Defactor()
                {
            
                if(dataState == DataState.FactorFailed)
                    return false;
                if(dataState == DataState.RawMatrix)
                    return true;
                int iLast, i, i1;
                iLast = aDiag.Length - 1;
        
                // Walks bottom-up so aDiag[i-1] is still the U pivot when row i is rebuilt. Each
                // row restores diag = l*u_prev_right + u_diag and left = l*u_prev_diag.
                for(i = iLast, i1 = i - 1; i > 0; i--, i1--)
                    {
                    aDiag[i]  = aRight[i1]*aLeft[i] + aDiag[i];
                    aLeft[i]  = aDiag[i1] * aLeft[i];
                    }

                // leave the matrix in raw state.
                dataState = DataState.RawMatrix;
        
                return true;
                }
            /// <summary>Factor the tridiagonal matrix to LU parts.  b, x, not altered.</summary>
            [Description ("Factor the tridiagonal matrix to LU parts.  b, x, not altered.")]
            [return:MarshalAs (UnmanagedType.U1)]
            public bool Factor()
                {
            
                if(dataState == DataState.FactorOK)
                    return true;
            
                if(dataState != DataState.RawMatrix)
                    return false;

                // The state is set to failed before the loop, so an early return from a zero pivot
                // leaves the matrix partly overwritten and marked unusable.
                dataState = DataState.FactorFailed;
        
                int nu, nB, iB;
                
                nB = aDiag.Length - 1;

                double dB, dI;
        
                for(iB = 1; iB <= nB; iB++)
                    {

                    nu = iB - 1;

                    // Row multiplier l = left / previous pivot. A pivot that is tiny relative to
                    // the entry stops factoring, since Thomas elimination without pivoting cannot
                    // go on.
                    if(!Geometry.SafeDivide (out dI, aLeft[iB], aDiag[nu], 0.0))
                        return false;

                    aLeft[iB] = dI;
                    // New pivot u = diag - l*right_prev; for example rows (0,2,1) and (1,2,0) give
                    // l = 0.5 and u = 1.5.
                    dB    = aDiag[iB]  - (dI * aRight[nu]);
                    aDiag[iB] = dB;
                    }
            
                dataState = DataState.FactorOK;

                return true;
                }
            
            /*----------------------------------------------------------------------+
            |                                                                       |
            |   Solve AX=B.  Return false if problems (e.g. zero on diagonal).      |
            |                "A" is left in factored state.  "B" is unchanged.      |
            |                                                                       |
            +----------------------------------------------------------------------*/
            /// <summary>Solve AX=B.  A is left in factored state.  B unchanged.</summary>
            [Description ("Solve AX=B.  A is left in factored state.  B unchanged.")]
            [return:MarshalAs (UnmanagedType.U1)]
            public bool FactorAndBackSubstitute()
                {
            
                int i;
                int n = aDiag.Length;
                int nB = n - 1;

                // Factor also succeeds when the matrix is already factored, so repeated solves
                // reuse the factors and only b needs changing.
                if(!Factor())
                    return false;
            
                // the system is now in third state ("factored")
            
                // forward pass: transform the b vector to be the forward components
                // of the x
                for(i = 0; i < n; i++)
                    x[i] = b[i];
            
                // Forward substitution with unit-lower L. x is the work vector, so b is never
                // written.
                for(i = 1; i < n; i++)
                    {
                    int iu = i - 1;
                    x[i] = x[i] - x[iu] * aLeft[i];
                    }

                // backward pass: do the final transformation to get x. Factor never tests the
                // last pivot, so it is tested here.
                if(!Geometry.SafeDivide (out x[nB], x[nB], aDiag[nB], 0.0))
                    return false;
            
                // Back substitution with U.
                for(i = nB - 1; i >= 0; i--)
                    x[i] = (x[i] - x[i + 1] * aRight[i]) / aDiag[i];
            
                return true;
                }
            //! <summary>Allocate a complete copy.</summary>
            [Description ("Allocate a complete copy.")]
            public TriDiagonalSystem Copy ()
                {
                // Deep copy, including the state, so the copy can be factored or solved on its own
                // without changing the source.
                TriDiagonalSystem Q;
                int n = aDiag.Length;
                Q = new TriDiagonalSystem (n);
                for (int i = 0; i < n; i++)
                    {
                    Q.aLeft[i] = aLeft[i];
                    Q.aDiag[i] = aDiag[i];
                    Q.aRight[i] = aRight[i];                
                    Q.x[i] = x[i];
                    Q.b[i] = b[i];
                    }
                Q.dataState = dataState;
                return Q;
                }           
        
            
            }   // end of class TriDiagonalSystem   
        }       // end of namespace Bentley.Geometry
