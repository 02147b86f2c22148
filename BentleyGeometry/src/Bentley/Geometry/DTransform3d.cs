using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Bentley.Geometry
{
/// <summary>
///     3x4 dense matrix representing a transformation of Euclidean space.
/// </summary>
[Serializable, StructLayout(LayoutKind.Auto)]
public struct DTransform3d
    {
    internal double coffxx;
    internal double coffxy;
    internal double coffxz;
    internal double coffxw;
    internal double coffyx;
    internal double coffyy;
    internal double coffyz;
    internal double coffyw;
    internal double coffzx;
    internal double coffzy;
    internal double coffzz;
    internal double coffzw;
    /// <summary>
    ///     Identity transform
    /// </summary>
    public static readonly DTransform3d Identity = new DTransform3d (1.0);
    /// <summary>DTransform3d with all values zero.</summary>
    public static readonly DTransform3d Zero = new DTransform3d (0.0);
    /// <summary>
    ///     Property read for X row of the matrix. 
    /// </summary>
public DVector3d RowX
            {
            [DescriptionAttribute ("Property read for X row of the matrix.")]
            get
                {
                return new DVector3d
                            (
                            coffxx,
                            coffxy,
                            coffxz
                            );
                }
            }
    /// <summary>
    ///     Property read for Y row of the matrix. 
    /// </summary>
public DVector3d RowY
            {
            [DescriptionAttribute ("Property read for Y row of the matrix.")]
            get
                {
                return new DVector3d
                            (
                            coffyx,
                            coffyy,
                            coffyz
                            );
                }
            }
    /// <summary>
    ///     Property read for Z row of the matrix. 
    /// </summary>
public DVector3d RowZ
            {
            [DescriptionAttribute ("Property read for Z row of the matrix.")]
            get
                {
                return new DVector3d
                            (
                            coffzx,
                            coffzy,
                            coffzz
                            );
                }
            }
    /// <summary>
    ///     Property read for X column of the matrix.
    /// </summary>
public DVector3d ColumnX
            {
            [DescriptionAttribute ("Property read for X column of the matrix.")]
            get
                {
                return new DVector3d
                            (
                            coffxx,
                            coffyx,
                            coffzx
                            );
                }
            }
    /// <summary>
    ///     Property read for Y column of the matrix.
    /// </summary>
public DVector3d ColumnY
            {
            [DescriptionAttribute ("Property read for Y column of the matrix.")]
            get
                {
                return new DVector3d
                            (
                            coffxy,
                            coffyy,
                            coffzy
                            );
                }
            }
    /// <summary>
    ///     Property read for Z column of the matrix.
    /// </summary>
public DVector3d ColumnZ
            {
            [DescriptionAttribute ("Property read for Z column of the matrix.")]
            get
                {
                return new DVector3d
                            (
                            coffxz,
                            coffyz,
                            coffzz
                            );
                }
            }
    /// <summary>
    ///     Get a row of the matrix part by index. 
    /// </summary>
    /// <param name="row">
    ///     Row index (0..2, interpretted cyclically)
    /// </param>
[DescriptionAttribute ("Get a row of the matrix part by index.")]
public DVector3d GetRow
(
[DescriptionAttribute ("Row index (0..2, interpretted cyclically)")]
int row
)
            {
            // Any integer index is reduced into 0..2, so out-of-range values wrap instead of
            // throwing.
            row  = Geometry.Cyclic3dAxis (row);
            DVector3d result = DVector3d.Zero;
            if (row == 0)
                {
                result.x = coffxx;
                result.y = coffxy;
                result.z = coffxz;
                }
            else if (row == 1)
                {
                result.x = coffyx;
                result.y = coffyy;
                result.z = coffyz;
                }
            else
                {
                result.x = coffzx;
                result.y = coffzy;
                result.z = coffzz;
                }
            return result;
            }
    /// <summary>Get a column of the matrix part by index.</summary>
    /// <param name="col">Column index (0..2, interpretted cyclically)
    ///</param>
[DescriptionAttribute ("Get a column of the matrix part by index.")]
public DVector3d GetColumn
(
[DescriptionAttribute ("Column index (0..2, interpretted cyclically)")]
int col
)
            {
            // The index wraps into 0..2, and only the 3x3 matrix part is reachable. The
            // translation column is not returned.
            col = Geometry.Cyclic3dAxis (col);
            DVector3d result = DVector3d.Zero;
            if (col == 0)
                {
                result.x = coffxx;
                result.y = coffyx;
                result.z = coffzx;
                }
            else if (col == 1)
                {
                result.x = coffxy;
                result.y = coffyy;
                result.z = coffzy;
                }
            else
                {
                result.x = coffxz;
                result.y = coffyz;
                result.z = coffzz;
                }
            return result;
            }

    /// <summary>Set a row of the matrix part by index.</summary>
    /// <param name="row">Row index (0..2, interpretted cyclically)
    ///</param>
    /// <param name="value">
    /// value
    /// </param>
[DescriptionAttribute ("Set a row of the matrix part by index.")]
public void SetRow
(
[DescriptionAttribute ("Row index (0..2, interpretted cyclically)")]
int row,
[DescriptionAttribute ("value")]
ref DVector3d value
)
            {
            // The index wraps into 0..2, and the translation is left unchanged.
            row  = Geometry.Cyclic3dAxis (row);
            if (row == 0)
                {
                coffxx = value.x;
                coffxy = value.y;
                coffxz = value.z;
                }
            else if (row == 1)
                {
                coffyx = value.x;
                coffyy = value.y;
                coffyz = value.z;
                }
            else
                {
                coffzx = value.x;
                coffzy = value.y;
                coffzz = value.z;
                }
            }

    /// <summary>Get a column of the matrix part by index.</summary>
    /// <param name="col">Column index (0..2, interpretted cyclically)
    ///</param>
    /// <param name="value">
    /// value
    /// </param>
[DescriptionAttribute ("Get a column of the matrix part by index.")]
public void SetColumn
(
[DescriptionAttribute ("Column index (0..2, interpretted cyclically)")]
int col,
[DescriptionAttribute ("value")]
ref DVector3d value
)
            {
            // The index wraps into 0..2. The translation column cannot be set through this method.
            col = Geometry.Cyclic3dAxis (col);
            if (col == 0)
                {
                coffxx = value.x;
                coffyx = value.y;
                coffzx = value.z;
                }
            else if (col == 1)
                {
                coffxy = value.x;
                coffyy = value.y;
                coffzy = value.z;
                }
            else
                {
                coffxz = value.x;
                coffyz = value.y;
                coffzz = value.z;
                }
            }


    /// <summary>Get a single entry of the entire 3x4 transform by index.</summary>
    /// <param name="row">Row index (0..2, interpretted cyclically)
    ///</param>
    /// <param name="col">Column index (0..3, interpretted cyclically)
    ///</param>
[DescriptionAttribute ("Get a single entry of the entire 3x4 transform by index.")]
public double GetEntry
(
[DescriptionAttribute ("Row index (0..2, interpretted cyclically)")]
int row,
[DescriptionAttribute ("Column index (0..3, interpretted cyclically)")]
int col
)
            {
            // The row wraps modulo 3 and the column through Cyclic4dAxis, so column 3 selects
            // the translation entry.
            row   = Geometry.Cyclic3dAxis (row);
            col    = Geometry.Cyclic4dAxis (col);
            double result;
            if (row == 0)
                {
                if (col == 0)
                    {
                    result = coffxx;
                    }
                else if (col == 1)
                    {
                    result = coffxy;
                    }
                else if (col == 2)
                    {
                    result = coffxz;
                    }
                else
                    {
                    result = coffxw;
                    }
                }
            else if (row == 1)
                {
                if (col == 0)
                    {
                    result = coffyx;
                    }
                else if (col == 1)
                    {
                    result = coffyy;
                    }
                else if (col == 2)
                    {
                    result = coffyz;
                    }
                else
                    {
                    result = coffyw;
                    }
                }
            else
                {
                if (col == 0)
                    {
                    result = coffzx;
                    }
                else if (col == 1)
                    {
                    result = coffzy;
                    }
                else if (col == 2)
                    {
                    result = coffzz;
                    }
                else
                    {
                    result = coffzw;
                    }
                }
            return result;
            }
    /// <summary>Get a single entry of the entire 3x4 transform by
    ///    index.
    ///</summary>
    /// <param name="row">Row index (0..3, interpretted cyclically)
    ///</param>
    /// <param name="col">Column index (0..3, interpretted cyclically)
    ///</param>
    /// <param name="value">value:</param>
[DescriptionAttribute ("Get a single entry of the entire 3x4 transform by index.")]
public void SetEntry
(
[DescriptionAttribute ("Row index (0..3, interpretted cyclically)")]
int row,
[DescriptionAttribute ("Column index (0..3, interpretted cyclically)")]
int col,
[DescriptionAttribute ("value:")]
double value
)
            {
            // The wrapping matches GetEntry, so column 3 writes the translation entry.
            row   = Geometry.Cyclic3dAxis (row);
            col    = Geometry.Cyclic4dAxis (col);
            if (row == 0)
                {
                if (col == 0)
                    {
                    coffxx = value;
                    }
                else if (col == 1)
                    {
                    coffxy = value;
                    }
                else if (col == 2)
                    {
                    coffxz = value;
                    }
                else
                    {
                    coffxw = value;
                    }
                }
            else if (row == 1)
                {
                if (col == 0)
                    {
                    coffyx = value;
                    }
                else if (col == 1)
                    {
                    coffyy = value;
                    }
                else if (col == 2)
                    {
                    coffyz = value;
                    }
                else
                    {
                    coffyw = value;
                    }
                }
            else
                {
                if (col == 0)
                    {
                    coffzx = value;
                    }
                else if (col == 1)
                    {
                    coffzy = value;
                    }
                else if (col == 2)
                    {
                    coffzz = value;
                    }
                else
                    {
                    coffzw = value;
                    }
                }
            }



/// <summary>
///     Constructor from doubles, in row major order.  
/// </summary>
/// <param name="axx">
///     xx matrix entry
/// </param>
/// <param name="axy">
///     xy matrix entry
/// </param>
/// <param name="axz">
///     xz matrix entry
/// </param>
/// <param name="axw">
///     x entry in translation.
/// </param>
/// <param name="ayx">
///     yx matrix entry
/// </param>
/// <param name="ayy">
///     yy matrix entry
/// </param>
/// <param name="ayz">
///     yz matrix entry
/// </param>
/// <param name="ayw">
///     y entry in translation.
/// </param>
/// <param name="azx">
///     zx matrix entry
/// </param>
/// <param name="azy">
///     zy matrix entry
/// </param>
/// <param name="azz">
///     zz matrix entry
/// </param>
/// <param name="azw">
///     z entry in translation.
/// </param>
[DescriptionAttribute ("Constructor from doubles, in row major order.")]
public DTransform3d
(
[DescriptionAttribute ("xx matrix entry")]
double axx,
[DescriptionAttribute ("xy matrix entry")]
double axy,
[DescriptionAttribute ("xz matrix entry")]
double axz,
[DescriptionAttribute ("x entry in translation.")]
double axw,
[DescriptionAttribute ("yx matrix entry")]
double ayx,
[DescriptionAttribute ("yy matrix entry")]
double ayy,
[DescriptionAttribute ("yz matrix entry")]
double ayz,
[DescriptionAttribute ("y entry in translation.")]
double ayw,
[DescriptionAttribute ("zx matrix entry")]
double azx,
[DescriptionAttribute ("zy matrix entry")]
double azy,
[DescriptionAttribute ("zz matrix entry")]
double azz,
[DescriptionAttribute ("z entry in translation.")]
double azw
)
                {
                // The order is row-major, with each row's translation entry fourth. This matches
                // Init with 12 arguments.
                coffxx    = axx;
                coffxy    = axy;
                coffxz    = axz;
                coffxw   = axw;
                coffyx    = ayx;
                coffyy    = ayy;
                coffyz    = ayz;
                coffyw   = ayw;
                coffzx    = azx;
                coffzy    = azy;
                coffzz    = azz;
                coffzw   = azw;
                }
/// <summary>
///     Constructor from given matrix, with zero translation
/// </summary>
/// <param name="Matrix">
///     Matrix to copy into the transform.
/// </param>
[DescriptionAttribute ("Constructor from given matrix, with zero translation")]
public DTransform3d
(
[DescriptionAttribute ("Matrix to copy into the transform.")]
ref DMatrix3d Matrix
)
                {
                // The translation is always cleared, whatever the caller's transform held before.
                coffxx    = Matrix.coffxx;
                coffxy    = Matrix.coffxy;
                coffxz    = Matrix.coffxz;
                coffyx    = Matrix.coffyx;
                coffyy    = Matrix.coffyy;
                coffyz    = Matrix.coffyz;
                coffzx    = Matrix.coffzx;
                coffzy    = Matrix.coffzy;
                coffzz    = Matrix.coffzz;
                coffxw   = 0.0;
                coffyw   = 0.0;
                coffzw   = 0.0;
                }

/// <summary>
///     Constructor with explicit values for all 9 matrix entries, in row 
///         major order. 
/// </summary>
/// <param name="axx">
///     xx entry
/// </param>
/// <param name="axy">
///     xy entry
/// </param>
/// <param name="axz">
///     xz entry
/// </param>
/// <param name="ayx">
///     yx entry
/// </param>
/// <param name="ayy">
///     yy entry
/// </param>
/// <param name="ayz">
///     yz entry
/// </param>
/// <param name="azx">
///     xz entry
/// </param>
/// <param name="azy">
///     zy entry
/// </param>
/// <param name="azz">
///     zz entry
/// </param>
[DescriptionAttribute ("Constructor with explicit values for all 9 matrix entries, in row major order.")]
public DTransform3d
(
[DescriptionAttribute ("xx entry")]
double axx,
[DescriptionAttribute ("xy entry")]
double axy,
[DescriptionAttribute ("xz entry")]
double axz,
[DescriptionAttribute ("yx entry")]
double ayx,
[DescriptionAttribute ("yy entry")]
double ayy,
[DescriptionAttribute ("yz entry")]
double ayz,
[DescriptionAttribute ("xz entry")]
double azx,
[DescriptionAttribute ("zy entry")]
double azy,
[DescriptionAttribute ("zz entry")]
double azz
)
                {
                // Nine entries are given in row-major order, and the translation is zero.
                coffxx    = axx;
                coffxy    = axy;
                coffxz    = axz;
                coffyx    = ayx;
                coffyy    = ayy;
                coffyz    = ayz;
                coffzx    = azx;
                coffzy    = azy;
                coffzz    = azz;
                coffxw   = 0.0;
                coffyw   = 0.0;
                coffzw   = 0.0;
                }

/// <summary>
///     Construct a pure scaling with distinct x,y,z scale factors. 
/// </summary>
/// <param name="axx">
///     x scale factor
/// </param>
/// <param name="ayy">
///     y scale factor
/// </param>
/// <param name="azz">
///     z scale factor
/// </param>
[DescriptionAttribute ("Construct a pure scaling with distinct x,y,z scale factors.")]
public DTransform3d
(
[DescriptionAttribute ("x scale factor")]
double axx,
[DescriptionAttribute ("y scale factor")]
double ayy,
[DescriptionAttribute ("z scale factor")]
double azz
)
                {
                // The diagonal gets the three factors, and all nine other entries are zero.
                coffxx    = axx;
                coffyy    = ayy;
                coffzz    = azz;
                coffxy    = 0.0;
                coffxz    = 0.0;
                coffyx    = 0.0;
                coffyz    = 0.0;
                coffzx    = 0.0;
                coffzy    = 0.0;
                coffxw   = 0.0;
                coffyw   = 0.0;
                coffzw   = 0.0;
                coffxw   = 0.0;
                coffyw   = 0.0;
                coffzw   = 0.0;
                }

/// <summary>
///     Construct a pure scale 
/// </summary>
/// <param name="diagonalValue">
///     scale factor 
/// </param>
[DescriptionAttribute ("Construct a pure scale ")]
public DTransform3d
(
[DescriptionAttribute ("scale factor")]
double diagonalValue
)
                {
                // A value of 1 gives the identity and 0 gives the all-zero transform. The Identity
                // and Zero fields are built this way.
                coffxx    = diagonalValue;
                coffyy    = diagonalValue;
                coffzz    = diagonalValue;
                coffxy    = 0.0;
                coffxz    = 0.0;
                coffyx    = 0.0;
                coffyz    = 0.0;
                coffzx    = 0.0;
                coffzy    = 0.0;
                coffxw   = 0.0;
                coffyw   = 0.0;
                coffzw   = 0.0;
                }



/// <summary>
///     Initialize instance matrix as an identity. 
/// </summary>
[DescriptionAttribute ("Initialize instance matrix as an identity.")]
public void InitIdentity
(
)
                {
                coffxx    = 1.0;
                coffyy    = 1.0;
                coffzz    = 1.0;
                coffxy    = 0.0;
                coffxz    = 0.0;
                coffyx    = 0.0;
                coffyz    = 0.0;
                coffzx    = 0.0;
                coffzy    = 0.0;
                coffxw   = 0.0;
                coffyw   = 0.0;
                coffzw   = 0.0;
                }

/// <summary>
///     Initialize this matrix from x,y, and z scale factors. 
/// </summary>
/// <param name="axx">
///     x scale factor
/// </param>
/// <param name="ayy">
///     y scale factor
/// </param>
/// <param name="azz">
///     z scale factor
/// </param>
[DescriptionAttribute ("Initialize this matrix from x,y, and z scale factors.")]
public void InitScale
(
[DescriptionAttribute ("x scale factor")]
double axx,
[DescriptionAttribute ("y scale factor")]
double ayy,
[DescriptionAttribute ("z scale factor")]
double azz
)
                {
                coffxx    = axx;
                coffyy    = ayy;
                coffzz    = azz;
                coffxy    = 0.0;
                coffxz    = 0.0;
                coffyx    = 0.0;
                coffyz    = 0.0;
                coffzx    = 0.0;
                coffzy    = 0.0;
                coffxw   = 0.0;
                coffyw   = 0.0;
                coffzw   = 0.0;
                }

/// <summary>
///     Initialize as a uniform scale 
/// </summary>
/// <param name="diagonalValue">
///     scale factor 
/// </param>
[DescriptionAttribute ("Initialize as a uniform scale")]
public void InitScale
(
[DescriptionAttribute ("scale factor")]
double diagonalValue
)
                {
                coffxx    = diagonalValue;
                coffyy    = diagonalValue;
                coffzz    = diagonalValue;
                coffxy    = 0.0;
                coffxz    = 0.0;
                coffyx    = 0.0;
                coffyz    = 0.0;
                coffzx    = 0.0;
                coffzy    = 0.0;
                coffxw   = 0.0;
                coffyw   = 0.0;
                coffzw   = 0.0;
                }

/// <summary>
///     Initialize from explict values for all 12 entries. 
/// </summary>
/// <param name="axx">
///     xx entry 
/// </param>
/// <param name="axy">
///     xy entry 
/// </param>
/// <param name="axz">
///     xz entry 
/// </param>
/// <param name="axw">
///     xw entry 
/// </param>
/// <param name="ayx">
///     yx entry 
/// </param>
/// <param name="ayy">
///     yy entry 
/// </param>
/// <param name="ayz">
///     yz entry 
/// </param>
/// <param name="ayw">
///     yw entry 
/// </param>
/// <param name="azx">
///     zx entry 
/// </param>
/// <param name="azy">
///     zy entry 
/// </param>
/// <param name="azz">
///     zz entry 
/// </param>
/// <param name="azw">
///     zw entry 
/// </param>
[DescriptionAttribute ("Initialize from explict values for all 12 entries.")]
public void Init
(
[DescriptionAttribute ("xx entry")]
double axx,
[DescriptionAttribute ("xy entry")]
double axy,
[DescriptionAttribute ("xz entry")]
double axz,
[DescriptionAttribute ("xw entry")]
double axw,
[DescriptionAttribute ("yx entry")]
double ayx,
[DescriptionAttribute ("yy entry")]
double ayy,
[DescriptionAttribute ("yz entry")]
double ayz,
[DescriptionAttribute ("yw entry")]
double ayw,
[DescriptionAttribute ("zx entry")]
double azx,
[DescriptionAttribute ("zy entry")]
double azy,
[DescriptionAttribute ("zz entry")]
double azz,
[DescriptionAttribute ("zw entry")]
double azw
)
                {
                // Row-major order with the translation fourth in each row, matching the
                // 12-argument constructor.
                coffxx    = axx;
                coffxy    = axy;
                coffxz    = axz;
                coffxw   = axw;
                coffyx    = ayx;
                coffyy    = ayy;
                coffyz    = ayz;
                coffyw   = ayw;
                coffzx    = azx;
                coffzy    = azy;
                coffzz    = azz;
                coffzw   = azw;
                }
/// <summary>
///     Initialize with explicit values for all 9 matrix entries, 
///         in row-major order.
/// </summary>
/// <param name="axx">
///     xx entry 
/// </param>
/// <param name="axy">
///     xy entry 
/// </param>
/// <param name="axz">
///     xz entry 
/// </param>
/// <param name="ayx">
///     yx entry 
/// </param>
/// <param name="ayy">
///     yy entry 
/// </param>
/// <param name="ayz">
///     yz entry 
/// </param>
/// <param name="azx">
///     zx entry 
/// </param>
/// <param name="azy">
///     zy entry 
/// </param>
/// <param name="azz">
///     zz entry 
/// </param>
[DescriptionAttribute ("Initialize with explicit values for all 9 matrix entries, in row-major order.")]
public void Init
(
[DescriptionAttribute ("xx entry")]
double axx,
[DescriptionAttribute ("xy entry")]
double axy,
[DescriptionAttribute ("xz entry")]
double axz,
[DescriptionAttribute ("yx entry")]
double ayx,
[DescriptionAttribute ("yy entry")]
double ayy,
[DescriptionAttribute ("yz entry")]
double ayz,
[DescriptionAttribute ("zx entry")]
double azx,
[DescriptionAttribute ("zy entry")]
double azy,
[DescriptionAttribute ("zz entry")]
double azz
)
                {
                // Row-major order, and the translation is cleared.
                coffxx    = axx;
                coffxy    = axy;
                coffxz    = axz;
                coffyx    = ayx;
                coffyy    = ayy;
                coffyz    = ayz;
                coffzx    = azx;
                coffzy    = azy;
                coffzz    = azz;
                coffxw   = 0.0;
                coffyw   = 0.0;
                coffzw   = 0.0;
                }
/// <summary>
///     Get all entries.
/// </summary>
/// <param name="axx">
///     xx entry 
/// </param>
/// <param name="axy">
///     xy entry 
/// </param>
/// <param name="axz">
///     xy entry 
/// </param>
/// <param name="axw">
///     xw entry 
/// </param>
/// <param name="ayx">
///     yx entry 
/// </param>
/// <param name="ayy">
///     yy entry 
/// </param>
/// <param name="ayz">
///     yz entry 
/// </param>
/// <param name="ayw">
///     yw entry 
/// </param>
/// <param name="azx">
///     zx entry 
/// </param>
/// <param name="azy">
///     zy entry 
/// </param>
/// <param name="azz">
///     zz entry 
/// </param>
/// <param name="azw">
///     zw entry 
/// </param>
[DescriptionAttribute ("Get all entries.")]
public void Get
(
[DescriptionAttribute ("xx entry")]
out double axx,
[DescriptionAttribute ("xy entry")]
out double axy,
[DescriptionAttribute ("xy entry")]
out double axz,
[DescriptionAttribute ("xw entry")]
out double axw,
[DescriptionAttribute ("yx entry")]
out double ayx,
[DescriptionAttribute ("yy entry")]
out double ayy,
[DescriptionAttribute ("yz entry")]
out double ayz,
[DescriptionAttribute ("yw entry")]
out double ayw,
[DescriptionAttribute ("zx entry")]
out double azx,
[DescriptionAttribute ("zy entry")]
out double azy,
[DescriptionAttribute ("zz entry")]
out double azz,
[DescriptionAttribute ("zw entry")]
out double azw
)
                {
                // Every entry is written, as the out parameters require.
                axx = coffxx;
                axy = coffxy;
                axz = coffxz;
                ayx = coffyx;
                ayy = coffyy;
                ayz = coffyz;
                azx = coffzx;
                azy = coffzy;
                azz = coffzz;
                axw = coffxw;
                ayw = coffyw;
                azw = coffzw;
                }


/// <summary>
///     Initialize a transform and its inverse from explicit xy entries. 
/// </summary>
/// <param name="localToWorld">
///     Transform
/// </param>
/// <param name="worldToLocal">
///     inverse transform
/// </param>
/// <param name="condition">
///     condition number. 0 for singular matrix, 1 for orthogonal.
/// </param>
/// <param name="axx">x "column vector" of the 2x2 sub-matrix.  This is
///     the first "column" of the 3x3 transform because the row and column 
///     index of the zeroeth entry are both 0.
/// </param>
/// <param name="axy">y "column vector" of the 2x2 submatrix.  
/// </param>
/// <param name="axw">x entry in translation.</param>
/// <param name="ayx">x "row vectgor" of the submatrix.  
/// </param>
/// <param name="ayy">y "row vector" of the submatrix.  
/// </param>
/// <param name="ayw">
///     y entry in translation.
/// </param>
[DescriptionAttribute ("Initialize a transform and its inverse from explicit xy entries.")]
[return: MarshalAs (UnmanagedType.U1)]
public static bool InitXYWithInverse
(
[DescriptionAttribute ("Transform")]
out DTransform3d localToWorld,
[DescriptionAttribute ("inverse transform")]
out DTransform3d worldToLocal,
[DescriptionAttribute ("condition number. 0 for singular matrix, 1 for orthogonal.")]
out double condition,
[DescriptionAttribute ("xx entry")]
double axx,
[DescriptionAttribute ("xy entry")]
double axy,
[DescriptionAttribute ("xw entry")]
double axw,
[DescriptionAttribute ("yx entry")]
double ayx,
[DescriptionAttribute ("yy entry")]
double ayy,
[DescriptionAttribute ("yw entry")]
double ayw
)
            {
            double factor;
            double determinant, magnitude;
            determinant  = axx * ayy - axy * ayx;
            magnitude = axx * axx + axy*axy + ayx*ayx + ayy * ayy;

            // Both outputs are given a value before any branch, which out parameters require on
            // every path.
            localToWorld = Identity;
            worldToLocal = Identity;
            localToWorld.Init
                (
                axx, axy, 0.0,   axw,
                ayx, ayy, 0.0,   ayw,
                0.0, 0.0, 1.0,   0.0
                );

            // The singular test is relative to the summed squares of the four entries, so
            // uniformly scaling the input never changes the outcome. A zero determinant with all
            // entries zero is also caught here, because 0 <= 0.
            if (Math.Abs (determinant) <= Geometry.TightRelTol * magnitude)
                {
                // The condition is the absolute determinant over half the summed squares. It is 1
                // for a 2x2 rotation and 0 when every entry is zero. The explicit check for zero
                // magnitude avoids the 0/0 division that all-zero input would otherwise produce.
                condition = magnitude == 0.0 ? 0.0 : Math.Abs (determinant / magnitude * 2.0);
                // Even on failure the caller gets a usable inverse for the translation part. This
                // one has an identity matrix and simply undoes the given xy shift.
                worldToLocal.Init
                            (
                                       1.0,  0.0,  0.0,  -axw,
                                       0.0,  1.0,  0.0,  -ayw,
                                       0.0,  0.0,  1.0,  0.0
                            );
                return false;
                }

            // From here on the determinant is known to be nonzero, so the reciprocal is finite.
            factor = 1.0 / determinant;
            // Example: axx=2, ayy=1, and the off-diagonals 0. The determinant is 2, the magnitude
            // is 5, and the condition is 2/5*2 = 0.8.
            condition = Math.Abs (determinant / magnitude) * 2.0;
            // The four entries are scaled by 1/det in place. The inverse below is then the
            // adjugate of these scaled values, which is the true inverse of the original 2x2
            // block.
            axx  *= factor;
            axy  *= factor;
            ayx  *= factor;
            ayy  *= factor;
            // The inverse translation is -inverse(M)*t, written out with the already scaled
            // entries. The third row and column stay as identity because the z axis is passed
            // through unchanged.
            worldToLocal.Init
            (
                       ayy,               -axy,     0.0,   axy * ayw  -  axw * ayy,
            -ayx,                 axx         , 0.0,  axw * ayx  -  axx * ayw,
            0.0,                 0.0,      1.0,  0.0);
            return true;
            }

/// <summary>
///     Initialize a transform and inverse, given origin and x and y axes 
///     of a planar coordinate system, adding world z as the third axis direction.
///     Returns false if the system is singular.
/// </summary>
/// <param name="localToWorld">
///     Local to world transform.The given xvector
///         and yvector appear as matrix columns, and the origin as the translation part.
/// </param>
/// <param name="worldToLocal">
///     Inverse transform
/// </param>
/// <param name="condition">
///     Condition number. 0 is singular, 1 is perfect orthogonal.
/// </param>
/// <param name="origin">
///     Origin of local frame
/// </param>
/// <param name="xDir">
///     x axis of local frame.
/// </param>
/// <param name="yDir">
///     y axis of local frame.
/// </param>
[DescriptionAttribute ("Initialize a transform and inverse, given origin and x and y axes " +
"    of a planar coordinate system, adding world z as the third axis direction.  " +
" Returns false if the system is singular.")]
[return: MarshalAs (UnmanagedType.U1)]
public static bool InitZProjectionWithInverse
(
[DescriptionAttribute ("Local to world transform." +
"The given xvector and yvector appear as matrix columns, and the origin as the translation part.")]
out DTransform3d localToWorld,
[DescriptionAttribute ("Inverse transform")]
out DTransform3d worldToLocal,
[DescriptionAttribute ("Condition number. 0 is singular, 1 is perfect orthogonal.")]
out double condition,
[DescriptionAttribute ("Origin of local frame")]
ref DPoint3d origin,
[DescriptionAttribute ("x axis of local frame.")]
ref DVector3d xDir,
[DescriptionAttribute ("y axis of local frame.")]
ref DVector3d yDir
)
            {
            double factor;
            double determinant, magnitude;
            // Only the xy parts of the two axes set invertibility. This holds because the third
            // column is world z, so the frame is singular exactly when the xy projections are
            // parallel.
            determinant = xDir.x * yDir.y - xDir.y * yDir.x;
            magnitude = xDir.y*xDir.y + xDir.x * xDir.x
                        + yDir.y * yDir.y + yDir.x * yDir.x;

            // Both outputs are given a value up front so that every return path leaves them
            // assigned, as out parameters require.
            localToWorld = Identity;

            worldToLocal = Identity;

                    {
                    // The z column is always the world unit z vector, whatever z components xDir
                    // and yDir carry.
                    DVector3d zDir = DVector3d.UnitZ;
                    localToWorld.InitOriginAndColumnVectors
                                (
                                ref origin,
                                ref xDir,
                                ref yDir,
                                ref zDir
                                );
                    }

            // The tolerance is relative to the summed squares of the xy components, as in
            // InitXYWithInverse.
            if (Math.Abs (determinant) <= Geometry.TightRelTol * magnitude)
                {
                condition = magnitude == 0.0 ? 0.0 :
                            Math.Abs (determinant/magnitude * 2.0);
                // The fallback inverse undoes only the origin shift and keeps an identity matrix
                // part.
                worldToLocal.Init
                            (
                      1.0,  0.0,  0.0,    -origin.x,
                      0.0,  1.0,  0.0,    -origin.y,
                      0.0,  0.0,  1.0,    -origin.z
                    );
                return false;
                }

            factor = 1.0 / determinant;
            condition = Math.Abs (determinant / magnitude) * 2.0;
            // The xy block of the inverse is the 2x2 inverse of the xy projections of the two
            // axes.
            double ayx = -xDir.y * factor;
            double ayy = xDir.x * factor;
            double axx = yDir.y * factor;
            double axy = -yDir.x * factor;
            
            // The z row of the inverse removes the z that x and y carry from the z components of
            // xDir and yDir. Without it, points in the local plane would map back with a nonzero
            // local z.
            double axz = -(yDir.z * ayx  +  xDir.z * axx);
            double ayz = -(yDir.z * ayy  +  xDir.z * axy);            
            // Each translation entry is minus the inverse matrix row times the origin. The z row
            // also subtracts origin.z, because its z-column entry is 1.
            worldToLocal.Init
                (
                axx,                    axy,                  0.0,              -(origin.y * axy  +  origin.x * axx),
                ayx,                    ayy,                   0.0,             -(origin.y * ayy  +  origin.x * ayx),
                axz,                    ayz,                   1.0,             -(origin.y * ayz  +  origin.x * axz   +  origin.z)
                );
            return true;
            }
/// <summary>    
///     Copy vectors into rows.Translation (origin) part is set to zero.
/// </summary>
/// <param name="XRow">
///     x vector
/// </param>
/// <param name="YRow">
///     y vector
/// </param>
/// <param name="ZRow">
///     z vector
/// </param>
[DescriptionAttribute ("Copy vectors into rows.Translation (origin) part is set to zero.")]
public void InitRows
(
[DescriptionAttribute ("x vector")]
ref DVector3d XRow,
[DescriptionAttribute ("y vector")]
ref DVector3d YRow,
[DescriptionAttribute ("z vector")]
ref DVector3d ZRow
)
            {
            // The vectors become rows, which is the transpose of the InitColumns layout.
            coffxx    = XRow.x;
            coffxy    = XRow.y;
            coffxz    = XRow.z;
            coffyx    = YRow.x;
            coffyy    = YRow.y;
            coffyz    = YRow.z;
            coffzx    = ZRow.x;
            coffzy    = ZRow.y;
            coffzz    = ZRow.z;
            coffxw   = 0.0;
            coffyw   = 0.0;
            coffzw   = 0.0;
            }
/// <summary>    
///     Copy vectors into columns.Translation (origin) part is set to zero.
/// </summary>
/// <param name="XColumn">
///     x vector
/// </param>
/// <param name="YColumn">
///     y vector
/// </param>
/// <param name="ZColumn">
///     z vector
/// </param>
[DescriptionAttribute ("Copy vectors into columns.Translation (origin) part is set to zero.")]
public void InitColumns
(
[DescriptionAttribute ("x vector")]
ref DVector3d XColumn,
[DescriptionAttribute ("y vector")]
ref DVector3d YColumn,
[DescriptionAttribute ("z vector")]
ref DVector3d ZColumn
)
            {
            // The vectors become columns, so applying the transform to (1,0,0) returns XColumn.
            coffxx   = XColumn.x;
            coffyx   = XColumn.y;
            coffzx   = XColumn.z;
            coffxy   = YColumn.x;
            coffyy   = YColumn.y;
            coffzy   = YColumn.z;
            coffxz   = ZColumn.x;
            coffyz   = ZColumn.y;
            coffzz   = ZColumn.z;
            coffxw   = 0.0;
            coffyw   = 0.0;
            coffzw   = 0.0;
            }

/// <summary>    
///     Initialize a matrix representing rotation around a principal axis 
///     (identified by index 0,1, or 2).The translation part of the transform 
///         is set to zero.
/// </summary>
/// <param name="AxisIndex">
///     AxisIndex:
/// </param>
/// <param name="angle">
///     Angle to rotate
/// </param>
[DescriptionAttribute ("Initialize a matrix representing rotation around a principal axis (identified by index 0,1, or 2)."+
"The translation part of the transform is set to zero.")]
public void InitRotation
(
[DescriptionAttribute ("AxisIndex:")]
int AxisIndex,
[DescriptionAttribute ("Angle to rotate")]
Angle angle
)
            {
            double a,c;
            double radians = angle.Radians;
            c         = Math.Cos(radians);
            a         = Math.Sin(radians);
            // The identity is set first so that the axis being rotated about keeps its 1 on the
            // diagonal, and the other off-diagonal entries are 0.
            InitIdentity ();

            // Any integer axis index is reduced into 0..2, so for example 3 means x and -1 means
            // z.
            AxisIndex = Geometry.Cyclic3dAxis (AxisIndex);
            if (AxisIndex == 2)
                {
                coffyy = c;
                coffxx = c;
                coffxy = -a;
                coffyx = a;
                }
            else if (AxisIndex == 0)
                {
                coffzz = c;
                coffyy = c;
                coffyz = -a;
                coffzy = a;
                }
            else
                {
                // For the y axis the sine signs are placed as xz=+s and zx=-s. This keeps the
                // rotation right-handed, so z turns toward x.
                coffxx = c;
                coffzz = c;
                coffzx = -a;
                coffxz = a;
                }

            coffxw   = 0.0;
            coffyw   = 0.0;
            coffzw   = 0.0;
            }

/// <summary>    
///     Initialize a matrix representing rotation around a vector.The translation part of the transform 
///     is set to zero.
/// </summary>
/// <param name="Axis">
///     Axis of rotation
/// </param>
/// <param name="angle">
///     Angle to rotate
/// </param>
[DescriptionAttribute ("Initialize a matrix representing rotation around a vector." +
"The translation part of the transform is set to zero.")]
public void InitRotation
(
[DescriptionAttribute ("Axis of rotation")]
ref DVector3d Axis,
[DescriptionAttribute ("Angle to rotate")]
Angle angle
)
            {
            double col0x,col1x,col2x,col0y,col1y,col2y,col0z,col1z,col2z;
            double c,s,cc;
            double radians = angle.Radians;
            DVector3d unitAxis = Axis;
            // The axis is normalized on a copy, so the caller's vector is not modified. A zero
            // axis gives the identity instead of a rotation.
            double magnitude = unitAxis.NormalizeInPlace();
            if (magnitude== 0.0)
                {
                InitIdentity ();
                return;
                }

            c       = Math.Cos(radians);
            s       = Math.Sin(radians);
            // This is the Rodrigues form: c*I + (1-c)*u*u^T + s*[u]x. The first block fills
            // u*u^T*(1-c). The second adds c on the diagonal and the skew-symmetric s terms off
            // the diagonal.
            cc      = 1.0 - c;
            col0x   = unitAxis.x * unitAxis.x * cc;
            col1x   = unitAxis.y * unitAxis.x * cc;
            col2x   = unitAxis.z * unitAxis.x * cc;
            col0y   = unitAxis.y * unitAxis.x * cc;
            col1y   = unitAxis.y * unitAxis.y * cc;
            col2y   = unitAxis.z * unitAxis.y * cc;
            col0z   = unitAxis.z * unitAxis.x * cc;
            col1z   = unitAxis.z * unitAxis.y * cc;
            col2z   = unitAxis.z * unitAxis.z * cc;


            // The sign pattern gives a right-handed rotation. Example: u=(0,0,1) at 90 degrees
            // gives c=0 and s=1, so xy=-1 and yx=1, and x maps to y.
            col0x  = col0x + c;
            col1x  = col1x - unitAxis.z * s;
            col2x  = unitAxis.y * s + col2x;
            col0y  = unitAxis.z * s + col0y;
            col1y  = col1y + c;
            col2y  = col2y - unitAxis.x * s;
            col0z  = col0z - unitAxis.y * s;
            col1z  = unitAxis.x * s + col1z;
            col2z  = col2z + c;
            coffxx    = col0x;
            coffxy    = col1x;
            coffxz    = col2x;
            coffyx    = col0y;
            coffyy    = col1y;
            coffyz    = col2y;
            coffzx    = col0z;
            coffzy    = col1z;
            coffzz    = col2z;
            coffxw    = 0.0;
            coffyw   = 0.0;
            coffzw   = 0.0;
            }
/// <summary>    
///     Initialize as a directional scale.The translation part of the transform is set to zero.
/// </summary>
/// <param name="Direction">
///     Scaling direction
/// </param>
/// <param name="scale">
///     scale factor.  May be negative to achieve mirroring.
/// </param>
[DescriptionAttribute ("Initialize as a directional scale.The translation part of the transform is set to zero.")]
public void InitDirectionalScale
(
[DescriptionAttribute ("Scaling direction")]
ref DVector3d Direction,
[DescriptionAttribute ("scale factor.  May be negative to achieve mirroring.")]
double scale
)
            {
            double colFactor;
            double magnitude = Direction.MagnitudeSquared;
            InitIdentity ();
            // A zero direction leaves the identity matrix rather than dividing by zero.
            if (magnitude != 0.0)
                {
                // This adds (scale-1) * d*d^T / |d|^2 to the identity, so vectors along d are
                // multiplied by scale and perpendicular vectors are unchanged. Dividing by the
                // squared magnitude means d need not be unit length. Example: d=(2,0,0) with scale
                // 3 gives colFactor 0.5, so xx = 4*0.5 + 1 = 3.
                colFactor = (scale - 1.0) / magnitude;
                coffxx  = Direction.x * Direction.x * colFactor  + coffxx;
                coffxy  = Direction.y * Direction.x * colFactor  + coffxy;
                coffxz  = Direction.z * Direction.x * colFactor  + coffxz;
                coffyx  = Direction.y * Direction.x * colFactor  + coffyx;
                coffyy  = Direction.y * Direction.y * colFactor  + coffyy;
                coffyz  = Direction.z * Direction.y * colFactor  + coffyz;
                coffzx  = Direction.z * Direction.x * colFactor  + coffzx;
                coffzy  = Direction.z * Direction.y * colFactor  + coffzy;
                coffzz  = Direction.z * Direction.z * colFactor  + coffzz;
                }

            coffxw   = 0.0;
            coffyw   = 0.0;
            coffzw   = 0.0;
            }
/// <summary>    
///     Multiply a point, placeing ther result back into the point.
/// </summary>
/// <param name="Point">
///     Point to multiply and replace.
/// </param>
[DescriptionAttribute ("Multiply a point, placeing ther result back into the point.")]
public void MultiplyInPlace
(
[DescriptionAttribute ("Point to multiply and replace.")]
ref DPoint3d Point
)
            {
            // The point is copied first because later rows would otherwise read x and y values
            // that have already been overwritten.
            DPoint3d temp = Point;
            Point.x       =  temp.z * coffxz  +  temp.y * coffxy  +  temp.x * coffxx  + coffxw;
            Point.y       =  temp.z * coffyz  +  temp.y * coffyy  +  temp.x * coffyx  + coffyw;
            Point.z       =  temp.z * coffzz  +  temp.y * coffzy  +  temp.x * coffzx  + coffzw;
            }
/// <summary>    
///     Multiply a vector in place. This uses only the matrix part of a DTransform3d. 
///     The translation part of the DTransform3d is only added by the 
///     corresponding Multiply method with a Point argument.
/// </summary>
/// <param name="Vector">
///     Vector to multiply and replace
/// </param>
[DescriptionAttribute ("Multiply a vector in place. This uses only the matrix part of a DTransform3d. " +
    "    The translation part of the DTransform3d is only added by the " +
    "     corresponding Multiply method with a Point argument.")]
public void MultiplyInPlace
(
[DescriptionAttribute ("Vector to multiply and replace")]
ref DVector3d Vector
)
            {
            // The copy keeps the original components available after Vector.x and Vector.y are
            // overwritten. No translation is added, because vectors are direction-only.
            DVector3d temp = Vector;
            Vector.x       =  temp.z * coffxz  +  temp.y * coffxy  +  temp.x * coffxx;
            Vector.y       =  temp.z * coffyz  +  temp.y * coffyy  +  temp.x * coffyx;
            Vector.z       =  temp.z * coffzz  +  temp.y * coffzy  +  temp.x * coffzx;
            }
/// <summary>    
///     Multiply the transposed matrix times a vector in place. This uses only the matrix part of a DTransform3d. 
///     The translation part of the DTransform3d is only added by the 
///     corresponding Multiply method with a Point argument.
/// </summary>
/// <param name="Vector">
///     Vector to multiply and replace
/// </param>
[DescriptionAttribute ("Multiply the transposed matrix times a vector in place. This uses only the matrix part of a DTransform3d. " +
    "    The translation part of the DTransform3d is only added by the " +
    "     corresponding Multiply method with a Point argument.")]
public void MultiplyTransposeInPlace
(
[DescriptionAttribute ("Vector to multiply and replace")]
ref DVector3d Vector
)
            {
            // The copy is needed for the same overwrite reason. This multiplies by the transpose
            // of the 3x3 part, using columns as rows.
            DVector3d temp = Vector;
            Vector.x  =  temp.z * coffzx  +  temp.y * coffyx  +  temp.x * coffxx;
            Vector.y  =  temp.z * coffzy  +  temp.y * coffyy  +  temp.x * coffxy;
            Vector.z  =  temp.z * coffzz  +  temp.y * coffyz  +  temp.x * coffxz;
            }
/// <summary>    
///     Multiply a point.
/// </summary>
/// <param name="Point">
///     Transformed point
/// </param>
/// <param name="PointIn">
///     Original point
/// </param>
[DescriptionAttribute ("Multiply a point.")]
public void Multiply
(
[DescriptionAttribute ("Transformed point")]
ref DPoint3d Point,
[DescriptionAttribute ("Original point")]
ref DPoint3d PointIn
)
            {
            // This is not alias-safe. If Point and PointIn refer to the same storage, the y and z
            // rows read the already updated x. Use MultiplyInPlace for that case.
            Point.x = PointIn.z*coffxz  +  PointIn.y*coffxy  +  PointIn.x*coffxx  + coffxw;
            Point.y = PointIn.z*coffyz  +  PointIn.y*coffyy  +  PointIn.x*coffyx  + coffyw;
            Point.z = PointIn.z*coffzz  +  PointIn.y*coffzy  +  PointIn.x*coffzx  + coffzw;
            }
/// <summary>    
///     Multiply a vector.This uses only the matrix part of a DTransform3d. 
///     The translation part of the DTransform3d is only added by the 
///     corresponding Multiply method with a Point argument.
/// </summary>
/// <param name="Vector">
///     Transformed vector.
/// </param>
/// <param name="VectorIn">
///     Original vector
/// </param>
[DescriptionAttribute ("Multiply a vector." +
    "This uses only the matrix part of a DTransform3d. " +
    "    The translation part of the DTransform3d is only added by the " +
    "     corresponding Multiply method with a Point argument.")]
public void Multiply
(
[DescriptionAttribute ("Transformed vector.")]
ref DVector3d Vector,
[DescriptionAttribute ("Original vector")]
ref DVector3d VectorIn
)
            {
            // The same aliasing rule applies: if both references are the same vector, the result
            // is wrong. MultiplyInPlace handles that case.
            Vector.x = VectorIn.z*coffxz  +  VectorIn.y*coffxy  +  VectorIn.x*coffxx;
            Vector.y = VectorIn.z*coffyz  +  VectorIn.y*coffyy  +  VectorIn.x*coffyx;
            Vector.z = VectorIn.z*coffzz  +  VectorIn.y*coffzy  +  VectorIn.x*coffzx;
            }
/// <summary>    
///     Multiply the transposed matrix times a vector.This uses only the matrix part of a DTransform3d. 
///     The translation part of the DTransform3d is only added by the 
///     corresponding Multiply method with a Point argument.
/// </summary>
/// <param name="Vector">
///     Transformed vector.
/// </param>
/// <param name="VectorIn">
///     Original vector
/// </param>
[DescriptionAttribute ("Multiply the transposed matrix times a vector." +
    "This uses only the matrix part of a DTransform3d. " +
    "    The translation part of the DTransform3d is only added by the " +
    "     corresponding Multiply method with a Point argument.")]
public void MultiplyTranspose
(
[DescriptionAttribute ("Transformed vector.")]
ref DVector3d Vector,
[DescriptionAttribute ("Original vector")]
ref DVector3d VectorIn
)
            {
            // Passing the same vector for both references has the same aliasing effect.
            Vector.x = VectorIn.z*coffzx  +  VectorIn.y*coffyx  +  VectorIn.x*coffxx;
            Vector.y = VectorIn.z*coffzy  +  VectorIn.y*coffyy  +  VectorIn.x*coffxy;
            Vector.z = VectorIn.z*coffzz  +  VectorIn.y*coffyz  +  VectorIn.x*coffxz;
            }
/// <summary>    
///     Returns the largest absolute value among all the entries.
/// </summary>
[DescriptionAttribute ("Returns the largest absolute value among all the entries.")]
public double MaxAbs
(
)
            {
            // Starting from 0 is safe because every candidate is an absolute value. An all-zero
            // transform returns 0.
            double aMax = 0.0;
            Geometry.UpdateMax (ref aMax, Math.Abs (coffxx));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffxy));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffxz));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffxw));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffyx));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffyy));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffyz));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffyw));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffzx));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffzy));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffzz));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffzw));
            return aMax;
            }
