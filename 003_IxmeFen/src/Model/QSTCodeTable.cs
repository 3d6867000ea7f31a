/*
 * Builds a display record for one ESalQSTCode value: a German title chosen by a switch, plus
 * Description and Comment texts made from the code's enum name.
 */
namespace IxmeFen.Model
{
    using IxmeFen.Defines;

    public class QSTCodeTable
    {
        public QSTCodeTable(ESalQSTCode qstCode)
        {
            this.QSTCode = qstCode;
            // Only codes A to F, H and L to P get a title; any other value leaves Title null
            // because the switch has no default case. The titles for L, M, N, O and P repeat those
            // of A, B, C, D and H with a "(D)" prefix.
            switch (this.QSTCode)
            {
                case ESalQSTCode.A:
                    this.Title = "Alleinstehende";
                    break;

                case ESalQSTCode.B:
                    this.Title = "Verheiratete Alleinverdiener/Halbfamilien";
                    break;

                case ESalQSTCode.C:
                    this.Title = "Doppelverdienende";
                    break;

                case ESalQSTCode.D:
                    this.Title = "Nebenerwerb";
                    break;

                case ESalQSTCode.E:
                    this.Title = "Vereinfachtes Verfahren";
                    break;

                case ESalQSTCode.F:
                    this.Title = "Grenzgänger Italien (20km)";
                    break;

                case ESalQSTCode.H:
                    this.Title = "Alleinstehende mit Kindern";
                    break;

                case ESalQSTCode.L:
                    this.Title = "(D) Alleinstehende";
                    break;

                case ESalQSTCode.M:
                    this.Title = "(D) Verheiratete Alleinverdiener/Halbfamilien";
                    break;

                case ESalQSTCode.N:
                    this.Title = "(D) Doppelverdienende";
                    break;

                case ESalQSTCode.O:
                    this.Title = "(D) Nebenerwerb";
                    break;

                case ESalQSTCode.P:
                    this.Title = "(D)Alleinstehende mit Kindern";
                    break;
            }
            // These two texts are filled for every code, including those without a title, by
            // interpolating the enum name, so code A gives "info A" and "comment A".
            this.Description = $"info {qstCode}";
            this.Comment = $"comment {qstCode}";
        }

        public string Comment { get; set; }

        public string Description { get; set; }

        public ESalQSTCode QSTCode { get; set; }

        public string Title { get; set; }
    }
}
