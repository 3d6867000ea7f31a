/*
 * Wraps a PrsTaxAssign for selection and editing and adds read-only values derived from it. The
 * optional TaxPrsData is stored by Init and released by Shut.
 */
using IxmeFen.Defines;
using IxmeFen.GeoData;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiTaxation
{
  public class PrsTaxAssign_VM : ChoiceModel_VM<PrsTaxAssign>
  {
    private TaxPrsData m_taxPrsData;
    private IEnumItem[] m_vrtBFSLIST;
    /// <summary>
    /// The list is fetched once and cached. It uses ZH when no TaxPrsData is set, and it is not
    /// reloaded if the canton or year changes later.
    /// </summary>
    public IEnumItem[] vrtBFSLIST => m_vrtBFSLIST ??= TaxRateStorage.Current.GetBFSList(m_taxPrsData?.fldTAXCANTON ?? EAdm1CH.ZH, (int)EditObj.fldTAXYEAR);
    public bool vrtCURYEAR => m_taxPrsData?.fldTAXYEAR == EditObj.fldTAXYEAR;
    public string vrtTAXYEAR => ((int)EditObj.fldTAXYEAR).ToString();
    public ETaxFormState vrtTAXSTATE => EditObj.fldTAXSTATE;

    public bool Init(PrsTaxAssign editObj, TaxPrsData taxPrsData)
    {
      bool isOK = base.Init(editObj);
      if(isOK)
      {
        // TaxPrsData is kept only when the base Init succeeds.
        m_taxPrsData = taxPrsData;
      }
      return isOK;
    }

    public void Shut()
    {
      m_taxPrsData = null;
    }
  }
}