/// <summary>    
///     Returns the sum of squared entries.
/// </summary>
[DescriptionAttribute ("Returns the sum of squared entries.")]
public double SumSquares
(
)
            {
            // This includes the translation entries, so it measures the whole 3x4 array, not just
            // the rotation part.
            return
                coffxx * coffxx + coffxy * coffxy + coffxz * coffxz + coffxw * coffxw +
                coffyx * coffyx + coffyy * coffyy + coffyz * coffyz + coffyw * coffyw +
                coffzx * coffzx + coffzy * coffzy + coffzz * coffzz + coffzw * coffzw;
            }
/// <summary>    
///     Returns the sum of squares of the diagonal entries 
///     of the matrix part.
/// </summary>
[DescriptionAttribute ("Returns the sum of squares of the diagonal entries " +
" of the matrix part.")]
public double SumDiagonalSquares
(
)
            {
            return coffxx*coffxx + coffyy*coffyy + coffzz*coffzz;
            }
/// <summary>    
///     Computes the sum of squares of the off-diagonal entries 
///     of the matrix part.
/// </summary>
[DescriptionAttribute ("Computes the sum of squares of the off-diagonal entries " +
" of the matrix part.")]
public double SumOffDiagonalSquares
(
)
            {
            return
                coffxy*coffxy + coffxz*coffxz +
                coffyx*coffyx                 + coffyz*coffyz +
                coffzx*coffzx + coffzy*coffzy;
            }
