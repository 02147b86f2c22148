using System;
using System.Runtime.InteropServices;
using System.ComponentModel;


namespace Bentley.Geometry
{
/// <summary>
/// Extended support for DVector3d
/// </summary>
[Serializable]
public struct DVector3d
    {

    /// <summary>
    /// x component
    /// </summary>
    public double x;
    /// <summary>
    /// y component
    /// </summary>
    public double y;
    /// <summary>
    /// z component
    /// </summary>
    public double z;

    /// <summary>
    /// Read-only constant for DVector3d (0,0,0)
    /// </summary>
    [Description ("Read-only constant for DVector3d (0,0,0)")]
    public static readonly DVector3d Zero;
    /// <summary>
    /// Read-only constant for DVector3d (1,0,0)
    /// </summary>
    [Description ("Read-only constant for DVector3d (1,0,0)")]
    public static readonly DVector3d UnitX;
    /// <summary>
    /// Read-only constant for DVector3d (0,1,0)
    /// </summary>
    [Description ("Read-only constant for DVector3d (0,1,0)")]
    public static readonly DVector3d UnitY;
    /// <summary>
    /// Read-only constant for DVector3d (0,0,1)
    /// </summary>
    [Description ("Read-only constant for DVector3d (0,0,1)")]
    public static readonly DVector3d UnitZ;

    /// <summary>
    /// Property accessor for Angle from x axis to xy projection of the instance vector
    /// </summary>
    public Angle AngleXY        { [Description ("Property accessor for Angle from x axis to xy projection of the instance vector")] get { return Angle.Atan2 (y,x);}}

    /// <summary>
    /// Property accessor for Angle from instance vector to z axis.
    /// </summary>
    public Angle AngleXYPlaneTowardsZ        { [Description ("Property accessor for Angle from instance vector to z axis.")] get { double mag = Math.Sqrt (y*y + x*x); return Angle.Atan2 (z,mag);}}

    /// <summary>
    /// x component accessor
    /// </summary>
    public double X      { [Description ("x coordinate accessor")] get { return x;}
        [Description ("Property read for x coordinate")]
        [param: Description ("New x coordinate")]
        set { x = value;} }

    /// <summary>
    /// y component accessor
    /// </summary>
    public double Y      { [Description ("y coordinate accessor")] get { return y;}
        [Description ("Property read for y coordinate")]
        [param: Description ("New y coordinate")]
        set { y = value;} }

    /// <summary>
    /// z component accessor
    /// </summary>
    public double Z      { [Description ("z coordinate accessor")] get { return z;}
        [Description ("Property read for z coordinate")]
        [param: Description ("New z coordinate")]
        set { z = value;} }

    /// <summary>
    /// magnitude of vector
    /// </summary>
    [Description ("magnitude of vector")]
    public double Magnitude     { [Description ("magnitude of vector")] get {return Math.Sqrt (z*z + y*y + x*x);}}

    /// <summary>
    /// magnitude of xy parts of vector
    /// </summary>
    [Description ("magnitude of xy parts of vector")]
    public double MagnitudeXY     { [Description ("magnitude of xy parts of vector")] get {return Math.Sqrt (y*y + x*x);}}

    /// <summary>
    /// squared magnitude of vector
    /// </summary>
    [Description ("squared magnitude of vector")]
    public double MagnitudeSquared     { [Description ("squared magnitude of vector")] get {return z*z + y*y + x*x;}}

    /// <summary>
    /// squared magnitude of xy parts of vector
    /// </summary>
    [Description ("squared magnitude of xy parts of vector")]
    public double MagnitudeSquaredXY     { [Description ("squared magnitude of xy parts of vector")] get {return y*y + x*x;}}

    // Methods
    // Constructors

    /// <summary>
    /// Copy from a point.
    /// </summary>
    [Description ("Copy from a point.")]
    public DVector3d ([Description ("Source Point")]ref DPoint3d Source)
        {
        x = Source.x;    y = Source.y;    z = Source.z;
        }

    /// <summary>
    /// Copy from a point.
    /// </summary>
    [Description ("Copy from a point.")]
    public DVector3d ([Description ("Source point")]ref DPoint2d Source)
        {
        x = Source.x;    y = Source.y;     z = 0.0;
        }

    /// <summary>
    /// Copy from DVector2d.
    /// </summary>
    [Description ("Copy from DVector2d.")]
    public DVector3d ([Description ("Source vector")]ref DVector2d Source)
        {
        x = Source.x;    y = Source.y;    z = 0.0;
        }


    /// <summary>
    /// Construct a vector from origin to target
    /// </summary>
    [Description ("Construct a vector from origin to target")]
    public DVector3d ([Description ("Origin vector")]ref DVector3d Origin, 
        [Description ("Target vector")]ref DVector3d Target)
        {
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        z = Target.z - Origin.z;
        }

    /// <summary>
    /// Construct a vector from origin to target
    /// </summary>
    [Description ("Construct a vector from origin to target")]
    public DVector3d ([Description ("Origin point")]ref DPoint3d Origin, 
        [Description ("Target point")]ref DPoint3d Target)
        {
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        z = Target.z - Origin.z;
        }

    /// <summary>
    /// Construct a vector from origin to target
    /// </summary>
    [Description ("Construct a vector from origin to target")]
    public DVector3d ([Description ("Origin point")]ref DPoint2d Origin, 
            [Description ("Target point")]ref DPoint2d Target)
        {
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        z = 0.0;
        }

    /// <summary>
    /// Constructor from immediate x,y
    /// </summary>
    [Description ("Constructor from immediate x,y")]
    public DVector3d ([Description ("x part")]double ax, 
        [Description ("y part")]double ay)
        { x = ax; y = ay; z = 0.0;}

    /// <summary>
    /// Constructor from immediate xyz
    /// </summary>
    [Description ("Constructor from immediate xyz")]
    public DVector3d ([Description ("x part")]double ax, 
        [Description ("y part")]double ay, 
        [Description ("z part")]double az)
        { x = ax; y = ay; z = az;}


    /// <summary>
    /// Set a single component identified by cylic index (0,1,2 = x,y,z).
    /// </summary>
    [Description ("Set a single component identified by cylic index (0,1,2 = x,y,z).")]
    public void SetComponent ([Description ("new value")]double a, 
        [Description ("index")]int index)
        {
        // The index is reduced to 0..2 first. Anything that is not 0 or 1 after reduction writes
        // z.
        index = Geometry.Cyclic3dAxis (index);
        if (index == 0)
            x = a;
        else if (index == 1)
            y = a;
        else
            z = a;
        }

    /// <summary>
    /// Property reader for a component by index.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName ("Component")]
    public double this [[Description ("Component index.")]int i]
        {
        [Description ("Property reader for a component by index.")]
        get {return GetComponent (i);}
        [Description ("Property writer for a component by index.")]
        [param: Description ("New component value")]
        set { SetComponent(value, i);}
        }

    /// <summary>
    /// Get a component by index.   Out of range index is interpretted cylclically.
    /// </summary>
    [Description ("Get a component by index.   Out of range index is interpretted cylclically.")]
    public double GetComponent 
        (
        [Description ("Component index.  x,y,z are 0, 1, 2")]int index
        )
        {
        // The same reduction as SetComponent, so get and set agree on which component an index
        // means.
        index = Geometry.Cyclic3dAxis (index);
        if (index == 0)
            return x;
        else if (index == 1)
            return y;
        else
            return z;
        }

    /// <summary>
    /// Initialize vector from Origin to Target
    /// </summary>
    [Description ("Initialize vector from Origin to Target")]
    public void Init ([Description ("Origin of vector")]
        ref DPoint3d Origin, 
        [Description ("Target of vector")]
            ref DPoint3d Target)
        {
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        z = Target.z - Origin.z;
        }

    /// <summary>
    /// Initialize vector from Origin to Target.
    /// </summary>
    [Description ("Initialize vector from Origin to Target.")]
    public void Init ([Description ("Origin of vector")]
        ref DPoint2d Origin, 
        [Description ("Target of vector")]
            ref DPoint2d Target)
        {
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        z = 0.0;
        }

    /// <summary>
    /// Copy from a DPoint2d
    /// </summary>
    [Description ("Copy from a DPoint2d")]
    public void Init ([Description ("Point to copy")]
            ref DPoint2d Source)
        {
        x = Source.x;
        y = Source.y;
        z = 0.0;
        }

    /// <summary>
    /// Copy from a DVector2d
    /// </summary>
    [Description ("Copy from a DVector2d")]
    public void Init ([Description ("Vector to copy")]
            ref DVector2d Source)
        {
        x = Source.x;
        y = Source.y;
        z = 0.0;
        }

    /// <summary>
    /// Copy from a DPoint3d
    /// </summary>
    [Description ("Copy from a DPoint3d")]
    public void Init ([Description ("Source DPoint3d")]
            ref DPoint3d Source)
        {
        x = Source.x;
        y = Source.y;
        z = Source.z;
        }

    /// <summary>
    /// Copy from a DVector3d
    /// </summary>
    [Description ("Copy from a DVector3d")]
    public void Init ([Description ("Source DVector3d")]
            ref DVector3d Source)
        {
        x = Source.x;
        y = Source.y;
        z = Source.z;
        }

    /// <summary>
    /// Initialize from immediate x,y values at z=0.
    /// </summary>
    [Description ("Initialize from immediate x,y values at z=0.")]
    public void Init ([Description ("x coordinate")]double ax, 
        [Description ("y coordinate")]double ay)
        {x = ax; y = ay; z = 0.0;}

    /// <summary>
    /// Initialize from immediate x,y,z values
    /// </summary>
    [Description ("Initialize from immediate x,y,z values")]
    public void Init ([Description ("x coordinate")]double ax, 
        [Description ("y coordinate")]double ay, 
        [Description ("z coordinate")]double az)
        {x = ax; y = ay; z = az;}

