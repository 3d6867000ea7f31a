/*
 * Keeps a document's per-page annex choices in two parallel arrays on SysDocData and exposes them
 * as bindable page objects. InitPages must run first: it creates the pages, sizes the arrays
 * through EnsureAnnex and loads saved choices. Edits on an AnnexPage go through SetCurAnnex into
 * UpdateAnnex, which rewrites the arrays and, in unified mode, copies one annex to every page.
 * Each page's filter narrows the allowed annex range and pulls its choice back into it.
 */
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.Defines;

namespace IxmeFen.DocAnnex;

public class AnnexMgr : PropNotify
{
    /// <summary>
    /// Array layout: slot 0 holds the page count, slot 1 whether any page has an annex, and slot 2
    /// the unified flag. Page i lives at slot cPageOffset + i, and the title array uses the same
    /// indexes, so three pages give arrays of length 6.
    /// </summary>
    private const int cIdxCount = 0;
    private const int cIdxValid = cIdxCount + 1;
    private const int cIdxUnified = cIdxValid + 1;
    private const int cPageOffset = cIdxUnified + 1;
    private Type AnnexType { get; init; }
    private SysDocData SysDocData { get; init; }
    private int PageCount { get; set; }
    private List<AnnexPage> LstPages { get; set; }
    private bool m_isValid;
    private bool m_isSingle;
    private bool m_isUnified;
    public AnnexMgr(Type annexType, SysDocData sysDocData)
    {
        this.AnnexType = annexType;
        this.SysDocData = sysDocData;
    }

    /// <summary>
    /// Only the first call with a nonzero count builds pages; a call with 0 leaves PageCount at 0,
    /// so a later call can still build them. A later call with another count stops in the debugger
    /// and changes nothing, and one with the same count only re-runs EnsureAnnex.
    /// </summary>
    public void InitPages(int pageCount)
    {
        if (this.PageCount == 0)
        {
            this.PageCount = pageCount;
            LstPages = new List<AnnexPage>(pageCount);
            for (int i = 0; i < pageCount; i++)
            {
                LstPages.Add(new AnnexPage(this));
            }
            var _ = EnsureAnnex();
            var storedPages = SysDocData.GetAnnexPages();
            // Saved choices are applied only when the saved annex array has one entry per page;
            // otherwise the pages stay as constructed.
            if (pageCount > 0 && (storedPages.Item1 != null || storedPages.Item2 != null) && pageCount == storedPages.Item1!.Length)
            {
                for (int i = 0; i < pageCount; i++)
                {
                    // Stored ints are turned back into values of AnnexType, the enum type given to
                    // the constructor.
                    Enum curAnnex = (Enum)Enum.ToObject(this.AnnexType, storedPages.Item1![i]);
                    string curTitle = storedPages.Item2![i];
                    this.LstPages[i].InitPage(i, curAnnex, curTitle);
                }
            }
        }
        else if (this.PageCount != pageCount)
        {
            System.Diagnostics.Debugger.Break();
        }
        else 
        {
            var _ = EnsureAnnex();
        }
    }

    public bool IsValid 
    {
        get => m_isValid;
        set => SetPropChanged(ref m_isValid, value);
    }

    public bool IsSingle 
    {
        // A one-page document always counts as single and unified, whatever the flags hold.
        get => m_isSingle || PageCount == 1;
        set => SetPropChanged(ref m_isSingle, value);
    }

    public bool IsUnified 
    {
        get => m_isUnified || PageCount == 1;
        // Changing the flag re-runs UpdateAnnex with no page, so switching to unified spreads the
        // first stored annex and title over all pages.
        set => SetPropChanged(ref m_isUnified, value, () => UpdateAnnex(-1, null, null));
    }

    public AnnexPage? GetAnnexPage(int pageNo) 
    {
        if (pageNo.IsWithin(0, PageCount))
        {
            return this.LstPages[pageNo];
        }
        return null;
    }

    /// <summary>
    /// Called by the AnnexPage setters; the page number has no effect when several pages are
    /// unified.
    /// </summary>
    public void SetCurAnnex(int pageNo, Enum? curAnnex, string? curTitle)
    {
        UpdateAnnex(pageNo, curAnnex, curTitle);
    }