/// <summary>    
///     Returns the range of the absolute values of the diagonal entries 
///     of the matrix part.
/// </summary>
/// <param name="aMin">
///     Minumum absolute value.
/// </param>
/// <param name="aMax">
///     Maximum absolute value.
/// </param>
[DescriptionAttribute ("Returns the range of the absolute values of the diagonal entries " +
" of the matrix part.")]
public void DiagonalAbsRange
(
[DescriptionAttribute ("Minumum absolute value.")]
out double aMin,
[DescriptionAttribute ("Maximum absolute value.")]
out double aMax
)
            {
            // Starting from the xx entry means the minimum and maximum are always defined.
            double a = Math.Abs (coffxx);
            aMax = a;
            aMin = a;
            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffyy));
            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffzz));
            }

/// <summary>    
///     Returns the maximum absolute difference of corresponding entries of the 
///     instance and another DTransform3d.
/// </summary>
/// <param name="AA">
///     Reference DTransform3d
/// </param>
[DescriptionAttribute ("Returns the maximum absolute difference of corresponding entries of the " +
    "instance and another DTransform3d.")]
public double MaxAbsDiff
(
[DescriptionAttribute ("Reference DTransform3d")]
ref DTransform3d AA
)
            {

            // Starting from 0 means two identical transforms return exactly 0.
            double aMax = 0.0;
            Geometry.UpdateMax (ref aMax, Math.Abs (coffxx - AA.coffxx));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffxy - AA.coffxy));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffxz - AA.coffxz));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffxw - AA.coffxw));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffyx - AA.coffyx));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffyy - AA.coffyy));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffyz - AA.coffyz));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffyw - AA.coffyw));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffzx - AA.coffzx));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffzy - AA.coffzy));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffzz - AA.coffzz));
            Geometry.UpdateMax (ref aMax, Math.Abs (coffzw - AA.coffzw));
            return aMax;
            }