    /// <summary>
    /// Initialize from polar radius and angle at z=0.
    /// </summary>
    [Description ("Initialize from polar radius and angle at z=0.")]
    public void InitPolar ([Description ("Radius")]double R, [Description ("Angle")]Angle Theta)
        {x = Theta.Cos * R; y = Theta.Sin * R; z = 0.0;}

    /// <summary>
    /// Initialize cylindrical coordinates with radius and angle in xy plane, axiz along z
    /// </summary>
    [Description ("Initialize cylindrical coordinates with radius and angle in xy plane, axiz along z")]
    public void InitCylindrical ([Description ("Radius")]double R, [Description ("Angle")]Angle Theta, [Description ("Axial coordinate")]double Z)
        {x = Theta.Cos * R; y = Theta.Sin * R; z = Z;}

    /// <summary>
    /// Initalize in spherical coordinates with Longitude from X towards Y and Latitude from X towards Z.
    /// </summary>
    [Description ("Initalize in spherical coordinates with Longitude from X towards Y and Latitude from X towards Z.")]
    public void InitSpherical ([Description ("Sphere Radius")]double R, [Description ("Angle around equator")]Angle Longitude, [Description ("Angle from equator towards north pole on Z axis")]Angle Latitude)
        {
        // Latitude is measured from the xy plane, so cos(latitude) scales the equator radius.
        // Example: latitude 90° gives (0,0,R) for any longitude.
        double c = Latitude.Cos;
        x = Longitude.Cos *   c * R;
        y = Longitude.Sin *   c * R;
        z = Latitude.Sin * R;
        }

    // Simple Arithmetic 

    /// <summary>
    /// Inplace vector addition.
    /// </summary>
    [Description ("Inplace vector addition.")]
    public void AddInPlace ([Description ("Vector to add")]ref DVector3d Vector)
        {
        // The ref parameter may be this instance. Each component is read and written in one
        // statement, so v.AddInPlace(ref v) doubles v.
        x = Vector.x + x;
        y = Vector.y + y;
        z = Vector.z + z;
        }

    /// <summary>
    /// Inplace vector subtraction.
    /// </summary>
    [Description ("Inplace vector subtraction.")]
    public void SubtractInPlace ([Description ("Vector to subtract")]ref DVector3d Vector2)
        {
        x = x - Vector2.x;
        y = y - Vector2.y;
        z = z - Vector2.z;
        }

    /// <summary>
    /// Inplace scaling
    /// </summary>
    [Description ("Inplace scaling")]
    public void ScaleInPlace ([Description ("scale factor")]double scale)
        {
        x = x * scale;
        y = y * scale;
        z = z * scale;
        }

    /// <summary>
    /// Sum an origin and 3 scaled vectors.  Place result in instance.
    /// </summary>
    [Description ("Sum an origin and 3 scaled vectors.  Place result in instance.")]
    public void SumOf ([Description ("Origin of sum")]ref DVector3d Origin,
        [Description ("First vector to be scaled and added.")]ref DVector3d Vector1, 
        [Description ("First scale factor.")]double scale1,
        [Description ("Second vector to be scaled and added.")]ref DVector3d Vector2, 
        [Description ("Second scale factor.")]double scale2,
        [Description ("Third vector to be scaled and added.")]ref DVector3d Vector3, 
        [Description ("Third scale factor")]double scale3)
        {
        // Each component is computed in one statement from the same components of the inputs. An
        // input may therefore be this instance without affecting the other components.
        x = Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3 + Origin.x;
        y = Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3 + Origin.y;
        z = Vector1.z * scale1 + Vector2.z * scale2 + Vector3.z * scale3 + Origin.z;
        }

    /// <summary>
    /// Sum an origin and 2 scaled vectors.  Place result in instance.
    /// </summary>
    [Description ("Sum an origin and 2 scaled vectors.  Place result in instance.")]
    public void SumOf ([Description ("Origin of sum")]
            ref DVector3d Origin,
        [Description ("First vector to be scaled and added.")]
            ref DVector3d Vector1, 
        [Description ("First scale factor.")]
            double scale1, 
        [Description ("Second vector to be scaled and added.")]
            ref DVector3d Vector2, 
        [Description ("Second scale factor.")]
            double scale2
        )
        {
        x = Vector1.x * scale1 + Vector2.x * scale2 + Origin.x;
        y = Vector1.y * scale1 + Vector2.y * scale2 + Origin.y;
        z = Vector1.z * scale1 + Vector2.z * scale2 + Origin.z;
        }

    /// <summary>
    /// Sum an origin and scaled vector.  Place result in instance.
    /// </summary>
    [Description ("Sum an origin and scaled vector.  Place result in instance.")]
    public void SumOf ([Description ("Origin of sum")]ref DVector3d Origin,
        [Description ("Vector to be scaled and added.")]ref DVector3d Vector, 
            [Description ("Scale factor.")]double scale
        )
        {
        x = Vector.x * scale + Origin.x;
        y = Vector.y * scale + Origin.y;
        z = Vector.z * scale + Origin.z;
        }

    /// <summary>
    /// Sum an origin and the product of a matrix and vector, with the vector given as
    /// xyz components. Place result in instance.
    /// </summary>
    [Description ("Sum an origin and the product of a matrix and vector, with the vector given as xyz components. Place result in instance.")]
    public void SumOf ([Description ("Origin of sum")]ref DVector3d Origin,
        [Description ("Matrix part of product term")]ref DMatrix3d Matrix, 
        [Description ("x component of vector")]double Vectorx,
        [Description ("y component of vector")]double Vectory,
        [Description ("z component of vector")]double Vectorz)
        {
        x = Matrix.coffxx * Vectorx + Matrix.coffxy * Vectory + Matrix.coffxz * Vectorz + Origin.x;
        y = Matrix.coffyx * Vectorx + Matrix.coffyy * Vectory + Matrix.coffyz * Vectorz + Origin.y;
        z = Matrix.coffzx * Vectorx + Matrix.coffzy * Vectory + Matrix.coffzz * Vectorz + Origin.z;
        }

    /// <summary>
    /// Sum an origin and the product of a matrix and vector. 
    /// Place result in instance.
    /// </summary>
    [Description ("Sum an origin and the product of a matrix and vector. Place result in instance.")]
    public void SumOf ([Description ("Origin of sum.")]ref DVector3d Origin,
        [Description ("Matrix part of product term.")]ref DMatrix3d Matrix, 
        [Description ("Vector part of product term.")]ref DVector3d Vector)
        {
        // The ref inputs may be this instance, because each output component reads only that same
        // component of Origin.
        x = Matrix.coffxz * Vector.z + Matrix.coffxy * Vector.y + Matrix.coffxx * Vector.x + Origin.x;
        y = Matrix.coffyz * Vector.z + Matrix.coffyy * Vector.y + Matrix.coffyx * Vector.x + Origin.y;
        z = Matrix.coffzz * Vector.z + Matrix.coffzy * Vector.y + Matrix.coffzx * Vector.x + Origin.z;
        }

    /// <summary>
    /// Add an origin and vector.  Result overwrites the instance.
    /// </summary>
    [Description ("Add an origin and vector.  Result overwrites the instance.")]
    public void SumOf ([Description ("Origin for sum")]ref DVector3d Origin,
        [Description ("Vector to add")]ref DVector3d Vector)
        {
        x = Origin.x + Vector.x;
        y = Origin.y + Vector.y;
        z = Origin.z + Vector.z;
        }

    /// <summary>
    /// Replace contents by sum of scaled DVector3d's
    /// </summary>
    [Description ("Replace contents by sum of scaled DVector3d's")]
    public void SumOf ([Description ("First vector")]ref DVector3d Vector1, 
        [Description ("scale factor for first vector")]double scale1,
        [Description ("Second vector")]ref DVector3d Vector2, 
        [Description ("scale factor for second vector")]double scale2,
        [Description ("Third vector")]ref DVector3d Vector3, 
        [Description ("scale factor for third vector")]double scale3)
        {
        x = Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3;
        y = Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3;
        z = Vector1.z * scale1 + Vector2.z * scale2 + Vector3.z * scale3;
        }

    /// <summary>
    /// Replace contents by sum of scaled DVector3d's
    /// </summary>
    [Description ("Replace contents by sum of scaled DVector3d's")]
    public void SumOf (
        [Description ("First vector")]ref DVector3d Vector1, 
        [Description ("scale factor for first vector")]double scale1,
        [Description ("Second vector")]ref DVector3d Vector2, 
        [Description ("scale factor for second vector")]double scale2)
        {
        x = Vector1.x * scale1 + Vector2.x * scale2;
        y = Vector1.y * scale1 + Vector2.y * scale2;
        z = Vector1.z * scale1 + Vector2.z * scale2;
        }

    /// <summary>
    /// Sum an origin and 2 scaled vectors.  Return result as static function value.
    /// </summary>
    [Description ("Sum an origin and 2 scaled vectors.  Return result as static function value.")]
    public static DVector3d FromSumOf ([Description ("Origin of sum")]ref DVector3d Origin,
        [Description ("First vector to be scaled and added.")]ref DVector3d Vector1, 
        [Description ("First scale factor.")]double scale1,
        [Description ("Second vector to be scaled and added.")]ref DVector3d Vector2, 
        [Description ("Second scale factor.")]double scale2,
        [Description ("Third vector to be scaled and added.")]ref DVector3d Vector3, 
        [Description ("Third scale factor")]double scale3)
        {
        return new DVector3d 
            (  Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3 + Origin.x, 
                Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3 + Origin.y,
                 Vector1.z * scale1 + Vector2.z * scale2 + Vector3.z * scale3 + Origin.z
            );
        }

