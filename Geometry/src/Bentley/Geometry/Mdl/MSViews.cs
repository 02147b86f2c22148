/*
 * Holds eight standard view rotations, numbered 1 to 8 from Top to RightIso, with their names, and
 * recognizes a matrix as one of them multiplied on the left by a rotation about one axis.
 * IsRotationFromStandardView tries candidates in a fixed order, Z rotations first, then X, then Y,
 * and stops at the first match. Each attempt checks a row pattern within tolerance, then tests
 * what remains once the view is taken back out. RotationFromStandardView builds the reverse
 * product, rotation times standard view.
 */
using System;

using Bentley.Geometry;


namespace Bentley.Geometry.Mdl
{
	public struct MSViews
	{
		/// <summary>
		/// Equals sqrt(2/3), about 0.816, used in the isometric matrices.
		/// </summary>
		private static readonly double	s2_3 = System.Math.Sqrt(2.0 / 3.0);
		/// <summary>
		/// About 0.707, 0.577 and 0.408; together with s2_3 they make every row of Iso and RightIso
		/// a unit vector.
		/// </summary>
		private static readonly double	s1_2 = System.Math.Sqrt(0.5);
		private static readonly double	s1_3 = 1.0 / System.Math.Sqrt(3.0);
		private static readonly double	s1_6 = 1.0 / System.Math.Sqrt(6.0);



		// Standard view numbers in order.
		public const int                STANDARDVIEW_Top = 1;
		public const int                STANDARDVIEW_Bottom = 2;
		public const int                STANDARDVIEW_Left = 3;
		public const int                STANDARDVIEW_Right = 4;
		public const int                STANDARDVIEW_Front = 5;
		public const int                STANDARDVIEW_Back = 6;
		public const int                STANDARDVIEW_Iso = 7;
		public const int                STANDARDVIEW_RightIso = 8;
		private const int               NUM_STANDARDVIEW = 8;



		private static string[] StandardViewName = {
			"Top", "Bottom", "Left", "Right", "Front", "Back", "Iso", "RightIso"};

		private static string NullViewName = "";

		/// <summary>
		/// View numbers map to zero-based slots by subtracting one: 7 gives slot 6, "Iso", while 0
		/// or 9 falls outside and returns NullViewName.
		/// </summary>
		public static string GetStandardName (int viewIndex)
		{
			int index = viewIndex - 1;
			if (0 <= index && index < NUM_STANDARDVIEW)
				return StandardViewName[index];
			return NullViewName;
		}
		/// <summary>
		/// Out-of-range numbers yield the identity with false, and the identity equals Top, so
		/// callers must check the result rather than the matrix.
		/// </summary>
		public static bool GetStandard (out DMatrix3d Matrix, int index)
		{
			switch (index - 1)
				{
				case 0:
					Matrix = Top;
					return true;
				case 1:
					Matrix = Bottom;
					return true;
				case 2:
					Matrix = Left;
					return true;
				case 3:
					Matrix = Right;
					return true;
				case 4:
					Matrix = Front;
					return true;
				case 5:
					Matrix = Back;
					return true;
				case 6:
					Matrix = Iso;
					return true;
				case 7:
					Matrix = RightIso;
					return true;
				default:
					Matrix = DMatrix3d.Identity;
					return false;
				}
		}