/// <summary>    
///     Entry by entry exact equality test.
/// </summary>
/// <param name="AA">
///     Reference DTransform3d
/// </param>
[DescriptionAttribute ("Entry by entry exact equality test.")]
[return: MarshalAs (UnmanagedType.U1)]
public bool Equals
(
[DescriptionAttribute ("Reference DTransform3d")]
ref DTransform3d AA
)
            {

            // This uses exact floating-point comparison, with no tolerance. NaN entries make it
            // return false even against themselves, and 0.0 equals -0.0. Use MaxAbsDiff for a
            // tolerant test.
            if (coffxx != AA.coffxx) return false;
            if (coffxy != AA.coffxy) return false;
            if (coffxz != AA.coffxz) return false;
            if (coffxw != AA.coffxw) return false;
            if (coffyx != AA.coffyx) return false;
            if (coffyy != AA.coffyy) return false;
            if (coffyz != AA.coffyz) return false;
            if (coffyw != AA.coffyw) return false;
            if (coffzx != AA.coffzx) return false;
            if (coffzy != AA.coffzy) return false;
            if (coffzz != AA.coffzz) return false;

            if (coffzw != AA.coffzw) return false;

            return true;
            }
/// <summary>    
///     Compute the minimum and maximum signed range of diagonal 
///     entries.
/// </summary>
/// <param name="aMin">
///     Signed minimum on diagonal
/// </param>
/// <param name="aMax">
///     Signed maximum on diagonal
/// </param>
[DescriptionAttribute ("Compute the minimum and maximum signed range of diagonal " +
        "entries.")]