    /// <summary>
    /// Sum an origin and 2 scaled vectors.  Return result as static function value.
    /// </summary>
    [Description ("Sum an origin and 2 scaled vectors.  Return result as static function value.")]
    public static DVector3d FromSumOf ([Description ("Origin of sum")]
            ref DVector3d Origin,
        [Description ("First vector to be scaled and added.")]
            ref DVector3d Vector1, 
        [Description ("First scale factor.")]
            double scale1, 
        [Description ("Second vector to be scaled and added.")]
            ref DVector3d Vector2, 
        [Description ("Second scale factor.")]
            double scale2
        )
        {
        return new DVector3d
                 (
                    Vector1.x * scale1 + Vector2.x * scale2 + Origin.x,
                    Vector1.y * scale1 + Vector2.y * scale2 + Origin.y,
                    Vector1.z * scale1 + Vector2.z * scale2 + Origin.z
                    );
        }

    /// <summary>
    /// Sum an origin and scaled vector.  Return result as static function value.
    /// </summary>
    [Description ("Sum an origin and scaled vector.  Return result as static function value.")]
    public static DVector3d FromSumOf ([Description ("Origin of sum")]
            ref DVector3d Origin,
        [Description ("Vector to be scaled and added.")]
            ref DVector3d Vector, 
        [Description ("Scale factor.")]
            double scale
        )
        {
        return new DVector3d 
                (
                    Vector.x * scale + Origin.x,
                    Vector.y * scale + Origin.y,
                    Vector.z * scale + Origin.z
                 );
        }





    /// <summary>
    /// Add an origin and vector.  Sum returned as static function value.
    /// </summary>
    [Description ("Add an origin and vector.  Sum returned as static function value.")]
    public static DVector3d FromSumOf 
            ([Description ("Origin for sum")]ref DVector3d Origin,
        [Description ("Vector to add")]ref DVector3d Vector)
        {
        return new DVector3d 
                (
                    Origin.x + Vector.x,
                    Origin.y + Vector.y,
                    Origin.z + Vector.z
                 );
        }

    /// <summary>
    /// Return sum of DVector3d's by value.
    /// </summary>
    [Description ("Return sum of DVector3d's by value.")]
    public static DVector3d FromSumOf (
        [Description ("First vector")]ref DVector3d Vector1, 
        [Description ("scale factor for first vector")]double scale1,
        [Description ("Second vector")]ref DVector3d Vector2, 
        [Description ("scale factor for second vector")]double scale2,
        [Description ("Third vector")]ref DVector3d Vector3, 
        [Description ("scale factor for third vector")]double scale3)
        {
        return new DVector3d 
                (
                    Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3,
                    Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3,
                    Vector1.z * scale1 + Vector2.z * scale2 + Vector3.z * scale3
                );
        }

    /// <summary>
    /// Return a sum of scaled DVector3d's by value
    /// </summary>
    [Description ("Return a sum of scaled DVector3d's by value")]
    public static DVector3d FromSumOf (
        [Description ("First vector")]ref DVector3d Vector1, 
        [Description ("scale factor for first vector")]double scale1,
        [Description ("Second vector")]ref DVector3d Vector2, 
        [Description ("scale factor for second vector")]double scale2)
        {
        return new DVector3d 
                (
                    Vector1.x * scale1 + Vector2.x * scale2,
                    Vector1.y * scale1 + Vector2.y * scale2,
                    Vector1.z * scale1 + Vector2.z * scale2
                 );
        }

    //  Assorted absolute and test operations . .

    /// <summary>
    /// Return the largest absolute value from the x,y,z parts.
    /// </summary>
    [Description ("Return the largest absolute value from the x,y,z parts.")]
    public double MaxAbs ([Description ("Index of largest absolute value")]out int index)
        {
        // Because the comparisons are strict, ties go to the lower index. For (2,−2,1), the result
        // is 2 with index 0.
        index = 0;
        double result = Math.Abs (x);
        if (Math.Abs(y) > result)
            { result = Math.Abs (y); index = 1;}
        if (Math.Abs (z) > result)
            { result = Math.Abs (z); index = 2;}
        return result;
        }

    /// <summary>
    /// Return the largest absolute value from the x,y,z parts.
    /// </summary>
    [Description ("Return the largest absolute value from the x,y,z parts.")]
    public double MaxAbs ()
        {
        double result = Math.Abs (x);
        if (Math.Abs(y) > result)
            { result = Math.Abs (y); }
        if (Math.Abs (z) > result)
            { result = Math.Abs (z);}
        return result;
        }

    /// <summary>
    /// return the largest absolute value of x,y,z difference between this and another DVector3d.
    /// </summary>
    [Description ("return the largest absolute value of x,y,z difference between this and another DVector3d.")]
    public double MaxAbsDiff         ([Description ("Target for difference calculation")]ref DVector3d Target)
        {
        double  result = 0.0;
        Geometry.UpdateMax (ref result, Math.Abs (Target.x - x));
        Geometry.UpdateMax (ref result, Math.Abs (Target.y - y));
        Geometry.UpdateMax (ref result, Math.Abs (Target.z - z));
        return result;
        }

    /// <summary>
    /// Test if all x,y,z parts are within a tolerance.
    /// </summary>
    [Description ("Test if all x,y,z parts are within a tolerance.")]
    public bool IsEqual (
        [Description ("DVector3d to compare")]ref DVector3d Target,
        [Description ("per-axis tolerance")]double tolerance
        )
        {
        // The comparisons are inclusive, so a tolerance of 0 requires equal components. A NaN
        // component makes the test false.
        return 
               (Math.Abs (x-Target.x) <= tolerance)
            && (Math.Abs (y-Target.y) <= tolerance)
            && (Math.Abs (z-Target.z) <= tolerance);
        }

    /// <summary>
    /// Exact floating point equality test.
    /// </summary>
    [Description ("Exact floating point equality test.")]
    public bool IsEqual (
        [Description ("DVector3d to compare")]ref DVector3d Vector2
        )
        {
        // This is exact comparison, so values differing only by rounding are unequal.
        return 
               (x == Vector2.x)
            && (y == Vector2.y)
            && (z == Vector2.z);
        }

    /// <summary>
    /// Distance to a target DVector3d
    /// </summary>
    [Description ("Distance to a target DVector3d")]
    public double Distance (
        [Description ("Target")]ref DVector3d Target
        )
        {
        double dx = Target.x - x;
        double dy = Target.y - y;
        double dz = Target.z - z;
        return Math.Sqrt (dz * dz + dy * dy + dx * dx);
        }

    /// <summary>
    /// Squared distance to a target DVector3d
    /// </summary>
    [Description ("Squared distance to a target DVector3d")]
    public double DistanceSquared (
        [Description ("Target")]ref DVector3d Target
        )
        {
        double dx = Target.x - x;
        double dy = Target.y - y;
        double dz = Target.z - z;
        return dz * dz + dy * dy + dx * dx;
        }


    /// <summary>
    /// Squared distance to a DVector3d target point, using only xy parts
    /// </summary>
    [Description ("Squared distance to a DVector3d target point, using only xy parts")]
    public double DistanceSquaredXY (
        [Description ("Target")]ref DVector3d Target
        )
        {
        double dx = Target.x - x;
        double dy = Target.y - y;
        return dy * dy + dx * dx;
        }

    /// <summary>
    /// Distance to a DVector3d target point, using only xy parts
    /// </summary>
    [Description ("Distance to a DVector3d target point, using only xy parts")]
    public double DistanceXY (
        [Description ("Target")]ref DVector3d Target
        )
        {
        double dx = Target.x - x;
        double dy = Target.y - y;
        return Math.Sqrt (dy * dy + dx * dx);
        }




    /// <summary>
    /// Replace current vector by difference of two DPoint3d
    /// </summary>
    [Description ("Replace current vector by difference of two DPoint3d")]
    public void DifferenceOf 
            ([Description ("Target of vector")]ref DPoint3d Target,
            [Description ("Base of vector.")]ref DPoint3d Origin)
        {
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        z = Target.z - Origin.z;
        }

    /// <summary>
    /// Replace current vector by difference of two DVector3d
    /// </summary>
    [Description ("Replace current vector by difference of two DVector3d")]
    public void DifferenceOf 
            ([Description ("Target of vector")]ref DVector3d Target,
            [Description ("Base of vector.")]ref DVector3d Origin)
        {
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        z = Target.z - Origin.z;
        }

    /// <summary>
    /// Replace current vector by normalized difference of two DPoint3d
    /// </summary>
    [Description ("Replace current vector by normalized difference of two DPoint3d")]
    public double NormalizedDifferenceOf 
            ([Description ("Target of vector")]ref DPoint3d Target,
            [Description ("Base of vector.")]ref DPoint3d Origin)
        {
        // The returned value is the distance between the two points, or 0 when they coincide.
        DifferenceOf (ref Target, ref Origin);
        return NormalizeInPlace ();
        }

    /// <summary>
    /// Replace current vector by normalized difference of two DVector3d
    /// </summary>
    [Description ("Replace current vector by normalized difference of two DVector3d")]
    public double NormalizedDifferenceOf 
            ([Description ("Target of vector")]ref DVector3d Target,
            [Description ("Base of vector.")]ref DVector3d Origin)
        {
        DifferenceOf (ref Target, ref Origin);
        return NormalizeInPlace ();
        }