    /// <summary>
    /// Brings both arrays to cPageOffset + PageCount slots and refreshes the header slots. If
    /// either array has the wrong length, or the two lengths differ, both are rebuilt and the
    /// common prefix is copied. For example, with two pages and stored length 4, the new length is
    /// 5: slots 0 to 3 are kept and slot 4 is 0 and null. With no pages both arrays are set to
    /// null. The return value is always null.
    /// </summary>
    private Enum? EnsureAnnex() 
    {
        Enum? curAnnex = null; 
        // Works on copies and assigns them back at the end.
        int[]? anxIdx = (int[]?)SysDocData.fldSUBANNEX?.Clone();
        string[]? anxTitle = (string[]?)SysDocData.fldSUBTITLE?.Clone();
        if (this.PageCount > 0 )
        {
            int len = cPageOffset + this.PageCount;
            int cnt = this.LstPages.Count;
            int len0 = anxIdx == null? 0 : anxIdx.Length;
            int len1 = anxTitle == null? 0 : anxTitle.Length;
            if (len0 != len || len0 != len1) 
            {
                anxIdx = new int[len];
                anxTitle = new string[len];
                for(int i = 0; i < Math.Min(len0, len); i++) 
                {
                    anxIdx[i] = SysDocData.fldSUBANNEX![i];
                }
                for(int i = 0; i < Math.Min(len1, len); i++) 
                {
                    anxTitle[i] = SysDocData.fldSUBTITLE![i];
                }
                anxIdx[cIdxCount] = PageCount;
            }
            if (this.PageCount != cnt) 
            {
                System.Diagnostics.Debugger.Break();
            }
            anxIdx[cIdxCount] = this.PageCount;
            // 固定 Annex 個數與 Page 個數對應
            // 若 PageCount == 1 則固定 Unified，否則遵循 m_IsUnified 旗標
            if (this.PageCount == 1) 
            {
                this.IsSingle = true;
                // With one page, the valid flag follows that page's slot alone and unified is
                // forced on.
                anxIdx[cIdxValid] = (anxIdx[cPageOffset] > 0).ToInteger();
                anxIdx[cIdxUnified] = 1;
            }
            else 
            {
                // With several pages, the saved unified flag is written straight into the field,
                // bypassing the setter, so no update or notification runs.
                m_isUnified = anxIdx[cIdxUnified] > 0;
            }
        }
        else 
        {
            anxIdx = null;
            anxTitle = null;
        }
        SysDocData.fldSUBANNEX = anxIdx;
        SysDocData.fldSUBTITLE = anxTitle;

        return curAnnex;
    }    

    /// <summary>
    /// Works on the arrays as EnsureAnnex sized them. In unified multi-page mode, a missing annex
    /// or title is taken from the first page slot with a positive value or a used title. A found
    /// annex and that title go to every page slot, and each page is refreshed through InitPage,
    /// which does not call back here. For example, three unified pages holding 0, 7, 0 with no
    /// annex given all become 7. Otherwise only the given page's slot changes, and a null argument
    /// keeps its old value.
    /// </summary>
    private void UpdateAnnex(int pageNo, Enum? curAnnex, string? curTitle)
    {
        int[]? anxIdx = (int[]?)SysDocData.fldSUBANNEX?.Clone();
        string[]? anxTitle = (string[]?)SysDocData.fldSUBTITLE?.Clone();
        if (this.PageCount > 0 )
        {
            int len = cPageOffset + this.PageCount;
            int cnt = this.LstPages.Count;
            int len0 = (anxIdx != null)? anxIdx.Length: 0;
            int len1 = (anxTitle != null)? anxTitle.Length: 0;
            bool isValid = false;
            if(IsUnified && !IsSingle) 
            {
                int nIndex = 0;
                Enum? annex = curAnnex;
                string? title = curTitle;
                if (annex == null) 
                {
                    for (int i = cPageOffset; i < len; i++) 
                    {
                        if (anxIdx![i] > 0) { nIndex = anxIdx[i]; break; };
                    }
                    if (nIndex != 0)
                    {
                        annex = (Enum)Enum.ToObject(this.AnnexType, nIndex);
                    }
                }
                if (title == null) 
                {
                    for (int i = cPageOffset; i < len; i++) 
                    {
                        if (anxTitle![i].IsUsed()) { title = anxTitle[i]; break; }
                    }
                }
                if (annex != null) 
                {
                    nIndex = Convert.ToInt32(annex);
                    for (int i = cPageOffset; i < len; i++) 
                    {
                        anxIdx![i] = nIndex;
                    }
                    for (int i = cPageOffset; i < len; i++) 
                    {
                        anxTitle![i] = title;
                    }

                    for (int i = 0; i < this.PageCount; i++) 
                    {
                        this.LstPages[i].InitPage(i, annex, title);
                    }
                }
            }
            else if (pageNo.IsWithin(0, this.PageCount)) 
            {
                if (curAnnex != null) 
                {
                    anxIdx![pageNo + cPageOffset] = Convert.ToInt32(curAnnex);
                }
                if (curTitle != null)
                {
                    anxTitle![pageNo + cPageOffset] = curTitle;
                }
            }
            // Valid becomes 1 when any page slot holds a positive annex.
            for (int i = cPageOffset; i < len; i++) 
            {
                isValid = isValid || anxIdx![i] > 0;
            }
            anxIdx![cIdxCount] = PageCount;
            anxIdx![cIdxValid] = isValid.ToInteger();
            anxIdx![cIdxUnified] = (PageCount == 1 || IsUnified).ToInteger();
        }
        else 
        {
            anxIdx = null;
            anxTitle = null;
        }
        SysDocData.fldSUBANNEX = anxIdx;
        SysDocData.fldSUBTITLE = anxTitle;
    }

