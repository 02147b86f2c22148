using System;

namespace Bentley.Geometry.Convert
{
	/// <summary>Native 2d point: two doubles, x then y.</summary>
	public struct _dPoint2d
	{
		public double x, y;
	}
	/// <summary>Native 3d point: three doubles, x, y, z.</summary>
	public struct _dPoint3d
	{
		public double x, y, z;
	}
	/// <summary>Native range: the low corner, then the high corner at byte 24.</summary>
	public struct _dRange3d
	{
		public _dPoint3d low, high;
	}
	/// <summary>Native transform of twelve doubles, stored column by column, the translation column last.</summary>
	public struct _dTransform3d
	{
		public double xx, yx, zx, xy, yy, zy, xz, yz, zz, xw, yw, zw;
	}
	/// <summary>Native matrix of nine doubles, stored column by column.</summary>
	public struct _dMatrix3d
	{
		public double xx, yx, zx, xy, yy, zy, xz, yz, zz;
	}
	/// <summary>Native transform of twelve doubles, stored row by row, each row ending in its translation.</summary>
	public struct transform
	{
		public double xx, xy, xz, xw, yx, yy, yz, yw, zx, zy, zz, zw;
	}
	/// <summary>Native matrix of nine doubles, stored row by row.</summary>
	public struct rotMatrix
	{
		public double xx, xy, xz, yx, yy, yz, zx, zy, zz;
	}
}