    /// <summary>
    /// Compute a DVector3d at fractional position between two DVector3d, 
    /// using separate fractions for each axis.
    /// Replaces contents of the instance object.
    /// </summary>
    [Description ("Compute a DVector3d at fractional position between two DVector3d, using separate fractions for each axis.  Replaces contents of the instance object.")]
    public void Interpolate
        (
        [Description ("DVector3d at fraction 0")]ref DVector3d Vector0,
        [Description ("x direction fraction")]double xFraction,  
        [Description ("y direction fraction")]double yFraction,
        [Description ("z direction fraction")]double zFraction,
        [Description ("DVector3d at fraction 1")]ref DVector3d Vector1
        )
        {
        // The form a + (b−a)·f gives exactly Vector0 at f=0. Fractions outside 0..1 extrapolate.
        // Each axis uses its own fraction.
        x = (Vector1.x - Vector0.x) * xFraction + Vector0.x;
        y = (Vector1.y - Vector0.y) * yFraction + Vector0.y;
        z = (Vector1.z - Vector0.z) * zFraction + Vector0.z;
        }

    /// <summary>
    /// Compute a DVector3d at fractional position between two DVector3d.
    /// Replaces contents of the instance object.
    /// </summary>
    [Description ("Compute a DVector3d at fractional position between two DVector3d.  Replaces contents of the instance object.")]
    public void Interpolate
        (
        [Description ("Start DVector3d.")]ref DVector3d Vector0,
        [Description ("Fractional position.  0 is start, 1 is end")]double fractionParameter,  
        [Description ("End DVector3d.")]ref DVector3d Vector1
        )
        {
        // Example: (0,0,0) and (10,0,0) at 0.25 give (2.5,0,0). A fraction outside 0..1
        // extrapolates past the ends.
        x = (Vector1.x - Vector0.x) * fractionParameter + Vector0.x;
        y = (Vector1.y - Vector0.y) * fractionParameter + Vector0.y;
        z = (Vector1.z - Vector0.z) * fractionParameter + Vector0.z;
        }

    /// <summary>
    /// Compute a DVector3d at fractional position between two DVector3d.
    /// Returns result as static method value.
    /// </summary>
    [Description ("Compute a DVector3d at fractional position between two DVector3d.  Returns result as static method value.")]
    public static DVector3d FromInterpolate
        (
        [Description ("Start DVector3d.")]ref DVector3d Vector0,
        [Description ("Fractional position.  0 is start, 1 is end")]double fractionParameter,  
        [Description ("End DVector3d.")]ref DVector3d Vector1
        )
        {
        return new DVector3d (
            (Vector1.x - Vector0.x) * fractionParameter + Vector0.x,
            (Vector1.y - Vector0.y) * fractionParameter + Vector0.y,
            (Vector1.z - Vector0.z) * fractionParameter + Vector0.z
                );
        }

    /// <summary>
    /// Replace instance vector by cross product of Vector1 and Vector2.
    /// </summary>
    [Description ("Replace instance vector by cross product of Vector1 and Vector2.")]
    public void CrossProduct
        (
        [Description ("First vector in cross product.")]ref DVector3d Vector1, 
        [Description ("Second vector in cross product.")]ref DVector3d Vector2
        )
        {        
        // The cross product goes into locals first, so Vector1 or Vector2 may be this same
        // instance (SizedCrossProduct and others pass ref this). Writing x before reading y and z
        // would corrupt the other two components.
        double ax = Vector1.y * Vector2.z - Vector1.z * Vector2.y;
        double ay = Vector1.z * Vector2.x - Vector1.x * Vector2.z;
        double az = Vector1.x * Vector2.y - Vector1.y * Vector2.x;
        x = ax;
        y = ay;
        z = az;
        }

    /// <summary>
    /// Cross product of Vector1 and Vector2 as method return value.
    /// </summary>
    [Description ("Cross product of Vector1 and Vector2 as method return value.")]
    public static DVector3d FromCrossProduct
        (
        [Description ("First vector of cross product.")]
            ref DVector3d Vector1, 
        [Description ("Second vector of cross product.")]
            ref DVector3d Vector2
        )
        {
        return new DVector3d
                    (
                        Vector1.y * Vector2.z - Vector1.z * Vector2.y,
                        Vector1.z * Vector2.x - Vector1.x * Vector2.z,
                        Vector1.x * Vector2.y - Vector1.y * Vector2.x
                        );
        }

    /// <summary>
    /// Normalized cross product of Vector1 and Vector2 as method return value.
    /// </summary>
    [Description ("Normalized cross product of Vector1 and Vector2 as method return value.")]
    public static DVector3d FromNormalizedCrossProduct
        (
        [Description ("First vector of cross product.")]
            ref DVector3d Vector1, 
        [Description ("Second vector of cross product.")]
            ref DVector3d Vector2
        )
        {
        DVector3d result = new DVector3d ();
        result.NormalizedCrossProduct (ref Vector1, ref Vector2);
        return result;
        }

    /// <summary>
    /// Replace instance vector by cross product of Vector1 and Vector2 scaled to
    /// specified length.
    /// </summary>
    [Description ("Replace instance vector by cross product of Vector1 and Vector2 scaled to specified length.")]
    public double SizedCrossProduct
        (
        [Description ("First vector of cross product.")]ref DVector3d Vector1, 
        [Description ("Second vector of cross product.")]ref DVector3d Vector2,
        [Description ("length to impose on product.")]double productLength
        )
        {        
        CrossProduct (ref Vector1, ref Vector2);
        double a = Magnitude;
        // A zero product has no direction to scale, so it is left at zero. The returned value is
        // the length before scaling, which callers can test.
        if (a != 0.0)
            Scale (ref this, productLength / a);
        return a;
        }


    /// <summary>
    /// Replace instance value by normalized cross product of Vector1 and Vector2
    /// </summary>
    [Description ("Replace instance value by normalized cross product of Vector1 and Vector2")]
    public double NormalizedCrossProduct
        (
        [Description ("First vector of cross product.")]ref DVector3d Vector1, 
        [Description ("Second vector of cross product.")]ref DVector3d Vector2
        )
        {
        CrossProduct (ref Vector1, ref Vector2);
        return NormalizeInPlace ();
        }

    /// <summary>
    /// Replace instance vector by cross product of Vector1 and Vector2, 
    /// scaled to geometric mean of their lengths.
    /// </summary>
    [Description ("Replace instance vector by cross product of Vector1 and Vector2, scaled to geometric mean of their lengths.")]
    public double GeometricMeanCrossProduct
        (
        [Description ("First vector of cross product.")]ref DVector3d Vector1, 
        [Description ("Second vector of cross product.")]ref DVector3d Vector2
        )
        {
        CrossProduct (ref Vector1, ref Vector2);
        double magn = Magnitude;

        double magn1Squared = Vector1.MagnitudeSquared;
        double magn2Squared = Vector2.MagnitudeSquared;
        // A zero cross product (parallel or zero inputs) stays zero and is not scaled. The return
        // value is then 0.
        if (magn != 0.0)
            {
            // sqrt(sqrt(|a|²|b|²)) = sqrt(|a||b|), the geometric mean of the two lengths. Example:
            // lengths 4 and 9 give a result of length 6.
            double magnGeo = Math.Sqrt (Math.Sqrt (magn2Squared * magn1Squared));
            Scale (ref this, magnGeo / magn);
            }
        return magn;
        }

    /// <summary>
    /// Replace instance vector by cross product of vectors from Origin
    /// to Target1 and Target2
    /// </summary>
    [Description ("Replace instance vector by cross product of vectors from Origin to Target1 and Target2")]
    public void CrossProductToPoints
            (
            [Description ("Origin for both vectors")]ref DPoint3d Origin,
            [Description ("Target point for first vector.")]ref DPoint3d Target1,
            [Description ("Target point for second vector.")]ref DPoint3d Target2
            )
        {
        double dx1, dy1, dz1, dx2, dy2, dz2;
        dx1 = Target1.x - Origin.x;        dy1 = Target1.y - Origin.y;        dz1 = Target1.z - Origin.z;
        dx2 = Target2.x - Origin.x;        dy2 = Target2.y - Origin.y;        dz2 = Target2.z - Origin.z;
        // The result is (Target1−Origin)×(Target2−Origin), the normal of the triangle, with length
        // twice its area. The differences are kept in locals so the points may share storage with
        // this instance.
        x = dz2 * dy1 - dy2 * dz1;
        y = dx2 * dz1 - dz2 * dx1;
        z = dy2 * dx1 - dx2 * dy1;
        }




    /// <summary>
    /// Dot product of instance with a vector given as x,y,z components
    /// </summary>
    [Description ("Dot product of instance with a vector given as x,y,z components")]
    public double DotProduct             ([Description ("x part of second vector")]double ax,
                                        [Description ("y part of second vector")]double ay, 
                                        [Description ("z part of second vector")]double az)
        {
        return x * ax +  y * ay + z * az;
        }



    /// <summary>
    /// Dot product of instance and Vector2
    /// </summary>
    [Description ("Dot product of instance and Vector2")]
    public double DotProduct
            (
            [Description ("Second vector for cross product.")]ref DVector3d Vector2        
            )
        {
        // This is the full 3D dot product. For unit vectors it is the cosine of the angle between
        // them.
        return Vector2.z * z + Vector2.y * y + Vector2.x * x;        
        }


    /// <summary>
    /// Dot product of instance and vector from an origin to a target point.
    /// </summary>
    [Description ("Dot product of instance and vector from an origin to a target point.")]
    public double DotVectorToTarget
            (
            [Description ("Base point for second vector.")]ref DPoint3d BasePoint,
            [Description ("Target point for second vector.")]ref DPoint3d TargetPoint
            )
        {
        // The dot product is taken with the point difference, so no intermediate vector is needed.
        return (TargetPoint.z - BasePoint.z) * z + (TargetPoint.y - BasePoint.y) * y 
                 + (TargetPoint.x - BasePoint.x) * x;
        }


    /// <summary>
    /// Replace instance vector by scaled vector.
    /// </summary>
    [Description ("Replace instance vector by scaled vector.")]
    public void Scale
    (
    [Description ("Vector to be scaled.")]ref DVector3d Vector,
    [Description ("Scale factor.")]double scale
    )
        {
        x = Vector.x * scale;
        y = Vector.y * scale;
        z = Vector.z * scale;
        }


