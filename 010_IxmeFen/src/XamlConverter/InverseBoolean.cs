using System;
namespace IxmeFen.XamlConverter;

/// <summary>
/// Bool Inverse-Convert
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class InverseBoolean : BoolToBool
{
    //--------------------------------------------------------------------------------------------+
    // Attributs                                                                                  ².
    //--------------------------------------------------------------------------------------------+

#pragma warning disable IDE1006 // Benennungsstile
    private static InverseBoolean s_current = null;
#pragma warning restore IDE1006 // Benennungsstile

    /// <summary>
    /// Initialisiert eine neue Instanz der InverseBoolean
    /// </summary>
    public InverseBoolean() : base(true)
    {
    }

    /// <summary>
    /// Singelton Instanz
    /// </summary>
    public static InverseBoolean Current => s_current ?? (s_current = new());

    //--------------------------------------------------------------------------------------------+
}