		/// <summary>
		/// Matches matrices whose row pivotRow and column pivotCol are near zero except for a00
		/// where they cross, the pattern a standard view keeps when a rotation about axis pivotRow
		/// multiplies it on the left. It then multiplies by the view's transpose to undo the view
		/// and tests the remainder as a rotation about that axis: 0 pairs with YZ, 1 with ZX, 2
		/// with XY.
		/// </summary>
		private static bool ParseRotationFromStandardView
				(
				ref DMatrix3d    matrix,
		        int             pivotRow,
		        int             pivotCol,
		        double          a00,
		        int             viewId,
		        out int             viewIdOut,
		        out int             axisIdOut,
		        out Angle	angleOut
		)
		{
		    double maxDiff = Geometry.SmallAngle;
		    int i;

		    viewIdOut = 0;
		    axisIdOut = 0;
		    angleOut = new Angle ();

		    if (System.Math.Abs (matrix.GetEntry (pivotRow, pivotCol) - a00) > maxDiff)
				return false;

		    // For Top with pivot (2,2), entries (0,2), (1,2), (2,0) and (2,1) must all be within
		    // tolerance of zero.
		    for (i = 0; i < 3; i++)
				{
				if (i != pivotRow && System.Math.Abs (matrix.GetEntry (i, pivotCol)) > maxDiff)
			    	return false;
				if (i != pivotCol && System.Math.Abs (matrix.GetEntry (pivotRow, i)) > maxDiff)
			    	return false;
				}


		{
			DMatrix3d	standardView, viewTranspose = new DMatrix3d (), rAinv = new DMatrix3d ();
			Angle theta;

			GetStandard (out standardView, viewId);
			viewTranspose.TransposeOf (ref standardView);
			rAinv.ProductOf (ref matrix, ref viewTranspose);

			// For example, a rotation about Z times Top, the identity, passes the (2,2,+1)
			// pattern, and rAinv is that Z rotation itself.
			if (pivotRow == 0 && rAinv.IsYZRotation (out theta)
				|| pivotRow == 1 && rAinv.IsZXRotation (out theta)
				|| pivotRow == 2 && rAinv.IsXYRotation (out theta))
				{
				viewIdOut = viewId;
				axisIdOut = pivotRow;
				angleOut = theta;
				return true;
				}
			}
		    return false;
		}


	/// <summary>
	/// Used for Iso and RightIso, whose rows hold no single ±1 entry: instead of a pivot, the
	/// matrix's row pivotRow must match standardView's same row within tolerance, a row that a
	/// rotation about that axis leaves unchanged.
	/// </summary>
	private static bool ParseRotationFromMatrix
			(
		    ref DMatrix3d		QrotStandard,
		    DMatrix3d	standardView,
		    int     pivotRow,
		    int     viewId,
		    out int     viewIdOut,
		    out int     axisIdOut,
		    out Angle	angleOut
			)
		{
		    double maxDiff = Geometry.SmallAngle;

		    viewIdOut = 0;
		    axisIdOut = 0;
		    angleOut = new Angle ();

		    DVector3d vector0 = QrotStandard.GetRow (pivotRow);
		    DVector3d vector1 = standardView.GetRow (pivotRow);

		    if (vector0.MaxAbsDiff (ref vector1) > maxDiff)
				return false;

		    {
		    DMatrix3d qAQInv = new DMatrix3d ();
		    // qAQInv plays the part of rAinv above: the matrix with the standard view taken back
		    // out, tested as a rotation about the pivot-row axis.
		    qAQInv.ProductOfDMatrix3dDMatrix3dTranspose (ref QrotStandard, ref standardView);

			Angle theta;
		    if (   pivotRow == 0 && qAQInv.IsYZRotation (out theta)
				|| pivotRow == 1 && qAQInv.IsZXRotation (out theta)
				|| pivotRow == 2 && qAQInv.IsXYRotation (out theta))
				{
				viewIdOut = viewId;
				axisIdOut = pivotRow;
				angleOut = theta;
				return true;
				}
			}

		    return false;
		}
		public static bool IsRotationFromStandardView
				(
				ref DMatrix3d		matrix,
				out int	rotationAxis,
				out Angle	angle,
				out int	viewIndex
				)
		{
			return IsRotationFromStandardView (ref matrix, out rotationAxis, out angle, out viewIndex, true, true, true);
		}


