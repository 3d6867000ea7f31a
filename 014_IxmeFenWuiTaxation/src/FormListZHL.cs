/*
 * Builds, for one ETaxFormYear, a TaxFrmTreeList of form view-model items, each added with a group
 * heading and a display label. The local group variable is reassigned before each block, so every
 * AddItem call files its item under the heading set most recently, and parent stays null
 * throughout, so no item is nested under another. The year chooses between two variants: up to
 * Year2019 the Holding-Immobilien and Domizil-Gesellschaft entries appear under Nebenformulare,
 * while later years drop them and add a STAF group instead. The main return item also gets its
 * four sub-forms as print forms.
 */
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  public class FormListZHL
  {
    /// <summary>
    /// Every call creates new view-model instances, so no two returned lists share items. The
    /// argument is used only for the isStaf test.
    /// </summary>
    public static TaxFrmTreeList GetTaxForms(ETaxFormYear taxFormYear)
    {
      ETaxFormYear taxYear = taxFormYear;
      TaxFrmTreeList treeList = new TaxFrmTreeList();
      string group = null;
      string parent = null;

      // This compares enum values, so any year member above Year2019 counts as STAF. For example,
      // Year2019 itself gives false, which keeps the two older Nebenformulare entries and leaves
      // out the STAF group.
      bool isStaf = taxYear > ETaxFormYear.Year2019;

      // Person
      group = "Daten";
      parent = null;
      treeList.AddItem(new VM_ZHL_PRS(), group, parent, "≡ Personalien");
      treeList.AddItem(new VM_ZHL_INC(), group, parent, "≡ Kurzmaske");
      treeList.AddItem(new VM_ZHL_DVR(), group, parent, "≡ VR/GL Bezüge");
      treeList.AddItem(new VM_ZHL_DAA(), group, parent, "≡ Abschreibungen");
      treeList.AddItem(new VM_ZHL_DAR(), group, parent, "≡ Rückstellungen");

      // Hauptformular
      group = "Hauptformular";
      parent = null;
      VM_ZHL_STE vm_ZHL_STITEMS = new VM_ZHL_STE();
      VM_ZHL_HSF vm_ZHL_ST1ITEMS = new VM_ZHL_HSF();
      VM_ZHL_HSE vm_ZHL_ST2ITEMS = new VM_ZHL_HSE();
      VM_ZHL_HSK vm_ZHL_ST3ITEMS = new VM_ZHL_HSK();
      VM_ZHL_HSR vm_ZHL_ST4ITEMS = new VM_ZHL_HSR();
      // The four sub-form instances are handed to the Steuererklärung item as its print forms and
      // are then added to the list themselves. Both places therefore refer to the same objects,
      // not to copies.
      vm_ZHL_STITEMS.SetPrintForms(new TaxFrmItem[] { vm_ZHL_ST1ITEMS, vm_ZHL_ST2ITEMS, vm_ZHL_ST3ITEMS, vm_ZHL_ST4ITEMS });
      treeList.AddItem(vm_ZHL_STITEMS, group, parent, "− Steuererklärung");
      treeList.AddItem(vm_ZHL_ST1ITEMS, group, parent, "− Ste Firma");
      treeList.AddItem(vm_ZHL_ST2ITEMS, group, parent, "− Ste Erfolg");
      treeList.AddItem(vm_ZHL_ST3ITEMS, group, parent, "− Ste Kapital");
      treeList.AddItem(vm_ZHL_ST4ITEMS, group, parent, "− Ste Angaben");

      // Aufstellungen
      group = "Aufstellungen";
      treeList.AddItem(new VM_ZHL_HVR(), group, parent, "≈ Bescheinigung VR/GL");
      // The constructor argument 1, 2 or 3 makes a separate instance for each numbered
      // Abschreibungen page. The Rückstellungen and Gestehungskosten items below use the same
      // pattern.
      treeList.AddItem(new VM_ZHL_HAA(1), group, parent, "≈ Abschreibungen");
      treeList.AddItem(new VM_ZHL_HAA(2), group, parent, "≈ Abschreibungen (2)");
      treeList.AddItem(new VM_ZHL_HAA(3), group, parent, "≈ Abschreibungen (3)");
      treeList.AddItem(new VM_ZHL_HAR(1), group, parent, "≈ Rückstellungen");
      treeList.AddItem(new VM_ZHL_HAR(2), group, parent, "≈ Rückstellungen (2)");
      treeList.AddItem(new VM_ZHL_HAR(3), group, parent, "≈ Rückstellungen (3)");
      treeList.AddItem(new VM_ZHL_HVJ(), group, parent, "≈ Verlustverrechnung");

      // Nebenformulare
      group = "Nebenformulare";
      treeList.AddItem(new VM_ZHL_HVS(), group, parent, "− Verein/Stiftung");
      treeList.AddItem(new VM_ZHL_IKA(), group, parent, "− Steuerausscheidung");
      treeList.AddItem(new VM_ZHL_HVL(), group, parent, "− Liegenschaften");
      treeList.AddItem(new VM_ZHL_HWA(), group, parent, "− Auszug ER/Vorräte");
      // This branch is the exact opposite of the STAF block further down, so for any given year
      // exactly one of the two sets of forms goes into the list.
      if(!isStaf)
      {
        treeList.AddItem(new VM_ZHL_FHI(), group, parent, "− Holding-Immobilien");
        treeList.AddItem(new VM_ZHL_HDZ(), group, parent, "− Domizil-Gesellschaft");
      }
      treeList.AddItem(new VM_ZHL_FEK(), group, parent, "− Eigenkapital verdeckt");
      treeList.AddItem(new VM_ZHL_HPB(), group, parent, "− Provisorischer Bezug");

      // STAF
      if(isStaf)
      {
        group = "STAF";
        treeList.AddItem(new VM_ZHL_STF(), group, parent, "− Hilfsblatt STAF");
        treeList.AddItem(new VM_ZHL_STFA(), group, parent, "− STAF Formular A");
        treeList.AddItem(new VM_ZHL_STFB(), group, parent, "− STAF Formular B");
        treeList.AddItem(new VM_ZHL_STFC(), group, parent, "− STAF Formular C");
        treeList.AddItem(new VM_ZHL_STFD(), group, parent, "− STAF Formular D");
        treeList.AddItem(new VM_ZHL_STFE(), group, parent, "− STAF Formular E");
        // The two STAF Box items share one label and differ only in their EFrmZHL key and index.
        // The label alone therefore cannot tell them apart.
        treeList.AddItem(new VM_ZHL_STFN(EFrmZHL.SteSTFN1, 1), group, parent, "@ STAF Box");
        treeList.AddItem(new VM_ZHL_STFN(EFrmZHL.SteSTFN2, 2), group, parent, "@ STAF Box");
      }

      // Beteiligungen
      group = "Beteiligungen";
      treeList.AddItem(new VM_ZHL_FBT(), group, parent, "− Beteiligungsabzug");
      treeList.AddItem(new VM_ZHL_FBK(1), group, parent, "− Gestehungskosten (1)");
      treeList.AddItem(new VM_ZHL_FBK(2), group, parent, "− Gestehungskosten (2)");
      treeList.AddItem(new VM_ZHL_FBK(3), group, parent, "− Gestehungskosten (3)");
      treeList.AddItem(new VM_ZHL_FBK(4), group, parent, "− Gestehungskosten (4)");
      treeList.AddItem(new VM_ZHL_FBK(5), group, parent, "− Gestehungskosten (5)");
      treeList.AddItem(new VM_ZHL_FBK(6), group, parent, "− Gestehungskosten (6)");

      // Verrechnungssteuer
      group = "Verrechnungssteuer";
      treeList.AddItem(new VM_ZHL_H03(), group, parent, "− Formular 103 (AG)");
      treeList.AddItem(new VM_ZHL_H11(), group, parent, "− Formular 110 (GmbH)");
      treeList.AddItem(new VM_ZHL_R25(), group, parent, "− Formular 25");

      // Steuerberechnung
      group = "Steuerberechnung";
      parent = null;
      treeList.AddItem(new VM_ZHL_RGR(), group, parent, "≈ Steuer Rückstellung");
      treeList.AddItem(new VM_ZHL_RGD(), group, parent, "≈ Steuer definitiv");
      treeList.AddItem(new VM_ZHL_RGP(), group, parent, "≈ Steuer provisorisch");
      treeList.AddItem(new VM_ZHL_RGS(), group, parent, "≈ Steuer Simulation");
      treeList.AddItem(new VM_ZHL_INF(), group, parent, "≈ Steuer Infoblatt");

      return treeList;
    }
  }
}
