using System;
using System.ComponentModel;

namespace Bentley.Geometry
{
#region DMatrix3d
[Serializable]
public struct DMatrix3d
    {
    internal double coffxx,
    coffxy,
    coffxz,
    coffyx,
    coffyy,
    coffyz, 
    coffzx,
    coffzy,
    coffzz;

    public static readonly DMatrix3d Identity;
    public static readonly DMatrix3d Zero;

    static DMatrix3d ()
        {
        Identity = new DMatrix3d (1.0);
        Zero = new DMatrix3d (0.0);
        }

    // Row and column extraction DVector3d.
    public DVector3d RowX
        {
        [DescriptionAttribute ("Property read for X row of the matrix.")
        ]
        get
            {
            return new DVector3d (coffxx, coffxy, coffxz);
            }
        }

    public DVector3d RowY
        {
        [DescriptionAttribute ("Property read for Y row of the matrix.")
        ]
        get
            {
            return new DVector3d (coffyx, coffyy, coffyz);
            }
        }

    public DVector3d RowZ
        {
        [DescriptionAttribute ("Property read for Z row of the matrix.")
        ]
        get
            {
            return new DVector3d (coffzx, coffzy, coffzz);
            }
        }

    public DVector3d ColumnX
        {
        [DescriptionAttribute ("Property read for X column of the matrix.")
        ]
        get
            {
            return new DVector3d (coffxx, coffyx, coffzx);
            }
        }

    public DVector3d ColumnY
        {
        [DescriptionAttribute ("Property read for Y column of the matrix.")
        ]
        get
            {
            return new DVector3d (coffxy, coffyy, coffzy);
            }
        }

    public DVector3d ColumnZ
        {
        [DescriptionAttribute ("Property read for Z column of the matrix.")
        ]
        get
            {
            return new DVector3d (coffxz, coffyz, coffzz);
            }
        }

        //
        // Get and return a full row from the matrix.
        // @param row0 row index 0,1,2 with cyclic interpretation.
        //
    [DescriptionAttribute ("Get a row  by index.")
    ]
    public DVector3d GetRow 
                (
                [DescriptionAttribute ("Row index (0..2, interpretted cyclically)")]
                int row
                )
        {
        // Indices wrap cyclically, so 3 reads row 0 and -1 reads row 2.
        row = Geometry.Cyclic3dAxis(row);
            DVector3d vector = new DVector3d ();
            if (row == 0)
                {
                vector.x = coffxx;
                vector.y = coffxy;
                vector.z = coffxz;
                }
            else if (row == 1)
                {
                vector.x = coffyx;
                vector.y = coffyy;
                vector.z = coffyz;
                }
            else
                {
                vector.x = coffzx;
                vector.y = coffzy;
                vector.z = coffzz;
                }
            return vector;
        }

        //
        // Get and return a full column from the matrix.
        // @param col0 column index 0,1,2 with cyclic interpretation.
        //
    [DescriptionAttribute ("Get a column  by index.")
    ]
    public DVector3d GetColumn 
                (
                [DescriptionAttribute ("Column index (0..2, interpretted cyclically)")]
                int col
                )
        {
            col = Geometry.Cyclic3dAxis(col);
            DVector3d vector = new DVector3d ();
            if (col == 0)
                {
                vector.x = coffxx;
                vector.y = coffyx;
                vector.z = coffzx;
                }
            else if (col == 1)
                {
                vector.x = coffxy;
                vector.y = coffyy;
                vector.z = coffzy;
                }
            else
                {
                vector.x = coffxz;
                vector.y = coffyz;
                vector.z = coffzz;
                }
            return vector;
        }

        //
        // Set a row in the matrix
        // @param row0 row index 0..2 with cyclic interpretation
        // @param vector row vector values
        //
    [DescriptionAttribute ("Set a row  by index.")
    ]
    public void SetRow 
                (
                [DescriptionAttribute ("Row index (0..2, interpretted cyclically)")]
                int row, 
                [DescriptionAttribute ("value")]
                ref DVector3d value
                )
    {
    row = Geometry.Cyclic3dAxis(row);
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

        //
        // Set a column in the matrix
        // @param col0 column index 0..2 with cyclic interpretation
        // @param vector column vector values
        //
    [DescriptionAttribute ("Get a column  by index.")
    ]
    public void SetColumn 
                (
                [DescriptionAttribute ("Column index (0..2, interpretted cyclically)")]
                int col, 
                [DescriptionAttribute ("value")]
                ref DVector3d value
                )
    {
    col = Geometry.Cyclic3dAxis(col);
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

      // @param row0 0,1,2 with cyclic interpretation
      // @param col0 0,1,2 with cyclic interpretation
    [DescriptionAttribute ("Get a single entry  by index.")
    ]
    public double GetEntry 
                (
                [DescriptionAttribute ("Row index (0..2, interpretted cyclically)")]
                int row, 
                [DescriptionAttribute ("Column index (0..2, interpretted cyclically)")]
                int col
                )
    {
    row = Geometry.Cyclic3dAxis(row);
    col = Geometry.Cyclic3dAxis(col);
        if (row == 0)
            {
            if (col == 0)
                return coffxx;
            else if (col == 1)
                return coffxy;
            else
                return coffxz;
            }
        else if (row == 1)
            {
            if (col == 0)
                return coffyx;
            else if (col == 1)
                return coffyy;
            else
                return coffyz;
            }
        else
            {
            if (col == 0)
                return coffzx;
            else if (col == 1)
                return coffzy;
            else
                return coffzz;
            }
    }

      // @param row0 0,1,2 with cyclic interpretation
      // @param col0 0,1,2 with cyclic interpretation
    [DescriptionAttribute ("Get a single entry  by index.")
    ]
    public void SetEntry 
                (
                [DescriptionAttribute ("Row index (0..2, interpretted cyclically)")]
                int row, 
                [DescriptionAttribute ("Column index (0..2, interpretted cyclically)")]
                int col, 
                [DescriptionAttribute ("value:")]
                double value
                )
    {
    row = Geometry.Cyclic3dAxis(row);
    col = Geometry.Cyclic3dAxis(col);
        if (row == 0)
            {
            if (col == 0)
                coffxx = value;
            else if (col == 1)
                coffxy = value;
            else
                coffxz = value;
            }
        else if (row == 1)
            {
            if (col == 0)
                coffyx = value;
            else if (col == 1)
                coffyy = value;
            else
                coffyz = value;
            }
        else
            {
            if (col == 0)
                coffzx = value;
            else if (col == 1)
                coffzy = value;
            else
                coffzz = value;
            }
    }




        //
        // Construct a new matrix from the matrix part of a Transform structure.
        // @param Transform the Transform structure
        //

    [DescriptionAttribute ("Constructor from matrix part of Transform")
    ]
    public DMatrix3d
                (
                DTransform3d Transform
                )
        {
        coffxx = Transform.coffxx;
        coffxy = Transform.coffxy;
        coffxz = Transform.coffxz;
        coffyx = Transform.coffyx;
        coffyy = Transform.coffyy;
        coffyz = Transform.coffyz;
        coffzx = Transform.coffzx;
        coffzy = Transform.coffzy;
        coffzz = Transform.coffzz;
        }

        //
        // Construct a matrix with explict values for all 9 entries, in row-major
        // order.
        // @param  entries	row major ordered entries.
        //

    [DescriptionAttribute ("Constructor with explicit values for all 9 matrix entries, in row major order.")
    ]
    public DMatrix3d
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
        coffxx = axx;
        coffxy = axy;
        coffxz = axz;

        coffyx = ayx;
        coffyy = ayy;
        coffyz = ayz;

        coffzx = azx;
        coffzy = azy;
        coffzz = azz;
        }

    [DescriptionAttribute ("Construct a pure scaling with distinct x,y,z scale factors.")
    ]
    public DMatrix3d
        (
    [DescriptionAttribute ("x scale factor")]
        double axx,
    [DescriptionAttribute ("y scale factor")]
        double ayy,
    [DescriptionAttribute ("z scale factor")]
        double azz
        )
        {
        coffxx = axx;
        coffyy = ayy;
        coffzz = azz;
        coffxy = coffxz = coffyx = coffyz = coffzx = coffzy = 0.0;
        }

    [DescriptionAttribute ("Construct a pure scale ")
    ]
    public DMatrix3d
        (
    [DescriptionAttribute ("scale factor")]
        double diagonalValue
        )
        {
        coffxx = coffyy = coffzz = diagonalValue;
        coffxy = coffxz = coffyx = coffyz = coffzx = coffzy = 0.0;
        }



        //
        // Initializes a matrix to identity.
        // @param this_matrix matrix to initialize.
        //
    [DescriptionAttribute ("Initialize instance matrix as an identity.")
    ]
    public void InitIdentity
                (
                )
        {
        coffxx = coffyy = coffzz = 1.0;
        coffxy = coffxz = coffyx = coffyz = coffzx = coffzy = 0.0;
        }

        //
        // Initializes a matrix to pure scaling matrix with
        // specified scale factors along x,y,z axes.
        //

    [DescriptionAttribute ("Initialize this matrix from x,y, and z scale factors.")
    ]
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
        coffxx = axx;
        coffyy = ayy;
        coffzz = azz;
        coffxy = coffxz = coffyx = coffyz = coffzx = coffzy = 0.0;
        }



    [DescriptionAttribute ("Initialize as a uniform scale")
    ]
    public void InitScale
                (
    [DescriptionAttribute ("scale factor")]
                double diagonalValue
                )
        {
        coffxx = coffyy = coffzz = diagonalValue;
        coffxy = coffxz = coffyx = coffyz = coffzx = coffzy = 0.0;
        }


        //
        // Initialize matrix with explicit values for all 9 components in row
        // major order
        // @param this_matrix matrix to initialize
        // @param entries the matrix entries.
        //
    [DescriptionAttribute ("Initialize with explicit values for all 9 matrix entries, in row-major order.")
    ]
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
        coffxx = axx;
        coffxy = axy;
        coffxz = axz;
        coffyx = ayx;
        coffyy = ayy;
        coffyz = ayz;
        coffzx = azx;
        coffzy = azy;
        coffzz = azz;
        }

        //
        // Transfer 9 entries from input matrix to row-major-order arguments.
        // @param entries (OUT) explict entries
        //
    [DescriptionAttribute ("Get all entries.")
    ]
    public void Get
                (
    [DescriptionAttribute ("xx entry")]
                out double axx,
    [DescriptionAttribute ("xy entry")]
                out double axy,
    [DescriptionAttribute ("xy entry")]
                out double axz,
    [DescriptionAttribute ("yx entry")]
                out double ayx,
    [DescriptionAttribute ("yy entry")]
                out double ayy,
    [DescriptionAttribute ("yz entry")]
                out double ayz,
    [DescriptionAttribute ("zx entry")]
                out double azx,
    [DescriptionAttribute ("zy entry")]
                out double azy,
    [DescriptionAttribute ("zz entry")]
                out double azz
                )
        {
        axx = coffxx;
        axy = coffxy;
        axz = coffxz;
        ayx = coffyx;
        ayy = coffyy;
        ayz = coffyz;
        azx = coffzx;
        azy = coffzy;
        azz = coffzz;
        }

