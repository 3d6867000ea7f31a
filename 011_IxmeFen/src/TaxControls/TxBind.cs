/*
 * Negative codes Binding and Evaluate sit below Default's zero.
 */
namespace IxmeFen.TaxControls {

  public static class TxBind {
    public const int Binding  = -2;
    public const int Evaluate = -1;
    public const int Default  = 0;
    }

  }