public void DiagonalSignedRange
(
[DescriptionAttribute ("Signed minimum on diagonal")]
out double aMin,
[DescriptionAttribute ("Signed maximum on diagonal")]
out double aMax
)
            {
            // These are signed values, so a mirror with a diagonal of (1,1,-1) gives a minimum of
            // -1 and a maximum of 1.
            double a = coffxx;
            aMax = a;
            aMin = a;
            Geometry.UpdateMinMax (ref aMin, ref aMax, coffyy);
            Geometry.UpdateMinMax (ref aMin, ref aMax, coffzz);
            }

/// <summary>    
///     Compute the minimum and maximum absolute values of off-diagonal entries.
/// </summary>
/// <param name="minValue">
///     Minimum absolute off-diagonal
/// </param>
/// <param name="maxValue">
///     Maximum absolute off-diagonal
/// </param>
[DescriptionAttribute ("Compute the minimum and maximum absolute values of off-diagonal entries.")]
public void OffDiagonalAbsRange
(
[DescriptionAttribute ("Minimum absolute off-diagonal")]
out double minValue,
[DescriptionAttribute ("Maximum absolute off-diagonal")]
out double maxValue)
            {
            // Both the minimum and the maximum start from the xy entry, so the range is never
            // empty. It covers the six off-diagonal matrix entries and also the three translation
            // entries.
            double startValue = Math.Abs (coffxy);
            double aMin = startValue;
            double aMax = startValue;

            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffxy));
            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffxz));

            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffyx));
            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffyz));

            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffzx));
            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffzy));

            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffxw));
            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffyw));
            Geometry.UpdateMinMax (ref aMin, ref aMax, Math.Abs (coffzw));
            minValue = aMin;
            maxValue = aMax;
            }
/// <summary>    
///     Cmopute the minimum and maximum signed range of off-diagonal entries.
/// </summary>
/// <param name="minValue">
///     Signed minimum off diagonal.
/// </param>
/// <param name="maxValue">
///     Signed maximum off diagonal.
/// </param>
[DescriptionAttribute ("Cmopute the minimum and maximum signed range of off-diagonal entries.")]
public void OffDiagonalSignedRange
(
[DescriptionAttribute ("Signed minimum off diagonal.")]
out double minValue,
[DescriptionAttribute ("Signed maximum off diagonal.")]
out double maxValue)
            {
            // Signed version of the same scan. The translation entries are included, so a large
            // shift dominates the maximum.
            double aa = coffxy;
            double aMin = aa;
            double aMax = aa;

            Geometry.UpdateMinMax (ref aMin, ref aMax, coffxy);
            Geometry.UpdateMinMax (ref aMin, ref aMax, coffxz);

            Geometry.UpdateMinMax (ref aMin, ref aMax, coffyx);
            Geometry.UpdateMinMax (ref aMin, ref aMax, coffyz);

            Geometry.UpdateMinMax (ref aMin, ref aMax, coffzx);
            Geometry.UpdateMinMax (ref aMin, ref aMax, coffzy);

            Geometry.UpdateMinMax (ref aMin, ref aMax, coffxw);
            Geometry.UpdateMinMax (ref aMin, ref aMax, coffyw);
            Geometry.UpdateMinMax (ref aMin, ref aMax, coffzw);

            minValue = aMin;
            maxValue = aMax;
            }

/// <summary>    
///     Return translation part as point.
/// </summary>
[DescriptionAttribute ("Return translation part as point.")]
public DPoint3d GetTranslation
(
)
            {
            return new DPoint3d
                        (
                        coffxw,
                        coffyw,
                        coffzw
                        );
            }
