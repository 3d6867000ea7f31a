using System;

namespace IxmeFen.WpfControls
{
  /// <summary>
  /// Describes one segment of a formatted date-time text, by position and length within the whole
  /// string.
  /// </summary>
  internal class DateTimeInfo
  {
    //
    // Summary:
    //     The content of the part displayed in TextBox.
    public string Content { get; set; }
    //
    // Summary:
    //     The format of the part, used to parse the input during editing.
    public string Format { get; set; }
    //
    // Summary:
    //     Whether the part can be edited.
    public bool IsReadOnly { get; set; }
    //
    // Summary:
    //     The max length of the parto displayed in TextBox.
    public int Length { get; set; }
    //
    // Summary:
    //     The start position of the part in the full content.
    public int StartPosition { get; set; }
    //
    // Summary:
    //     The type of the date time part.
    public EDateTimePart Type { get; set; }

  } // DateTimeInfo

}
