/*
 * Modal WPF dialog that lists browse records and returns the ID of the chosen person. ShowModal
 * fills the list and preselects a person when an ID is given; otherwise it marks the dialog as
 * free to choose. It returns the selection only when the close button confirmed it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace OBTANOR
{
    /// <summary>
    /// Interaction logic for DlgPersonBrw.xaml
    /// </summary>
    public partial class DlgPersonBrw : Window
    {
        public List<PrsRecBrw> LstPerson { get; protected set; }
        public PrsRecBrw SelPerson { get; set; }
        public bool CanChoose { get; private set; }

        public DlgPersonBrw()
        {
            InitializeComponent();
        }

        private void BtnCloseClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true is what makes ShowModal treat the selection as
            // confirmed.
            DialogResult = true;
            Close();
        }


        /// <summary>
        /// Erzeugt und startet ein Datenauswahl-Dialogfeld
        /// </summary>
        public static string ShowModal(List<PrsRecBrw> lstPerson, string curSel)
        {
            var dlg = new DlgPersonBrw();
            dlg.LstPerson = lstPerson;
            if (curSel?.Length > 0)
            {
                // An ID that is not in the list leaves SelPerson null.
                dlg.SelPerson = dlg.LstPerson.FirstOrDefault(x => x.PersonId == curSel);
            }
            else
            {
                dlg.CanChoose = true;
            }
            dlg.DataContext = dlg;
            bool confirmed = dlg.ShowDialog() == true;
            // This clears the caller's own list, since the same instance was assigned above.
            dlg.LstPerson.Clear();
            if (!confirmed)
                return null;
            return dlg.SelPerson?.PersonId;
        }
    }
}