/// <summary>    
///     Return translation part as vector.
/// </summary>
[DescriptionAttribute ("Return translation part as vector.")]
public DVector3d GetTranslationAsDVector3d
(
)
            {
            return new DVector3d
                        (
                        coffxw,
                        coffyw,
                        coffzw
                        );
            }
    /// <summary>
    ///     Property read for translation as a point. 
    /// </summary>
    /// <value>
    /// Translation as point
    /// </value>
    public DPoint3d Translation
            {
            [DescriptionAttribute ("Property read for translation as a point.")]
            get
                {
                return new DPoint3d
                            (
                            coffxw,
                            coffyw,
                            coffzw
                            );
                }
            // Only the translation changes, and the matrix part is kept.
            [DescriptionAttribute ("Property write for translation as a point.")]
            [param: DescriptionAttribute ("Translation as point")]
            set
                {
                coffxw = value.x;
                coffyw = value.y;
                coffzw = value.z;
                }
            }
    /// <summary>
    ///     Property read for translation as a vector. 
    /// </summary>
    /// <value>
    /// Translation as vector
    /// </value>
    public DVector3d TranslationAsDVector3d
            {
            [DescriptionAttribute ("Property read for translation as a vector.")]
            get
                {
                return new DVector3d
                            (
                            coffxw,
                            coffyw,
                            coffzw
                            );
                }
            // Only the translation changes, and the matrix part is kept.
            [DescriptionAttribute ("Property write for translation as a vector.")]
            [param: DescriptionAttribute ("Translation as vector")]
            set
                {
                coffxw = value.x;
                coffyw = value.y;
                coffzw = value.z;
                }
            }
    /// <summary>
    ///     Property read for matrix part. 
    /// </summary>
    /// <value>
    /// Matrix part
    /// </value>
    public DMatrix3d Matrix
            {
            [DescriptionAttribute ("Property read for matrix part.")]
            get
                {
                return new DMatrix3d
                            (
                            coffxx,
                            coffxy,
                            coffxz,

                            coffyx,
                            coffyy,
                            coffyz,

                            coffzx,
                            coffzy,
                            coffzz
                            );
                }
            // Only the nine matrix entries are replaced, and the translation is kept.
            [DescriptionAttribute ("Property write for matrix part.")]
            [param: DescriptionAttribute ("Matrix part")]
            set
                {
                coffxx   = value.coffxx;
                coffxy   = value.coffxy;
                coffxz   = value.coffxz;
                coffyx   = value.coffyx;
                coffyy   = value.coffyy;
                coffyz   = value.coffyz;
                coffzx   = value.coffzx;
                coffzy   = value.coffzy;
                coffzz   = value.coffzz;
                }
            }
/// <summary>    
///     Copy matrix and point directly into the instance.
/// </summary>
/// <param name="Matrix">
///     Matrix part
/// </param>
/// <param name="Vector">
///     Vector Part
/// </param>
[DescriptionAttribute ("Copy matrix and point directly into the instance.")]
public void InitMatrixAndTranslation
(
[DescriptionAttribute ("Matrix part")]
ref DMatrix3d Matrix,
[DescriptionAttribute ("Vector Part")]
ref DVector3d Vector
)
            {
            coffxx = Matrix.coffxx;
            coffxy = Matrix.coffxy;
            coffxz = Matrix.coffxz;
            coffyx = Matrix.coffyx;
            coffyy = Matrix.coffyy;
            coffyz = Matrix.coffyz;
            coffzx = Matrix.coffzx;
            coffzy = Matrix.coffzy;
            coffzz = Matrix.coffzz;
            coffxw = Vector.x;
            coffyw = Vector.y;
            coffzw = Vector.z;
            }
/// <summary>    
///     Copy matrix and point directly into the instance.
/// </summary>
/// <param name="Matrix">
///     Matrix part
/// </param>
/// <param name="Point">
///     Translation part
/// </param>
[DescriptionAttribute ("Copy matrix and point directly into the instance.")]
public void InitMatrixAndTranslation
(
[DescriptionAttribute ("Matrix part")]
ref DMatrix3d Matrix,
[DescriptionAttribute ("Translation part")]
ref DPoint3d Point
)
            {
            coffxx     = Matrix.coffxx;
            coffxy     = Matrix.coffxy;
            coffxz     = Matrix.coffxz;
            coffyx     = Matrix.coffyx;
            coffyy     = Matrix.coffyy;
            coffyz     = Matrix.coffyz;
            coffzx     = Matrix.coffzx;
            coffzy     = Matrix.coffzy;
            coffzz     = Matrix.coffzz;
            coffxw    = Point.x;
            coffyw    = Point.y;
            coffzw    = Point.z;
            }
/// <summary>    
///     Copy origin to translation part of the instance, 
///     columns to matrix part
/// </summary>
/// <param name="Origin">
///     Copied to translation part of instance.
/// </param>
/// <param name="xVector">
///     Copied to x column of matrix part.
/// </param>
/// <param name="yVector">
///     Copied to y column of matrix part.
/// </param>
/// <param name="zVector">
///     Copied to z column of matrix part.
/// </param>
[DescriptionAttribute ("Copy origin to translation part of the instance, " +
    "columns to matrix part")]
public void InitOriginAndColumnVectors
(
[DescriptionAttribute ("Copied to translation part of instance.")]
ref DPoint3d Origin,
[DescriptionAttribute ("Copied to x column of matrix part.")]
ref DVector3d xVector,
[DescriptionAttribute ("Copied to y column of matrix part.")]
ref DVector3d yVector,
[DescriptionAttribute ("Copied to z column of matrix part.")]
ref DVector3d zVector
)
            {
            // The vectors become columns, so xVector is where the local x unit maps, and Origin is
            // where the local zero point maps.
            coffxx    = xVector.x;
            coffxy    = yVector.x;
            coffxz    = zVector.x;
            coffyx    = xVector.y;
            coffyy    = yVector.y;
            coffyz    = zVector.y;
            coffzx    = xVector.z;
            coffzy    = yVector.z;
            coffzz    = zVector.z;
            coffxw   = Origin.x;
            coffyw   = Origin.y;
            coffzw   = Origin.z;
            }

/// <summary>    
///   Initialize an orthogonal local to world coordinate system (i.e. rotated frame)
 /// <ul> <li>origin is at given point.</li> 
 ///  <li>Column 0 is in the direction of XVector.</li>
 /// <li>Column 1 perpendicular to XVector and in the same plane as YVector,
 ///  with Column 1 and YVector to the same side of XVector. </li>
 /// <li>Column Z is perpendicular to both</li>
 /// <ul>
 /// <li>Column 0 is in the direction of XVector.</li> 
 ///  <li>Column 1 perpendicular to XVector and in the same plane as YVector,
 ///  with Column 1 and YVector to the same side of XVector. </li>
 /// <li>Column Z is perpendicular to both</li>
 /// </ul>
/// </summary>
/// <param name="Origin">
///     Origin of orthgonal frame.
/// </param>
/// <param name="XVector">
///     Target of x axis
/// </param>
/// <param name="YVector">
///     Point on positive y part of xy plane.
/// </param>
/// <param name="LocalToWorld">
///     Transform from local frame to world
/// </param>
/// <param name="WorldToLocal">
///     Transform from world to local frame
/// </param>
[DescriptionAttribute (  "  Initialize an orthogonal local to world coordinate system (i.e. rotated frame)" +
    "     <ul>" +
        "         <li>origin is at given point.</li>" +
        "         <li>Column 0 is in the direction of XVector.</li>" +
        "         <li>Column 1 perpendicular to XVector and in the same plane as YVector," +
        "             with Column 1 and YVector to the same side of XVector. </li>" +
        "         <li>Column Z is perpendicular to both</li>" +
        "     <ul>" +
        "         <li>Column 0 is in the direction of XVector.</li>" +
        "         <li>Column 1 perpendicular to XVector and in the same plane as YVector," +
        "             with Column 1 and YVector to the same side of XVector. </li>" +
        "         <li>Column Z is perpendicular to both</li>" +
        "     </ul>")]
[return: MarshalAs (UnmanagedType.U1)]
public static bool OrthogonalFrameFromOriginAndXYVectors
(
[DescriptionAttribute ("Origin of orthgonal frame.")]
ref DPoint3d Origin,
[DescriptionAttribute ("Target of x axis")]
ref DVector3d XVector,
[DescriptionAttribute ("Point on positive y part of xy plane.")]
ref DVector3d YVector,
[DescriptionAttribute ("Transform from local frame to world")]
out DTransform3d LocalToWorld,
[DescriptionAttribute ("Transform from world to local frame")]
out DTransform3d WorldToLocal
)
            {

            
            DMatrix3d matrix = new DMatrix3d();
            DMatrix3d inverseMatrix;
            // If the frame cannot be built, for example because XVector is zero or parallel to
            // YVector, both outputs are set to the identity and false is returned.
            if (matrix.InitOrthogonalFrameFromXYVectors (ref XVector, ref YVector))
                {
                LocalToWorld = new DTransform3d ();
                LocalToWorld.InitMatrixAndTranslation (ref matrix, ref Origin);
                inverseMatrix = new DMatrix3d ();
                // Because the frame matrix is orthogonal, its transpose is its inverse, so no
                // determinant or division is needed.
                inverseMatrix.TransposeOf (ref matrix);
                DVector3d vector = new DVector3d();
                // The inverse translation is -R^T * origin, which maps the origin back to the
                // local zero point.
                vector.ProductOf (ref inverseMatrix, -Origin.x, -Origin.y, -Origin.z);
                WorldToLocal = new DTransform3d ();
                WorldToLocal.InitMatrixAndTranslation (ref inverseMatrix, ref vector);
                return true;
                }
            else
                {
                WorldToLocal = Identity;
                // The same identity value is copied into both outputs.
                LocalToWorld = WorldToLocal;
                return false;
                }
            }
/// <summary>    
///     Setup inverse under assumption that the matrix part is orthogonal.
/// </summary>
/// <param name="Transform">
///     Caller promises that this has orthogonal matrix part
/// </param>
[DescriptionAttribute ("Setup inverse under assumption that the matrix part is orthogonal.")]
public void PseudoInverseOf
(
[DescriptionAttribute ("Caller promises that this has orthogonal matrix part")]
ref DTransform3d Transform
)
            {
            // Only the transpose is used, so the result is a true inverse only when the caller's
            // matrix part is orthogonal. No check is made. For a non-orthogonal matrix the result
            // is just the transpose with a matching translation.
            DMatrix3d matrix = new DMatrix3d( Transform );
            DMatrix3d inverseMatrix = DMatrix3d.Identity;
            DVector3d translation, vector = DVector3d.Zero;
            inverseMatrix.TransposeOf (ref matrix);
            translation = Transform.GetTranslationAsDVector3d ();
            vector.ProductOf (ref inverseMatrix, -translation.x, -translation.y, -translation.z);
            InitMatrixAndTranslation (ref inverseMatrix, ref vector);
            }
/// <summary>    
///     Initialize from origin and target points each 3 column vectors.
/// </summary>
/// <param name="Origin">
///     Origin
/// </param>
/// <param name="xTarget">
///     X axis target point.
/// </param>
/// <param name="yTarget">
///     Y axis target point.
/// </param>
/// <param name="zTarget">
///     Z axis target point.
/// </param>
[DescriptionAttribute ("Initialize from origin and target points each 3 column vectors.")]
public void InitOriginAndColumnTargets
(
[DescriptionAttribute ("Origin")]
ref DPoint3d Origin,
[DescriptionAttribute ("X axis target point.")]
ref DPoint3d xTarget,
[DescriptionAttribute ("Y axis target point.")]
ref DPoint3d yTarget,
[DescriptionAttribute ("Z axis target point.")]
ref DPoint3d zTarget
)
            {

            // Each target minus the origin becomes a column. The target points are therefore the
            // images of the local unit points (1,0,0), (0,1,0) and (0,0,1).
            coffxx  = xTarget.x - Origin.x;
            coffxy  = yTarget.x - Origin.x;
            coffxz  = zTarget.x - Origin.x;
            coffyx  = xTarget.y - Origin.y;
            coffyy  = yTarget.y - Origin.y;
            coffyz  = zTarget.y - Origin.y;
            coffzx  = xTarget.z - Origin.z;
            coffzy  = yTarget.z - Origin.z;
            coffzz  = zTarget.z - Origin.z;
            coffxw = Origin.x;
            coffyw = Origin.y;
            coffzw = Origin.z;

            }
/// <summary>    
///     Copy to parameter matrix into instance, set instance translation to
///     zero.
/// </summary>
/// <param name="Matrix">
///     Matrix part.
/// </param>
[DescriptionAttribute ("Copy to parameter matrix into instance, set instance translation to " +
    "zero.")]
public void InitMatrix
(
[DescriptionAttribute ("Matrix part.")]
ref DMatrix3d Matrix
)
            {
            coffxx = Matrix.coffxx;
            coffxy = Matrix.coffxy;
            coffxz = Matrix.coffxz;
            coffyx = Matrix.coffyx;
            coffyy = Matrix.coffyy;
            coffyz = Matrix.coffyz;
            coffzx = Matrix.coffzx;
            coffzy = Matrix.coffzy;
            coffzz = Matrix.coffzz;
            coffxw = 0.0;
            coffyw = 0.0;
            coffzw = 0.0;
            }
