/*
 * Turns angle problems on the unit circle into polynomial root finding. The static arrays are
 * power-basis numerators of a rational parametrization, cos = C(t)/W(t) and sin = S(t)/W(t),
 * together with their products, so a conic in (cos, sin) multiplied through by W² becomes a
 * quartic in t. The ellipse routine derives conic coefficients, the implicit routine accumulates
 * the quartic with Power.Accumulate, and SolveAngles trims, solves and maps each root back to an
 * angle.
 */
using System;
namespace Bentley.Geometry
{
	using System.ComponentModel;
    
	public	partial class Polynomials
	{
		public	class Trig
		{
			/// <summary>
			/// With S = 2t-2t², C = 1-2t and W = 1-2t+2t², C²+S² = W², so (C/W, S/W) lies on the
			/// unit circle: t=0 gives (1,0), t=1/2 gives (0,1) and t=1 gives (-1,0).
			/// </summary>
			[DescriptionAttribute(			"Standard Basis coefficients for rational sine numerator.")]
			public			static			double[] S = {
			0.0				, 2.0				, -2};

			[DescriptionAttribute(			"Standard Basis coefficients for rational cosine numerator.")]
			public			static			double[] C = {
			1.0				, -2};

			/// <summary>
			/// W(0)=1 and W has no real zero (discriminant 4-8 &lt; 0), so W stays positive and
			/// atan2(S, C) gives the same angle as atan2(S/W, C/W).
			/// </summary>
			[DescriptionAttribute(			"Standard Basis coefficients for rational denominator.")]
			public			static			double[] W = {
			1.0				, -2.0				, 2};

			/// <summary>
			/// Each product array is the product of the named factors; for example CW =
			/// (1-2t)(1-2t+2t²) = 1-4t+6t²-4t³, and WW equals CC+SS.
			/// </summary>
			[DescriptionAttribute(			"Standard Basis coefficients for cosine*weight numerator")]
			public			static			double[] CW = {
			1.0				, -4.0				, 6.0				, -4};

			[DescriptionAttribute(			"Standard Basis coefficients for sine*weight numerator")]
			public			static			double[] SW = {
			0.0				, 2.0				, -6.0				, 8.0				, -4.0};

			[DescriptionAttribute(			"Standard Basis coefficients for sine*cosine numerator")]
			public			static			double[] SC = {
			0.0				, 2.0				, -6.0				, 4};

			[DescriptionAttribute(			"Standard Basis coefficients for sine^2 numerator")]
			public			static			double[] SS = {
			0.0				, 0.0				, 4.0				, -8.0				, 4.0};

			[DescriptionAttribute(			"Standard Basis coefficients for cosine^2 numerator")]
			public			static			double[] CC = {
			1.0				, -4.0				, 4};

			[DescriptionAttribute(			"Standard Basis coefficients for weight^2")]
			public			static			double[] WW = {
			1.0				, -4.0				, 8.0				, -8.0				, 4.0};

			[DescriptionAttribute(			"Standard Basis coefficients for (cos^2 - sine^2) numerator")]
			public			static			double[] CCminusSS = {
			1.0				, -4.0				, 0.0				, 8.0				, -4};

			[DescriptionAttribute(			"Solve a standard basis polynomial.   Immediately use the roots as ordinates            in rational polynomials for sine and cosine, and convert to angle via arctan")]
			public			static			bool SolveAngles ([DescriptionAttribute(			"Standard Basis Coefficients")]
			double[] Coff, 			[DescriptionAttribute(			"Nominal degree")]
			int nominalDegree, 			[DescriptionAttribute(			"Callers estimate of a large coefficient (possibly larger than actual coefficients")]
			double ReferenceCoefficient, 			[DescriptionAttribute(			"Solution angles.  Allocated by user")]
			Angle[] Angles, 			[DescriptionAttribute(			"Number of roots computed.")]
			out int NumRoots)
			{
				int i;
				double[] roots;
				
				int j;
				bool success;
				
				double fi;
				// The scale is the largest of |ReferenceCoefficient| and |Coff[0..nominalDegree]|,
				// so Coff needs nominalDegree+1 entries; coefficients no larger than SmallAngle
				// times this scale count as zero.
				double coffMagnitude = Math.Abs (ReferenceCoefficient);
				roots = new double[nominalDegree];
				for (i = 0;i <= nominalDegree;i++)
				{
					fi = Math.Abs (Coff[i]);
					if (fi > coffMagnitude)
						coffMagnitude = fi;
				}
				
				double tol = Geometry.SmallAngle * coffMagnitude;
				
				// Walk down from nominal degree.
				i = nominalDegree;
				NumRoots = 0;
				// i ends at the effective degree; -1 means every coefficient is negligible, which
				// is reported as false with no roots.
				while (i >= 0)
				{
					if (Math.Abs (Coff[i]) > tol)
						break;
					i--;
				}
				
				if (i == -1)
					return false;
				
				// These are the easy ones
				success = true;
				// Effective degree 0 is a nonzero constant: no roots, yet success. A degree above
				// 4 leaves NumRoots 0 before the append below and returns false.
				if (i == 0)
					success = true;
				else if (i == 1)
				{
					roots[0] = - (Coff[0] / Coff[1]);
					NumRoots = 1;
				}
				else if (i == 2)
				{
					NumRoots = Roots.SolveQuadric (Coff, roots);
				}
				else if (i == 3)
				{
					NumRoots = Roots.SolveCubic (Coff, roots);
				}
				else if (i == 4)
				{
					NumRoots = Roots.SolveQuartic (Coff, roots);
				}
				else
					success = false;
				// More complex stuff we don't know how to do yet.
				for (j = 0;j < NumRoots;j++)
				{
					// Each root t is mapped to atan2(S(t), C(t)); t=1/2 gives S=0.5 and C=0, so a
					// quarter turn.
					Angles[j] = Angle.Atan2 (Polynomials.Power.Evaluate (S, roots[j]), Polynomials.Power.Evaluate (C, roots[j]));
				}
				
				// A dropped leading coefficient means a root at infinite t, where S ≈ -2t²
				// outgrows C ≈ -2t and the angle tends to -π/2. One such angle is appended however
				// many coefficients were dropped, so Angles needs room for NumRoots+1.
				if (i < nominalDegree)
				{
					Angles[NumRoots++] = Angle.FromRadians (-Math.PI / 2.0);
				}
				
				return success;
				
			}