        //
        // Initialize a matrix with explicit x,y,z row vectors.
        // @param this_matrix pointer to matrix.
        // @param XVector	XYZ array for x row
        // @param XVector	XYZ array for y row
        // @param XVector	XYZ array for z row
        //
    [DescriptionAttribute ("Copy vectors into rows.")
    ]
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
        coffxx = XRow.x;
        coffxy = XRow.y;
        coffxz = XRow.z;
        coffyx = YRow.x;
        coffyy = YRow.y;
        coffyz = YRow.z;
        coffzx = ZRow.x;
        coffzy = ZRow.y;
        coffzz = ZRow.z;
        }

        //
        // Initialize a matrix with explicit x,y,z column vectors.
        // @param this_matrix pointer to matrix.
        // @param XVector	XYZ array for x column
        // @param XVector	XYZ array for y column
        // @param XVector	XYZ array for z column
        //
    [DescriptionAttribute ("Copy vectors into columns.")
    ]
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
        coffxx = XColumn.x;
        coffyx = XColumn.y;
        coffzx = XColumn.z;
        coffxy = YColumn.x;
        coffyy = YColumn.y;
        coffzy = YColumn.z;
        coffxz = ZColumn.x;
        coffyz = ZColumn.y;
        coffzz = ZColumn.z;
        }

        //
        // Initialize a matrix to a circular rotation (i.e the corresponding xy, yz, or zx
        // components form the identity for a rotation of X towards Y, Y towards Z, or Z towards X.)
        // @param this_matrix pointer to matrix.
        // @param AxisIndex 0,1, or 2 indicating the principal axis
        // @param degreesRotation	angle in degrees of rotation
        //
    [DescriptionAttribute ("Initialize a matrix representing rotation around a principal axis (identified by index 0,1, or 2).")
    ]
    public void InitRotation
                (
    [DescriptionAttribute ("AxisIndex:")]
                int AxisIndex, 
    [DescriptionAttribute ("Angle to rotate")]
                Angle angle
                )
        {
    // In spite of the name, s is the angle in radians; c and a are its cosine and sine.
    var s = angle.Radians;
        var c = Math.Cos (s);
        var a = Math.Sin (s);
        // Starts from identity so the two entries off the rotation plane stay 0 and the axis
        // diagonal stays 1.
        InitIdentity ();
    AxisIndex = Geometry.Cyclic3dAxis(AxisIndex);
        // Axis 2 rotates x toward y. For example, 90 degrees maps the x column to (0,1,0).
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
            // Axis 1 rotates z toward x (the cyclic order), which is why the sine signs look
            // swapped against the other two cases.
            coffxx = c;
            coffzz = c;
            coffzx = -a;
            coffxz = a;
            }
        }

        //
        // Initialize a matrix to rotation around a specific vector.
        // @param this_matrix pointer to matrix.
        // @param pAxis vector giving axis of rotation
        // @param degreesRotation angle of rotation
        //
    [DescriptionAttribute ("Initialize a matrix representing rotation around a vector.")
    ]
    public void InitRotation
                (
    [DescriptionAttribute ("Axis of rotation")]
                ref DVector3d Axis, 
    [DescriptionAttribute ("Angle to rotate")]
                Angle angle
                )
        {
    var s = angle.Radians;
        var c = Math.Cos (s);
        var b = Math.Sin (s);
        // Rodrigues form: R = c*I + (1-c)*u*u^T + s*[u]x, with u the normalized axis.
        var a = 1.0 - c;
        // Copy to temp allows *pAxis to be same as *this_matrix.
        DVector3d unitAxis = Axis;
        // A zero axis gives identity regardless of angle.
        if (unitAxis.NormalizeInPlace () == 0.0)
            InitIdentity ();
        else
            {
            coffxx = unitAxis.x * unitAxis.x * a;
            coffxy = unitAxis.y * unitAxis.x * a;
            coffxz = unitAxis.z * unitAxis.x * a;
            coffyx = unitAxis.y * unitAxis.x * a;
            coffyy = unitAxis.y * unitAxis.y * a;
            coffyz = unitAxis.z * unitAxis.y * a;
            coffzx = unitAxis.z * unitAxis.x * a;
            coffzy = unitAxis.z * unitAxis.y * a;
            coffzz = unitAxis.z * unitAxis.z * a;
            coffxx += c;
            coffxy -= unitAxis.z * b;
            coffxz += unitAxis.y * b;
            coffyx += unitAxis.z * b;
            coffyy += c;
            coffyz -= unitAxis.x * b;
            coffzx -= unitAxis.y * b;
            coffzy += unitAxis.x * b;
            coffzz += c;
            }
        }


        //
        // Construct a pure scaling in which all diagonal entries are 1.
        // Test the direction vector for zero length. If zero length, return
        // unchanged. If nonzero, construct a matrix with diagonal entries
        // all (1.0 + (scale - 1.0) * dp.x * dp.x / (dp.Magnitude ()) ).
        // and off-diagonal entries given by the product dp_i * dp_j * (scale-1.0) / (dp.Magnitude ())
        //
        // Interpretation: The default scaling is isotropic around the origin.
        // If Direction were unit length, it would be the axis of an anisotropic
        // scaling that preserved the plane through the origin perpendicular to
        // that axis, and expanded the space by
        // the (nonnegative) factor scale.
        // A negative scale will simulate mirroring.
        // The @I[scale] may be negative to simulate mirroring.
        // The @I[direction] may have length other than 1.
        // @param this_matrix pointer to matrix.
        // @param pDirection vector (need not be normalized) giving direction of expansion
        // @param scale of expansion (1 is identity, >1 is expansion, <0 is mirroring.)

    [DescriptionAttribute ("Initialize as a directional scale.")
    ]
    public void InitDirectionalScale
                (
    [DescriptionAttribute ("Scaling direction")]
                ref DVector3d Direction, 
    [DescriptionAttribute ("scale factor.  May be negative to achieve mirroring.")]
                double scale
                )
        {
        // Divides by the squared length so an unnormalized direction works. For direction (2,0,0)
        // and scale 3: a=2/4=0.5, xx=1+4*0.5=3.
        var d = Direction.MagnitudeSquared;
        InitIdentity ();
        // A zero direction leaves the identity, i.e. no scaling.
        if (d != 0)
            {
    var a = (scale - 1.0) / d;
            coffxx = Direction.x * Direction.x * a + coffxx;
            coffxy = Direction.y * Direction.x * a + coffxy;
            coffxz = Direction.z * Direction.x * a + coffxz;
            coffyx = Direction.y * Direction.x * a + coffyx;
            coffyy = Direction.y * Direction.y * a + coffyy;
            coffyz = Direction.z * Direction.y * a + coffyz;
            coffzx = Direction.z * Direction.x * a + coffzx;
            coffzy = Direction.z * Direction.y * a + coffzy;
            coffzz = Direction.z * Direction.z * a + coffzz;
            }
        }

        //
        // matrix/DVector3d multiply with vector overwrite.
        // @param this_matrix pointer to matrix
        // @param pVector original vector, changed to transformed vector.
        //
    [DescriptionAttribute ("Multiply a vector in place. ")
    ]
    public void MultiplyInPlace
                (
    [DescriptionAttribute ("Vector to multiply and replace")]
                ref DVector3d Vector
                )
        {
        // The input is copied first because each output component needs all three original
        // components.
        var d = Vector;
        Vector.x = coffxz * d.z + coffxy * d.y + coffxx * d.x;
        Vector.y = coffyz * d.z + coffyy * d.y + coffyx * d.x;
        Vector.z = coffzz * d.z + coffzy * d.y + coffzx * d.x;
        }

        //
        // multiply the transposed matrix times a vector, in place.
        // @param this_matrix matrix to use
        // @param pVector vector to change
        //
    [DescriptionAttribute ("Multiply the transposed matrix times a vector in place. ")
    ]
    public void MultiplyTransposeInPlace
                (
    [DescriptionAttribute ("Vector to multiply and replace")]
                ref DVector3d Vector
                )
        {
        // Same copy-first rule as MultiplyInPlace, here with the transpose.
        var d = Vector;
        Vector.x = coffzx * d.z + coffyx * d.y + coffxx * d.x;
        Vector.y = coffzy * d.z + coffyy * d.y + coffxy * d.x;
        Vector.z = coffzz * d.z + coffyz * d.y + coffxz * d.x;
        }

        //
        // matrix/DVector3d multiply
        // @param vector_out product vector
        // @param this_matrix pointer to matrix
        // @param pVector original vector
        //

    [DescriptionAttribute ("Multiply a vector.")
    ]
    public void Multiply
                (
    [DescriptionAttribute ("Transformed vector.")]
                ref DVector3d Vector,
    [DescriptionAttribute ("Original vector")]
                ref DVector3d VectorIn
                )
        {
        Vector.x = VectorIn.z * coffxz + VectorIn.y * coffxy + VectorIn.x * coffxx;
        Vector.y = VectorIn.z * coffyz + VectorIn.y * coffyy + VectorIn.x * coffyx;
        Vector.z = VectorIn.z * coffzz + VectorIn.y * coffzy + VectorIn.x * coffzx;
        }

        //
        // multiply the transposed matrix times a vector.
        // @param vector_out product vector
        // @param this_matrix matrix to use
        // @param pVector vector to multiply
        //

    [DescriptionAttribute ("Multiply the transposed matrix times a vector.")
    ]
    public void MultiplyTranspose
                (
    [DescriptionAttribute ("Transformed vector.")]
                ref DVector3d Vector,
    [DescriptionAttribute ("Original vector")]
                ref DVector3d VectorIn
                )
        {
        Vector.x = VectorIn.z * coffzx + VectorIn.y * coffyx + VectorIn.x * coffxx;
        Vector.y = VectorIn.z * coffzy + VectorIn.y * coffyy + VectorIn.x * coffxy;
        Vector.z = VectorIn.z * coffzz + VectorIn.y * coffyz + VectorIn.x * coffxz;
        }


        //
        // Returns the maximum absolute value among the nine entries of the
        // matrix.  This is useful as a rough measure of a matrix's norm when
        // testing for singularity.
        //

    [DescriptionAttribute ("Returns the largest absolute value among all the entries.")
    ]
    public double MaxAbs ()
        {
        // Starts from zero, which is the correct result for an all-zero matrix and a lower bound
        // for the rest.
        var aMax = 0.0;
        Geometry.UpdateMax(ref aMax, Math.Abs(coffxx));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffxy));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffxz));

        Geometry.UpdateMax(ref aMax, Math.Abs(coffyx));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffyy));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffyz));

        Geometry.UpdateMax(ref aMax, Math.Abs(coffzx));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffzy));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffzz));
        return aMax;
        }

    [DescriptionAttribute ("Returns the sum of squared entries.")
    ]
    public double SumSquares ()
        {
        return coffxx * coffxx + coffxy * coffxy + coffxz * coffxz
                + coffyx * coffyx + coffyy * coffyy + coffyz * coffyz
                + coffzx * coffzx + coffzy * coffzy + coffzz * coffzz;
        }


    [DescriptionAttribute ("Returns the sum of squares of the diagonal entries .")
    ]
    public double SumDiagonalSquares ()
        {
        return coffxx * coffxx + coffyy * coffyy + coffzz * coffzz;
        }


    [DescriptionAttribute ("Computes the sum of squares of the off-diagonal entries .")
    ]
    public double SumOffDiagonalSquares ()
        {
        return       coffxy * coffxy + coffxz * coffxz
                 + coffyx * coffyx + coffyz * coffyz
                 + coffzx * coffzx + coffzy * coffzy;
        }

        // Returns the range of the absolute values of the diagonal.
    [DescriptionAttribute ("Returns the range of the absolute values of the diagonal entries .")
    ]
    public void DiagonalAbsRange
                (
    [DescriptionAttribute ("Minumum absolute value.")]
                out double aMin, 
    [DescriptionAttribute ("Maximum absolute value.")]
                out double aMax
                )
        {
    var value = Math.Abs (coffxx);
        aMax = value;
        aMin = value;
        Geometry.UpdateMinMax(ref aMin, ref aMax, Math.Abs(coffyy));
        Geometry.UpdateMinMax(ref aMin, ref aMax, Math.Abs(coffzz));
        }

        //
        // Returns the maximum absolute difference of corresponding entries
        // in two matrices, i.e. avoid the trivial sum and difference
        // operation, then avoid coding the MaxAbs just for this operation.
        // @param AA matrix for reference
        // @param BB other matrix
        //
    [DescriptionAttribute ("Returns the maximum absolute difference of corresponding entries of the instance and another DMatrix3d.")
    ]
    public double MaxAbsDiff
                (
    [DescriptionAttribute ("Reference DMatrix3d")]
                ref DMatrix3d AA
                )
        {
        var aMax = 0.0;
        Geometry.UpdateMax(ref aMax, Math.Abs(coffxx - AA.coffxx));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffxy - AA.coffxy));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffxz - AA.coffxz));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffyx - AA.coffyx));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffyy - AA.coffyy));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffyz - AA.coffyz));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffzx - AA.coffzx));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffzy - AA.coffzy));
        Geometry.UpdateMax(ref aMax, Math.Abs(coffzz - AA.coffzz));
        return aMax;
        }

        // Test for exact equality
    [DescriptionAttribute ("Entry by entry exact equality test.")
    ]
    public bool Equals
                (
    [DescriptionAttribute ("Reference DMatrix3d")]
                ref DMatrix3d AA
                )
        {
        if (coffxx != AA.coffxx) return false;
        if (coffxy != AA.coffxy) return false;
        if (coffxz != AA.coffxz) return false;
        if (coffyx != AA.coffyx) return false;
        if (coffyy != AA.coffyy) return false;
        if (coffyz != AA.coffyz) return false;
        if (coffzx != AA.coffzx) return false;
        if (coffzy != AA.coffzy) return false;
        if (coffzz != AA.coffzz) return false;
        return true;
        }

    [DescriptionAttribute ("Compute the minimum and maximum signed range of diagonal entries.")
    ]
    public void DiagonalSignedRange
                (
    [DescriptionAttribute ("Signed minimum on diagonal")]
                out double aMin, 
    [DescriptionAttribute ("Signed maximum on diagonal")]
                out double aMax
                )
        {
    var value = coffxx;
        aMax = value;
        aMin = value;
        Geometry.UpdateMinMax(ref aMin, ref aMax, coffyy);
        Geometry.UpdateMinMax(ref aMin, ref aMax, coffzz);
        }

    [DescriptionAttribute ("Compute the minimum and maximum absolute values of off-diagonal entries.")
    ]
    public void OffDiagonalAbsRange
                (
    [DescriptionAttribute ("Minimum absolute off-diagonal")]
                out double minValue, 
    [DescriptionAttribute ("Maximum absolute off-diagonal")]
                out double maxValue
                )
        {
    // Starts both min and max at the first off-diagonal entry, so the result holds only values
    // that are present.
    var a = Math.Abs (coffxy);
        var b = a;
        Geometry.UpdateMinMax(ref b, ref a, Math.Abs(coffxy));
        Geometry.UpdateMinMax(ref b, ref a, Math.Abs(coffxz));
        Geometry.UpdateMinMax(ref b, ref a, Math.Abs(coffyx));
        Geometry.UpdateMinMax(ref b, ref a, Math.Abs(coffyz));
        Geometry.UpdateMinMax(ref b, ref a, Math.Abs(coffzx));
        Geometry.UpdateMinMax(ref b, ref a, Math.Abs(coffzy));
        minValue = b;
        maxValue = a;
        }

    [DescriptionAttribute ("Cmopute the minimum and maximum signed range of off-diagonal entries.")
    ]
    public void OffDiagonalSignedRange
                (
    [DescriptionAttribute ("Signed minimum off diagonal.")]
                out double minValue, 
    [DescriptionAttribute ("Signed maximum off diagonal.")]
                out double maxValue
                )
        {
    var a = coffxy;
        var b = a;
        Geometry.UpdateMinMax(ref b, ref a, coffxy);
        Geometry.UpdateMinMax(ref b, ref a, coffxz);
        Geometry.UpdateMinMax(ref b, ref a, coffyx);
        Geometry.UpdateMinMax(ref b, ref a, coffyz);
        Geometry.UpdateMinMax(ref b, ref a, coffzx);
        Geometry.UpdateMinMax(ref b, ref a, coffzy);
        minValue = b;
        maxValue = a;
        }

        //
        // Scale all entries of the matrix by a scale factor, in place.
        // @param scale scale factor.
        //
    [DescriptionAttribute ("Scale all entries in place.")
    ]
    public void ScaleInPlace
                (
    [DescriptionAttribute ("scale factor")]
                double scale
                )
        {
        coffxx = coffxx * scale;
        coffxy = coffxy * scale;
        coffxz = coffxz * scale;
        coffyx = coffyx * scale;
        coffyy = coffyy * scale;
        coffyz = coffyz * scale;
        coffzx = coffzx * scale;
        coffzy = coffzy * scale;
        coffzz = coffzz * scale;
        }

        //
        // Treat entire matrix as transformation: multiply by CC, and then multiply result by BB.
        //
    [DescriptionAttribute ("Replace instance matrix by product of three matrices.")
    ]
    public void ProductOf
                (
    [DescriptionAttribute ("First matrix of product.")]
                ref DMatrix3d AA,
    [DescriptionAttribute ("Second matrix of product.")]
                ref DMatrix3d BB, 
    [DescriptionAttribute ("Third matrix of product.")]
                ref DMatrix3d CC
                )
        {
        // The intermediate product AA*BB is built in a separate value so the instance can also be
        // passed as any argument.
        DMatrix3d productAB = Zero;
                 DMatrix3d productABC = Zero;
                 productAB.ProductOf (ref AA, ref BB);
                 productABC.ProductOf (ref productAB, ref CC);
                 this = productABC;
        }

        //
        // AAtimesBB = AA times BB
        //
    [DescriptionAttribute ("REplace instance matrix by product of two matrices.")
    ]
    public void ProductOf
                (
    [DescriptionAttribute ("First matrix of product.")]
                ref DMatrix3d AA,
    [DescriptionAttribute ("Second matrix of product.")]
                ref DMatrix3d BB
                )
        {
        // Each result is assembled in a local and assigned to this last, so AA or BB may alias the
        // instance being written.
        DMatrix3d RegAAtimesBB;
        RegAAtimesBB.coffxx = AA.coffxz * BB.coffzx + AA.coffxy * BB.coffyx + AA.coffxx * BB.coffxx;
        RegAAtimesBB.coffxy = AA.coffxz * BB.coffzy + AA.coffxy * BB.coffyy + AA.coffxx * BB.coffxy;
        RegAAtimesBB.coffxz = AA.coffxz * BB.coffzz + AA.coffxy * BB.coffyz + AA.coffxx * BB.coffxz;
        RegAAtimesBB.coffyx = AA.coffyz * BB.coffzx + AA.coffyy * BB.coffyx + AA.coffyx * BB.coffxx;
        RegAAtimesBB.coffyy = AA.coffyz * BB.coffzy + AA.coffyy * BB.coffyy + AA.coffyx * BB.coffxy;
        RegAAtimesBB.coffyz = AA.coffyz * BB.coffzz + AA.coffyy * BB.coffyz + AA.coffyx * BB.coffxz;
        RegAAtimesBB.coffzx = AA.coffzz * BB.coffzx + AA.coffzy * BB.coffyx + AA.coffzx * BB.coffxx;
        RegAAtimesBB.coffzy = AA.coffzz * BB.coffzy + AA.coffzy * BB.coffyy + AA.coffzx * BB.coffxy;
        RegAAtimesBB.coffzz = AA.coffzz * BB.coffzz + AA.coffzy * BB.coffyz + AA.coffzx * BB.coffxz;
         this = RegAAtimesBB;
        }

        //
        // AAtimesTransposeBB = AA times transpose of BB
        //
    [DescriptionAttribute ("Replace instance matrix by product of a matrix times a transposed matrix.")
    ]
    public void ProductOfDMatrix3dDMatrix3dTranspose
                (
    [DescriptionAttribute ("First matrix")]
                ref DMatrix3d AA,
    [DescriptionAttribute ("Second matrtix; transpose is used in the multiplication.")]
                ref DMatrix3d BB
                )
        {
        DMatrix3d RegAAtimesTransposeBB;
    RegAAtimesTransposeBB.coffxx = AA.coffxz * BB.coffxz + AA.coffxy * BB.coffxy + AA.coffxx * BB.coffxx;
        RegAAtimesTransposeBB.coffxy = AA.coffxz * BB.coffyz + AA.coffxy * BB.coffyy + AA.coffxx * BB.coffyx;
        RegAAtimesTransposeBB.coffxz = AA.coffxz * BB.coffzz + AA.coffxy * BB.coffzy + AA.coffxx * BB.coffzx;
        RegAAtimesTransposeBB.coffyx = AA.coffyz * BB.coffxz + AA.coffyy * BB.coffxy + AA.coffyx * BB.coffxx;
        RegAAtimesTransposeBB.coffyy = AA.coffyz * BB.coffyz + AA.coffyy * BB.coffyy + AA.coffyx * BB.coffyx;
        RegAAtimesTransposeBB.coffyz = AA.coffyz * BB.coffzz + AA.coffyy * BB.coffzy + AA.coffyx * BB.coffzx;
        RegAAtimesTransposeBB.coffzx = AA.coffzz * BB.coffxz + AA.coffzy * BB.coffxy + AA.coffzx * BB.coffxx;
        RegAAtimesTransposeBB.coffzy = AA.coffzz * BB.coffyz + AA.coffzy * BB.coffyy + AA.coffzx * BB.coffyx;
        RegAAtimesTransposeBB.coffzz = AA.coffzz * BB.coffzz + AA.coffzy * BB.coffzy + AA.coffzx * BB.coffzx;
         this = RegAAtimesTransposeBB;
        }

        // AAtransposeTimesBB = transpose of AA times BB
    [DescriptionAttribute ("Replace instance matrix by product of a transposed matrix times a matrix.")
    ]
    public void ProductOfDMatrix3dTransposeDMatrix3d
                (
    [DescriptionAttribute ("First matrix; transpose is used in the multiplication.")]
                ref DMatrix3d AA,
    [DescriptionAttribute ("Seoond matrix")]
                ref DMatrix3d BB
                )
        {
        DMatrix3d RegAAtransposeTimesBB;
        RegAAtransposeTimesBB.coffxx = AA.coffzx * BB.coffzx + AA.coffyx * BB.coffyx + AA.coffxx * BB.coffxx;
        RegAAtransposeTimesBB.coffxy = AA.coffzx * BB.coffzy + AA.coffyx * BB.coffyy + AA.coffxx * BB.coffxy;
        RegAAtransposeTimesBB.coffxz = AA.coffzx * BB.coffzz + AA.coffyx * BB.coffyz + AA.coffxx * BB.coffxz;
        RegAAtransposeTimesBB.coffyx = AA.coffzy * BB.coffzx + AA.coffyy * BB.coffyx + AA.coffxy * BB.coffxx;
        RegAAtransposeTimesBB.coffyy = AA.coffzy * BB.coffzy + AA.coffyy * BB.coffyy + AA.coffxy * BB.coffxy;
        RegAAtransposeTimesBB.coffyz = AA.coffzy * BB.coffzz + AA.coffyy * BB.coffyz + AA.coffxy * BB.coffxz;
        RegAAtransposeTimesBB.coffzx = AA.coffzz * BB.coffzx + AA.coffyz * BB.coffyx + AA.coffxz * BB.coffxx;
        RegAAtransposeTimesBB.coffzy = AA.coffzz * BB.coffzy + AA.coffyz * BB.coffyy + AA.coffxz * BB.coffxy;
        RegAAtransposeTimesBB.coffzz = AA.coffzz * BB.coffzz + AA.coffyz * BB.coffyz + AA.coffxz * BB.coffxz;
         this = RegAAtransposeTimesBB;
        }

        // TransposeAA = transpose of AA.
    [DescriptionAttribute ("Replace instance matrix by transpose of a source matrix.")
    ]
    public void TransposeOf
                (
    [DescriptionAttribute ("Source matrix")]
                ref DMatrix3d matrixA
                )
        {
        // Local copy allows matrixA to be the instance itself.
        DMatrix3d RegTransposeA;
        RegTransposeA.coffxx = matrixA.coffxx;
        RegTransposeA.coffxy = matrixA.coffyx;
        RegTransposeA.coffxz = matrixA.coffzx;
        RegTransposeA.coffyx = matrixA.coffxy;
        RegTransposeA.coffyy = matrixA.coffyy;
        RegTransposeA.coffyz = matrixA.coffzy;
        RegTransposeA.coffzx = matrixA.coffxz;
        RegTransposeA.coffzy = matrixA.coffyz;
        RegTransposeA.coffzz = matrixA.coffzz;
        this = RegTransposeA;
        }

        // AA = AA transpose
    [DescriptionAttribute ("Transpose instance matrix in place.")
    ]
    public void TransposeInPlace
                (
                )
        {
        DMatrix3d RegTransposeAA;
        RegTransposeAA.coffxx = coffxx;
        RegTransposeAA.coffxy = coffyx;
        RegTransposeAA.coffxz = coffzx;
        RegTransposeAA.coffyx = coffxy;
        RegTransposeAA.coffyy = coffyy;
        RegTransposeAA.coffyz = coffzy;
        RegTransposeAA.coffzx = coffxz;
        RegTransposeAA.coffzy = coffyz;
        RegTransposeAA.coffzz = coffzz;
        this = RegTransposeAA;
        }

        // Split rows into separate DVector3d
    [DescriptionAttribute ("Extract matrix rows into separate DVector3d")
    ]
    public void GetRows
                (
    [DescriptionAttribute ("Retunred X row")]
                out DVector3d XRow, 
    [DescriptionAttribute ("Returned Y row")]
                out DVector3d YRow, 
    [DescriptionAttribute ("Returned Z row")]
                out DVector3d ZRow
                )
        {
        XRow.x = coffxx;
        XRow.y = coffxy;
        XRow.z = coffxz;
        YRow.x = coffyx;
        YRow.y = coffyy;
        YRow.z = coffyz;
        ZRow.x = coffzx;
        ZRow.y = coffzy;
        ZRow.z = coffzz;
        }

        // Split columns into separate DVector3d
    [DescriptionAttribute ("Extract matrix columns into separate DVector3d")
    ]
    public void GetColumns
                (
    [DescriptionAttribute ("Returned X column")]
                out DVector3d XCol,                         
    [DescriptionAttribute ("Returned Y column")]
                out DVector3d YCol, 
    [DescriptionAttribute ("Returned Z column")]
                out DVector3d ZCol
                )
        {
        XCol.x = coffxx;
        XCol.y = coffyx;
        XCol.z = coffzx;
        YCol.x = coffxy;
        YCol.y = coffyy;
        YCol.z = coffzy;
        ZCol.x = coffxz;
        ZCol.y = coffyz;
        ZCol.z = coffzz;
        }

        //
        // Invert a matrix by column cross products
        // @param pUnchanged m0 returned matrix
        // @param pInitial m0 matrix from which inverse is taken.
        //
    [DescriptionAttribute ("Replace instance matrix by the inverse of a matrix. Return false if noninvertible.")
    ]
    public bool InverseOf
                (
    [DescriptionAttribute ("Matrix to invert.")]
        ref DMatrix3d Matrix
        )
        {
        // Inverse by the adjugate. The rows of the inverse are cross products of column pairs,
        // divided by the determinant.
        DVector3d column0;
                DVector3d column1;
                DVector3d column2;
                DVector3d row0 = DVector3d.Zero;
                DVector3d row1 = DVector3d.Zero;
                DVector3d row2 = DVector3d.Zero;
                Matrix.GetColumns (out column0, out column1, out column2);
                // Columns are first scaled by 1/maxAbs, so the TightRelTol singularity test is
                // relative to the matrix size and not to absolute units.
                var norm3 = Matrix.MaxAbs ();
                if (norm3 == 0.0)
                    {
                    this.InitIdentity ();
                    return false;
                }
                
        var inverseNorm = 1.0 / norm3;
                column0.ScaleInPlace(inverseNorm);
                column1.ScaleInPlace (inverseNorm);
                column2.ScaleInPlace (inverseNorm);
                var detCol = column0.TripleProduct (ref column1, ref column2);
                if (Math.Abs (detCol) > Geometry.TightRelTol)
                    {
                    row0.CrossProduct (ref column1, ref column2);
                    row1.CrossProduct (ref column2, ref column0);
                    row2.CrossProduct (ref column0, ref column1);
                    InitRows (ref row0, ref row1, ref row2);
                    // Undoes the pre-scaling. The cross products carry a factor 1/norm^2 and
                    // detCol carries 1/norm^3, so dividing by detCol*norm gives the true inverse.
                    // For example, for 2*I: norm=2, detCol=1, the rows are unit vectors, and the
                    // scale is 1/2.
                    ScaleInPlace (1.0 / (detCol * norm3));                                            
                    return true;
                    }
                
            // Near-singular input leaves the identity and returns false.
            InitIdentity ();
            return false;        
        }

        //
        // Scale each row by the corresponding entry in a DVector3d.
        // @param dvector0 scale factors
        //
    [DescriptionAttribute ("Apply scale factors to complete rows of the instance matrix.")
    ]
    public void ScaleRowsInPlace
                (
    [DescriptionAttribute ("X row scale factor.")]
                double ax, 
    [DescriptionAttribute ("Y row scale factor")]
                double ay, 
    [DescriptionAttribute ("Z row scale factor.")]
                double az
                )
        {
        coffxx = coffxx * ax;
        coffxy = coffxy * ax;
        coffxz = coffxz * ax;
        coffyx = coffyx * ay;
        coffyy = coffyy * ay;
        coffyz = coffyz * ay;
        coffzx = coffzx * az;
        coffzy = coffzy * az;
        coffzz = coffzz * az;
        }

        //
        // Scale each column by the corresponding entry in a DVector3d.
        // @param dvector0 scale factors
        //
    [DescriptionAttribute ("Apply scale factors to complete columns of the instance matrix.")
    ]
    public void ScaleColumnsInPlace
                (
    [DescriptionAttribute ("X column scale factor.")]
                double ax, 
    [DescriptionAttribute ("Y column scale factor")]
                double ay, 
    [DescriptionAttribute ("Z column scale factor.")]
                double az
                )
        {
        coffxx = coffxx * ax;
        coffxy = coffxy * ay;
        coffxz = coffxz * az;
        coffyx = coffyx * ax;
        coffyy = coffyy * ay;
        coffyz = coffyz * az;
        coffzx = coffzx * ax;
        coffzy = coffzy * ay;
        coffzz = coffzz * az;
        }

        //
        // test if a matrix is a pure rotation and return
        // true/false<br>
        // a rigid matrix has mutually perpendicular rows and
        // columns and a positive determinant
        //
    [DescriptionAttribute ("Test if the matrix is a pure rotation, i.e. mutually perpendicular rows and columns and a positive determinant.")
    ]
    public bool IsRigid ()
        {
        // Rigid means orthonormal and not mirrored; a reflection is orthogonal but fails the
        // determinant test.
        return IsOrthogonal() && (Determinant() > 0);
        }

        // Test if matrix is pure rotation in the xy plane.
    [DescriptionAttribute ("Test if the matrix is a pure rotation in the xy plane.")
    ]
    public bool IsXYRotation
                (
    [DescriptionAttribute ("")]
                out Angle angle
                )
        {
    // The entries outside the xy block must be identity to within SmallAngle before the angle is
    // read.
    var tolerance = Geometry.SmallAngle;
        angle = Angle.FromRadians(0.0);
        if (Math.Abs (coffxz) > tolerance)
            {
            return  false;
            }

        if (Math.Abs (coffyz) > tolerance)
            {
            return  false;
            }

        if (Math.Abs (coffzz - 1.0) > tolerance)
            {
            return  false;
            }

        if (Math.Abs (coffzy) > tolerance)
            {
            return  false;
            }

        if (Math.Abs (coffzx) > tolerance)
            {
            return  false;
            }

        // The angle is read from the first column; the final comparison with a rebuilt rotation
        // also rejects scaled or sheared xy blocks.
        angle = Angle.Atan2(coffyx, coffxx);

        DMatrix3d rotMatrix = new DMatrix3d ();
                rotMatrix.InitRotation (2, angle);
        return MaxAbsDiff (ref rotMatrix) < tolerance;
        }

        // Test if matrix is pure rotation in the yz plane.
    [DescriptionAttribute ("Test if the matrix is a pure rotation in the yz plane.")
    ]
    public bool IsYZRotation
                (
    [DescriptionAttribute ("")]
                out Angle angle
                )
        {
    var tolerance = Geometry.SmallAngle;
        angle = Angle.FromRadians(0.0);
        if (Math.Abs (coffyx) > tolerance)
            {
            return false;
            }

        if (Math.Abs (coffzx) > tolerance) 
            {
            return  false;
            }

        if (Math.Abs (coffxx - 1.0) > tolerance) 
            {
            return  false;
            }

        if (Math.Abs (coffxz) > tolerance) 
            {
            return  false;
            }

        if (Math.Abs (coffxy) > tolerance) 
            {
            return  false;
            }

        angle = Angle.Atan2(coffzy, coffyy);
        DMatrix3d rotMatrix = new DMatrix3d ();
                rotMatrix.InitRotation (0, angle);
        return MaxAbsDiff (ref rotMatrix) < tolerance;
        }

    // Test if matrix is pure rotation in the zx plane.
    [DescriptionAttribute ("Test if the matrix is a pure rotation in the zx plane.")
    ]
    public bool IsZXRotation
                (
    [DescriptionAttribute ("")]
                out Angle angle
                )
    {
    var tolerance = Geometry.SmallAngle;
        angle = Angle.FromRadians(0.0);
        if (Math.Abs(coffzy) > tolerance)
            {
            return  false;
            }

        if (Math.Abs (coffxy) > tolerance)
            {
            return  false;
            }

        if (Math.Abs (coffyy - 1.0) > tolerance) 
            {
            return  false;
            }

        if (Math.Abs (coffyx) > tolerance) 
            {
            return  false;
            }

        if (Math.Abs (coffyz) > tolerance) 
            {
            return  false;
            }

        // The zx plane reads the angle from xz over zz, to match InitRotation axis 1, which
        // rotates z toward x.
        angle = Angle.Atan2(coffxz, coffzz);
        DMatrix3d rotMatrix = new DMatrix3d ();
                rotMatrix.InitRotation (1, angle);
        return MaxAbsDiff (ref rotMatrix) < tolerance;
        }

        //
        // test if a matrix is an perpendicular frame. The columns
        // need not be unit length.  Any scale distortion will be apparent
        // in unequal element magnitudes along the diagonal of A-transpose times A.
        //
    [DescriptionAttribute ("Test of the columns are mutually perpendicular (but not necessarily length 1)")
    ]
    public bool AreColumnsOrthonormal ()
        {
        DMatrix3d transpose;
        DMatrix3d transposeTimesA;
                transpose = Zero;
                 transposeTimesA = Zero;
                 // Computes A^T*A; its off-diagonal entries are dot products of column pairs, so
                 // diagonal means perpendicular columns of any length.
                 transpose.TransposeOf (ref this);
                 transposeTimesA.ProductOf (ref transpose, ref this);
                 return  transposeTimesA.IsDiagonal ();
        }

        //
        // test if a matrix is an identity within a certain tolerance
        // <p>
        // a matrix qualifies as an identity if each element on the diagonal is within
        // tolerance of 1.0 and all elements off the diagonal are within tolerance of 0.0
        //
    [DescriptionAttribute ("Test of the matrix is an identity")
    ]
    public bool IsIdentity ()
        {
    var tolerance = Geometry.SmallAngle;
        if (Math.Abs (coffxx - 1.0) > tolerance)
            return false;
        if (Math.Abs (coffyy - 1.0) > tolerance)
            return false;
        if (Math.Abs (coffzz - 1.0) > tolerance)
            return false;
        if (Math.Abs (coffxy) > tolerance)
            return false;
        if (Math.Abs (coffxz) > tolerance)
            return false;
        if (Math.Abs (coffyx) > tolerance)
            return false;
        if (Math.Abs (coffyz) > tolerance)
            return false;
        if (Math.Abs (coffzx) > tolerance)
            return false;
        if (Math.Abs (coffzy) > tolerance)
            return false;
        return  true;
        }

        //
        // test if a matrix is an orthogonal frame (rows are mutually
        // perpendicular and columns are mutually perpendicular)
        // this will be a frame (positive determinant) or
        // mirror (negative determinant)
        //
    [DescriptionAttribute ("Test if the matrix is orthogonal, i.e. mutually perpendicular rows and columns.This will be a pure rotation if the determinant is positive, a mirror if negative.")
    ]
    public bool IsOrthogonal ()
        {
        // Checks unit length for each column and then the column dot products; rows are not tested
        // separately.
        var dotProduct = 0.0;
        var tolerance = Geometry.SmallAngle;
        dotProduct = coffzx * coffzx + coffyx * coffyx + coffxx * coffxx;
        if (Math.Abs (dotProduct - 1.0) > tolerance) return false;
        dotProduct = coffzy * coffzy + coffyy * coffyy + coffxy * coffxy;
        if (Math.Abs (dotProduct - 1.0) > tolerance) return false;
        dotProduct = coffzz * coffzz + coffyz * coffyz + coffxz * coffxz;
        if (Math.Abs (dotProduct - 1.0) > tolerance) return false;
        dotProduct = coffzy * coffzx + coffyy * coffyx + coffxy * coffxx;
        if (Math.Abs (dotProduct) > tolerance) return false;
        dotProduct = coffzz * coffzx + coffyz * coffyx + coffxz * coffxx;
        if (Math.Abs (dotProduct) > tolerance) return false;
        dotProduct = coffzy * coffzx + coffyy * coffyx + coffxy * coffxx;
        if (Math.Abs (dotProduct) > tolerance) return false;
        dotProduct = coffzz * coffzy + coffyz * coffyy + coffxz * coffxy;
        if (Math.Abs (dotProduct) > tolerance) return false;
        dotProduct = coffzz * coffzx + coffyz * coffyx + coffxz * coffxx;
        if (Math.Abs (dotProduct) > tolerance) return false;
        dotProduct = coffzz * coffzy + coffyz * coffyy + coffxz * coffxy;
        if (Math.Abs (dotProduct) > tolerance) return false;
        return  true;
        }

        //
        // return true if all entries are zero to tolerance for
        // testing for identity
        // <p>
        // this indicates the determinant is zero
        //

    [DescriptionAttribute ("Test if all zeros, using the same tolerance used in testing for identity matrix.")
    ]
    public bool IsZero ()
        {
    var tolerance = Geometry.SmallAngle;
        if (Math.Abs (coffxx) > tolerance)
            {
            return false;
            }
        if (Math.Abs (coffxy) > tolerance)
            {
            return false;
            }

        if (Math.Abs (coffxz) > tolerance)
            {
            return false;
            }
        if (Math.Abs (coffyx) > tolerance)
            {
            return false;
            }
        if (Math.Abs (coffyy) > tolerance)
            {
            return false;
            }
        if (Math.Abs (coffyz) > tolerance)
            {
            return false;
            }

        if (Math.Abs (coffzx) > tolerance)
            {
            return false;
            }
        if (Math.Abs (coffzy) > tolerance)
            {
            return false;
            }
        if (Math.Abs (coffzz) > tolerance)
            {
            return false;
            }
        return true;
        }

        //
        // test if all off-diagonal entries are small
        //
    [DescriptionAttribute ("Test if all off-diagonal entries are small compared to the largest diagonal entry.")
    ]
    public bool IsDiagonal ()
        {
    var offDiagonalMax = 0.0;
        var offDiagonalMin = 0.0;
        var diagonalMax = 0.0;
        var diagonalMin = 0.0;
        DiagonalAbsRange  (out diagonalMin, out diagonalMax);
        OffDiagonalAbsRange (out offDiagonalMin, out offDiagonalMax);
        // Relative test: off-diagonal entries must be tiny against the largest diagonal magnitude.
        // An all-zero matrix fails because 0 < 0 is false.
        return (offDiagonalMax < diagonalMax * Geometry.TightRelTol);
        }

        //
        // test if a matrix is a uniform scale within a certain tolerance
        // (this is a matrix for which all elements on the diagonal are
        // approximately equal and all other elements are approximately zero)
        //
    [DescriptionAttribute ("Test if the matrix is just a uniform scale, i.e. identical diagonal entries and all others zero.")
    ]
    public bool IsUniformScale
                (
    [DescriptionAttribute ("")]
            ref double MaxDiagonal
            )
        {
    var diagonalMax = 0.0;
        int returnValue;
    var maxErrorAllowed = 0.0;
        var diagonalMin = 0.0;
        var offDiagonalMax = 0.0;
        var offDiagonalMin = 0.0;
        DiagonalAbsRange (out diagonalMin, out diagonalMax);
        OffDiagonalAbsRange (out offDiagonalMin, out offDiagonalMax);

        // Tolerance scales with the largest diagonal entry, so uniform scales of any size qualify.
        maxErrorAllowed = Geometry.TightRelTol * diagonalMax;
        if (offDiagonalMax < maxErrorAllowed && diagonalMax - diagonalMin < maxErrorAllowed)
            returnValue = 1;
        else
            returnValue = 0;
        // Written whether or not the test passes.
        MaxDiagonal = diagonalMax;
        return (returnValue != 0);
        }

        //
        // Test if this_matrix is the product of three pure rotations about the X, Y,
        // and Z axes and a uniform scale (expansion). i.e.
        // Rotate (X,ThetaX) * Rotate (Y,ThetaY) * Rotate (Z,ThetaZ) * uniformScale
        //
        // The returned theta values may be different from the original, but
        // the regeneration of the full matrix will be the same.
        // @param ThetaX
        // @param ThetaY
        // @param ThetaZ
        // @param pScale
        // @param this_matrix pointer to matrix.
        //
    [DescriptionAttribute ("Compute angles such that a matrix is decomposed into a product     of simple X, Y, and Z rotations and a uniform scale, i.e.\t<p> Rotate(X,thetaX) * Rotate(Y,thetaY) * Rotate(Z, thetaZ) * uniformScale\t</p>\twhere Rotate(axis,angle) is rotation matrix for specified axis and angle.\tThis decompositon is sometimes called Euler angles\".  The user should be aware that\tEuler angles are of very limited value for computation.\"")
    ]
    public bool IsXRotationYRotationZRotationScale
                (
    [DescriptionAttribute ("Computed X rotation")]
                out Angle ThetaX,
    [DescriptionAttribute ("Computed Y rotation")]
                out Angle ThetaY,
    [DescriptionAttribute ("Computed Z rotation")]
                out Angle ThetaZ,
    [DescriptionAttribute ("Computed scale")]
            out double Scale
            )
        {
    var cY = 0.0;
        var sY = 0.0;
        var cX = 0.0;
        var sX = 0.0;
        var cZ = 0.0;
        var sZ = 0.0;
        var smallAngle = Geometry.SmallAngle;
        var returnValue = false;
        ThetaX = Angle.FromRadians(0.0);
        ThetaY = Angle.FromRadians(0.0);
        ThetaZ = Angle.FromRadians(0.0);
        Scale = 1.0;
        DMatrix3d timesScaleMatrix = new DMatrix3d ();
        // The scale is the signed cube root of the determinant, so a singular matrix is never
        // decomposed and returns false.
        var matrixDeterm = Determinant();
        var maxDeterm = Math.Abs (matrixDeterm);
        if (maxDeterm > 0)
            {
            var maxEntryCuberoot = Math.Pow (maxDeterm, 0.3333333333333333);
            Scale = maxEntryCuberoot;
            if (matrixDeterm < 0)
                Scale = -maxEntryCuberoot;

            timesScaleMatrix = this;
            timesScaleMatrix.ScaleInPlace (1.0 / Scale);

            // Single-plane rotations are tried first; when one matches, its angle is kept and the
            // other two stay zero.
            if (!timesScaleMatrix.IsXYRotation (out ThetaZ)
                && !timesScaleMatrix.IsYZRotation (out ThetaX)
                && !timesScaleMatrix.IsZXRotation (out ThetaY))
                {
                var xyMagnitude = Math.Sqrt
                    (
                      timesScaleMatrix.coffxy * timesScaleMatrix.coffxy
                    + timesScaleMatrix.coffxx * timesScaleMatrix.coffxx
                    );
                // True unless the xy magnitude is zero or less. In that degenerate case
                // cos(thetaY) is zero and theta X and Z cannot be separated, so thetaZ is fixed to
                // zero.
                if (1.0 - xyMagnitude < 1.0)
                    {
                    ThetaZ = Angle.Atan2 (-timesScaleMatrix.coffxy, timesScaleMatrix.coffxx);
                    ThetaX = Angle.Atan2 (-timesScaleMatrix.coffyz, timesScaleMatrix.coffzz);
                    ThetaY = Angle.Atan2 (timesScaleMatrix.coffxz, xyMagnitude);
                    }
                else
                    {
                    ThetaZ = Angle.FromRadians(0.0);
                    ThetaX = Angle.Atan2 (timesScaleMatrix.coffyx, timesScaleMatrix.coffyy);
                    ThetaY = 0.5 * Angle.PI;
                    if (timesScaleMatrix.coffxz < 0.0)
                        {
                        ThetaX = -ThetaX;
                        ThetaY = -ThetaY;
                        }
                    }
                }

            cY = ThetaY.Cos;
            sY = ThetaY.Sin;
            cX = ThetaX.Cos;
            sX = ThetaX.Sin;
            cZ = ThetaZ.Cos;
            sZ = ThetaZ.Sin;

            var sZcX = sZ * cX;
            var cZsX = cZ * sX;
            var sZsX = sZ * sX;
            var cZcX = cZ * cX;
            // Rebuilds Rx*Ry*Rz from the angles. The decomposition is accepted only if this agrees
            // with the descaled matrix to within SmallAngle.
            DMatrix3d rotMatrix = new DMatrix3d
            (
              cZ * cY, -(sZ * cY), sY,
              cZsX * sY + sZcX, cZcX - sZsX * sY, -(sX * cY),
              sZsX - cZcX * sY, sZcX * sY + cZsX, cX * cY
            );

            if (timesScaleMatrix.MaxAbsDiff (ref rotMatrix) <= smallAngle)
                returnValue = true;
            }

        return (returnValue);
        }

        //
        // Divide each row by its magnitude.
        // <p>
        // If determinant is negative,
        // negate the z row (and its magnitude).
        // Test if the resulting matrix is a rigid body rotation.
        // return true if so.
        // <p>
        // This is more general than IsRigidWithScale because the scales may be
        // mutually independent.
        // <p>
        // The descaled matrix and the scale factors are always computed; the returned
        // value is an analysis of the descaled matrix, not an indication that results
        // were not comptued.
        // @param Matrix descaled matrix.  Determinant is always zero or positive.
        // @param scaleX X column scale. Always positive
        // @param scaleY Y column sclae. Always positive.
        // @param scaleZ Z column scale. Can be negative.
        //
    [DescriptionAttribute ("   Divide each row by its magnitude.   If determinant is negative,     negate the z row (and its magnitude).   Test if the resulting matrix is a rigid body rotation.     The scales can be nonuniform and can include mirroring.   The descaled matrix and the scale factors are always computed; false function value     is an analysis of the descaled matrix, not an indication that results were not comptued.   Returns true if the descaled matrix is a pure rotation (rigid).")
    ]
    public bool IsRigidWithColumnScales
                (
    [DescriptionAttribute ("Descaled matrix.   Determinant is always zero or positive.")]
                out DMatrix3d Matrix, 
    [DescriptionAttribute ("X column scale. Always positive")]
                out double ScaleX, 
    [DescriptionAttribute ("Y column sclae. Always positive.")]
                out double ScaleY,
    [DescriptionAttribute ("Z column scale. Can be negative.")]
            out double ScaleZ
                )
        {
        DVector3d column0;
        DVector3d column1;
        DVector3d column2;
                column0 = ColumnX;
                column1 = ColumnY;
                column2 = ColumnZ;
        ScaleX = column0.NormalizeInPlace();
        ScaleY = column1.NormalizeInPlace ();
        ScaleZ = column2.NormalizeInPlace ();
        // A negative triple product means a mirrored frame. The z column is flipped and its scale
        // negated so the returned matrix has a nonnegative determinant.
        if (column0.TripleProduct (ref column1, ref column2) < 0.0)
            {
            column2.NegateInPlace ();
            ScaleZ = ScaleZ * -1.0;
            }
                Matrix = new DMatrix3d ();
                Matrix.InitColumns (ref column0, ref column1, ref column2);
        return Matrix.IsOrthogonal ();
        }

        //
        // Compute determinant.
        // If positive, divide each entry by its cube root.
        // If negative, divide each entry by the cube root of the
        // magnitude of the determinant, and negate one column to obtain
        // a rotation.
        // <p>
        // Test if the resulting matrix is a rigid body rotation.
        // return true if so.
        // <p>
        // This is like IsRigidWithRowScales in that the rows and columns are rescaled
        // so that the corresponding entries are exactly 1, sqrt(2)/2 and 0.
        // The difference is that this function preserves cross products.
        // <p>
        // The descaled matrix and the scale factor are always computed; the returned
        // value is an analysis of the descaled matrix, not an indication that results
        // were not comptued.
        // @param Matrix descaled matrix.
        // @param Scale signed cube root of the determinant
        //
    [DescriptionAttribute ("   Divide each entry by the (signed) cube root of the determinant.   Test if the resulting matrix is a rigid body rotation.   The descaled matrix and the scale factor are always computed; false function value     is an analysis of the descaled matrix, not an indication that results were not comptued.")
    ]
    public bool IsRigidWithScale
                (
                [DescriptionAttribute ("Descaled matrix.")]
                out DMatrix3d Matrix, 
                [DescriptionAttribute ("signed cube root of the determinant")]
                out double Scale
                )
        {
        var matrixDeterm = Determinant ();
        if (matrixDeterm >= 0.0)
            {
            // Cube root is taken with the sign of the determinant, e.g. det -8 gives scale -2,
            // which also cancels a mirroring.
            Scale = Math.Pow (matrixDeterm, 0.3333333333333333);
            }
        else
            {
            Scale = -Math.Pow (-matrixDeterm, 0.3333333333333333);
            }
        
        Matrix = this;
        // A singular matrix is left unscaled and then fails the orthogonality test.
        if (Scale != 0.0)
            Matrix.ScaleInPlace (1.0 / Scale);
        return Matrix.IsOrthogonal ();
        }

        //
        // Divide each row by its magnitude.
        // <p>
        // If determinant is negative,
        // negate the z row (and its magnitude).
        // Test if the resulting matrix is a rigid body rotation.
        // return true if so.
        // <p>
        // This is more general than IsRigidWithScale because the scales may be
        // mutually independent.
        // <p>
        // The descaled matrix and the scale factors are always computed; the returned
        // value is an analysis of the descaled matrix, not an indication that results
        // were not comptued.
        // @param descaledMatrix descaled matrix.  Determinant is always zero or positive.
        // @param scaleX  x scale factor.
        // @param scaleY  y scale factor
        // @param scaleZ  z scale factor

    [DescriptionAttribute ("   Divide each row by its magnitude.   If determinant is negative,     negate the z row (and its magnitude).   Test if the resulting matrix is a rigid body rotation.     The scales can be nonuniform and can include mirroring.   The descaled matrix and the scale factors are always computed; false function value     is an analysis of the descaled matrix, not an indication that results were not comptued.")
    ]
    public bool IsRigidWithRowScales
                (
    [DescriptionAttribute ("Descaled matrix")]
                out DMatrix3d Matrix, 
    [DescriptionAttribute ("x scale factor")]
                out double ScaleX, 
    [DescriptionAttribute ("y scale factor")]
                out double ScaleY, 
    [DescriptionAttribute ("z scale factor")]
                out double ScaleZ
                )
        {
        DVector3d row0;
        DVector3d row1;
        DVector3d row2;
                row0 = RowX;
                row1 = RowY;
                row2 = RowZ;
        ScaleX = row0.NormalizeInPlace ();
        ScaleY = row1.NormalizeInPlace ();
        ScaleZ = row2.NormalizeInPlace ();
        // Same mirror handling as the column version, applied to the z row.
        if (row0.TripleProduct (ref row1, ref row2) < 0.0)
            {
            row2.NegateInPlace ();
            ScaleZ = ScaleZ * -1.0;
            }

        Matrix = new DMatrix3d ();
        Matrix.InitRows (ref row0, ref row1, ref row2);
        return Matrix.IsOrthogonal ();
        }

        //
        // Initialize a matrix so that the indicated axis (axis = 0,1,or 2)
        // is aligned with a given vector.   Optionally normalize all three rows to
        // unit length.
        // @param pVectorIn vector on from which to get the axis
        // @param primaryAxis  which index to use (0,1, or 2 cycled)
        // @param normalize true to normalize all three axes.
        // @returns true if vectorIn has non-zero length.

    [DescriptionAttribute ("Initializes the instance matrix so that the indicated axis (axis = 0,1,or 2)     is aligned with Vector.   The normalize flag selects between     normalized axes (all matrix columns of unit length) and unnormalized     axes (all matrix columns of same length as Vector).")
    ]
    public bool InitFromOneVector
                (
                [DescriptionAttribute ("Vector giving one known axis direction")]
                        ref DVector3d Vector, 
                [DescriptionAttribute ("Selects known axis index")]
                        int AxisIndex, 
                [DescriptionAttribute ("true to normalize length of all columns.  If false, all columns match length of input vector")]
                        bool normalize
                        )
    {
        AxisIndex = Geometry.Cyclic3dAxis(AxisIndex);
        // The other two axes follow cyclically, so the three columns form a right-handed set for
        // any primary index.
        var secondAxis = Geometry.Cyclic3dAxis(AxisIndex + 1);
        var thirdAxis = Geometry.Cyclic3dAxis(secondAxis + 1);
        DVector3d VectorB;
        DVector3d VectorC;
        DVector3d VectorA;
                VectorB = DVector3d.Zero;
                VectorC = DVector3d.Zero;
                VectorA = DVector3d.Zero;
        bool status;
        if (normalize)
            status = Vector.GetNormalizedTriad(out VectorB, out VectorC, out VectorA);
        else
            status = Vector.GetTriad (out VectorB, out VectorC, out VectorA);

        // Columns are set even if the triad call failed, so the matrix always ends in the state it
        // produced.
        SetColumn (secondAxis, ref VectorB);
        SetColumn (thirdAxis, ref VectorC);
        SetColumn (AxisIndex, ref VectorA);

                return status;
    }


        //
        // Create a coordinate frame matrix by composing the three principal rotations
        // and a uniform scale.
        // <p>
        // The succeesive rotations are interpretted (left-to-right) as local rotations:
        // <ol>
        // <li>Rotate (around X) ThetaX</li>
        // <li>Rotate (around the new Y) ThetaY</li>
        // <li>Rotate (around the new new Z) by ThetaZ</li>
        // </ol>
        //
        // @param this_matrix (OUT) computed matrix.
        // @param ThetaX X rotation.
        // @param ThetaY Y rotation.
        // @param ThetaZ Z rotation.
        // @param scale uniform scale factor.
        //
    [DescriptionAttribute (" Initializes this instance matrix as a product of X,Y,Z rotations and   a uniform scale.  The matrix as a product is   Rotate(X,ThetaX) * Rotate (Y,ThetaY) * Rotate(Z,ThetaZ) * scale")
    ]
    public void InitXRotationYRotationZRotationScale
                (
                [DescriptionAttribute ("X rotation")]
                Angle ThetaX, 
                [DescriptionAttribute ("Y rotation")]
                Angle ThetaY,
                [DescriptionAttribute ("Z rotation")]
                Angle ThetaZ, 
                [DescriptionAttribute ("scale factor")]
                double scale
                )
        {
        var XMatrix = new DMatrix3d ();
                var YMatrix = new DMatrix3d ();
                var ZMatrix = new DMatrix3d ();
                XMatrix.InitRotation (0, ThetaX);
                YMatrix.InitRotation (1, ThetaY);
                ZMatrix.InitRotation (2, ThetaZ);
                // Order X*Y*Z matches the decomposition in IsXRotationYRotationZRotationScale, so
                // the two functions round-trip.
                ProductOf (ref XMatrix, ref YMatrix, ref ZMatrix);
                ScaleInPlace (scale);
    }


        //
        // Initialize coordinate axes as the matrix of a pure X,y plane rotation.
        //
    [DescriptionAttribute ("Initializes instance matrix as a pure rotation around Z.")
    ]
    public void InitXYRotation
                (
                [DescriptionAttribute ("rotation angle")]
      Angle angle
                )
        {
        var cosTheta = angle.Cos;
        var sinTheta = angle.Sin;
                // Same values as InitRotation(2, angle), built directly from cosine and sine.
                this = new DMatrix3d (cosTheta, -sinTheta, 0.0, sinTheta, cosTheta, 0.0, 0.0, 0.0, 1.0);
        }


        //
        // Computes a coordinate frame matrix for alignment of the given X and Y vectors.
        // @param XVector vector for x-axis
        // @param YVector vector for y-axis
        //
    [DescriptionAttribute ("Initializes this instance matrix with X and Y columns       copied directly from VectorX and VectorY, and Z column      as their normalized CrossProduct.     If normalized and perpendicular axes are required, use     InitRotationFrom2Vectors")
    ]
    public void InitFrom2Vectors
                (
                [DescriptionAttribute ("")]
                ref DVector3d XVector,
                [DescriptionAttribute ("")]
                ref DVector3d YVector
                )
        {
        var zVector = DVector3d.Zero;
                // X and Y are copied unchanged. Only Z is unit length, and it stays zero-length if
                // X and Y are parallel.
                zVector.NormalizedCrossProduct(ref XVector, ref YVector);
                InitColumns (ref XVector, ref YVector, ref zVector);
        }


    [DescriptionAttribute ("  Initialize coordinate axes (i.e. rotation matrix)     <ul>         <li>Column 0 is in the direction of XVector.</li>         <li>Column 1 perpendicular to XVector and in the same plane as YVector,             with Column 1 and YVector to the same side of XVector. </li>         <li>Column Z is perpendicular to both</li>     </ul>")
    ]
    public bool InitOrthogonalFrameFromXYVectors
                (
                [DescriptionAttribute ("")]
                ref DVector3d XVector, 
                [DescriptionAttribute ("")]
                ref DVector3d YVector
                )
        {
        var unitX = DVector3d.Zero;
        var unitY = DVector3d.Zero;
        var unitZ = DVector3d.Zero;
        var tolerance = Geometry.MediumRelTol;
                double normY;
        var normX = unitX.Normalize (ref XVector);
        normY = unitY.Normalize (ref YVector);
        var crossMagnitude = unitZ.NormalizedCrossProduct(ref unitX, ref unitY);
        // Fails for a zero input, or when the cross product of the unit vectors, the sine of
        // their angle, is within tolerance of zero, i.e. nearly parallel vectors.
        if (normX != 0.0 && normY != 0.0 && !(crossMagnitude <= tolerance))
            {
            // Y is rebuilt as Z cross X, giving Y perpendicular to X on the same side as the input
            // Y.
            unitY.NormalizedCrossProduct(ref unitZ, ref unitX);
            InitColumns (ref unitX, ref unitY, ref unitZ);

                return true;
                }
                
        else
            {
            InitIdentity ();
            return false;
            }        
        }


        //
        // Compute vectors from Origin to XPoint and YPoint.
        // Initialize them to compute orthogonal axes using @inline[OrthgonalFrameFromXYVectors].
        // @returns false if the three points are colinear.
        //
    [DescriptionAttribute ("Compute vectors from Origin to XPoint and YPoint.Initialize them to compute orthogonal axes using InitOrthgonalFrameFromXYVectors.Returns false if the three points are colinear.")
    ]
    public bool InitOrthogonalFrameFromOriginXY
                (
                [DescriptionAttribute ("Origin of coordinate frame")]
                ref DPoint3d Origin,
                [DescriptionAttribute ("Target for coordinate frame")]
                ref DPoint3d XPoint,
                [DescriptionAttribute ("Point in xy plane on positive Y side.")]
                ref DPoint3d YPoint
                )
        {
        var scratchVector0 = DVector3d.Zero;
                var scratchVector1 = DVector3d.Zero;
                scratchVector0.DifferenceOf(ref XPoint, ref Origin);
                scratchVector1.DifferenceOf(ref YPoint, ref Origin);
                return InitOrthogonalFrameFromXYVectors (ref scratchVector0, ref scratchVector1);
        }

        //
        // This function adjusts the direction and length of columns
        // from a given matrix to produce a matrix with a distinguished
        // orthoromal set and third perpendicular
        // <p>
        // column closely preserving primary and secondary directions of
        // an original matrix.
        // <p>
        // The entries "this_matrix->m0, m1, ..."  will no longer be the
        // unit columns in their original direction, although they will be
        // in the same general plane as the original directions.
        // <p>
        // The column whose index is primaryAxis (i.e. 0,1,2 for x,y,z axis
        // of coordinate frame) is normalized to unit length in its
        // current direction.
        // <p>
        // The column whose index is secondaryAxis is unit length and
        // perpendicular to the primaryAxis column, and lies
        // in the same plane as that defined by the original primary
        // and secondary columns.
        // <p>
        // The third column is computed as the CrossProduct of those two
        // and completes a rigid frame whose
        // handedness matches the original coordinate frame.
        // <p>
        // An efficient way to preserve the x axis and xy plane is call this
        // function with axis id's 0 and 1.  To preserve the z axis and zx
        // plane, call with axis id's 2 and 0.
        // @param AA source matrix
        // @param primaryAxis primary axis index (0,1,2)
        // @param secondaryAxis secondary axis (0,1,2)
        //
    [DescriptionAttribute (" Adjust the direction and length of columns of the input matrix to produce an instance matrix which has perpendicular, unit length columns. The column whose index is primaryAxis (i.e. 0,1,2 for x,y,z axis of coordinate frame) is normalized to unit length in its current direction. The column whose index is secondaryAxis is unit length and perpendicular to the primaryAxis column, and lies in the same plane as that defined by the original primary and secondary columns. To preserve X axis and XY plane, call with axis id's 0 and 1. To preserve Z axis and ZX plane, call with axis id's 2 and 0.")
    ]
    public bool SquareAndNormalizeColumnsOf
                (
                [DescriptionAttribute ("Source matrix")]
                ref DMatrix3d InMatrix,
                [DescriptionAttribute ("Primary axis index (0,1,2)")]
                int primaryAxis,
                [DescriptionAttribute ("Secondary axis (0,1,2)")]
                int secondaryAxis
                )
        {
        primaryAxis = Geometry.Cyclic3dAxis(primaryAxis);
        secondaryAxis = Geometry.Cyclic3dAxis(secondaryAxis);
        // Starts from identity, so a failed call always leaves the identity.
        InitIdentity ();
        bool returnValue;
        if (primaryAxis == secondaryAxis)
            {
            returnValue = false;
            }
        else
            {
            // thirdAxis is the index that is neither primary nor secondary. For primary 2 and
            // secondary 0, primary+1 gives 0, which clashes, so it moves on to 1.
            var thirdAxis = Geometry.Cyclic3dAxis(primaryAxis + 1);
            if (thirdAxis == secondaryAxis)
                {
                thirdAxis = Geometry.Cyclic3dAxis(secondaryAxis + 1);
                }

            var primaryVector = InMatrix.GetColumn(primaryAxis);

            var secondaryVector = InMatrix.GetColumn(secondaryAxis);

            DMatrix3d frame = DMatrix3d.Identity;
            DVector3d column2;
            DVector3d column1;
            DVector3d column0;

            returnValue = frame.InitOrthogonalFrameFromXYVectors (ref primaryVector, ref secondaryVector);
            if (returnValue)
                {
                column0 = frame.GetColumn(0);
                column1 = frame.GetColumn(1);
                column2 = frame.GetColumn(2);
                SetColumn (primaryAxis, ref column0);
                SetColumn (secondaryAxis, ref column1);
                // Columns land at their original indices. When secondary is not cyclically next
                // after primary, for example (0,2), the third column is negated to keep the frame
                // rigid.
                if (secondaryAxis != Geometry.Cyclic3dAxis (primaryAxis + 1))
                    column2.NegateInPlace ();
                SetColumn (thirdAxis, ref column2);
                }
            }

        return returnValue;
        }


        //
        // Initialize a transformation matrix from a given right-handed quaternion.
        // Transpose if desired.
        // @param Quat quaternion in left-to-right multiplication order.
        // @param transpose true to transpose the matrix
        //
    [DescriptionAttribute ("Initialize this instance matrix as the rotation corresponding to a quaternion.")
    ]
    public bool InitFromQuaternion
                (
                [DescriptionAttribute ("Input quaternion")]
                ref DPoint4d QuatIn, 
                [DescriptionAttribute ("true to transpose the matrix")]
                bool transpose
                )
        {
    var sumSquares = 0.0;
        var wwMinusXx = 0.0;
        var zz = 0.0;
        var ww = 0.0;
        var yy = 0.0;
        var inverse = 0.0;
        var xx = 0.0;
                DPoint4d quat = QuatIn;
        if (transpose)
            quat.w = -quat.w;
        xx = quat.x * quat.x;
        yy = quat.y * quat.y;
        zz = quat.z * quat.z;
        ww = quat.w * quat.w;
    
    
        sumSquares = ww + zz + yy + xx;
        // A zero quaternion has no rotation, so the result is identity and the method reports
        // failure.
        if (sumSquares == 0.0)
            {
            InitIdentity ();
            return false;
            }
        
        // Division by the squared norm makes non-unit quaternions produce a pure rotation, e.g.
        // (0,0,0,2) gives identity.
        inverse = 1.0 / sumSquares;
        
        coffxx = (ww + xx - yy - zz) * inverse;
        coffyx = (quat.y * quat.x + quat.z * quat.w) * inverse * 2.0;
        coffzx = (quat.z * quat.x - quat.y * quat.w) * inverse * 2.0;
        coffxy = (quat.y * quat.x - quat.z * quat.w) * inverse * 2.0;
        wwMinusXx = ww - xx;
        coffyy = (wwMinusXx + yy - zz) * inverse;
        coffzy = (quat.z * quat.y + quat.x * quat.w) * inverse * 2.0;
        coffxz = (quat.z * quat.x + quat.y * quat.w) * inverse * 2.0;
        coffyz = (quat.z * quat.y - quat.x * quat.w) * inverse * 2.0;
        coffzz = (wwMinusXx - yy + zz) * inverse;
        return true;
        }


        //
        // Test if the matrix is a rigid coordinate frame.
        // Return its axis and angle of rotatoin.
        // @returns true if this_matrix is a pure rotation and
        //               could be converted to a rotation around a vector.
        // @param pAxis OUT matrix axis of rotation.  Valid if @pRotationMatrix is
        //               rigid.
        // @param pAngle radians rotation around axis.
        //               Valid if pRotationMatrix is rigid.
        // @param this_matrix pointer to rotation matrix to convert.
        //
    [DescriptionAttribute ("Returns true if the matrix is a pure rotation,   and hence can be converted to a rotation around a vector.")
    ]
    public bool ToAxisAndAngleOfRotation
                (
                [DescriptionAttribute ("Computed axis of rotation.")]
                out DVector3d Axis,
                [DescriptionAttribute ("Computed angle of rotation")]
                out Angle angle
                )
        {
        DVector3d perpendicular;
        DVector3d bestAxis;
        DVector3d axisTimesSine;
        DVector3d cross12;
        var maxAbsSum = 0.0;
        DVector3d cross01;
        DVector3d cross20;
        DVector3d rotatedPerpendicular;
        DVector3d column2;
        DVector3d column1;
        DVector3d column0;
        DMatrix3d copy;
                Axis = DVector3d.UnitX;
        angle = Angle.FromRadians(0.0);
        // Anything that is not a proper rotation is rejected, with the X axis and zero angle
        // returned.
        if (!IsRigid ()) return false;
        copy = this;
                copy.coffxx = copy.coffxx - 1.0;
                copy.coffyy = copy.coffyy - 1.0;
                copy.coffzz = copy.coffzz - 1.0;
                copy.GetColumns (out column0, out column1, out column2);
                cross01 = DVector3d.Zero;
                cross01.CrossProduct(ref column0, ref column1);
                cross12 = DVector3d.Zero;
                cross12.CrossProduct(ref column1, ref column2);
        cross20 = DVector3d.Zero;
                cross20.CrossProduct(ref column2, ref column0);
        axisTimesSine = DVector3d.Zero;
        rotatedPerpendicular = DVector3d.Zero;

        var magnitude12 = cross12.MagnitudeSquared;
        var magnitude20 = cross20.MagnitudeSquared;

        // The largest cross product is used as the axis estimate, for best conditioning when some
        // columns are nearly parallel.
        bestAxis = cross01;
        perpendicular = column0;
        maxAbsSum = cross01.MagnitudeSquared;
        
        if (magnitude12 > maxAbsSum)
            {
            bestAxis = cross12;
            maxAbsSum = magnitude12;
            perpendicular = column1;
            }
        
        if (magnitude20 > maxAbsSum)
            {
            bestAxis = cross20;
            maxAbsSum = magnitude20;
            perpendicular = column2;
            }
        
        // All cross products zero means R is the identity; the method returns the X axis and zero
        // angle as a success.
        if (maxAbsSum == 0.0)
            return true;
        
        perpendicular.NormalizeInPlace ();
        rotatedPerpendicular.ProductOf (ref this, ref perpendicular);
        axisTimesSine.CrossProduct (ref perpendicular, ref rotatedPerpendicular);
        var sinValue = axisTimesSine.Magnitude;
        // The axis sign is chosen so that the rotation of perpendicular turns counterclockwise
        // about it, keeping the angle in 0..pi.
        if (axisTimesSine.DotProduct (ref bestAxis) < 0.0)
            bestAxis.NegateInPlace ();

        var cosValue = perpendicular.DotProduct (ref rotatedPerpendicular);
        // atan2 of the sine and cosine between a perpendicular vector and its image, so the angle
        // is exact even near 0 or pi.
        angle = Angle.FromRadians(Math.Atan2 (sinValue, cosValue));
        Axis.Normalize (ref bestAxis);
        return true;
        }

        //
        // Test if the matrix is a rigid coordinate frame.
        // Return its quaternion value. if pTranspose is true return the
        // quaternion for the transpose of the rotation (with the opposite handedness)
        // @returns true if the matrix is a rigid frame.
        //
        // @param Quat OUT quaternion in left-to-right multiplication order.
        // @param transpose true if conversion succeeded
    [DescriptionAttribute ("Returns true if the instance matrix can be converted to a quaternion.")
    ]
    public bool ToQuat
                (
                [DescriptionAttribute ("Computed quaternion")]
                ref DPoint4d Quat,
                [DescriptionAttribute ("true if conversion succeeded")]
                bool transpose
                )
        {
    var cosTheta = 0.0;
        var sinTheta = 0.0;
        DVector3d axis;
                Angle theta;
                DPoint4d Q;

        // Non-rigid input returns the identity quaternion (0,0,0,1).
        if (!ToAxisAndAngleOfRotation (out axis, out theta))
            {
            Quat = new DPoint4d (0.0, 0.0, 0.0, 1.0);
            return false;
            }
        
        var halfTheta = theta * 0.5;
        cosTheta = halfTheta.Cos;
        sinTheta = halfTheta.Sin;
        Q = new DPoint4d ();
    	if (transpose)
                {
    		// Negating w gives the conjugate, i.e. the quaternion of the transposed rotation; this
    		// is the inverse of the handling in InitFromQuaternion.
    		cosTheta = -cosTheta;
                }

        Q = new DPoint4d (axis.x * sinTheta, axis.y * sinTheta, axis.z * sinTheta, cosTheta);
        Quat = Q;
        return true;
        }

      // Compute the determinant of the matrix.
    [DescriptionAttribute ("Returns the determinant of the matrix.")
    ]
    public double Determinant ()
        {
        // Cofactor expansion of the 3x3 determinant; the sign equals the handedness of the column
        // frame, e.g. the identity gives 1 and a single mirrored axis gives -1.
        return  (coffzz * coffyy * coffxx - coffyz * coffzy * coffxx + coffxz * coffyx * coffzy - coffxy * coffyx * coffzz + coffzx * coffxy * coffyz - coffzx * coffxz * coffyy    );
        }

        //
        // @returns the rank of the original matrix.  This is also the number of
        // non-zero singular values.
        //
    [DescriptionAttribute ("Compute the singular value decomposition so that the instance matrix A is factored as<pre>        A = Q0 * scales * Q1</pre>where Q0 and Q1 are pure rotations and the scales are a diagonal matrix.Sign of scales are either all positive or all negative to provide the same sign of the determinant.The returned integer is the rank of the original matrix, i.e. 0 through 3.Scale factors are sorted with large magnitudes first.   Hence the rank is the number of leading non-zero scales.")
    ]
    public int OrthogonalizeColumnsSortByMagnitude
                (
                [DescriptionAttribute ("First pure rotation")]
                out DMatrix3d MatrixQ0, 
                [DescriptionAttribute ("Scale factors.  All positive or all negative to match the sign of the original matrix determinant.")]
                out DVector3d Scales, 
                [DescriptionAttribute ("Second pure rotation.")]
                out DMatrix3d MatrixQ1
                )
        {
        // Singular value decomposition by one-sided Jacobi sweeps. The column vectors are rotated
        // pairwise until they are mutually perpendicular, and the same rotations are accumulated
        // into an orthonormal frame.
        var Residual = 1.0;
        double individualResidual;
        // Caps the sweeps at seven. If the residual has not reached TightRelTol by then, the
        // columns are used as they stand, so the factors are only approximately orthogonal.
        const int maxIteration = 7;
        double scale;
        var iteration = 0;
        int result;
        double DeterminantOfOriginal;
        var tolerance = Geometry.SmallAngle;        

        
        DVector3d column0;
        DVector3d column1;
        DVector3d column2;

        DVector3d rotationRow0 = DVector3d.Zero;
        DVector3d rotationRow1 = DVector3d.Zero;
        DVector3d rotationRow2 = DVector3d.Zero;
            
        GetColumns (out column0, out column1, out column2);
 
        Residual = 1.0;    /* Force loop entry */
        // The accumulated rotation starts as the identity so that, after the sweeps, (input) *
        // transpose(rows) equals the perpendicular columns.
        rotationRow0.Init(1.0, 0.0, 0.0);    /* set column 0 */
        rotationRow1.Init(0.0, 1.0, 0.0);    /* set column 1 */
        rotationRow2.Init(0.0, 0.0, 1.0);    /* set column 2 */
        iteration = 0;
        while (Residual > Geometry.TightRelTol)
            {
            double theta;
            DVector3d.ImplicitJacobiStep (ref column0, ref column1,  out theta, out individualResidual, ref rotationRow0, ref rotationRow1);
            Residual = Math.Abs (individualResidual);
            DVector3d.ImplicitJacobiStep (ref column0, ref column2,  out theta, out individualResidual, ref rotationRow0, ref rotationRow2);
            Residual = Math.Max (Math.Abs (individualResidual), Residual);
            DVector3d.ImplicitJacobiStep (ref column1, ref column2,  out theta, out individualResidual, ref rotationRow1, ref rotationRow2);
            Residual = Math.Max (Math.Abs (individualResidual), Residual);
            iteration = iteration + 1;
            if (iteration >= maxIteration)
                break;
            }
                // Taken before normalizing, so the sign of the original determinant survives the
                // loss of scale from the columns.
                DeterminantOfOriginal = column0.TripleProduct( ref column1, ref column2);
                scale = column0.NormalizeInPlace();
                Scales.x=scale;
                scale = column1.NormalizeInPlace();
                Scales.y=scale;
                scale = column2.NormalizeInPlace();
                Scales.z=scale;
        // Absolute threshold for a "zero" singular value, relative to the first scale. This
        // assumes the first column ends up with the largest magnitude.
        var tolerance4 = Scales.x * tolerance;


        // All-zero input: rank 0, and both factors are returned as identities.
        if (Scales.x == 0.0)
        {
        result = 0;
        rotationRow0.Init (1.0, 0.0, 0.0);           
        rotationRow1.Init (0.0, 1.0, 0.0);           
        rotationRow2.Init (0.0, 0.0, 1.0);           
        column0 = rotationRow0;
        column1 = rotationRow1;
        column2 = rotationRow2;
        }
        else if (Scales.y <= tolerance4)
        {
        result = 1;
        // Rank 1: only the first column direction is meaningful, so the other two are rebuilt as a
        // perpendicular triad around it.
        column0.GetNormalizedTriad (out column1, out column2, out column0);
        }
        else if (Scales.z <= tolerance4)
        {
        // Rank 2: the third column direction is replaced by the cross product of the first two, so
        // Q0 stays a right-handed rotation.
        column2.CrossProduct (ref column0, ref column1);
        result = 2;
        }
        else    
        {
        result = 3;
        // Full rank with a negative determinant: the columns and scales are all negated so that Q0
        // stays a rotation and the scales carry the sign, e.g. scales (2,1,1) become (-2,-1,-1).
        if (DeterminantOfOriginal < 0.0)
            {
            column0.NegateInPlace ();
            column1.NegateInPlace ();
            column2.NegateInPlace ();
            Scales.NegateInPlace ();
            }

        }

        MatrixQ0 = new DMatrix3d ();
        MatrixQ1 = new DMatrix3d ();
        MatrixQ0.InitColumns (ref column0, ref column1, ref column2);
        MatrixQ1.InitRows (ref rotationRow0, ref rotationRow1, ref rotationRow2);
        return result;  
        }

        //
        // Compute symmetric eigenvalue/eigenvector
        // single precision matrices use double precision internally,
        // to return consistent results.
        // @param pEigenvalues OUT eigenvalues.
        // @param pEigenvectors OUT eigenvectors.
        // @param this_matrix matrix to diagonalize
        //
    [DescriptionAttribute (" Compute eigenvalues and eigenvectors of the symmetric matrix   whose upper triangle is in the instance matrix.  (i.e. enforce symmetry,   ignoring lower triangle)")
    ]
    public bool SymmetricEigenvalues
                (
                        [DescriptionAttribute ("")]
                        out DVector3d Eigenvalues,
                        [DescriptionAttribute ("")]
                        out DMatrix3d Eigenvectors
                        )
        {
    var tolerance = 0.0;
        var residual = 0.0;
        var iteration = 0;
        DMatrix3d symmetricMatrix;



        DVector3d Eigvec0 = DVector3d.Zero;
        DVector3d Eigvec1 = DVector3d.Zero;
        DVector3d Eigvec2 = DVector3d.Zero;
        // Works on a copy. The lower triangle is overwritten from the upper triangle, so the input
        // is treated as symmetric whatever its lower entries hold.
        symmetricMatrix = this;
        tolerance = 1.0;
        symmetricMatrix.coffyx = symmetricMatrix.coffxy;
        symmetricMatrix.coffzx = symmetricMatrix.coffxz;
        symmetricMatrix.coffzy = symmetricMatrix.coffyz;
        Eigvec0.Init(1.0, 0.0, 0.0);
        Eigvec1.Init(0.0, 1.0, 0.0);
        Eigvec2.Init(0.0, 0.0, 1.0);

            iteration = 0;
        var theta = 0.0;
        // Cyclic Jacobi sweeps over the pairs (x,y), (x,z) and (y,z). Each step zeroes one
        // off-diagonal pair and rotates the matching eigenvector pair. The largest rotation angle
        // in a sweep is the convergence measure.
        while (tolerance > Geometry.TightRelTol)
            {
            DVector3d.JacobiStep (ref symmetricMatrix.coffxx, ref symmetricMatrix.coffxy, ref symmetricMatrix.coffxz,
                                   ref symmetricMatrix.coffyx, ref symmetricMatrix.coffyy, ref symmetricMatrix.coffyz,
                                   ref symmetricMatrix.coffzx, ref symmetricMatrix.coffzy,
                                   out residual, out theta, 
                                   ref Eigvec0, ref Eigvec1);
            tolerance = Math.Abs (theta);
            DVector3d.JacobiStep (ref symmetricMatrix.coffxx, ref symmetricMatrix.coffxz, ref symmetricMatrix.coffxy,
                                   ref symmetricMatrix.coffzx, ref symmetricMatrix.coffzz, ref symmetricMatrix.coffzy,
                                   ref symmetricMatrix.coffyx, ref symmetricMatrix.coffyz,
                                   out residual, out theta, 
                                   ref Eigvec0, ref Eigvec2);
            tolerance = Math.Max (Math.Abs (theta), tolerance);
            DVector3d.JacobiStep (ref symmetricMatrix.coffyy, ref symmetricMatrix.coffyz, ref symmetricMatrix.coffyx,
                                   ref symmetricMatrix.coffzy, ref symmetricMatrix.coffzz, ref symmetricMatrix.coffzx,
                                   ref symmetricMatrix.coffxy, ref symmetricMatrix.coffxz,
                                   out residual, out theta, 
                                   ref Eigvec1, ref Eigvec2);
            tolerance = Math.Max (Math.Abs (theta), tolerance);
            iteration = iteration + 1;
            // At most seven sweeps; the return value reports whether convergence was reached
            // before the cap.
            if (iteration >= 7)
                break;
            }

            
        Eigenvectors = new DMatrix3d ();
        Eigenvalues = new DVector3d ();
        Eigenvectors.InitColumns (ref Eigvec0, ref Eigvec1, ref Eigvec2);
        // After convergence the diagonal holds the eigenvalues, in the same order as the
        // eigenvector columns, and unsorted.
        Eigenvalues.Init (symmetricMatrix.coffxx, symmetricMatrix.coffyy, symmetricMatrix.coffzz);
        // False only means the sweep cap was hit; the outputs are filled in either way.
        return tolerance <= Geometry.TightRelTol;
        }
    }
    #endregion
}
