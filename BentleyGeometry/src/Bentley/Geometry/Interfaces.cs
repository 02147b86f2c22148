using System;
using ComponentModel = System.ComponentModel;

namespace Bentley.Geometry
    {
    /// <summary>
    /// Interface for return access to an __gc array
    /// </summary>
    public interface IGetIndexedPoints
        {
        /// <summary>
        /// <para>Property reader for number of points in array.</para>
        /// </summary>
         int PointCount {
            // Indices valid for the accessors below are 0 through PointCount - 1.
            [ComponentModel.DescriptionAttribute("Property reader for number of points in array.")]
            get;
            }

        /// <summary>
        /// <para>Property reader for indexed point.
        /// </para>
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Point")]
        DPoint3d this[[ComponentModel.DescriptionAttribute("Point index.")] int Index] { 
            // Read-only through this interface; ISetIndexedPoints supplies the matching setter
            // under the same indexer name.
            [ComponentModel.DescriptionAttribute("Property reader for indexed point")]
            get; 
            }


        /// <summary>
        /// <para>Fill a single point from the array.</para>
        /// </summary>
        /// <param name="point">Point to load.</param>
        /// <param name="ndx">Index into point array.</param> 
        [ComponentModel.DescriptionAttribute("Copy a single point out.")]
         void GetPoint([ComponentModel.DescriptionAttribute("Returned point")]out DPoint3d point, [ComponentModel.DescriptionAttribute("Point index")]int ndx);

        /// <summary>
        /// <para>Fill an array of points from the array.</para>
        /// </summary>
        [ComponentModel.DescriptionAttribute("Return a new __gc array containing the entire indexed set.")]
        DPoint3d[] GetPoints();

        /// <summary>
        /// <para>Fill an array of points consecutively from any location in the array. </para>
        /// </summary>
        /// <param name="startIndex">0 based starting point in array to pull copies from</param>
        /// <param name="numPoints">Number of points for return array.</param>
        [ComponentModel.DescriptionAttribute("Return a new __gc array containing a subset of the indexed set.")]
        DPoint3d[] GetPoints([ComponentModel.DescriptionAttribute("Start index.")] int startIndex, [ComponentModel.DescriptionAttribute("Number of points.")] int numPoints);

        /// <summary>
        /// <para>Copies numCopy points from indices startIndex, startIndex+1, ....   to contiguous point array</para>
        /// </summary>
        /// <param name="destBuffer">Destination c++ buffer of contiguous memory.</param>
        /// <param name="startIndex">Index of first point to copy.</param>
        /// <param name="numPoints">Number of points to copy.</param>
        [ComponentModel.DescriptionAttribute("Copy numCopy indices from startIndex, startIndex+1, .... to a contiguous buffer")]
        void GetPoints([ComponentModel.DescriptionAttribute("Destination buffer.")] out DPoint3d destBuffer,
                        [ComponentModel.DescriptionAttribute("Start index.")] int startIndex,
                        [ComponentModel.DescriptionAttribute("Number of points to copy.")] int numPoints);
        }

    /// <summary>
    /// interface for setting points from an array using managed array or native buffer
    /// </summary>
    public interface ISetIndexedPoints
        {
        
        /// <summary>
        /// <para>Property writer for point at an integer index. </para>
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Point")]
        DPoint3d this[[ComponentModel.DescriptionAttribute("Index of point to change.")] int Index] {
            [ComponentModel.DescriptionAttribute("Property writer for point with integer index.")]
            [param: ComponentModel.DescriptionAttribute("New value.")]
            set; 
            }


        /// <summary>
        /// <para>Copy to a specific index.</para>
        /// </summary>
        /// <param name="point">Point to copy.</param>
        /// <param name="Index">Index to update.</param>
        [ComponentModel.DescriptionAttribute("Copy to a specific index.")]
        void SetPoint([ComponentModel.DescriptionAttribute("Point to copy.")] ref DPoint3d point, [ComponentModel.DescriptionAttribute("Index to update.")]int Index);

        /// <summary>
        /// Copies the whole array into the destination starting at index 0.
        /// </summary>
        [ComponentModel.DescriptionAttribute("Equivalent to SetPoints(pointArray, 0, pointArray->Length, 0);")]
        void SetPoints([ComponentModel.DescriptionAttribute("Source array.")]DPoint3d[] pointArray);

        /// <summary>
        /// Destination indices start at 0.
        /// </summary>
        [ComponentModel.DescriptionAttribute("Equivalent to SetPoints(pointArray, srcIndex, numPoints, 0);")]
        void SetPoints([ComponentModel.DescriptionAttribute("Source array.")]DPoint3d[] pointArray, [ComponentModel.DescriptionAttribute("Start index in source.")]int srcIndex, [ComponentModel.DescriptionAttribute("Number of points.")]int numPoints);

        /// <summary>
        /// numCopy points go from source indices srcIndex onward to destination indices destIndex
        /// onward; the source and destination ranges are independent.
        /// </summary>
        [ComponentModel.DescriptionAttribute("Copy numCopy from pointArray at indices srcIndex, srcIndex+1, .... in a managed array to indices destIndex, destIndex+1.")]
        void SetPoints([ComponentModel.DescriptionAttribute("Source array.")]DPoint3d[] pointArray, [ComponentModel.DescriptionAttribute("Start index in source.")]int srcIndex, [ComponentModel.DescriptionAttribute("Number of points.")]int numCopy, [ComponentModel.DescriptionAttribute("Start index in destination.")]int destIndex);

        /// <summary>
        /// The source is passed by ref as the first element of a contiguous native buffer, so the
        /// caller must ensure at least startIndex + numPoints points lie beyond it.
        /// </summary>
        [ComponentModel.DescriptionAttribute("Copy numCopy points from contiguous buffer at indices srcIndex, srcIndex+1, ... to indices 0,1...")]
        void SetPoints([ComponentModel.DescriptionAttribute("Source point buffer.")]ref DPoint3d sourceBuffer, [ComponentModel.DescriptionAttribute("Start index in source.")]int startIndex, [ComponentModel.DescriptionAttribute("Number of points.")]int numPoints);
        }
    /// <summary>
    /// Interface for read and write access to indexed points, as a managed array or native buffer.
    /// </summary>
    public interface IIndexedPoints : IGetIndexedPoints, ISetIndexedPoints
        {
        /// <summary>
        /// <para>Property read/write for point at an integer index.</para>
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Point")]
        new DPoint3d this[[ComponentModel.DescriptionAttribute("Point index.")] int Index] {
            [ComponentModel.DescriptionAttribute("Property reader for indexed point")]
            get;
            [ComponentModel.DescriptionAttribute("Property writer for point with integer index.")]
            [param: ComponentModel.DescriptionAttribute("New value.")]
            set;
            }
        }
    /// <summary>
    /// Interface for IScalarFunction for small number of simple uses.
    /// </summary>
    public interface IScalarFunction
        {
        /// <summary>
        /// <para>Evaluate function at arg x.</para>
        /// </summary>
        /// <param name="x">Argument for evaluation.</param>
        [ComponentModel.DescriptionAttribute("Evaluate the function.")]
        double Eval([ComponentModel.DescriptionAttribute("Ordinate for function evaluation")]double x);
        }
    }