		/// <summary>
		/// Every parse attempt resets the outputs, so a false result leaves zero view, zero axis
		/// and a new Angle, as it does when all three flags are false.
		/// </summary>
		public static bool IsRotationFromStandardView
				(
				ref DMatrix3d		matrix,
				out int	rotationAxis,
				out Angle	angle,
				out int	viewIndex,
				bool			testX,
				bool			testY,
				bool			testZ
				)
		{
		rotationAxis = 0;
		angle = new Angle ();
		viewIndex = 0;

		// Check Z views first, because they are the most common.
		if (testZ &&
			    (  ParseRotationFromStandardView (ref matrix, 2, 2, +1.0, STANDARDVIEW_Top,   out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromStandardView (ref matrix, 2, 1, -1.0, STANDARDVIEW_Front, out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromStandardView (ref matrix, 2, 0, +1.0, STANDARDVIEW_Right, out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromStandardView (ref matrix, 2, 0, -1.0, STANDARDVIEW_Left,  out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromStandardView (ref matrix, 2, 1, +1.0, STANDARDVIEW_Back,  out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromStandardView (ref matrix, 2, 2, -1.0, STANDARDVIEW_Bottom,out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromMatrix       (ref matrix, Iso,      2, STANDARDVIEW_Iso,out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromMatrix       (ref matrix, RightIso, 2, STANDARDVIEW_RightIso,out viewIndex, out rotationAxis, out angle))
			)
			return true;

		// Front and Bottom share Top's first row, so Top's check, tried first, sees their pattern
		// too.
		if (testX &&
			    (  ParseRotationFromStandardView (ref matrix, 0, 0, +1.0, STANDARDVIEW_Top,   out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromStandardView (ref matrix, 0, 1, +1.0, STANDARDVIEW_Right, out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromStandardView (ref matrix, 0, 1, -1.0, STANDARDVIEW_Left,  out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromStandardView (ref matrix, 0, 0, -1.0, STANDARDVIEW_Back,  out viewIndex, out rotationAxis, out angle)
				)
			)
			return true;

		// Left, Right and Back share Front's second row, so Front's pattern stands for all four.
		if (testY &&
			    (  ParseRotationFromStandardView (ref matrix, 1, 1, +1.0, STANDARDVIEW_Top,   out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromStandardView (ref matrix, 1, 2, +1.0, STANDARDVIEW_Front,  out viewIndex, out rotationAxis, out angle)
				|| ParseRotationFromStandardView (ref matrix, 1, 1, -1.0, STANDARDVIEW_Bottom,out viewIndex, out rotationAxis, out angle)
				)
			)
			return true;
		    return false;
		}

		/// <summary>
		/// The axis rotation multiplies the standard view on the left, the order the parsers undo.
		/// An invalid viewIndex gives the identity and false.
		/// </summary>
		public static bool RotationFromStandardView
				(
				out DMatrix3d		matrix,
				int			rotationAxis,
				Angle		angle,
				int			viewIndex
				)
		{
		
		DMatrix3d	rotation, standard;
		if (GetStandard (out standard, viewIndex))
			{
			rotation = DMatrix3d.Identity;
			rotation.InitRotation (rotationAxis, angle);
			matrix = new DMatrix3d ();
			matrix.ProductOf (ref rotation, ref standard);
		    return true;
			}
		matrix = DMatrix3d.Identity;
		return false;
		}




	public static readonly DMatrix3d Top
		= new DMatrix3d ( 1.0,  0.0,  0.0,
							0.0,  1.0,  0.0,
							0.0,  0.0,  1.0);
	public static readonly DMatrix3d Bottom
		= new DMatrix3d ( 1.0,  0.0,  0.0,
							0.0,  -1.0,  0.0,
							0.0,  0.0,  -1.0);
	public static readonly DMatrix3d Left
		 = new DMatrix3d (  0.0, -1.0,  0.0,
							 0.0,  0.0,  1.0,
							-1.0,  0.0,  0.0);
	public static readonly DMatrix3d Right
		 = new DMatrix3d ( 0.0,  1.0,  0.0,
							 0.0,  0.0,  1.0,
							 1.0,  0.0,  0.0);
	public static readonly DMatrix3d Front
		 = new DMatrix3d (  1.0,  0.0,  0.0,
							  0.0,  0.0,  1.0,
							  0.0, -1.0,  0.0);
	public static readonly DMatrix3d Back
		 = new DMatrix3d (  -1.0,  0.0,  0.0,
							   0.0,  0.0,  1.0,
							   0.0,  1.0,  0.0);
	/// <summary>
	/// No entry here is ±1, which is why the isometric views are matched by whole-row comparison
	/// rather than a pivot.
	/// </summary>
	public static readonly DMatrix3d Iso
		= new DMatrix3d
				(
				s1_2, -s1_2,  0.0,
				s1_6,  s1_6,  s2_3,
				-s1_3, -s1_3, s1_3
				);
	public static readonly DMatrix3d RightIso
		 = new DMatrix3d
				(
				s1_2,  s1_2,  0.0,
				-s1_6, s1_6,  s2_3,
				s1_3, -s1_3,  s1_3
				);

	}
}