    private void OnUnifiedChanged()
    {
        UpdateAnnex(-1, null, null);
    }
}

/// <summary>
/// One page's annex choice, title and filter range; PageNo changes only through InitPage.
/// </summary>
public class AnnexPage: PropNotify 
{
    private Enum? m_curAnnex;
    private string? m_curTitle;
    private Enum? m_fltAnnex;
    private Enum? m_minAnnex;
    private Enum? m_maxAnnex;
    public AnnexMgr AnnexMgr { get; init; }
    public int PageNo { get; private set; }
    public AnnexPage(AnnexMgr mgrAnnex) 
    {
        AnnexMgr = mgrAnnex;
    }

    /// <summary>
    /// Sets the fields without going through the setters, so values coming from AnnexMgr are not
    /// sent back to it, then raises notifications for binding.
    /// </summary>
    public void InitPage(int pageNo, Enum? curAnnex, string? curTitle)
    {
        this.PageNo = pageNo;
        this.m_curAnnex = curAnnex;
        this.m_curTitle = curTitle;
        RaisePropChanged(nameof(CurAnnex));
        RaisePropChanged(nameof(CurTitle));
    }
    public Enum? CurAnnex 
    {
        get => m_curAnnex;
        // An edit passes both current values to the manager, so the title is stored along with the
        // annex.
        set => SetPropChanged(ref m_curAnnex, value, () => this.AnnexMgr.SetCurAnnex(this.PageNo, m_curAnnex, this.m_curTitle));
    }
    public string? CurTitle 
    {
        get => m_curTitle;
        set => SetPropChanged(ref m_curTitle, value, () => this.AnnexMgr.SetCurAnnex(this.PageNo, this.m_curAnnex, m_curTitle));
    }

    public Enum? FltAnnex 
    {
        get => m_fltAnnex;
        set => SetPropChanged(ref m_fltAnnex, value, () => UpdateFilter(m_fltAnnex));
    }

    /// <summary>
    /// Sets MinAnnex and MaxAnnex from the filter, then moves CurAnnex to MinAnnex when its number
    /// lies outside that range; a null annex converts to 0. Clear sets the filter back to None,
    /// whose setter callback can run this method again with the full range, and sets CurAnnex to
    /// None. Values that are not ETaxZHAnnexFilter change nothing.
    /// </summary>
    private void UpdateFilter(Enum? curAnnex) 
    {
        if (curAnnex is ETaxZHAnnexFilter filter)
        {
            switch (filter)
            { 
                case ETaxZHAnnexFilter.Clear:
                    FltAnnex = ETaxZHAnnexFilter.None;
                    CurAnnex = ETaxZHAnnex.None;
                    break;
                case ETaxZHAnnexFilter.None:
                    MinAnnex = ETaxZHAnnex.None;
                    MaxAnnex = ETaxZHAnnex.edv0519d;
                    break;
                case ETaxZHAnnexFilter.E:
                    MinAnnex = ETaxZHAnnex.edv0100_;
                    MaxAnnex = ETaxZHAnnex.edv0185_;
                    break;
                case ETaxZHAnnexFilter.A:
                    MinAnnex = ETaxZHAnnex.edv0201_;
                    MaxAnnex = ETaxZHAnnex.edv0376_;
                    break;
                case ETaxZHAnnexFilter.V:
                    MinAnnex = ETaxZHAnnex.edv2300_;
                    MaxAnnex = ETaxZHAnnex.edv0519d;
                    break;
            }

            int nIndex = Convert.ToInt32(CurAnnex);
            int nMin = Convert.ToInt32(MinAnnex);
            int nMax = Convert.ToInt32(MaxAnnex); 
            if (!nIndex.IsWithin(nMin, nMax)) 
            {
                // Going through the setter reports the new annex to AnnexMgr.
                CurAnnex = MinAnnex;
            }
        }
    }    

    public Enum? MinAnnex
    {
        get => m_minAnnex;
        set => SetPropChanged(ref m_minAnnex, value);
    }
    public Enum? MaxAnnex 
    {
        get => m_maxAnnex;
        set => SetPropChanged(ref m_maxAnnex, value);
    }

    private void OnCurAnnexChanged() =>
        this.AnnexMgr.SetCurAnnex(this.PageNo, this.m_curAnnex, this.m_curTitle);

    private void OnCurTitleChanged() =>
        this.AnnexMgr.SetCurAnnex(this.PageNo, this.m_curAnnex, this.m_curTitle);

    private void OnFltAnnexChanged() =>
        UpdateFilter(m_fltAnnex);
}
