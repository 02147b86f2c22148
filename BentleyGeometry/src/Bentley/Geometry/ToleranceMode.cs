using System;
using ComponentModel = System.ComponentModel;
namespace Bentley.Geometry
    {
/// <summary>
/// <para>enumeration to select from 'Coordinate' or 'Unit' tolerances.</para>
/// </summary>
   [ComponentModel.DescriptionAttribute("enumeration to select from 'Coordinate' or 'Unit' tolerances."),]
    [Serializable]
    public enum ToleranceMode
        {
        ///<summary>
        ///<para>Tolerance mode is absolute.</para>
        ///</summary>
        Coordinate = 0,
        ///<summary>
        ///<para>Tolerance mode scale dependent.</para>
        ///</summary>
        Unit = 1
        }
}
