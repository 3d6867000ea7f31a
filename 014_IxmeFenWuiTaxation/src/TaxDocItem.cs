/*
 * Represents one national or legacy tax document as a tree item and moves its XAML text between
 * stored records and the editor. The constructor uses the form type and document enum to pick five
 * TaxDocData field identifiers, and the load, clear and save methods read or write exactly those
 * fields: person records have a positive RecKEY and template records a negative one. Each item
 * keeps two XAML copies, one for the person and one for the template. DocXamlContent writes edits
 * into whichever copy is active, and EvalutateHasData refills DocXamlContent from that copy or
 * from GetXamlDefault. DisplayName, filled by SetCaptions, is the title fallback in
 * SetDocInfoString and ApplyXamlTemplate, so captions need to be set before those calls to yield a
 * real title.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.Logging;
using IxmeFen.Localizer;
using IxmeFen.Objects;
using System.Printing;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;

using IxmeFen.TaxDefines;
using IxmeFen.Model;

namespace IxmeFen.WuiTaxation
{
    public class TaxDocItem : TaxTreeItem
    {
        /// <summary>
        /// Enum type names used as language record keys in SetCaptions; the group key is shared by
        /// all items, while the document key depends on IsFrmNat through DocTypeName.
        /// </summary>
        public readonly static string cGRPTYPENAME = typeof(ETaxDocGroup).Name;
        public readonly static string cDOCTYPENAME_NAT = typeof(ETaxDocNat).Name;
        public readonly static string cDOCTYPENAME_LEG = typeof(ETaxDocLeg).Name;

        /// <summary>
        /// True only when the form type is NatForms; it decides whether TaxDocNat or TaxDocLeg is
        /// the meaningful enum and which XAML field the constructor maps.
        /// </summary>
        public bool IsFrmNat { get; private set; }
        public ETaxDocGroup TaxDocGroup { get; private set; }
        public ETaxDocNat TaxDocNat { get; private set; }
        public ETaxDocLeg TaxDocLeg { get; private set; }

        /// <summary>
        /// Field identifiers within a TaxDocData record for this document's output type, output
        /// date, form year, XAML and info string; the constructor sets them once and every load and
        /// save uses them.
        /// </summary>
        private TaxDocData.EField m_fldEnum_Output;
        private TaxDocData.EField m_fldEnum_Stamp;
        private TaxDocData.EField m_fldEnum_TaxYear;
        private TaxDocData.EField m_fldEnum_DocXaml;
        private TaxDocData.EField m_fldEnum_DocInfo;


        /// <summary>
        /// National document: the legacy enum is fixed to NoDocLeg.
        /// </summary>
        public TaxDocItem(ETaxFormType taxFormType, ETaxDocGroup taxDocGroup, ETaxDocNat taxDocNat)
            : this(taxFormType, taxDocGroup, taxDocNat, ETaxDocLeg.NoDocLeg)
        { }

        /// <summary>
        /// Legacy document: the national enum is fixed to NoDocNat.
        /// </summary>
        public TaxDocItem(ETaxFormType taxFormType, ETaxDocGroup taxDocGroup, ETaxDocLeg taxDocLeg)
            : this(taxFormType, taxDocGroup, ETaxDocNat.NoDocNat, taxDocLeg)
        { }

        internal TaxDocItem(ETaxFormType taxFormType, ETaxDocGroup taxDocGroup, ETaxDocNat taxDocNat, ETaxDocLeg taxDocLeg)
            : base(ETaxViewType.NatLegDocuments)
        {
            IsFrmNat = (taxFormType == ETaxFormType.NatForms);
            TaxDocGroup = taxDocGroup;
            TaxDocNat = taxDocNat;
            TaxDocLeg = taxDocLeg;

            // Each case maps one document to its numbered field set, for example DocLetterS17_AC
            // to the LETTER3 fields. A value with no case leaves all five fields at the default
            // EField value, zero.
            if (IsFrmNat == true)
            {
                switch (taxDocNat)
                {
                    // National and legacy documents with the same number share the output, stamp,
                    // year and info fields; only the XAML field differs, XAMLNAT here and XAMLLEG
                    // in the legacy branch.
                    case ETaxDocNat.DocCoverS7_E1: m_fldEnum_Output = TaxDocData.EField.fldMISSING1_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldMISSING1_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldMISSING1_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldMISSING1_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldMISSING1_DOCINFO; break;
                    case ETaxDocNat.DocCoverS7_E2: m_fldEnum_Output = TaxDocData.EField.fldMISSING2_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldMISSING2_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldMISSING2_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldMISSING2_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldMISSING2_DOCINFO; break;
                    case ETaxDocNat.DocCoverS7_E3: m_fldEnum_Output = TaxDocData.EField.fldMISSING3_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldMISSING3_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldMISSING3_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldMISSING3_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldMISSING3_DOCINFO; break;
                    case ETaxDocNat.DocLetterS17_AA: m_fldEnum_Output = TaxDocData.EField.fldLETTER1_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER1_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER1_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER1_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER1_DOCINFO; break;
                    case ETaxDocNat.DocLetterS17_AB: m_fldEnum_Output = TaxDocData.EField.fldLETTER2_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER2_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER2_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER2_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER2_DOCINFO; break;
                    case ETaxDocNat.DocLetterS17_AC: m_fldEnum_Output = TaxDocData.EField.fldLETTER3_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER3_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER3_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER3_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER3_DOCINFO; break;
                    case ETaxDocNat.DocLetterS17_AD: m_fldEnum_Output = TaxDocData.EField.fldLETTER4_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER4_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER4_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER4_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER4_DOCINFO; break;
                    case ETaxDocNat.DocLetterS37_AA: m_fldEnum_Output = TaxDocData.EField.fldLETTER5_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER5_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER5_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER5_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER5_DOCINFO; break;
                    case ETaxDocNat.DocLetterS37_AB: m_fldEnum_Output = TaxDocData.EField.fldLETTER6_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER6_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER6_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER6_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER6_DOCINFO; break;
                    case ETaxDocNat.DocLetterS37_AC: m_fldEnum_Output = TaxDocData.EField.fldLETTER7_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER7_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER7_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER7_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER7_DOCINFO; break;
                    case ETaxDocNat.DocLetterS37_AD: m_fldEnum_Output = TaxDocData.EField.fldLETTER8_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER8_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER8_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER8_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER8_DOCINFO; break;
                    case ETaxDocNat.DocLetterS37_AE: m_fldEnum_Output = TaxDocData.EField.fldLETTER9_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER9_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER9_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER9_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER9_DOCINFO; break;
                    // Invoice S17_1 entries use the INVEXCL fields and S17_2 entries the INVINCL
                    // fields, numbered one to three within each.
                    case ETaxDocNat.DocInvoiceS17_1_AA: m_fldEnum_Output = TaxDocData.EField.fldINVEXCL1_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldINVEXCL1_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldINVEXCL1_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldINVEXCL1_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldINVEXCL1_DOCINFO; break;
                    case ETaxDocNat.DocInvoiceS17_1_AB: m_fldEnum_Output = TaxDocData.EField.fldINVEXCL2_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldINVEXCL2_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldINVEXCL2_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldINVEXCL2_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldINVEXCL2_DOCINFO; break;
                    case ETaxDocNat.DocInvoiceS17_1_AC: m_fldEnum_Output = TaxDocData.EField.fldINVEXCL3_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldINVEXCL3_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldINVEXCL3_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldINVEXCL3_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldINVEXCL3_DOCINFO; break;
                    case ETaxDocNat.DocInvoiceS17_2_AA: m_fldEnum_Output = TaxDocData.EField.fldINVINCL1_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldINVINCL1_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldINVINCL1_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldINVINCL1_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldINVINCL1_DOCINFO; break;
                    case ETaxDocNat.DocInvoiceS17_2_AB: m_fldEnum_Output = TaxDocData.EField.fldINVINCL2_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldINVINCL2_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldINVINCL2_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldINVINCL2_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldINVINCL2_DOCINFO; break;
                    case ETaxDocNat.DocInvoiceS17_2_AC: m_fldEnum_Output = TaxDocData.EField.fldINVINCL3_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldINVINCL3_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldINVINCL3_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldINVINCL3_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldINVINCL3_DOCINFO; break;
                    // The three reminder values take REMINDER1, REMINDER2 and REMINDER3 in this
                    // order.
                    case ETaxDocNat.DocReminderS97_AA: m_fldEnum_Output = TaxDocData.EField.fldREMINDER1_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldREMINDER1_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldREMINDER1_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldREMINDER1_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldREMINDER1_DOCINFO; break;
                    case ETaxDocNat.DocReminderS97_1_AA: m_fldEnum_Output = TaxDocData.EField.fldREMINDER2_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldREMINDER2_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldREMINDER2_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldREMINDER2_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldREMINDER2_DOCINFO; break;
                    case ETaxDocNat.DocReminderS97_MAN: m_fldEnum_Output = TaxDocData.EField.fldREMINDER3_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldREMINDER3_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldREMINDER3_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldREMINDER3_XAMLNAT; m_fldEnum_DocInfo = TaxDocData.EField.fldREMINDER3_DOCINFO; break;
                }

            }
            else
            {
                // Only cover, missing-document and letter values are mapped for legacy forms;
                // DocCoverLB80, DocsMissing2 and DocCoverLB82 take the MISSING1 to MISSING3 fields
                // in that order.
                switch (taxDocLeg)
                {
                    case ETaxDocLeg.DocCoverLB80: m_fldEnum_Output = TaxDocData.EField.fldMISSING1_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldMISSING1_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldMISSING1_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldMISSING1_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldMISSING1_DOCINFO; break;
                    case ETaxDocLeg.DocsMissing2: m_fldEnum_Output = TaxDocData.EField.fldMISSING2_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldMISSING2_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldMISSING2_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldMISSING2_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldMISSING2_DOCINFO; break;
                    case ETaxDocLeg.DocCoverLB82: m_fldEnum_Output = TaxDocData.EField.fldMISSING3_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldMISSING3_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldMISSING3_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldMISSING3_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldMISSING3_DOCINFO; break;
                    case ETaxDocLeg.DocLetterS17_AA: m_fldEnum_Output = TaxDocData.EField.fldLETTER1_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER1_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER1_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER1_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER1_DOCINFO; break;
                    case ETaxDocLeg.DocLetterS17_AB: m_fldEnum_Output = TaxDocData.EField.fldLETTER2_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER2_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER2_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER2_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER2_DOCINFO; break;
                    case ETaxDocLeg.DocLetterS17_AC: m_fldEnum_Output = TaxDocData.EField.fldLETTER3_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER3_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER3_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER3_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER3_DOCINFO; break;
                    case ETaxDocLeg.DocLetterS17_AD: m_fldEnum_Output = TaxDocData.EField.fldLETTER4_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER4_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER4_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER4_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER4_DOCINFO; break;
                    case ETaxDocLeg.DocLetterS37_AA: m_fldEnum_Output = TaxDocData.EField.fldLETTER5_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER5_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER5_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER5_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER5_DOCINFO; break;
                    case ETaxDocLeg.DocLetterS37_AB: m_fldEnum_Output = TaxDocData.EField.fldLETTER6_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER6_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER6_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER6_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER6_DOCINFO; break;
                    case ETaxDocLeg.DocLetterS37_AC: m_fldEnum_Output = TaxDocData.EField.fldLETTER7_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER7_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER7_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER7_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER7_DOCINFO; break;
                    case ETaxDocLeg.DocLetterS37_AD: m_fldEnum_Output = TaxDocData.EField.fldLETTER8_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER8_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER8_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER8_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER8_DOCINFO; break;
                    case ETaxDocLeg.DocLetterS37_AE: m_fldEnum_Output = TaxDocData.EField.fldLETTER9_OUTPUT; m_fldEnum_Stamp = TaxDocData.EField.fldLETTER9_STAMP; m_fldEnum_TaxYear = TaxDocData.EField.fldLETTER9_TAXYEAR; m_fldEnum_DocXaml = TaxDocData.EField.fldLETTER9_XAMLLEG; m_fldEnum_DocInfo = TaxDocData.EField.fldLETTER9_DOCINFO; break;
                }
            }
        }


        /// <summary>
        /// The two stored XAML copies. The person copy comes from a person record or
        /// ApplyXamlTemplate; the template copy comes from a template record or from edits made
        /// while the item is not showing person data.
        /// </summary>
        private string DocXamlTemplate { get; set; }
        private string DocXamlPerson { get; set; }

        /// <summary>
        /// Setting this directly does not refresh DocXamlContent; SetDesignMode does.
        /// </summary>
        public bool IsDesignMode { get; set; }

        /// <summary>
        /// An item counts as person data once it has an output form year; the two flags are always
        /// opposite.
        /// </summary>
        public bool IsDataPerson { get { return (this.OutputFormYear != ETaxFormYear.NoFormYear); } }
        public bool IsDataTemplate { get { return (this.OutputFormYear == ETaxFormYear.NoFormYear); } }


        private string m_docTitle;
        public string DocTitle
        {
            get { return m_docTitle; }
            set { SetPropChanged(ref m_docTitle, value); }
        }

        private string GrpTypeName { get { return cGRPTYPENAME; } }
        private string DocTypeName { get { return IsFrmNat ? cDOCTYPENAME_NAT : cDOCTYPENAME_LEG; } }

        private string m_textSelection;
        public string TextSelection
        {
            get { return m_textSelection; }
            set { SetPropChanged(ref m_textSelection, value); }
        }

        private string m_docXamlContent;
        public string DocXamlContent 
        { 
            get { return m_docXamlContent; }
            set 
            {
                // Only a real change is copied. For a person item outside design mode it goes to
                // the person copy, otherwise to the template copy, and UpdateAction is called only
                // when that copy actually changes.
                if (SetPropChanged(ref m_docXamlContent, value) == true)
                {
                    if (this.IsDataPerson == true && this.IsDesignMode == false)
                    {
                        if (this.DocXamlPerson != this.DocXamlContent) { this.DocXamlPerson = this.DocXamlContent; UpdateAction(this); }
                    }
                    else  
                    {
                        if (this.DocXamlTemplate != this.DocXamlContent) { this.DocXamlTemplate = this.DocXamlContent; UpdateAction(this); }
                    }

                    // EvalutateHasData assigns this property again from the copy just updated, so
                    // the value normally stays; setting null clears that copy, and the default
                    // from GetXamlDefault takes its place.
                    this.EvalutateHasData();
                }
            } 
        }

        private string m_docBinaryContent;
        public string DocBinaryContent
        { 
            get { return m_docBinaryContent; }
            set { SetPropChanged(ref m_docBinaryContent, value); }
        }


        /// <summary>
        /// Returns the member name of the active enum, e.g. DocLetterS37_AB; SetCaptions uses it
        /// when no translated name exists.
        /// </summary>
        public override string ToString()
        {
            return IsFrmNat ? this.TaxDocNat.ToString() : this.TaxDocLeg.ToString();
        }

        /// <summary>
        /// Document items carry no raw tree payload: this returns null, and SetRawTreeData ignores
        /// its input.
        /// </summary>
        public override byte[] GetRawTreeData()
        {
            return null;
        }

        public override void SetRawTreeData(byte[] rawData)
        { }


        /// <summary>
        /// Picks the same copy as the DocXamlContent setter. A person item outside design mode
        /// shows the person copy, or the groupless default (an empty section) when that copy is
        /// null; anything else shows the template copy or its group's default. HasData follows
        /// IsDataPerson alone, so a template-only item never has data, even in design mode.
        /// </summary>
        public void EvalutateHasData()
        {
                   if (this.IsDataPerson == true && this.IsDesignMode == false) { this.DocXamlContent = this.DocXamlPerson  ?? GetXamlDefault(ETaxDocGroup.NoDocGroup, this.TaxDocNat, this.TaxDocLeg); }
              else                                                              { this.DocXamlContent = this.DocXamlTemplate ?? GetXamlDefault( this.TaxDocGroup, this.TaxDocNat, this.TaxDocLeg); }

            this.HasData = (this.IsDataPerson == true);
        }


        /// <summary>
        /// Re-evaluating here makes the editor swap between the person and template copies right
        /// away.
        /// </summary>
        public void SetDesignMode(bool isDesignMode)
        { 
            this.IsDesignMode = isDesignMode;
            this.EvalutateHasData();
        }


        /// <summary>
        /// Only person records, with RecKEY above zero, are read, and each field is cast to the
        /// type the save writes. A stored NoFormYear leaves IsDataPerson false, so the template
        /// copy is shown. OutputChecked is reset whether or not the record was read.
        /// </summary>
        public void LoadXamlPerson(TaxDocData personData)
        {
            if (personData.RecKEY > 0)
            { 
                this.DocXamlPerson = (string)personData.GetObjValue(m_fldEnum_DocXaml); 
                this.OutputFormYear = (ETaxFormYear)personData.GetObjValue(m_fldEnum_TaxYear); 
                this.OutputDate = (DateTime?)personData.GetObjValue(m_fldEnum_Stamp); 
                this.OutputType = (EDocOutput)personData.GetObjValue(m_fldEnum_Output); 

                // The title becomes the first ';'-separated part of the stored info string, or
                // DisplayName when none is stored.
                this.SetDocInfoString((string)personData.GetObjValue(m_fldEnum_DocInfo));
            }

            this.EvalutateHasData();
            this.OutputChecked = false;
        }

        /// <summary>
        /// Resetting OutputFormYear to NoFormYear turns the item into template data, so
        /// EvalutateHasData then shows the template copy or its default and HasData becomes false.
        /// </summary>
        public void ClearXamlPerson(TaxDocData personData)
        { 
            if (personData.RecKEY > 0)
            { 
                this.DocXamlPerson = null;
                this.OutputFormYear = ETaxFormYear.NoFormYear;
                this.OutputDate = null;
                this.OutputType = EDocOutput.NoDocOutput;

                this.SetDocInfoString(null);
            }

            this.EvalutateHasData();
            this.OutputChecked = false;
        }

        /// <summary>
        /// Writes the same five fields that LoadXamlPerson reads. The XAML field gets null unless
        /// the item is person data, while year, stamp, output type and info are written as they
        /// stand. Template records and RecKEY zero are left untouched.
        /// </summary>
        public void SaveXamlPerson(TaxDocData personData)
        {
            if (personData.RecKEY > 0)
            {
                personData.SetObjValue(m_fldEnum_DocXaml, this.IsDataPerson ? this.DocXamlPerson : null);
                personData.SetObjValue(m_fldEnum_TaxYear, this.OutputFormYear);
                personData.SetObjValue(m_fldEnum_Stamp, this.OutputDate);
                personData.SetObjValue(m_fldEnum_Output, this.OutputType);
                personData.SetObjValue(m_fldEnum_DocInfo, this.GetDocInfoString());
            }
        }

        /// <summary>
        /// Template records are marked by a negative RecKEY. A key of zero is neither person nor
        /// template, so both load paths skip it and only re-evaluate.
        /// </summary>
        public void LoadXamlTemplate(TaxDocData templateData)
        {
            if (templateData.RecKEY < 0)
            { 
                this.DocXamlTemplate = (string)templateData.GetObjValue(m_fldEnum_DocXaml); 
            }
        
            this.EvalutateHasData();
        }

        /// <summary>
        /// Saves the template copy, not the current editor text; edits reach that copy through the
        /// DocXamlContent setter.
        /// </summary>
        public void SaveXamlTemplate(TaxDocData templateData)
        {
            if (templateData.RecKEY < 0)
            { 
                templateData.SetObjValue(m_fldEnum_DocXaml, this.DocXamlTemplate); 
            }
        }

        /// <summary>
        /// Turns the template into person data. Copying DocFormYear into OutputFormYear makes
        /// IsDataPerson true unless DocFormYear is NoFormYear. The person copy takes the template
        /// copy, or the current editor text when no template was loaded, and the title restarts
        /// from DisplayName.
        /// </summary>
        public void ApplyXamlTemplate()
        {
            this.OutputFormYear = this.DocFormYear;
            this.DocXamlPerson = this.DocXamlTemplate ?? this.DocXamlContent;
            this.DocTitle = this.DisplayName;

            // Outside design mode this puts the new person copy into the editor.
            this.EvalutateHasData();
        }


        /// <summary>
        /// Group and document name in the language lngKey, from the language records keyed by the
        /// enum type names (text index = the member's value); the member name where none is kept.
        /// </summary>
        public void SetCaptions(ref IObjList lngList, ELngKey lngKey)
        {
            // A null list is fetched from the client cache and handed back through ref, so a
            // caller looping over many items loads it only once.
            lngList ??= Client.AppClient.Current.GetCachedObjList(EObjEnum.SysLngData);
            var grpRec = lngList?.Where<SysLngData>(itm => itm.fldKEY == this.GrpTypeName, true).FirstOrDefault();
            var docRec = lngList?.Where<SysLngData>(itm => itm.fldKEY == this.DocTypeName, true).FirstOrDefault();
            // The text index is the numeric value of whichever enum member is active.
            int docIdx = this.IsFrmNat ? (int)this.TaxDocNat : (int)this.TaxDocLeg;

            string grpText = grpRec?.GetLngString((int)this.TaxDocGroup, lngKey);
            string docText = docRec?.GetLngString(docIdx, lngKey);
            this.DocGroup = grpText.IsUsed() ? grpText : this.TaxDocGroup.ToString();
            this.DisplayName = docText.IsUsed() ? docText : this.ToString();
        }


        private void SetDocInfoString(string infoString)
        {
            // Split on a non-null string always yields at least one part, so the DisplayName
            // fallback applies only to null. Example: "Reminder 2;" splits into "Reminder 2" and
            // an empty part, and the title becomes "Reminder 2"; an empty string gives an empty
            // title.
            string[] infoArray = infoString?.Split(';');

            if (infoArray != null && infoArray.Length > 0)
                   this.DocTitle = infoArray[0]; 
            else 
                   this.DocTitle = this.DisplayName;
        }

        private string GetDocInfoString()
        {
            // The trailing ';' keeps the title as the first field that SetDocInfoString reads
            // back; a title containing ';' is cut at that character on the next load.
            return this.DocTitle + ";";
        }


        /// <summary>
        /// Cached default texts; while one is null, GetXamlDefault builds its text from ResText on
        /// every call.
        /// </summary>
        private static string sXamlDocDefaultLetter = null;
        private static string sXamlDocDefaultInvoice = null;
        private static string sXamlDocDefaultReminder = null;

        private static string sXamlDocDefaultMissing = null;

        /// <summary>
        /// Chooses the default by inclusive numeric enum ranges, so each group's members must stay
        /// contiguous in their enum; for example, every value from DocLetterS17_AA to
        /// DocLetterS37_AE counts as a letter. Letters and covers are checked in both enums,
        /// invoices and reminders only in the national one. A document matching no range yields
        /// null.
        /// </summary>
        public static string GetXamlDefault(ETaxDocGroup docGroup, ETaxDocNat taxDocNat, ETaxDocLeg taxDocLeg)
        {
            string xamlDefaultValue = null;

                   // NoDocGroup, as EvalutateHasData passes for person items, always gets this
                   // empty WPF section with one paragraph, whatever the document.
                   if (docGroup == ETaxDocGroup.NoDocGroup)              { xamlDefaultValue = "<Section xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xml:space=\"preserve\" TextAlignment=\"Left\" LineHeight=\"Auto\" xml:lang=\"en-us\"> <Paragraph /> </Section>"; }
              else if ((taxDocNat >= ETaxDocNat.DocLetterS17_AA  && taxDocNat <= ETaxDocNat.DocLetterS37_AE) || (taxDocLeg >= ETaxDocLeg.DocLetterS17_AA && taxDocLeg <= ETaxDocLeg.DocLetterS37_AE)) { xamlDefaultValue = sXamlDocDefaultLetter   ?? ResText.Current.txtDocDefaultLetter  .Replace("<Tab>", "\t"); }
              else if (taxDocNat >= ETaxDocNat.DocInvoiceS17_1_AA && taxDocNat <= ETaxDocNat.DocInvoiceS17_2_AC) { xamlDefaultValue = sXamlDocDefaultInvoice  ?? ResText.Current.txtDocDefaultInvoice .Replace("<Tab>", "\t"); }
              else if (taxDocNat >= ETaxDocNat.DocReminderS97_AA  && taxDocNat <= ETaxDocNat.DocReminderS97_MAN) { xamlDefaultValue = sXamlDocDefaultReminder ?? ResText.Current.txtDocDefaultReminder.Replace("<Tab>", "\t"); }
              else if ((taxDocNat >= ETaxDocNat.DocCoverS7_E1 && taxDocNat <= ETaxDocNat.DocCoverS7_E3) || (taxDocLeg >= ETaxDocLeg.DocCoverLB80 && taxDocLeg <= ETaxDocLeg.DocCoverLB82)) { xamlDefaultValue = sXamlDocDefaultMissing ?? ResText.Current.txtDocDefaultMissing.Replace("<Tab>", "\t"); }
            

            return xamlDefaultValue;
        }


    }
}
