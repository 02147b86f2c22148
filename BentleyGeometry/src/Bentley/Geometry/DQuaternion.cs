namespace Bentley.Geometry
{
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

/// <summary>
///     Instance wrapper for the dll's DQuaternion structure.
///     <p class="SS61"> Rotation quaternions are `unit quaternions`, that is quaternions whose magnitudes are 1.0 -- that is DVector4d(x,y,z,w) represents a rotation or spin.
///        Rotation composition with quaternions is achieved by multiplying the rotation quaternion.  Rotation by any quaternion may be represented
///        as an axis and angle.
///     </p>
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Sequential)]
public struct DQuaternion
    {
    /// <summary>
    /// The field order, vector then w, is the sequential memory layout, so x,y,z,w lie in that
    /// order for interop; reordering these fields changes the layout.
    /// </summary>
    DVector3d mVector;
    double mW;
    /// <summary>
    ///     Identity quaternion. eg. DQuanternion(0,0,0,1).
    /// </summary>
    public static readonly DQuaternion Identity = new DQuaternion (0.0, 0.0, 0.0, 1.0);
    /// <summary>
    ///     Property read for weight component w.
    /// </summary>
    public double W
        {
        [Description("Property read for weight component")]
        get { return  mW; }
        [Description("Property write for weight component")]
        [param: Description ("w component")]
        set {mW = value;}
        }
    /// <summary>
    ///     Property read for x component.
    /// </summary>
    public double X
        {
        [Description("Property read for x component")]
        get { return mVector.x;}
        [Description("Property write for x component")]
        [param: Description ("x component")]
        set { mVector.x = value;}
        }
    /// <summary>
    ///     Property read and write for y component.
    /// </summary>
    public double Y
        {
        [Description("Property read for y component")]
        get { return mVector.y;}
        [Description("Property write for y component")]
        [param: Description ("y component")]
        set { mVector.y = value;}
        }
    /// <summary>
    ///     Property read and write for z component
    /// </summary>
    public double Z
        {
        [Description("Property read for z component")]
        get { return mVector.z;}
        [Description("Property write for z component")]
        [param: Description ("z component")]
        set { mVector.z = value;}
        }
    /// <summary>
    ///     Property read and write for vector part
    /// </summary>
    public DVector3d Vector
        {
        [Description("Property read for vector component")]
        get { return mVector;}
        [Description("Property write for vector component")]
        [param: Description ("New vector part")]
        set { mVector = value;}
        }
    /// <summary>
    ///     Property read for Angle.
    /// </summary>
    public Angle Angle
        {
        // The factor 2 undoes the half angle stored by FromAxisAndAngle, and Atan2 gives the right
        // result even for a non-unit quaternion. For (0,0,sin 45°,cos 45°) this is 2·45° = 90°.
        // The result lies in [0, 2π], since the magnitude is never negative.
        [Description("Property read for Angle.")]
        get { return Angle.FromRadians (2.0 * Math.Atan2 (mVector.Magnitude, mW));}
        }
    /// <summary>
        ///     Property read for 3x3 matrix form of quaternion.  This includes the quaternion scale factor.
    /// </summary>
    public DMatrix3d AsDMatrix3d
        {
        [Description("Property read for 3x3 matrix form of quaternion.  This includes the quaternion scale factor.")]
        get 
            {
            DMatrix3d matrix;
            double x2 = mVector.x * mVector.x;
            double y2 = mVector.y * mVector.y;
            double z2 = mVector.z * mVector.z;
            double w2 = mW * mW;
            double xy = this.mVector.x * this.mVector.y;
            double xz = this.mVector.x * this.mVector.z;
            double xw = this.mVector.x * this.mW;
            double yz = this.mVector.y * this.mVector.z;
            double yw = this.mVector.y * this.mW;
            double zw = this.mVector.z * this.mW;

            // The diagonal uses w2+x2-y2-z2 and not 1-2(y2+z2), so a non-unit quaternion scales
            // the matrix by its squared magnitude instead of being silently normalized. For
            // example, (0,0,0,2) gives 4 times the identity.
            matrix = new DMatrix3d (w2 + x2 - y2- z2, 2.0*(xy - zw), 2.0*(xz + yw),
                                            2.0*(xy + zw), w2+y2-x2-z2, 2.0*(yz - xw),
                                            2.0*(xz - yw), 2.0*(yz + xw), w2 +z2-x2-y2);
            return matrix;
            }
        }
    /// <summary>
    ///     Property read for unit vector on rotation axis.
    /// </summary>
    public DVector3d NormalizedAxis
        {
        [Description("Property read for unit vector on rotation axis.")]
        get 
            {
            DVector3d vector;
            double mag = mVector.Magnitude;
            vector = mVector;
            // The divisor is the vector part's magnitude only. For the identity quaternion the
            // vector part is zero, so the axis is left to whatever SafeDivideInPlace does for a
            // zero divisor.
            Geometry.SafeDivideInPlace (ref vector.x, ref vector.y, ref vector.z, mag);
            return  vector;
            }
        }
    /// <summary>
    ///     Property reader for the magnitude of the quaternion, using all 4 scalar components x,y,z,w
    /// </summary>
    public double Magnitude
        {
        [Description("Property reader for the magnitude of the quaternion, using all 4 scalar components x,y,z,w")]
        get 
            {
            return Math.Sqrt (mVector.z * mVector.z + mVector.y * mVector.y + mVector.x * mVector.x + mW * mW);
            }
        }
    /// <summary>
    ///     Property read to test if the quaternion induces no rotation or scaling.
    /// </summary>
    public bool IsIdentity
        {
        [Description("Property read to test if the quaternion induces no rotation or scaling.")]
        [return : MarshalAs(UnmanagedType.U1)]
        get 
            { 
            double smallAngle = Geometry.SmallAngle;
            // Both w = 1 and w = -1 count as identity, since q and -q give the same rotation
            // matrix.
            return Math.Abs (Math.Abs (mW) - 1.0) <= smallAngle
                && Math.Abs (mVector.x) <= smallAngle
                && Math.Abs (mVector.y) <= smallAngle
                && Math.Abs (mVector.z) <= smallAngle;
            }
        }
    /// <summary>
    ///     Return a quaternion (as function value) with vector part negated.
    /// </summary>
    /// <returns> Returns the conjugate quaternion.</returns>
    [Description("Return a quaternion (as function value) with vector part negated.")]
    public DQuaternion Conjugate()
        {
        return new DQuaternion(-mVector.x, -mVector.y, -mVector.z, mW);
        }
    /// <summary>
    ///     Replace the instance quaternion with conjugate of input (i.e. vector part negated).
    /// </summary>
    /// <param name="quat">(Input) quaternion to conjugate.</param>
    [Description("Replace the instance quaternion with conjugate of input (i.e. vector part negated).")]
    public void ConjugateOf([Description ("(Input) quaternion to conjugate.")] ref DQuaternion quat)
        {
        mVector.x = -quat.mVector.x;
        mVector.y = -quat.mVector.y;
        mVector.z = -quat.mVector.z;
        mW = quat.mW;
        }
    /// <summary>
    ///     Replace instance contents by x,y,z,w values.
    /// </summary>
    /// <param name="x">x component</param>
    /// <param name="y">y component</param>
    /// <param name="z">z component</param>
    /// <param name="w">w component</param>
    [Description("Replace instance contents by x,y,z,w values.")]
    public void SetComponents ([Description ("x component")]double x, [Description ("y component")]double y, [Description ("z component")]double z, [Description ("w component")]double w)
        {
        mVector.x = x;
        mVector.y = y;
        mVector.z = z;
        mW = w;
        }
    /// <summary>
    ///     Replace instance contents by vector and weight.
    /// </summary>
    /// <param name="vec">vector part.</param>
    /// <param name="w">w component</param>
    [Description("Replace instance contents by vector and weight.")]
    public void SetVectorAndWeight ([Description ("vector part.")]ref DVector3d vec, [Description ("w component")]double w)
        {
        mVector = vec;
        mW = w;
        }

    DQuaternion (double x, double y, double z, double w)
    {
    this.mVector.x = x;
    this.mVector.y = y;
    this.mVector.z = z;
    this.mW = w;
    }
    /// <summary>
    ///     Create a new instance quaternion from x,y,z,w values.
    /// </summary>
    /// <param name="x">x component</param>
    /// <param name="y">y component</param>
    /// <param name="z">z component</param>
    /// <param name="w">w component</param>
    /// <returns>Returns a quaternion given by separate x,y,z,w values.</returns>
    [Description ("Returns a quaternion given by separate x,y,z,w values.")]
    public static DQuaternion FromComponents ([Description ("x component")]double x, [Description ("y component")]double y, [Description ("z component")]double z, [Description ("w component")]double w)
        {
        return new DQuaternion(x, y, z, w);
        }
    /// <summary>
    ///     Create a new instance quaternion from vector and weight.
    /// </summary>
    /// <param name="vector">vector part.</param>
    /// <param name="w">w component</param>
    /// <returns>Returns a quaternion given by vector and weight.</returns>
    [Description ("Returns a quaternion given by vector and weight.")]
    public static DQuaternion FromVectorAndWeight ([Description ("vector part.")]ref DVector3d vector, [Description ("w component")]double w)
        {
        return new DQuaternion(vector.x, vector.y, vector.z, w);
        }
    /// <summary>
    ///     Create a new instance quaternion from an axis and angle around that axis.
    /// </summary>
    /// <param name="vector">Rotation axis</param>
    /// <param name="angle">Rotation angle</param>
    /// <returns>Returns a quaternion representing rotation by specified angle about specified axis.</returns>
    [Description ("Returns a quaternion representing rotation by specified angle about specified axis.")]
    public static DQuaternion FromAxisAndAngle ([Description ("Rotation axis")]ref DVector3d vector, [Description ("Rotation angle")]Angle angle)
        {
        DVector3d unitAxis;
        double sine, cosine, c;
        // Half the angle goes into the quaternion, so rotating by θ stores cos(θ/2) and sin(θ/2).
        // For 180° this gives w = 0 and a vector part equal to the unit axis.
        c = angle.Radians * 0.5;
        cosine = Math.Cos (c);
        sine = Math.Sin (c);
        unitAxis = vector;
        // The axis is normalized first so the result is a unit quaternion for any nonzero axis
        // length.
        unitAxis.NormalizeInPlace ();
        return new DQuaternion(unitAxis.x * sine, unitAxis.y * sine, unitAxis.z * sine, cosine);
        }
    /// <summary>
    ///     Divide all components by magnitude.  Return prior magnitude
    /// </summary>
    [Description ("Divide all components by magnitude.  Return prior magnitude")]
    public double NormalizeInPlace()
        {
        double mag = Magnitude;
        // Returns 0.0 instead of the magnitude when the divide is refused, so callers can test for
        // failure by comparing against zero.
        if (Geometry.SafeDivideInPlace (ref mVector.x, ref mVector.y, ref mVector.z, ref mW, mag))
           return mag;
        else
           return 0.0;        
        }
    /// <summary>
    ///     Negate the vector part in place.
    /// </summary>
    [Description ("Negate the vector part in place.")]
    public void ConjugateInPlace()
        {
        mVector.x = -mVector.x;
        mVector.y = -mVector.y;
        mVector.z = -mVector.z;
        }


    /// <summary>
    ///     Replace instance contents by product of two parameters -- note that this act as if the quaternions were being
    //      multiplied one at a time (with 16 multiplies and 12 adds).
    /// </summary>
    /// <param name="Quat0">First factor</param>
    /// <param name="Quat1">Second factor</param>
    [Description ("Replace instance contents by product of two parameters")]
    public void ProductOf ([Description ("First factor")]ref DQuaternion Quat0, [Description ("Second factor")]ref DQuaternion Quat1)
        {
        DVector3d vectorA = default (DVector3d);
        vectorA.CrossProduct (ref Quat0.mVector, ref Quat1.mVector);
        // The vector part is w1·v0 + w0·v1 + v0×v1. The cross product and w are computed first
        // because this instance may be the same storage as one of the factors.
        double w = Quat0.mW * Quat1.mW - Quat0.mVector.DotProduct (ref Quat1.mVector);
        mVector.SumOf (ref vectorA, ref Quat0.mVector, Quat1.mW, ref Quat1.mVector, Quat0.mW);
        // Cross products do not commute, so swapping Quat0 and Quat1 gives a different rotation.
        mW = w;

        }

    /// <summary>
    ///     Computes quaternion to rotate vectorU to vectorV.  Normalizes both vectors.
    /// </summary>
    /// <param name="vectorU">Start vector</param>
    /// <param name="vectorV">Final vector</param>
    /// <returns>Return quaternion of rotation from vectorU to vectorV</returns>
    [Description ("Return quaternion of rotation from vectorU to vectorV")]
    public static DQuaternion FromRotationBetweenVectors ([Description ("Start vector")]ref DVector3d vectorU, [Description ("Final vector")]ref DVector3d vectorV)
        {
        double cosine, axisMag;
        Angle angle;
        DVector3d axis, axis0, axis1, axis2, normU, normV;
        normU = default (DVector3d);
        normV = default (DVector3d);
        // A zero-length input on either side skips all rotation math and falls through to
        // Identity.
        if (normU.Normalize (ref vectorU) != 0.0 && normV.Normalize (ref vectorV) != 0.0)
            {
            axis = default (DVector3d);
            axis.CrossProduct (ref normU, ref normV);
            cosine = normU.DotProduct (ref normV);
            axisMag = axis.NormalizeInPlace ();
            // This checks for parallel or antiparallel vectors, where the cross product is too
            // small, relative to the cosine, to give a usable axis.
            if (Math.Abs (axisMag) <= Math.Abs (cosine) * Geometry.SmallAngle)
                {
                if (cosine < 0.0)
                    {
                    // For opposite vectors any perpendicular axis works. GetTriad supplies one,
                    // and w = 0 with a unit vector part is a 180° turn about it.
                    normU.GetTriad (out axis0, out axis1, out axis2);
                    return DQuaternion.FromVectorAndWeight (ref axis0, 0.0);
                    }

                return Identity;
                }

            {
            // Atan2 of sine and cosine gives an angle in [0, π], which stays accurate near both 0
            // and π where acos alone would lose precision.
            double angleRadians = Math.Atan2 (axisMag, cosine);
            angle = Angle.FromRadians (angleRadians);
            return DQuaternion.FromAxisAndAngle (ref axis, angle);
            }

            }
        return Identity;
        }
    /// <summary>
    ///     Compute the quaternion representing a rotation only matrix.
    /// </summary>
    /// <param name="matrix">Matrix to convert</param>
    /// <param name="transpose">True to return the inverse quaternion</param>
    /// <param name="success">Returned as true if conversion succeeded. (false if non-rotation)</param>
    /// <returns>Return the quaternion form of a pure rotation matrix.</returns>
    [Description ("Return the quaternion form of a pure rotation matrix.")]
    public unsafe static DQuaternion FromRotMatrix ([Description ("Matrix to convert")]ref DMatrix3d matrix, [Description ("True to return the inverse quaternion")][MarshalAs (UnmanagedType.U1)]bool transpose, [Out] [Description ("Returned as true if conversion succeeded. (false if non-rotation)")]bool* success)
        {
        double sina, cosa;
        Angle angle, halfAngle;
        DVector3d axis;
        *success = matrix.ToAxisAndAngleOfRotation (out axis, out angle);

        // Half of the matrix rotation angle, to match the convention in FromAxisAndAngle.
        halfAngle = 0.5 * angle;
        cosa = halfAngle.Cos;
        sina = halfAngle.Sin;

        DQuaternion quaternion;
        // The branches differ only in the sign of w. Negating w gives the conjugate up to an
        // overall sign, which is the inverse rotation.
        if (transpose)
            quaternion = new DQuaternion(axis.x * sina, axis.y * sina, axis.z * sina, -cosa);
        else
            quaternion = new DQuaternion(axis.x * sina, axis.y * sina, axis.z * sina, cosa);
        return quaternion;
        }
}
}