    /// <summary>
    /// Replace instance vector by negation of Vector
    /// </summary>
    [Description ("Replace instance vector by negation of Vector")]
    public void Negate
    (
        [Description ("Vector to negate")]ref DVector3d Vector
        )
        {
        x = -Vector.x;
        y = -Vector.y;
        z = -Vector.z;
        }



    /// <summary>
    /// Negate instance vector in place
    /// </summary>
    [Description ("Negate instance vector in place")]
    public void NegateInPlace ()
        {
        x = -x;
        y = -y;
        z = -z;
        }



    /// <summary>
    /// Replace instance vector by unit vector in direction of Vector.  Return prior magnitude.
    /// </summary>
    [Description ("Replace instance vector by unit vector in direction of Vector.  Return prior magnitude.")]
    public double Normalize
            (
            [Description ("Unnormalized vector")]ref DVector3d Vector
            )
        {
        double a, magn;
        magn = Vector.Magnitude;

        // For a zero vector, the input is copied unchanged and 0 is returned. Callers must check
        // the return value rather than assume unit length.
        if ( magn > 0.0 )
            {
            a = 1.0 / magn;
            x = Vector.x * a;
            y = Vector.y * a;
            z = Vector.z * a;
            }
        else
            {
            x = Vector.x;
            y = Vector.y;
            z = Vector.z;
            }
        return magn;
        }



    /// <summary>
    /// Replace instance vector by contents scaled to given length.  Returns value is prior magnitude.
    /// </summary>
    [Description ("Replace instance vector by contents scaled to given length.  Returns value is prior magnitude.")]
    public double ScaleToLength ([Description ("Length of result vector")]double length)
        {
        return ScaleToLength (ref this, length);
        }

    /// <summary>
    /// Replace instance vector by Vector scaled to given length.  Return prior magnitude.
    /// </summary>
    [Description ("Replace instance vector by Vector scaled to given length.  Return prior magnitude.")]
    public double ScaleToLength ([Description ("Source vector")]ref DVector3d Vector,
                                [Description ("Length of output vector")]double length)
        {
        double a, magn;
        magn = Vector.Magnitude;

        // A zero source has no direction, so the result defaults to the x axis with the requested
        // length. Example: a zero vector with length 3 gives (3,0,0). The return value 0 signals
        // this.
        if ( magn > 0.0 )
            {
            a = length / magn;
            x = Vector.x * a;
            y = Vector.y * a;
            z = Vector.z * a;
            }
        else
            {
            x = length;
            y = 0.0;
            z = 0.0;
            }
        return magn;
        }


    /// <summary>
    /// Normalize the instance vector in place.  Return prior magnitude as method value.
    /// </summary>
    [Description ("Normalize the instance vector in place.  Return prior magnitude as method value.")]
    public double NormalizeInPlace ()
        {
        double a;
        double magn = Magnitude;

        // A zero vector is left as zero. The return value 0 is the only sign that no normalization
        // happened.
        if (magn > 0.0)
            {
            a = 1.0 / magn;
            x = x * a;
            y = y * a;
            z = z * a;
            }
        return magn;
        }

    /// <summary>
    /// Replace instance value by normalized bisector of Vector1 and Vector2
    /// </summary>
    [Description ("Replace instance value by normalized bisector of Vector1 and Vector2")]
    public void NormalizedBisector
    (
        [Description ("First input vector")]ref DVector3d Vector1,
        [Description ("Second input vector")]ref DVector3d Vector2
        )
        {
        DVector3d unit1 = new DVector3d();
        DVector3d unit2 = new DVector3d();

        // Both inputs are normalized first, so the bisector does not lean toward the longer
        // vector. Opposite inputs sum to zero, and the result then stays zero.
        unit1.Normalize (ref Vector1);
        unit2.Normalize (ref Vector2);
        SumOf (ref unit1, 0.5, ref unit2, 0.5);
        NormalizeInPlace ();
        }

    /// <summary>
    /// Test if instance vector is parallel to parameter vector.
    /// </summary>
    [Description ("Test if instance vector is parallel to parameter vector.")]
    public bool IsParallelTo
            (
            [Description ("Candidate parallel vector")]ref DVector3d Vector2
            )
        {
        double smallAngle = Geometry.SmallAngle;
        double magn11 = MagnitudeSquared;
        double magn22 = Vector2.MagnitudeSquared;
        // |a×b|² = |a|²|b|²sin²θ, so comparing it against smallAngle²|a|²|b|² tests sin θ ≤
        // smallAngle without square roots. If either vector is zero, the tolerance and the cross
        // product are both zero, and the test returns true.
        double tolerance = smallAngle * smallAngle * magn22 * magn11;

        // A negative dot product means the vectors point opposite ways. The cross product test
        // alone cannot tell that apart from parallel.
        if (DotProduct(ref Vector2) < 0.0)
            return false;

        DVector3d crossProduct = new DVector3d(0,0,0);
        crossProduct.CrossProduct (ref this, ref Vector2);
        return (crossProduct.MagnitudeSquared <= tolerance);
        }


    /// <summary>
    /// Test if the instance vector is parallel or opposite to parameter vector.
    /// </summary>
    [Description ("Test if the instance vector is parallel or opposite to parameter vector.")]
    public bool IsParallelOrOppositeTo
            (
            [Description ("Candidate parallel vector.")]ref DVector3d Vector2
            )
        {
        double smallAngle = Geometry.SmallAngle;
        double magn11 = MagnitudeSquared;
        double magn22 = Vector2.MagnitudeSquared;
        // The same sin²θ test as IsParallelTo, but with no sign check, so opposite directions also
        // pass.
        double tolerance = smallAngle * smallAngle * magn22 * magn11;
        DVector3d crossProduct = new DVector3d(0,0,0);
        crossProduct.CrossProduct (ref this, ref Vector2);
        return crossProduct.MagnitudeSquared <= tolerance;

        }


    /// <summary>
    /// Test if instance is perpendicular to parameter vector.
    /// </summary>
    [Description ("Test if instance is perpendicular to parameter vector.")]
    public bool IsPerpendicularTo 
            (
            [Description ("Candidate perpendicular vector.")]ref DVector3d Vector2
            )
        {
        double smallAngle = Geometry.SmallAngle;
        double dotProduct = DotProduct (ref Vector2);
        // dot² = |a|²|b|²cos²θ, so this tests |cos θ| ≤ smallAngle. A zero vector makes both sides
        // zero and counts as perpendicular.
        double tolerance = smallAngle*smallAngle * Vector2.DotProduct (ref Vector2) * DotProduct (ref this);

        return (dotProduct * dotProduct <= tolerance);
        }


    /// <summary>
    /// Replace instance vector by a vector perpendicular to the xy
    /// projection of Vector.
    /// </summary>
    [Description ("Replace instance vector by a vector perpendicular to the xy projection of Vector.")]
    public bool UnitPerpendicularXY
        (
        [Description ("Candidate perpendicular vector.")]ref DVector3d Vector
        )
        {
        double a;
        x = -Vector.y;
        y = Vector.x;
        z = 0.0;
        // The result is the xy part turned +90° about z. Example: (3,4,z) gives (−0.8,0.6,0). When
        // the xy part is zero, the instance is left with zero components and false is returned.
        double magnitudeSquared = Vector.y * Vector.y + Vector.x * Vector.x;
        if (magnitudeSquared == 0.0)
            return false;
        a = 1.0 / Math.Sqrt (magnitudeSquared);
        x = x * a;
        y = y * a;
        return true;
        }


    /// <summary>
    /// Return the cross product of the xy parts of the instance vector and Vector2.
    /// </summary>
    [Description ("Return the cross product of the xy parts of the instance vector and Vector2.")]
    public double CrossProductXY
           (
           [Description ("Second vector for cross product.")]ref DVector3d Vector2
           )
        {
        // This is the z component of the 3D cross product of the xy parts. It is positive when
        // Vector2 is CCW from the instance.
        return Vector2.y * x - Vector2.x * y;
        }
    /// <summary>
    /// Return the dot product of the xy parts of the instance vector and Vector2
    /// </summary>
    [Description ("Return the dot product of the xy parts of the instance vector and Vector2")]
    public double DotProductXY
        (
        [Description ("Second Vector for dot product")]ref DVector3d Vector2
        )
        {
        return Vector2.y * y + Vector2.x * x;
        }


    /// <summary>
    /// Return the triple product of the instance vector and two other vectors.
    /// </summary>
    [Description ("Return the triple product of the instance vector and two other vectors.")]
    public double TripleProduct
        (
        [Description ("Second vector of triple product.")]ref DVector3d Vector2,
        [Description ("Third vector of triple product.")]ref DVector3d Vector3
        )
        {
        // This equals this·(Vector2×Vector3), the determinant of the three vectors: the signed
        // volume of the box they span. It is zero for coplanar vectors.
        return ( Vector2.y * Vector3.z - Vector2.z * Vector3.y) * x
             + ( Vector2.z * Vector3.x - Vector2.x * Vector3.z) * y
             + ( Vector2.x * Vector3.y - Vector2.y * Vector3.x) * z;
        }