			[DescriptionAttribute(			"Compute intersections of unit circle with implicit conic section.")]
			public			static			bool SolveUnitCircleImplicitQuadricIntersection ([DescriptionAttribute(			"xx coefficient")]
			double axx, 			[DescriptionAttribute(			"xy coefficient")]
			double axy, 			[DescriptionAttribute(			"yy coefficient")]
			double ayy, 			[DescriptionAttribute(			"x coefficient")]
			double ax, 			[DescriptionAttribute(			"y coefficient")]
			double ay, 			[DescriptionAttribute(			"constant coefficient")]
			double a1, 			[DescriptionAttribute(			"Solution angles.  Caller allocates to size at least 4.")]
			Angle[] Angles, 			[DescriptionAttribute(			"Number of angles")]
			out int NumAngle)
			{
				
				// Substituting x=C/W and y=S/W and multiplying by W² turns the conic into this
				// combination of product arrays; the largest reach t⁴, hence five slots. The
				// degrees Accumulate returns are unused because SolveAngles trims with its own
				// tolerance.
				double[] coffs = new double[5];
				Polynomials.Power.Zero (coffs);
				Polynomials.Power.Accumulate (coffs, SS, ayy);
				Polynomials.Power.Accumulate (coffs, CC, axx);
				Polynomials.Power.Accumulate (coffs, SC, axy);
				Polynomials.Power.Accumulate (coffs, CW, ax);
				Polynomials.Power.Accumulate (coffs, SW, ay);
				Polynomials.Power.Accumulate (coffs, WW, a1);
				// The tolerance scales with the conic's own coefficients because the quartic's can
				// cancel: the unit circle itself (axx=ayy=1, a1=-1) gives CC+SS-WW, exactly zero.
				double referenceCoefficient = 0.0;
				Geometry.UpdateMaxAbs (ref referenceCoefficient, axx);
				Geometry.UpdateMaxAbs (ref referenceCoefficient, ayy);
				Geometry.UpdateMaxAbs (ref referenceCoefficient, axy);
				Geometry.UpdateMaxAbs (ref referenceCoefficient, ax);
				Geometry.UpdateMaxAbs (ref referenceCoefficient, ay);
				Geometry.UpdateMaxAbs (ref referenceCoefficient, a1);
				return SolveAngles (coffs, 4, referenceCoefficient, Angles, out NumAngle);
			}

			[DescriptionAttribute(			"Intersect a parametric ellipse with a unit circle.")]
			public			static			bool SolveUnitCircleEllipseIntersection ([DescriptionAttribute(			"Center x")]
			double cx, 			[DescriptionAttribute(			"Center u")]
			double cy, 			[DescriptionAttribute(			"0 Degree vector x")]
			double ux, 			[DescriptionAttribute(			"0 Degree vector y")]
			double uy, 			[DescriptionAttribute(			"90 Degree vector x")]
			double vx, 			[DescriptionAttribute(			"90 Degree vector y")]
			double vy, 			[DescriptionAttribute(			"Solution angles on ellipse.  Allocated to size at least 4 by caller.")]
			Angle[] EllipseAngles, 			[DescriptionAttribute(			"Solution angles on circle.  Allocated to size at least 4 by caller.")]
			Angle[] CircleAngles, 			[DescriptionAttribute(			"Number of solution angles.")]
			out int NumAngle)
			{
				
				int i;
				double c, s;
				// |c + u·cosθ + v·sinθ|² = 1 expands to these six conic coefficients in (cosθ,
				// sinθ), so the solved angles are ellipse parameters.
				bool boolRet = SolveUnitCircleImplicitQuadricIntersection (ux * ux + uy * uy, (ux * vx + uy * vy) * 2, vx * vx + vy * vy, (cx * ux + cy * uy) * 2, (cx * vx + cy * vy) * 2, cx * cx + cy * cy - 1, EllipseAngles, out NumAngle);
				for (i = 0;i < NumAngle;i++)
				{
					c = EllipseAngles[i].Cos;
					s = EllipseAngles[i].Sin;
					// That ellipse point lies on the unit circle, so its polar angle is the circle
					// angle.
					CircleAngles[i] = Angle.Atan2 (c * uy + s * vy + cy, c * ux + s * vx + cx);
				}
				
				return boolRet;
				
			}
		}
}
}
