/*
 * Collects the byte-level constants of the Bton format: marker byte values that stand in the
 * stream, and the fixed byte width of each primitive value. Only the date and time sizes are
 * public; the rest are visible only inside this assembly.
 */
namespace IxmeFen.Serializer;

public class BtonConstants
{
   //first B251:Num64, B252:Time64, B253:Date64
   internal const int cFOLLOW_INDICATOR_B253 = 0xFD;

   internal const int cUINT16_INDICATOR_B254 = 0xFE;
   internal const int cUINT32_INDICATOR_B255 = 0xFF;
   /// <summary>
   /// Holds the same value, 0xFF, as cUINT32_INDICATOR_B255.
   /// </summary>
   internal const int cNOCOMPRESSION_MARKER = 0xFF;

   /// <summary>
   /// Zero, unlike every other size here, which gives a real byte count.
   /// </summary>
   internal const int cSIZE_CUSTOM = 0;

   internal const int cSIZEOF_SBYTE = 1;
   internal const int cSIZEOF_BYTE = 1;
   internal const int cSIZEOF_BOOLEAN = 1;
   
   internal const int cSIZEOF_INT16 = 2;
   internal const int cSIZEOF_UINT16 = 2;

   internal const int cSIZEOF_INT32 = 4;
   internal const int cSIZEOF_UINT32 = 4;
   internal const int cSIZEOF_SINGLE = 4;
   public const int cSIZEOF_DATEONLY = 4;  // FUTUREUSE: Uses DateTimeOffset
   public const int cSIZEOF_TIMEONLY = 3;  // FUTUREUSE: Only seconds precision
   public const int cSIZEOF_DATETIME = 6;  // NotUsed: Uses INT48 Enterprise Closing Datime
   public const int cSIZEOF_DATESTAMP = 8; // Uses DateTimeOffset

   internal const int cSIZEOF_INT64 = 8;
   internal const int cSIZEOF_UINT64 = 8;
   internal const int cSIZEOF_DOUBLE = 8;
   internal const int cSIZEOF_MONEY = 8;

   internal const int cSIZEOF_GUID = 16;
}
