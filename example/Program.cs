using System;
using Bentley.Geometry;
using Bentley.Geometry.Mdl;

// A circular arc through three points.
DPoint3d start = new DPoint3d (3, 0), middle = new DPoint3d (0, 3), end = new DPoint3d (-3, 0);
DEllipse3d arc = new DEllipse3d ();
arc.InitCircularArcFromStartMiddleEnd (ref start, ref middle, ref end);
Console.WriteLine ($"arc: center ({arc.Center.x:F3}, {arc.Center.y:F3}, {arc.Center.z:F3}), radius {arc.Vector0.Magnitude:F3}, length {arc.ArcLength ():F6}");

// The range of a 2 x 1 x 1 box turned 30 degrees about z.
DRange3d box = DRange3d.FromPoint (0, 0, 0);
box.Extend (2, 1, 1);
DTransform3d turn = DTransform3d.Identity;
turn.InitRotation (2, Angle.FromDegrees (30));
DRange3d turned = DRange3d.FromTransformedRange (ref turn, ref box);
Console.WriteLine ($"turned box: low ({turned.low.x:F3}, {turned.low.y:F3}, {turned.low.z:F3}), high ({turned.high.x:F3}, {turned.high.y:F3}, {turned.high.z:F3})");

// The standard view recognised from a rotated view matrix.
DMatrix3d view;
MSViews.RotationFromStandardView (out view, 2, Angle.FromDegrees (25), MSViews.STANDARDVIEW_Front);
int axis, viewIndex;
Angle angle;
if (MSViews.IsRotationFromStandardView (ref view, out axis, out angle, out viewIndex))
    Console.WriteLine ($"view: {MSViews.GetStandardName (viewIndex)} turned {angle.Degrees:F1} degrees about axis {axis}");