    /// <summary>
    /// Return (as output parameters) a 3 mutually perpendicular vectors of same length as the
    /// instance vector, with Z aligned with the instance vector.
    /// </summary>
    [Description ("Return (as output parameters) a 3 mutually perpendicular vectors of same length as the instance vector, with Z aligned with the instance vector.")]
    public bool GetTriad
        (
        [Description ("Computed x direction")]out DVector3d pXAxis, 
        [Description ("Computed y direction")]out DVector3d pYAxis,
        [Description ("Computed z direction")]out DVector3d pZAxis
        )
        {
        DVector3d Vector0 = new DVector3d(0,0,0);
        double magn, tolerance;
        bool success = true;

        magn = Magnitude;
        // The tolerance is relative to the vector's own length, so the choice below does not
        // depend on scale. When both x and y are under 1/64 of the length, the vector lies close
        // to the z axis. Crossing it with UnitZ would then give a tiny, badly conditioned result,
        // so UnitY is used instead.
        tolerance = magn / 64.0;
        pXAxis = DVector3d.Zero;
        pYAxis = DVector3d.Zero;
        // Starting from a copy of the instance, the z axis output keeps the instance direction. It
        // is rescaled to magn at the end.
        pZAxis = this;

        // A zero vector has no direction, so the z axis is forced and the method reports false.
        // magn is set to 1 so the final scaling does not multiply everything by zero.
        if (magn == 0.0)
            {
            pZAxis.z = 1.0;
            magn = 1.0;
            success = false;
            }

        Vector0.x = Vector0.y = Vector0.z = 0.0;

        // The helper vector must not be near-parallel to pZAxis; otherwise the cross product below
        // collapses toward zero. Example: for (0.01,0,1), UnitY is chosen.
        if( Math.Abs (pZAxis.x) < tolerance &&
            Math.Abs (pZAxis.y) < tolerance)
            Vector0.y = 1.0;
        else
            Vector0.z = 1.0;
        // X is perpendicular to Z by construction, and Y = Z cross X gives a right-handed triad.
        // The order Z then X matters: swapping it flips Y.
        pXAxis.CrossProduct (ref Vector0, ref pZAxis);
        pYAxis.CrossProduct (ref pZAxis, ref pXAxis);

        pXAxis.NormalizeInPlace ();
        pYAxis.NormalizeInPlace ();
        pZAxis.NormalizeInPlace ();

        // After normalizing, each axis is scaled to the instance length. For (0,0,5) this gives
        // three perpendicular vectors of length 5.
        pXAxis.Scale (ref pXAxis, magn);
        pYAxis.Scale (ref pYAxis, magn);
        pZAxis.Scale (ref pZAxis, magn);

        return success;
        }
        


    /// <summary>
    /// Return (as output parameters) a 3 mutually perpendicular unit vectors, with Z in the directino of the
    /// instance vector.
    /// </summary>
    [Description ("Return (as output parameters) a 3 mutually perpendicular unit vectors, with Z in the directino of the instance vector.")]

    public bool GetNormalizedTriad
        (
        [Description ("Computed x direction")]out DVector3d pXAxis, 
        [Description ("Computed y direction")]out DVector3d pYAxis,
        [Description ("Computed z direction")]out DVector3d pZAxis
        )

        {
        DVector3d Vector0 = new DVector3d(0,0,0);
        bool success = true;
        double magn, tolerance;

        magn = Magnitude;
        // The relative tolerance means the z axis test below does not depend on the vector's
        // scale.
        tolerance = magn / 64.0;
        pXAxis = DVector3d.Zero;
        pYAxis = DVector3d.Zero;
        pZAxis = this;

        // Unlike GetTriad, magn is not reset here, because the outputs are normalized and never
        // rescaled.
        if (magn == 0.0)
            {
            pZAxis.z = 1.0;
            success = false;
            }

        Vector0.x = Vector0.y = Vector0.z = 0.0;

        // UnitY is used when the direction is close to the z axis. This keeps the cross product
        // with the helper well away from zero.
        if( Math.Abs (pZAxis.x) < tolerance &&
            Math.Abs (pZAxis.y) < tolerance)
            Vector0.y = 1.0;
        else
            Vector0.z = 1.0;
        pXAxis.CrossProduct (ref Vector0, ref pZAxis);
        pYAxis.CrossProduct (ref pZAxis, ref pXAxis);

        pXAxis.NormalizeInPlace ();
        pYAxis.NormalizeInPlace ();
        pZAxis.NormalizeInPlace ();
        return success;
        }

    /// <summary>
    /// Angle from the instance vector to parameter vector.  Range is 0 to PI.
    /// </summary>
    [Description ("Angle from the instance vector to parameter vector.  Range is 0 to PI.")]
    public Angle AngleTo
        (
        [Description ("End vector for angle calculation")]ref DVector3d Vector2
        )
        {
        DVector3d crossProduct = new DVector3d(0,0,0);
        double sine, cosine;
        // atan2(|a×b|, a·b) stays accurate near 0 and π, where acos of a normalized dot product
        // loses precision. It needs no normalization. Because the sine is nonnegative, the range
        // is 0..π. A zero vector gives 0.
        crossProduct.CrossProduct (ref this, ref Vector2);
        sine = crossProduct.Magnitude;
        cosine = DotProduct (ref Vector2);
        return Angle.FromRadians (Math.Atan2 (sine, cosine));
        }



    /// <summary>
    /// Smaller angle from the instance vector to the line containing parameter vector.
    /// Range is 0 to PI/2
    /// </summary>
    [Description ("Smaller angle from the instance vector to the line containing parameter vector. Range is 0 to PI/2")]
    public Angle SmallerUnorientedAngleTo
        (
        [Description ("Direction of line")]ref DVector3d Vector2
        )
        {
        DVector3d crossProduct = new DVector3d(0,0,0);
        double sine, cosine;
        crossProduct.CrossProduct (ref this, ref Vector2);
        sine = crossProduct.Magnitude;
        cosine = DotProduct (ref Vector2);
        // Taking the absolute value of the cosine folds angles past π/2 back, so the angle is to
        // the line, not the directed vector. For example, 135° becomes 45°.
        return Angle.FromRadians (Math.Atan2 (sine, Math.Abs (cosine)));
        }

    /// <summary>
    /// Test if the instance vector is in the smaller sector between the lines of two
    /// parameter vectors.
    /// </summary>
    [Description ("Test if the instance vector is in the smaller sector between the lines of two parameter vectors.")]
    public bool IsVectorInSmallerSector
        (
        [Description ("Vector along first line.")]ref DVector3d Vector0,
        [Description ("Vector along second line.")]ref DVector3d Vector1
        )
        {
        DVector3d crossProduct = new DVector3d(0,0,0);
        // n = Vector0 × Vector1 is the normal of the sector plane. The two triple products check
        // that this lies strictly on Vector1's side of Vector0 and on Vector0's side of Vector1.
        // If the two inputs are parallel, n is zero and the result is false.
        crossProduct.CrossProduct (ref Vector0, ref Vector1);
        return 
            Vector0.TripleProduct (ref this, ref crossProduct) > 0.0
          && TripleProduct (ref Vector1, ref crossProduct) > 0.0;
        }


    /// <summary>
    /// Test if the instance vector is in the CCW sector from Vector0 to Vector1 as viewed
    /// in plane perpendicular to UpVector.
    /// </summary>
    [Description ("Test if the instance vector is in the CCW sector from Vector0 to Vector1 as viewed in plane perpendicular to UpVector.")]
    public bool IsVectorInCCWSector
        (
        [Description ("Start vector")]ref DVector3d Vector0,
        [Description ("End vector")]ref DVector3d Vector1,
        [Description ("Vector normal to plane in which CCW is defined")]ref DVector3d UpVector
        )
        {
        DVector3d crossProduct = new DVector3d(0,0,0);
        crossProduct.CrossProduct (ref Vector0, ref Vector1);
        // When Vector0 × Vector1 agrees with UpVector, the CCW sector is the smaller one and uses
        // the strict test. Otherwise the CCW sector is the larger one: its complement, with
        // boundaries included in the complement.
        if (crossProduct.DotProduct (ref UpVector) > 0.0)
            {
            return Vector0.TripleProduct (ref this, ref crossProduct) > 0.0
            && TripleProduct (ref Vector1, ref crossProduct) > 0.0;
            }
        else
            {
            return Vector0.TripleProduct (ref this, ref crossProduct) <= 0.0
            || TripleProduct (ref Vector1, ref crossProduct) <= 0.0;
            }
        }

    /// <summary>
    /// Angle from instance vector to end vector, using only xy parts. Range is -PI to PI.
    /// </summary>
    [Description ("Angle from instance vector to end vector, using only xy parts. Range is -PI to PI.")]
    public Angle AngleToXY
        (
        [Description ("End Vector")]ref DVector3d Vector2
        )
        {
        // The z component of the xy cross product serves as the sine and the xy dot product as the
        // cosine. The sign therefore gives CCW as positive, for example from (1,0) to (0,1) is
        // +π/2.
        double sine = CrossProductXY (ref Vector2);
        double cosine = DotProductXY (ref Vector2);
        return Angle.FromRadians (Math.Atan2 (sine, cosine));
        }

    /// <summary>
    /// Smaller angle from instance vector to line containing parameter vector.
    /// Range is 0 to PI/2.
    /// </summary>
    [Description ("Smaller angle from instance vector to line containing parameter vector.  Range is 0 to PI/2.")]
    public Angle SmallerUnorientedAngleToXY
        (
        [Description ("Vector along target line")]ref DVector3d Vector2
        )
        {
        double sine = CrossProductXY (ref Vector2);
        double cosine = DotProductXY (ref Vector2);
        // Taking the absolute value of both parts gives the range 0..π/2.
        return Angle.FromRadians (Math.Atan2 (Math.Abs (sine), Math.Abs (cosine)));
        }

    /// <summary>
    /// Rotate the instance vector in place around the z axis.
    /// </summary>
    [Description ("Rotate the instance vector in place around the z axis.")]
    public void RotateXY
            (
            [Description ("Angle to rotate.")]Angle theta
            )
        {
        double sine, cosine, x0, y0;
        sine = theta.Sin;
        cosine = theta.Cos;
        // The old x and y are saved because x is overwritten before y is computed. Example:
        // rotating (1,0) by 90° gives (0,1). z is unchanged.
        x0 = x;
        y0 = y;
        x = x0 * cosine - y0 * sine;
        y = y0 * cosine + x0 * sine;
        }