/// <summary>    
///     Initialize with identity matrix part, translation from input vector
/// </summary>
/// <param name="Vector">
///     Vector for translation.
/// </param>
[DescriptionAttribute ("Initialize with identity matrix part, translation from input vector")]
public void InitTranslation
(
[DescriptionAttribute ("Vector for translation.")]
ref DVector3d Vector
)
            {
            // The matrix part is reset to identity before the translation is written, so any
            // earlier rotation is discarded.
            InitIdentity ();
            coffxw = Vector.x;
            coffyw = Vector.y;
            coffzw = Vector.z;
            }

/// <summary>    
///     Initialize with identity matrix part, translation from input point
/// </summary>
/// <param name="Point">
///     Point for translation
/// </param>
[DescriptionAttribute ("Initialize with identity matrix part, translation from input point")]
public void InitTranslation
(
[DescriptionAttribute ("Point for translation")]
ref DPoint3d Point
)
            {
            // The matrix part is reset to identity first, as in the vector overload.
            InitIdentity ();
            coffxw = Point.x;
            coffyw = Point.y;
            coffzw = Point.z;
            }
/// <summary>    
///     Set this instance as a rotation around a line.
/// </summary>
/// <param name="PointOnLine">
///     Any point on the line.
/// </param>
/// <param name="Axis">
///     Rotation axis
/// </param>
/// <param name="angle">
///     Rotation angle
/// </param>
[DescriptionAttribute ("Set this instance as a rotation around a line.")]
public void InitRotationAroundLine
(
[DescriptionAttribute ("Any point on the line.")]
ref DPoint3d PointOnLine,
[DescriptionAttribute ("Rotation axis")]
ref DVector3d Axis,
[DescriptionAttribute ("Rotation angle")]
Angle angle
)
            {
            DMatrix3d rotation = DMatrix3d.Identity;
            // The rotation is about a line through the origin. The fixed point then moves it onto
            // the line through PointOnLine.
            rotation.InitRotation (ref Axis, angle);
            InitMatrixAndFixedPoint (ref rotation, ref PointOnLine);
            }
/// <summary>    
///     Set this instance as a directional scale perpendicular to a plane.
/// </summary>
/// <param name="PointOnPlane">
///     Any point on the plane.
/// </param>
/// <param name="Vector">
///     Vector in direction of the scale.
/// </param>
/// <param name="scale">
///     Scale factor.
/// </param>
[DescriptionAttribute ("Set this instance as a directional scale perpendicular to a plane.")]
public void InitFixedPointAndDirectionalScale
(
[DescriptionAttribute ("Any point on the plane.")]
ref DPoint3d PointOnPlane,
[DescriptionAttribute ("Vector in direction of the scale.")]
ref DVector3d Vector,
[DescriptionAttribute ("Scale factor.")]
double scale
)
                {
                DMatrix3d directionalScale = DMatrix3d.Identity;
                // The scale acts along Vector about the plane through PointOnPlane, and points on
                // that plane stay fixed.
                directionalScale.InitDirectionalScale (ref Vector, scale);
                InitMatrixAndFixedPoint (ref directionalScale, ref PointOnPlane);
                }
/// <summary>    
///     Set a mirrior transformation defined by two points.
/// </summary>
/// <param name="Point0">
///     First mirrored point.
/// </param>
/// <param name="Point1">
///     Second mirrored point.
/// </param>
[DescriptionAttribute ("Set a mirrior transformation defined by two points.")]
public void InitMirrorPointToPoint
(
[DescriptionAttribute ("First mirrored point.")]
ref DPoint3d Point0,
[DescriptionAttribute ("Second mirrored point.")]
ref DPoint3d Point1
)
            {
            DMatrix3d mirror = DMatrix3d.Identity;
            DPoint3d center = DPoint3d.Zero;
            // The mirror plane passes through the midpoint of the two points and is perpendicular
            // to the segment joining them. Example: points (0,0,0) and (2,0,0) give the center
            // (1,0,0), and x maps to 2 - x.
            center.Interpolate (ref Point0, 0.5, ref Point1);
            DVector3d vector = new DVector3d( ref center, ref Point1 );
            // A directional scale of -1 along the segment direction reflects across the plane
            // through the origin. The fixed point then moves that plane to the midpoint. If both
            // points coincide, the direction is zero, and what happens then depends on
            // DMatrix3d.InitDirectionalScale.
            mirror.InitDirectionalScale (ref vector, -1.0);
            InitMatrixAndFixedPoint (ref mirror, ref center);
            }
/// <summary>    
///     Set the transformation as a uniform scale around a fixed point.
/// </summary>
/// <param name="FixedPoint">
///     Fixed point of scaling.
/// </param>
/// <param name="scale">
///     Scale factor.
/// </param>
[DescriptionAttribute ("Set the transformation as a uniform scale around a fixed point.")]
public void InitFixedPointAndUniformScale
(
[DescriptionAttribute ("Fixed point of scaling.")]
ref DPoint3d FixedPoint,
[DescriptionAttribute ("Scale factor.")]
double scale
)
            {
            DMatrix3d matrix = DMatrix3d.Identity;
            // With scale 1 the result is the identity. With scale 0 every point collapses to
            // FixedPoint.
            matrix.InitScale (scale);
            InitMatrixAndFixedPoint (ref matrix, ref FixedPoint);
            }
/// <summary>    
///     Set the matrix part of the instance transformation to the given matrix. 
///         Compute a translation part so that the given point is held fixed.
/// </summary>
/// <param name="Matrix">
///     Matrix part of transformation.
/// </param>
/// <param name="Point">
///     Fixed point of transformation.
/// </param>
[DescriptionAttribute ("Set the matrix part of the instance transformation to the given matrix. " +
  "  Compute a translation part so that the given point is held fixed.")]
public void InitMatrixAndFixedPoint
(
[DescriptionAttribute ("Matrix part of transformation.")]
ref DMatrix3d Matrix,
[DescriptionAttribute ("Fixed point of transformation.")]
ref DPoint3d Point
)
            {
            coffxx     = Matrix.coffxx;
            coffxy     = Matrix.coffxy;
            coffxz     = Matrix.coffxz;
            coffyx     = Matrix.coffyx;
            coffyy     = Matrix.coffyy;
            coffyz     = Matrix.coffyz;
            coffzx     = Matrix.coffzx;
            coffzy     = Matrix.coffzy;
            coffzz     = Matrix.coffzz;
            // The fixed point is applied after all nine matrix entries are copied, because
            // SetFixedPoint reads the new matrix part.
            SetFixedPoint (ref Point);
            }
/// <summary>    
///     Leaving the matrix part of the transform unchanged, 
///         set the translation part of the instance so that the effect is to apply the matrix 
///         part around the specified fixed point.
/// </summary>
/// <param name="Point">
///     Fixed point
/// </param>
[DescriptionAttribute ("Leaving the matrix part of the transform unchanged, " +
"   set the translation part of the instance so that the effect is to apply the matrix " +
"  part around the specified fixed point.")]
public void SetFixedPoint
(
[DescriptionAttribute ("Fixed point")]
ref DPoint3d Point
)
            {

            // The translation is chosen so that M*P + t = P, that is t = P - M*P. Example: a
            // uniform scale of 2 about (1,1,1) gives t = (1-2, 1-2, 1-2) = (-1,-1,-1). The matrix
            // part must already be set before this is called, since it is read here.
            coffxw  =  Point.x  -  (Point.z * coffxz  +  Point.y * coffxy  +  Point.x * coffxx);
            coffyw  =  Point.y  -  (Point.z * coffyz  +  Point.y * coffyy  +  Point.x * coffyx);
            coffzw  =  Point.z  -  (Point.z * coffzz  +  Point.y * coffzy  +  Point.x * coffzx);
            }
/// <summary>    
///     Set the instance as the inverse of the parameter transform. 
///     Return false if not invertible.
/// </summary>
/// <param name="Transform">
///     Transform to invert
/// </param>
[DescriptionAttribute ("Set the instance as the inverse of the parameter transform. " +
    " Return false if not invertible.")]
[return: MarshalAs (UnmanagedType.U1)]
public bool InverseOf
(
[DescriptionAttribute ("Transform to invert")]
ref DTransform3d Transform
)

            {
            DMatrix3d matrix = new DMatrix3d (Transform);
            DVector3d vector, translation;
            DMatrix3d inverse = DMatrix3d.Identity;
            // The inversion works on a copy, so the input transform is untouched until the result
            // is written.
            if (inverse.InverseOf (ref matrix))
                {
                translation  = Transform.GetTranslationAsDVector3d();
                vector       = DVector3d.Zero;
                // The inverse translation is -inverse(M) * t. Then x = inverse(M) * (y - t)
                // recovers the original point.
                vector.ProductOf (ref inverse, ref translation);
                vector.NegateInPlace ();
                InitMatrixAndTranslation (ref inverse, ref vector);
                return true;
                }
            else
                {
                // On failure the instance becomes the identity, not a partial result, and false
                // tells the caller to ignore it.
                this = Identity;
                return false;
                }
            }

/// <summary>    
///     Set this instance as the product of a transform and a matrix.
/// </summary>
/// <param name="AA">
///     First factor.
/// </param>
/// <param name="BB">
///     Second factor.
/// </param>
[DescriptionAttribute ("Set this instance as the product of a transform and a matrix.")]
public void ProductOf
(
[DescriptionAttribute ("First factor.")]
ref DTransform3d AA,
[DescriptionAttribute ("Second factor.")]
ref DMatrix3d BB
)
            {

            // The result is built in a local variable and assigned to this only at the end. This
            // keeps the product correct when AA or BB is passed by ref as this same instance.
            DTransform3d result =default(DTransform3d);
            result.coffxx   =  AA.coffxz  * BB.coffzx  +  AA.coffxy  * BB.coffyx  +  AA.coffxx  * BB.coffxx;
            result.coffxy   =  AA.coffxz  * BB.coffzy  +  AA.coffxy  * BB.coffyy  +  AA.coffxx  * BB.coffxy;
            result.coffxz   =  AA.coffxz  * BB.coffzz  +  AA.coffxy  * BB.coffyz  +  AA.coffxx  * BB.coffxz;
            result.coffyx   =  AA.coffyz  * BB.coffzx  +  AA.coffyy  * BB.coffyx  +  AA.coffyx  * BB.coffxx;
            result.coffyy   =  AA.coffyz  * BB.coffzy  +  AA.coffyy  * BB.coffyy  +  AA.coffyx  * BB.coffxy;
            result.coffyz   =  AA.coffyz  * BB.coffzz  +  AA.coffyy  * BB.coffyz  +  AA.coffyx  * BB.coffxz;

            result.coffzx   =  AA.coffzz  * BB.coffzx  +  AA.coffzy  * BB.coffyx  +  AA.coffzx  * BB.coffxx;
            result.coffzy   =  AA.coffzz  * BB.coffzy  +  AA.coffzy  * BB.coffyy  +  AA.coffzx  * BB.coffxy;
            result.coffzz   =  AA.coffzz  * BB.coffzz  +  AA.coffzy  * BB.coffyz  +  AA.coffzx  * BB.coffxz;

            // When the matrix comes second, it acts before the translation, so AA's translation
            // passes through unchanged.
            result.coffxw   =  AA.coffxw;
            result.coffyw  =  AA.coffyw;
            result.coffzw  =  AA.coffzw;
            this = result;
            }
