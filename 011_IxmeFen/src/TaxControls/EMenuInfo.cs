/*
 * Byte-backed menu state codes: None is 0, the rest run 1 to 4.
 */
namespace IxmeFen.TaxControls {

  public enum EMenuInfo : byte {
    None = 0,

    HasData,     // 1
    IsManual,    // 2
    IsOverwrite, // 3
    Calc,        // 4
    }
  }
