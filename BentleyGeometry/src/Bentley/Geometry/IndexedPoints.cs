namespace Bentley.Geometry
{
using System;
using System.ComponentModel;
/// <summary>
///     Class to provide a IGetIndexedPoints-interface over a readonly __gc[] array of points.
/// </summary>
public class IndexedPointsReadonly: IGetIndexedPoints
    {
    /// <summary>
    ///     Protected member for the array being wrapped.
    /// </summary>
    protected DPoint3d[] m_points;
    /// <summary>
    ///     Constructor adopting an array for read-only access.
    /// </summary>
    /// <param name="points">Array to adopt for read-only access.</param>
    public IndexedPointsReadonly([Description ("Array to adopt for read-only access.")]DPoint3d[] points)
        {
        // The array is held by reference, not copied, so later changes by the caller show through
        // this wrapper and writes through IndexedPoints reach the caller's array.
        m_points = points;
        }
    /// <summary>
    ///     Property reader for number of points in array.
    /// </summary>
    public virtual int PointCount
        {
        [Description ("Property reader for number of points in array.")]
        get
            {
            // A null array passed to the constructor fails here with a null reference, not at
            // construction.
            return  m_points.Length;
            }
        }
    /// <summary>
    ///     Return a point by index.
    /// </summary>
    /// <param name="ndx">Point index.</param>
    [System.Runtime.CompilerServices.IndexerName("Point")]
    public virtual DPoint3d this  [[Description ("Point index.")]int ndx]
        {
        [Description ("Property reader for indexed point")]
        get
            {
            return m_points[ndx];
            }
        }
    /// <summary>
    ///     Copy a single point out.
    /// </summary>
    /// <param name="point">Returned point</param>
    /// <param name="ndx">Point index</param>
    [Description ("Copy a single point out.")]
    public virtual void GetPoint ([Description ("Returned point")]out DPoint3d point, [Description ("Point index")]int ndx)
        {
        point = m_points[ndx];
        }
    /// <summary>
    ///     Return a new __gc array containing the entire indexed set.
    /// </summary>
    [Description ("Return a new __gc array containing the entire indexed set.")]
    public virtual DPoint3d[] GetPoints ()
        {
        int i;
        // The result is a fresh array, so writing into it never touches the wrapped points; each
        // DPoint3d is a struct and is copied by value.
        DPoint3d[] pointArray = new DPoint3d[m_points.Length];
        for (i = 0; i < m_points.Length; i++)
            pointArray[i] = m_points[i];
        return pointArray;
        }
    /// <summary>
    ///     Return a new __gc array containing a subset of the indexed set.
    /// </summary>
    [Description ("Return a new __gc array containing a subset of the indexed set.")]
    public virtual DPoint3d[] GetPoints ([Description ("Start index.")]int startIndex, [Description ("Number of points")]int numPoints)
        {
        DPoint3d[] pointArray = new DPoint3d[numPoints];
        // Array.Copy throws when startIndex plus numPoints runs past the end of the wrapped array,
        // or when either is negative.
        Array.Copy(m_points, startIndex, pointArray, 0, numPoints);
        return pointArray;
        }
    /// <summary>
    ///     Copy numPoints points from indices startIndex, startIndex+1, .... to a contiguous buffer.
    /// </summary>
    /// <param name="destBuffer">First point of the destination buffer.</param>
    /// <param name="startIndex">Start index.</param>
    /// <param name="numPoints">Number of points to copy.</param>
    [Description ("Copy numCopy indices from startIndex, startIndex+1, .... to a contiguous buffer")]
    public virtual void GetPoints ([Description ("Destination buffer.")]out DPoint3d destBuffer, [Description ("Start index.")]int startIndex, [Description ("Number of points to copy.")]int numPoints)
        {
        // The caller must have room for numPoints points from destBuffer on.
        System.Runtime.CompilerServices.Unsafe.SkipInit (out destBuffer);
        new ReadOnlySpan<DPoint3d> (m_points, startIndex, numPoints).CopyTo (System.Runtime.InteropServices.MemoryMarshal.CreateSpan (ref destBuffer, numPoints));
        }
    }

/// <summary>
///     A general purpose array of points, with indexed set and get options.
///       The wrapping interface methods allow copying between points im DPoint3d __values
///       (as used internally in the dll) and the native dll DPoint3d arrays.
/// </summary>
public class IndexedPoints: IndexedPointsReadonly, IIndexedPoints
            {
            /// <summary>
            ///     Constructor adopting an array for indexed access.
            /// </summary>
            /// <param name="points">Array to adopts for indexed access.</param>
            public IndexedPoints ([Description ("Array to adopts for indexed access.")]DPoint3d[] points): base(points)
                {
                }
                
    /// <summary>
    ///     Property read/write for point at an index.
    /// </summary>
    /// <param name="ndx">Destination index.</param>
    [System.Runtime.CompilerServices.IndexerName("Point")]
    public virtual new DPoint3d this [[Description ("Destination index.")]int ndx]
        {
        [Description ("Property reader for indexed point")]
        get
            {
            return m_points[ndx];
            }
        [Description ("Property writer to set the point at an index.")]
        [param: Description ("Replacement point.")]
        set
            {
            // An index outside the array throws.
            m_points[ndx] = value;
            }
        }
    /// <summary>
    ///     Copy to a specific index.
    /// </summary>
    /// <param name="point">Replacement point.</param>
    /// <param name="ndx">Destination index.</param>
    [Description ("Copy to a specific index.")]
    public virtual void SetPoint ([Description ("Replacement point.")]ref DPoint3d point, [Description ("Destination index.")]int ndx)
        {
        m_points[ndx] = point;
        }
    /// <summary>
    ///     Equivalent to SetPoints(pointArray, 0, pointArray->Length, 0);
    /// </summary>
    /// <param name="pointArray">Source array</param>
    [Description ("Equivalent to SetPoints(pointArray, 0, pointArray->Length, 0);")]
    public virtual void SetPoints ([Description ("Source array")]DPoint3d[] pointArray)
        {
        // The count comes from the source, so a shorter source overwrites only the first
        // entries, and a source longer than m_points throws.
        Array.Copy (pointArray, 0, m_points, 0, pointArray.Length);
        }
    /// <summary>
    ///     Copy a subset from the beginning of an array.
    ///                 Equivalent to SetPoints(pointArray, srcIndex, pointArray->Length, 0);
    /// </summary>
    /// <param name="pointArray">Souce array</param>
    /// <param name="srcIndex">Start index in source.</param>
    /// <param name="numPoints">Number to copy.</param>
    [Description ("Copy a subset from the beginning of an array. Equivalent to SetPoints(pointArray, srcIndex, pointArray->Length, 0);")]
    public virtual void SetPoints ([Description ("Souce array")]DPoint3d[] pointArray, [Description ("Start index in source.")]int srcIndex, [Description ("Number to copy.")]int numPoints)
        {
        // Destination always starts at index 0, so this overwrites the first numPoints entries
        // whatever srcIndex is.
        Array.Copy (pointArray, srcIndex, m_points, 0, numPoints);
        }
    /// <summary>
    ///     Copy numCopy from pointArray at indices srcIndex, srcIndex+1,  ....
    ///                 in a managed array to indices destIndex, destIndex+1.
    /// </summary>
    /// <param name="pointArray">Souce array</param>
    /// <param name="srcIndex">Start index in source.</param>
    /// <param name="numCopy">Number to copy.</param>
    /// <param name="destIndex">Start index in destination.</param>
    [Description ("Copy numCopy from pointArray at indices srcIndex, srcIndex+1, .... in a managed array to indices destIndex, destIndex+1.")]
    public virtual void SetPoints ([Description ("Souce array")]DPoint3d[] pointArray, [Description ("Start index in source.")]int srcIndex, [Description ("Number to copy.")] int numCopy, [Description ("Start index in destination.")]int destIndex)
        {
        // When both arrays are the same object, Array.Copy handles overlapping ranges as if the
        // source had been copied out first.
        Array.Copy (pointArray, srcIndex, m_points, destIndex, numCopy);
        }
    /// <summary>
    ///     Copy numPoints points from a contiguous buffer at indices startIndex, startIndex+1, ... to indices 0,1...
    /// </summary>
    /// <param name="sourceBuffer">First point of the source buffer.</param>
    /// <param name="startIndex">Start index in source.</param>
    /// <param name="numPoints">Number of points.</param>
    [Description ("Copy numCopy points from contiguous buffer at indices srcIndex, srcIndex+1, ... to indices 0,1...")]
    public virtual void SetPoints ([Description ("Source point buffer.")]ref DPoint3d sourceBuffer, [Description ("Start index in source.")]int startIndex, [Description ("Number of points.")]int numPoints)
        {
        System.Runtime.InteropServices.MemoryMarshal.CreateReadOnlySpan (ref sourceBuffer, startIndex + numPoints).Slice (startIndex).CopyTo (m_points);
        }
    }
}