/// <summary>    
///     Set this instance as the product of a matrix and a transform.
/// </summary>
/// <param name="AA">
///     First factor; promoted to transform for use in the product.
/// </param>
/// <param name="BB">
///     Second factor.
/// </param>
[DescriptionAttribute ("Set this instance as the product of a matrix and a transform.")]
public void ProductOf
(
[DescriptionAttribute ("First factor; promoted to transform for use in the product.")]
ref DMatrix3d AA,
[DescriptionAttribute ("Second factor.")]
ref DTransform3d BB
)
            {

            // Writes go to a local variable so that aliasing BB with this is harmless.
            DTransform3d result =default(DTransform3d);
            result.coffxx   =  AA.coffxz  * BB.coffzx  +  AA.coffxy  * BB.coffyx  +  AA.coffxx  * BB.coffxx;
            result.coffxy   =  AA.coffxz  * BB.coffzy  +  AA.coffxy  * BB.coffyy  +  AA.coffxx  * BB.coffxy;
            result.coffxz   =  AA.coffxz  * BB.coffzz  +  AA.coffxy  * BB.coffyz  +  AA.coffxx  * BB.coffxz;
            result.coffyx   =  AA.coffyz  * BB.coffzx  +  AA.coffyy  * BB.coffyx  +  AA.coffyx  * BB.coffxx;
            result.coffyy   =  AA.coffyz  * BB.coffzy  +  AA.coffyy  * BB.coffyy  +  AA.coffyx  * BB.coffxy;
            result.coffyz   =  AA.coffyz  * BB.coffzz  +  AA.coffyy  * BB.coffyz  +  AA.coffyx  * BB.coffxz;

            result.coffzx   =  AA.coffzz  * BB.coffzx  +  AA.coffzy  * BB.coffyx  +  AA.coffzx  * BB.coffxx;
            result.coffzy   =  AA.coffzz  * BB.coffzy  +  AA.coffzy  * BB.coffyy  +  AA.coffzx  * BB.coffxy;
            result.coffzz   =  AA.coffzz  * BB.coffzz  +  AA.coffzy  * BB.coffyz  +  AA.coffzx  * BB.coffxz;

            // When the matrix comes first, it also rotates BB's translation, giving A * tB.
            result.coffxw   =  AA.coffxz  * BB.coffzw  +  BB.coffyw  * AA.coffxy  +  BB.coffxw  * AA.coffxx;
            result.coffyw   =  AA.coffyz  * BB.coffzw  +  AA.coffyy  * BB.coffyw  +  AA.coffyx  * BB.coffxw;
            result.coffzw   =  AA.coffzz  * BB.coffzw  +  AA.coffzy  * BB.coffyw  +  AA.coffzx  * BB.coffxw;
            this = result;
            }
/// <summary>    
///     Set this instance as the product of two transforms
/// </summary>
/// <param name="AA">
///     First factor.
/// </param>
/// <param name="BB">
///     Second factor.
/// </param>
[DescriptionAttribute ("Set this instance as the product of two transforms")]
public void ProductOf
(
[DescriptionAttribute ("First factor.")]
ref DTransform3d AA,
[DescriptionAttribute ("Second factor.")]
ref DTransform3d BB
)
            {

            // Writes go to a local variable so that either factor may be this instance.
            DTransform3d result =default(DTransform3d);
            result.coffxx   =  AA.coffxz  * BB.coffzx  +  AA.coffxy  * BB.coffyx  +  AA.coffxx  * BB.coffxx;
            result.coffxy   =  AA.coffxz  * BB.coffzy  +  AA.coffxy  * BB.coffyy  +  AA.coffxx  * BB.coffxy;
            result.coffxz   =  AA.coffxz  * BB.coffzz  +  AA.coffxy  * BB.coffyz  +  AA.coffxx  * BB.coffxz;
            result.coffyx   =  AA.coffyz  * BB.coffzx  +  AA.coffyy  * BB.coffyx  +  AA.coffyx  * BB.coffxx;
            result.coffyy   =  AA.coffyz  * BB.coffzy  +  AA.coffyy  * BB.coffyy  +  AA.coffyx  * BB.coffxy;
            result.coffyz   =  AA.coffyz  * BB.coffzz  +  AA.coffyy  * BB.coffyz  +  AA.coffyx  * BB.coffxz;

            result.coffzx   =  AA.coffzz  * BB.coffzx  +  AA.coffzy  * BB.coffyx  +  AA.coffzx  * BB.coffxx;

            result.coffzy   =  AA.coffzz  * BB.coffzy  +  AA.coffzy  * BB.coffyy  +  AA.coffzx  * BB.coffxy;

            result.coffzz   =  AA.coffzz  * BB.coffzz  +  AA.coffzy  * BB.coffyz  +  AA.coffzx  * BB.coffxz;

            // The composed translation is A*tB + tA, meaning BB is applied first and then AA.
            result.coffxw   =  AA.coffxz  * BB.coffzw  +  AA.coffxy  * BB.coffyw  +  AA.coffxx  * BB.coffxw  +   AA.coffxw;
            result.coffyw   =  AA.coffyz  * BB.coffzw  +  AA.coffyy  * BB.coffyw  +  AA.coffyx  * BB.coffxw  +   AA.coffyw;
            result.coffzw   =  AA.coffzz  * BB.coffzw  +  AA.coffzy  * BB.coffyw  +  AA.coffzx  * BB.coffxw  +   AA.coffzw;
            this = result;
            }
/// <summary>    
///     Compute the product of two matrices; upgrade the product matrix to a transform with zero translation.
/// </summary>
/// <param name="AA">
///     First factor matrix.
/// </param>
/// <param name="BB">
///     Second factor matrix.
/// </param>
[DescriptionAttribute ("Compute the product of two matrices; upgrade the product matrix to a transform with zero translation.")]
public void ProductOf
(
[DescriptionAttribute ("First factor matrix.")]
ref DMatrix3d AA,
[DescriptionAttribute ("Second factor matrix.")]
ref DMatrix3d BB
)
            {

            // Writes go to a local variable, so reading AA and BB is never disturbed. The
            // translation is always zero.
            DTransform3d result =default(DTransform3d);
            result.coffxx   =  AA.coffxz  * BB.coffzx  +  AA.coffxy  * BB.coffyx  +  AA.coffxx  * BB.coffxx;
            result.coffxy   =  AA.coffxz  * BB.coffzy  +  AA.coffxy  * BB.coffyy  +  AA.coffxx  * BB.coffxy;
            result.coffxz   =  AA.coffxz  * BB.coffzz  +  AA.coffxy  * BB.coffyz  +  AA.coffxx  * BB.coffxz;
            result.coffyx   =  AA.coffyz  * BB.coffzx  +  AA.coffyy  * BB.coffyx  +  AA.coffyx  * BB.coffxx;
            result.coffyy   =  AA.coffyz  * BB.coffzy  +  AA.coffyy  * BB.coffyy  +  AA.coffyx  * BB.coffxy;
            result.coffyz   =  AA.coffyz  * BB.coffzz  +  AA.coffyy  * BB.coffyz  +  AA.coffyx  * BB.coffxz;

            result.coffzx   =  AA.coffzz  * BB.coffzx  +  AA.coffzy  * BB.coffyx  +  AA.coffzx  * BB.coffxx;

            result.coffzy   =  AA.coffzz  * BB.coffzy  +  AA.coffzy  * BB.coffyy  +  AA.coffzx  * BB.coffxy;

            result.coffzz   =  AA.coffzz  * BB.coffzz  +  AA.coffzy  * BB.coffyz  +  AA.coffzx  * BB.coffxz;

            result.coffxw  = 0.0;
            result.coffyw  = 0.0;
            result.coffzw  = 0.0;
            this = result;
            }
/// <summary>    
///     Return the X part of a transformed point.
/// </summary>
/// <param name="Point">
///     Point to transform
/// </param>
[DescriptionAttribute ("Return the X part of a transformed point.")]
public double MultiplyX
(
[DescriptionAttribute ("Point to transform")]
ref DPoint3d Point
)
            {

            // A DPoint3d always gets the full translation, as if w were 1.
            return Point.z *coffxz  +  Point.y *coffxy  +  Point.x * coffxx  + coffxw;
            }
/// <summary>    
///     Return the X part of a transformed point.
/// </summary>
/// <param name="x">
///     x part of (weighted) point to transform.
/// </param>
/// <param name="y">
///     y part of (weighted) point to transform.
/// </param>
/// <param name="z">
///     z part of (weighted) point to transform.
/// </param>
/// <param name="w">
///     w part of (weighted) point to transform.
/// </param>
[DescriptionAttribute ("Return the X part of a transformed point.")]
public double MultiplyX
(
[DescriptionAttribute ("x part of (weighted) point to transform.")]
double x,
[DescriptionAttribute ("y part of (weighted) point to transform.")]
double y,
[DescriptionAttribute ("z part of (weighted) point to transform.")]
double z,
[DescriptionAttribute ("w part of (weighted) point to transform.")]
double w
)
            {
            // The translation column is scaled by w, so w=1 transforms a point and w=0 transforms
            // a direction.
            return coffxx * x  +  coffxy * y  +  coffxz * z  +  coffxw * w;
            }
/// <summary>    
///     Return the Y part of a transformed point.
/// </summary>
/// <param name="Point">
///     Point to transform
/// </param>
[DescriptionAttribute ("Return the Y part of a transformed point.")]
public double MultiplyY
(
[DescriptionAttribute ("Point to transform")]
ref DPoint3d Point
)
            {
            return Point.z *coffyz  +  Point.y *coffyy  +  Point.x * coffyx + coffyw;
            }

/// <summary>    
///     Return the Y part of a transformed point.
/// </summary>
/// <param name="x">
///     x part of (weighted) point to transform.
/// </param>
/// <param name="y">
///     y part of (weighted) point to transform.
/// </param>
/// <param name="z">
///     z part of (weighted) point to transform.
/// </param>
/// <param name="w">
///     w part of (weighted) point to transform.
/// </param>
[DescriptionAttribute ("Return the Y part of a transformed point.")]
public double MultiplyY
(
[DescriptionAttribute ("x part of (weighted) point to transform.")]
double x,
[DescriptionAttribute ("y part of (weighted) point to transform.")]
double y,
[DescriptionAttribute ("z part of (weighted) point to transform.")]
double z,
[DescriptionAttribute ("w part of (weighted) point to transform.")]
double w
)
            {
            // Like MultiplyX, w=0 drops the translation and w=1 includes it.
            return coffyx * x  +  coffyy * y  +  coffyz * z  +  coffyw * w;
            }

/// <summary>    
///     Return the Z part of a transformed point.
/// </summary>
/// <param name="Point">
///     Point to transform
/// </param>
[DescriptionAttribute ("Return the Z part of a transformed point.")]
public double MultiplyZ
(
[DescriptionAttribute ("Point to transform")]
ref DPoint3d Point
)
            {
            return Point.z *coffzz  +  Point.y *coffzy  +  Point.x * coffzx + coffzw;
            }
/// <summary>    
///     Return the Z part of a transformed point.
/// </summary>
/// <param name="x">
///     x part of (weighted) point to transform.
/// </param>
/// <param name="y">
///     y part of (weighted) point to transform.
/// </param>
/// <param name="z">
///     z part of (weighted) point to transform.
/// </param>
/// <param name="w">
///     w part of (weighted) point to transform.
/// </param>
[DescriptionAttribute ("Return the Z part of a transformed point.")]
public double MultiplyZ
(
[DescriptionAttribute ("x part of (weighted) point to transform.")]
double x,
[DescriptionAttribute ("y part of (weighted) point to transform.")]
double y,
[DescriptionAttribute ("z part of (weighted) point to transform.")]
double z,
[DescriptionAttribute ("w part of (weighted) point to transform.")]
double w
)
            {

            // Like MultiplyX, the translation enters weighted by w.
            return coffzx * x  +  coffzy * y  +  coffzz * z  +  coffzw * w;
            }
}
}
#pragma warning restore 1591