    /// <summary>
    /// Replace the instance vector by Vector rotated by angle theta around the z axis.
    /// </summary>
    [Description ("Replace the instance vector by Vector rotated by angle theta around the z axis.")]
    public void RotateXY
            (
            [Description ("Vector to rotate around z axis.")]ref DVector3d Vector,
            [Description ("Angle to rotate")]Angle theta
            )
        {
        double sine, cosine, x0, y0;
        sine = theta.Sin;
        cosine = theta.Cos;
        // The inputs are copied first so Vector may be this instance.
        x0 = Vector.x;
        y0 = Vector.y;
        x = x0 * cosine - y0 * sine;
        y = y0 * cosine + x0 * sine;
        z = Vector.z;
        }


    /// <summary>
    /// Angle from instance vector to parameter vector2, in their common plane.
    /// Range is -PI to PI.  The positive normal of the common plane is chosen as the one
    /// with positive dot product with the OrientationVector.
    /// </summary>
    [Description ("Angle from instance vector to parameter vector2, in their common plane. Range is -PI to PI.  The positive normal of the common plane is chosen as the one with positive dot product with the OrientationVector.")]
    public Angle SignedAngleTo
        (
        [Description ("End vector for rotation.")]ref DVector3d Vector2,
        [Description ("Orientation vector.")] ref DVector3d OrientationVector
        )
        {
        DVector3d crossProduct = new DVector3d(0,0,0);
        double sine, cosine;
        Angle theta = new Angle();

        // The unsigned angle is found first, then negated when the plane normal a×b points away
        // from OrientationVector. When that dot product is exactly zero, or the vectors are
        // parallel, the angle stays positive.
        crossProduct.CrossProduct (ref this, ref Vector2);
        sine = crossProduct.Magnitude;
        cosine = DotProduct (ref Vector2);
        theta = Angle.FromRadians (Math.Atan2 (sine, cosine));

        if (crossProduct.DotProduct (ref OrientationVector) < 0.0)
            return theta.Negation ();

        return theta;
        }

    /// <summary>
    /// Angle from the instance vector to Vector2, measured between the projections in
    /// the plane perpendicular to Normal.  Range -PI to PI.
    /// </summary>
    [Description ("Angle from the instance vector to Vector2, measured between the projections in the plane perpendicular to Normal.  Range -PI to PI.")]
    public Angle PlanarAngleTo
        (
        [Description ("End vector of rotation")]ref DVector3d Vector2,  
        [Description ("Normal to plane in which rotation is measured")]ref DVector3d Normal
        )
        {
        double mag2, inverseMag2, scale2;
        DVector3d projectionA = new DVector3d(0,0,0), projectionB = new DVector3d(0,0,0);

        // A zero normal defines no plane, so the angle is 0 by convention.
        mag2 = Normal.DotProduct (ref Normal);
        if (mag2 == 0.0)
            {
            return Angle.FromRadians (0.0);
            }

        // Each vector loses its component along Normal: v − (v·n / n·n)·n. Example: n=(0,0,2) and
        // v=(1,0,3) give n·n=4, v·n=6, a coefficient of −1.5, and a projection of (1,0,0). Normal
        // does not need to be unit length.
        inverseMag2 = 1.0 / mag2;
        scale2 = -(Vector2.DotProduct (ref Normal) * inverseMag2);
        projectionA.SumOf (ref this, ref Normal, (-(DotProduct (ref Normal) * inverseMag2)));
        projectionB.SumOf (ref Vector2, ref Normal, scale2);

        // Normal is passed as the orientation, so a CCW turn viewed from the Normal side is
        // positive.
        return projectionA.SignedAngleTo (ref projectionB, ref Normal);
        }

    /// <summary>
    /// Replace the instance vector by the product Matrix and a vector given as components.
    /// </summary>
    [Description ("Replace the instance vector by the product Matrix and a vector given as components.")]
    public void ProductOf
        (
        [Description ("Matrix part of product.")]ref DMatrix3d Matrix, 
        [Description ("x part of vector")]double Ax, 
        [Description ("y part of vector")]double Ay, 
        [Description ("z part of vector")]double Az
        )
        {
        DVector3d result = new DVector3d ();

        result.x = Matrix.coffxx * Ax + Matrix.coffxy * Ay + Matrix.coffxz * Az;
        result.y = Matrix.coffyx * Ax + Matrix.coffyy * Ay + Matrix.coffyz * Az;
        result.z = Matrix.coffzx * Ax + Matrix.coffzy * Ay + Matrix.coffzz * Az;
        // The product is built in a temporary and assigned at the end. Callers may pass components
        // taken from this instance, and they must all be read before any is written.
        this = result;
        }



    /// <summary>
    /// Replace the instance vector by the product of transposed matrix part of a
    /// transform with a vector given as components.  This uses only the matrix part of
    /// the transform.
    /// </summary>
    [Description ("Replace the instance vector by the product of transposed matrix part of a transform with a vector given as components.  This uses only the matrix part of the transform.")]
    public void ProductOf 
        (
        [Description ("Transform whose matrix part is used in the product.")]ref DTransform3d Transform, 
        [Description ("x part of vector")]double Ax, 
        [Description ("y part of vector")]double Ay, 
        [Description ("z part of vector")]double Az)
        {
        // Only the 3x3 part of the transform is read, so any translation has no effect on the
        // vector. The temporary lets the inputs come from this instance.
        DVector3d result = new DVector3d ();
        result.x = Transform.coffxx * Ax + Transform.coffxy * Ay + Transform.coffxz * Az;
        result.y = Transform.coffyx * Ax + Transform.coffyy * Ay + Transform.coffyz * Az;
        result.z = Transform.coffzx * Ax + Transform.coffzy * Ay + Transform.coffzz * Az;
        this = result;
        }


    /// <summary>
    /// Replace the instance vector by the product of the Transform and Vector.  This uses only the matrix part of the transform.
    /// </summary>
    [Description ("Replace the instance vector by the product of the Transform and Vector.  This uses only the matrix part of the transform.")]
    public void ProductOf 
        (
        [Description ("Transform part of product.")]ref DTransform3d Transform, 
        [Description ("Vector part of product.")]ref DVector3d Vector
        )
        {
        // The temporary is needed because Vector may be this instance; writing x first would
        // change the input for y and z. Translation of the transform is ignored.
        DVector3d result = new DVector3d ();
        result.x = Transform.coffxz * Vector.z + Transform.coffxy * Vector.y + Transform.coffxx * Vector.x;
        result.y = Transform.coffyz * Vector.z + Transform.coffyy * Vector.y + Transform.coffyx * Vector.x;
        result.z = Transform.coffzz * Vector.z + Transform.coffzy * Vector.y + Transform.coffzx * Vector.x;
        this = result;
        }


    /// <summary>
    /// Replace the instance vector by the product of the Matrix and Vector (with Vector as a column on the right).
    /// </summary>
    [Description ("Replace the instance vector by the product of the Matrix and Vector (with Vector as a column on the right).")]
    public void ProductOf 
        (
        [Description ("Matrix part of product")]ref DMatrix3d Matrix,
        [Description ("Vector part of product")]ref DVector3d Vector
        )
        {
        // The temporary allows calls like v.ProductOf(ref m, ref v). Each output component needs
        // all three original input components.
        DVector3d result = new DVector3d ();
        result.x = Matrix.coffxz * Vector.z + Matrix.coffxy * Vector.y + Matrix.coffxx * Vector.x;
        result.y = Matrix.coffyz * Vector.z + Matrix.coffyy * Vector.y + Matrix.coffyx * Vector.x;
        result.z = Matrix.coffzz * Vector.z + Matrix.coffzy * Vector.y + Matrix.coffzx * Vector.x;
        this = result;
        }


    /// <summary>
    /// Replace the instance vector by a transposed matrix times a vector given as components.
    /// </summary>
    [Description ("Replace the instance vector by a transposed matrix times a vector given as components.")]
    public void ProductOfTranspose 
        (
        [Description ("Matrix part of product.")]ref DMatrix3d Matrix, 
        [Description ("x part of vector")]double Ax,
        [Description ("y part of vector")]double Ay, 
        [Description ("z part of vector")]double Az
        )
        {
        // Rows and columns are swapped compared with ProductOf: column j of Matrix is dotted with
        // (Ax,Ay,Az). The temporary keeps the inputs intact until all three are read.
        DVector3d result = new DVector3d ();
        result.x = Matrix.coffxx * Ax + Matrix.coffyx * Ay + Matrix.coffzx * Az;
        result.y = Matrix.coffxy * Ax + Matrix.coffyy * Ay + Matrix.coffzy * Az;
        result.z = Matrix.coffxz * Ax + Matrix.coffyz * Ay + Matrix.coffzz * Az;
        this = result;
        }


    /// <summary>
    /// Replace the instance vector by the product of the transposed matrix part of the
    /// Transform and a vector given as components.  
    /// </summary>
    [Description ("Replace the instance vector by the product of the transposed matrix part of the Transform and a vector given as components. ")]
    public void ProductOfTranspose 
        (
        [Description ("Transform whose matrix part is used in the product.")]ref DTransform3d Transform, 
        [Description ("x part of vector")]double Ax, 
        [Description ("y part of vector")]double Ay, 
        [Description ("z part of vector")]double Az
        )
        {
        // This is the transposed use of the transform's 3x3 part. Translation is not used, and the
        // temporary protects inputs taken from this instance.
        DVector3d result = new DVector3d ();
        result.x = Transform.coffxx * Ax + Transform.coffyx * Ay + Transform.coffzx * Az
                ;
        result.y = Transform.coffxy * Ax + Transform.coffyy * Ay + Transform.coffzy * Az
                ;
        result.z = Transform.coffxz * Ax + Transform.coffyz * Ay + Transform.coffzz * Az
                ;
        this = result;
        }


