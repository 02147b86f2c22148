/*
 * Sorts native parallel arrays of double keys and int tags into ascending key order in place. For
 * each position it picks the smallest remaining key and swaps that key, with its tag, into the
 * position.
 */
using System.ComponentModel;

namespace Bentley.Geometry
    {
    //! <summary>Utility methods for sorting native C arrays.</summary> 
    public class Sort
        {
        //! <summary>insertion sort in arrays of (double,int)</summary>
        //! <param name="Key">sort key</param>
        //! <param name="Tag">integer tag</param>
        //! <param name="n">number of entries</param>
        [Description ("Insertion sort in parallel arrays of double and int.")]
        public static unsafe void InsertionSort ([Description ("Sort key")]double *Key, [Description ("Integer tags.")]int *Tag, [Description ("Number of entries to sort.")]int n)
            {
            int index0;
            int index1;
            int i0;
            // The last position needs no pass because it already holds the largest key, and for n
            // of 0 or 1 the outer loop never runs.
            int n1 = n - 1;
            for (index0 = 0; index0 < n1; index0++)
                {
                i0 = index0;
                double key = Key [index0];
                for (index1 = index0 + 1; index1 < n; ++index1)
                    {
                    // Strict less-than keeps the earliest of equal keys, so keys 2,1,1 pick index
                    // 1 for position 0.
                    if (Key [index1] < key)
                        {
                        key = Key [index1];
                        i0 = index1;
                        }
                    }
                // Each tag is swapped along with its key so the pair stays together, and nothing
                // is swapped when the minimum is already in place.
                if (i0 > index0)
                    {
                    double            h = Key [i0];
                    Key [i0] = Key [index0];
                    Key [index0] = h;
                    int           i = Tag [i0];
                    Tag [i0] = Tag [index0];
                    Tag [index0] = i;
                    }
                }
            }
        }
    }
