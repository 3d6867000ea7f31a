using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using IxmeFen.WpfConverter;

namespace IxmeFen.XamlControls;

/// <summary>
/// Immutable pair of an optional name and a GridLength for one row or column.
/// </summary>
public struct DxGridPos
  {
  private string              m_posName;
  private System.Windows.GridLength   m_posLength;

  public string PosName
    {
    get { return m_posName; }
    }
  public System.Windows.GridLength PosLength
    {
    get { return m_posLength; }
    }

  public DxGridPos (string posName, System.Windows.GridLength posLength)
    {
    m_posName   = posName;
    m_posLength = posLength;
    }

  public override string ToString ()
    {
    // Gives "name:length" when a name is set, otherwise just the length.
    return m_posName.IsUsed() ? (m_posName+":"+m_posLength) : m_posLength.ToString();
    }
  }

/// <summary>
/// This wrapper class holds a read-only collection of <see cref="DxGridPos" /> values that can be converted
/// from text to a new runtime instance (DxGridPosListConverter).
/// </summary>
[TypeConverter (typeof (DxGridPosListConverter))]
public class DxGridPosList : ReadOnlyCollection<DxGridPos>
  {
  public DxGridPosList (System.Collections.Generic.IList<DxGridPos> gridLengths) : base (gridLengths)
    {
    }
  }