    /// <summary>
    /// Replace the instance vector by the product of transposed Matrix times Vector.
    /// </summary>
    [Description ("Replace the instance vector by the product of transposed Matrix times Vector.")]
    public void ProductOfTranspose 
        (
        [Description ("Matrix part of product")]ref DMatrix3d Matrix,
        [Description ("Vector part of product")]ref DVector3d Vector
        )
        {
        // Each output is a column of Matrix dotted with Vector. The temporary allows Vector to be
        // this instance.
        DVector3d result = new DVector3d ();
        result.x = Matrix.coffzx * Vector.z + Matrix.coffyx * Vector.y + Matrix.coffxx * Vector.x;
        result.y = Matrix.coffzy * Vector.z + Matrix.coffyy * Vector.y + Matrix.coffxy * Vector.x;
        result.z = Matrix.coffzz * Vector.z + Matrix.coffyz * Vector.y + Matrix.coffxz * Vector.x;
        this = result;
        }


    /// <summary>
    /// Replace the instance vector by the product of the transposed matrix part of the
    /// Transform and the Vector.  
    /// </summary>
    [Description ("Replace the instance vector by the product of the transposed matrix part of the Transform and the Vector. ")]
    public void ProductOfTranspose 
        (
        [Description ("Transform part of product")]ref DTransform3d Transform,
        [Description ("Vector part of product")]ref DVector3d Vector
        )
        {
        // Each output is a column of the transform's 3x3 part dotted with Vector. The temporary
        // allows aliasing with this instance.
        DVector3d result = new DVector3d ();
        result.x = Transform.coffzx * Vector.z + Transform.coffyx * Vector.y + Transform.coffxx * Vector.x
                ;
        result.y = Transform.coffzy * Vector.z + Transform.coffyy * Vector.y + Transform.coffxy * Vector.x
                ;
        result.z = Transform.coffzz * Vector.z + Transform.coffyz * Vector.y + Transform.coffxz * Vector.x
                ;
        this = result;
        }



    /// <summary>
    /// Simultaneously replace VectorU by (c*VectorU+s*VectorV), and VectorV by (-s*VectorU + c*VectorV),
    /// with both vector specified by components.
    /// </summary>
    [Description ("Simultaneously replace VectorU by (c*VectorU+s*VectorV), and VectorV by (-s*VectorU + c*VectorV), with both vector specified by components.")]
    public static void GivensRotationInPlace
        (
        [Description ("x component of U vector (read/write)")]ref double ux,
        [Description ("y component of U vector (read/write)")]ref double uy,
        [Description ("z component of U vector (read/write)")]ref double uz,
        [Description ("x component of V vector (read/write)")]ref double vx,
        [Description ("y component of V vector (read/write)")]ref double vy,
        [Description ("z component of V vector (read/write)")]ref double vz,
        [Description ("Cosine of rotation")]double c,
        [Description ("Sine of rotation")]double s
        )
        {
        DVector3d TempU = new DVector3d ();
        DVector3d TempV = new DVector3d ();

        // All six results go into temporaries before any ref parameter is written. Each new U
        // component needs the old V and the reverse. Example: c=0, s=1 turns U into V and V into
        // −U.
        TempU.x = vx * s + c * ux;
        TempU.y = uy * c + vy * s;
        TempU.z = uz * c + vz * s;
        TempV.x = vx * c - s * ux;
        TempV.y = vy * c - uy * s;
        TempV.z = vz * c - uz * s;
        ux = TempU.x;
        uy = TempU.y;
        uz = TempU.z;
        vx = TempV.x;
        vy = TempV.y;
        vz = TempV.z;
        }



    /// <summary>
    /// Simultaneously replace VectorU by (c*VectorU+s*VectorV), and VectorV by
    /// (-s*VectorU + c*VectorV)
    /// </summary>
    [Description ("Simultaneously replace VectorU by (c*VectorU+s*VectorV), and VectorV by (-s*VectorU + c*VectorV)")]
    public static void GivensRotationInPlace
        (
        [Description ("U vector to rotate (read/write)")]ref DVector3d VectorU,
        [Description ("V vector to rotate (read/write)")]ref DVector3d VectorV,
        [Description ("Cosine of rotation")]double c,
        [Description ("Sine of rotation")]double s
        )
        {        
        DVector3d TempU = new DVector3d ();
        DVector3d TempV = new DVector3d ();

        // Both outputs are computed from the old U and V before either is overwritten. Assigning
        // VectorU first would feed the new U into V.
        TempU.x = VectorU.x * c + VectorV.x * s;
        TempU.y = VectorU.y * c + VectorV.y * s;
        TempU.z = VectorU.z * c + VectorV.z * s;
        TempV.x = VectorV.x * c - VectorU.x * s;
        TempV.y = VectorV.y * c - VectorU.y * s;
        TempV.z = VectorV.z * c - VectorU.z * s;

        VectorU = TempU;
        VectorV = TempV;
        }
    
    /// <summary>
    /// Replace (possibly skewed) VectorU and VectorV by perpendicular major/minor axis vectors
    /// for the ellipse they span.  Apply the same Givens rotation to VectorR and VectorS.
    /// </summary>
    [Description ("Replace (possibly skewed) VectorU and VectorV by perpendicular major/minor axis vectors for the ellipse they span.  Apply the same Givens rotation to VectorR and VectorS.")]
    public static void ImplicitJacobiStep
        (
        [Description ("First vector to orthogonalize.")]ref DVector3d VectorU,
        [Description ("Second vector to orthogonalize.")]ref DVector3d VectorV,
        [Description ("Computed cosine of rotation angle.")]out double c,
        [Description ("Computed sine of rotation angle.")]out double s,
        [Description ("Vector to rotate (to indicate evolving composite rotation)")]ref DVector3d VectorR,
        [Description ("Vector to rotate (to indciated evolving composite rotation)")]ref DVector3d VectorS
        )
        {
        // The two arguments are U·U − V·V and 2·U·V. They are proportional to the cosine and sine
        // of twice the angle that makes the rotated U and V perpendicular, and the half-angle
        // values give the rotation itself. Example: U=(1,0,0) and V=(1,1,0) give 1−2=−1 and 2.
        Trig.HalfAngleFunctions (out c, out s,
            VectorU.DotProduct (ref VectorU) - VectorV.DotProduct (ref VectorV),
            VectorU.DotProduct (ref VectorV) * 2.0);
        // Rotating R and S by the same c and s lets a caller accumulate the composite rotation
        // over repeated steps.
        GivensRotationInPlace (ref VectorU, ref VectorV, c,s);
        GivensRotationInPlace (ref VectorR, ref VectorS, c, s);
        }


    /// <summary>
    /// Apply a two sided jacobi step to the xy rows and columns of a (presumably
    /// symmetric) 3x3 matrix.Also apply rotation to two row vectors, which are usually the rows
    /// of an evolving composite rotation matrix.
    /// </summary>
    [Description ("Apply a two sided jacobi step to the xy rows and columns of a (presumably symmetric) 3x3 matrix.Also apply rotation to two row vectors, which are usually the rows of an evolving composite rotation matrix.")]
    public static void JacobiStep
        (
        [Description ("xx matrix entry (read/write)")]ref double axx,
        [Description ("xy matrix entry (read/write)")]ref double axy,
        [Description ("xz matrix entry (read/write)")]ref double axz,
        [Description ("yx matrix entry (read/write)")]ref double ayx,
        [Description ("yy matrix entry (read/write)")]ref double ayy,
        [Description ("yz matrix entry (read/write)")]ref double ayz,
        [Description ("zx matrix entry (read/write)")]ref double azx,
        [Description ("zy matrix entry (read/write)")]ref double azy,
        [Description (" returned cosine of rotation angle.")]out double c,
        [Description (" returned sine of rotation angle.")]out double s,
        [Description ("First vector of Givens rotation.  Usually a row of an evolving rotation matrix.")]ref DVector3d VectorR,
        [Description ("Second vector of Givens rotation. Usually a row of an evolving rotation matrix.")]ref DVector3d VectorS
        )
        {

        // The rotation is chosen from the xx, yy and xy entries only, using the same half-angle
        // rule as ImplicitJacobiStep.
        Trig.HalfAngleFunctions (out c, out s, axx - ayy, axy * 2.0);
        // First pass: the x and y columns (axx,ayx,azx) and (axy,ayy,azy) are rotated together.
        // This is the right-hand side of the two-sided step.
        GivensRotationInPlace (ref axx, ref ayx, ref azx,
                                ref axy, ref ayy, ref azy, c,s);
        // Second pass: the x and y rows are rotated using the values already updated by the column
        // pass. The two passes must run in this order. The z row's zz entry is not a parameter and
        // is not touched.
        GivensRotationInPlace (ref axx, ref axy, ref axz,
                                ref ayx, ref ayy, ref ayz, c,s);
        // The same rotation is applied to R and S so they track the composite rotation.
        GivensRotationInPlace (ref VectorR, ref VectorS, c, s);
        }

    /// <summary>
    /// Static constructor fills the read-only constants once. Reading Zero, UnitX, UnitY or UnitZ
    /// from inside this type before it finishes would see default (0,0,0) values.
    /// </summary>
    static DVector3d ()
        {
        Zero = new DVector3d (0,0,0);
        UnitX = new DVector3d (1,0,0);
        UnitY = new DVector3d (0,1,0);
        UnitZ = new DVector3d (0,0,1);
        }

    }

}
