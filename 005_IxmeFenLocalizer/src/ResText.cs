/*
 * Serves every user-visible text of the application from fixed 845-slot tables, one per language
 * (en, de, fr, it), which data-bound views read through the lazily created Current instance. The
 * constructor builds the tables and fills English and the shared key-to-index map through
 * LoadMain. Other languages are filled by LoadSub the first time SetResLng or a lookup with an
 * explicit language key selects them. Typed properties, GetTxtKey and GetTxtIdx all end in
 * GetTxtIdx, which falls back to English for unset slots. SetResLng switches the current language
 * and tells bindings that every property changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IxmeFen.Localizer
{
    /// <summary>
    /// Alle Zeichenketten der Definition
    /// </summary>
    public class ResText : INotifyPropertyChanged {

        //--------------------------------------------------------------------------
        //                  h e a d e r   a n d   p r o p e r t i e s
        //--------------------------------------------------------------------------

        #region ... header ...

        /// <summary>
        /// aktuelle Language Ressource-Instanz
        /// </summary>
        private static ResText s_current;

        /// <summary>
        /// Implementation von INotifyPropertyChanged
        /// </summary>
        private PropertyChangedEventHandler m_propertyChanged;

        /// <summary>
        /// Anzahl der unterstützten Sprachen
        /// </summary>
        private int m_lngCount;

        /// <summary>
        /// Anzahl der Zeichenketten-Ressourcen
        /// </summary>
        private int m_valCount = 0; 

        /// <summary>
        /// Bereitschaft der nachgeladenen Untersprachen Ressourcen
        /// </summary>
        private bool[] m_lngReady;

        /// <summary>
        /// Schlüssel Index-Dictionary
        /// </summary>
        private Dictionary<string, int> m_keyMap;

        /// <summary>
        /// Liste der Sprachschlüssel
        /// </summary>
        private string[] m_lngKeys;

        /// <summary>
        /// Liste der Zeichenketten je Sprache
        /// </summary>
        private List<string[]> m_lngVals;

        //---

        /// <summary>
        /// aktueller Sprachschlüssel
        /// </summary>
        private string m_curLng = null;

        /// <summary>
        /// aktueller Index des Sprachschlüssels
        /// </summary>
        private int m_idxLng = 0;

        #endregion ... header ...

        #region ... properties ...

        /// <summary>
        /// Singleton: aktuelle Ressource
        /// </summary>
        public static ResText Current {
            // Creates the instance on the first read and returns that same instance on every later
            // read. The first access to Current therefore also pays for the constructor and the
            // full English load in LoadMain. Code that calls new ResText() directly gets a
            // separate table whose language choice is independent of Current.
            get { return s_current ?? (s_current = new ResText()); }
        }

        /// <summary>
        /// Implementation von INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Handlers are combined into a private delegate field rather than a field-like event,
            // so RaisePropertyChanged and the custom remove accessor can both work on
            // m_propertyChanged directly. Adding the same handler twice registers it twice, and it
            // is then called twice for each notification.
            add { m_propertyChanged += value; }
            remove {
                // Removal happens only when the handler is already in the invocation list. With no
                // subscribers the null-conditional yields null, the comparison with true is false,
                // and the accessor returns without touching the field.
                if (m_propertyChanged?.GetInvocationList().Contains(value) == true)
                {
                    // Delegate subtraction removes the last occurrence of the handler. A handler
                    // added twice therefore needs two removals before it stops receiving
                    // notifications. When the last handler goes, the field becomes null again, and
                    // RaisePropertyChanged then does nothing.
                    m_propertyChanged -= value;
                }
            }
        }

        /// <summary>
        /// Auslösen von PropertyChanged
        /// </summary>
        /// <param name="propertyName">Name der Eigenschaft</param>
        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call does nothing while nobody is subscribed. CallerMemberName
            // fills in the caller's member name when no argument is given. SetResLng passes
            // string.Empty explicitly, which by the INotifyPropertyChanged convention tells
            // bindings that all properties of this object changed.
            m_propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// anwenderdefinierter Sprachschlüssel
        /// </summary>
        public string ResLng => m_curLng;

        /// <summary>
        /// Liste aller Sprachschlüssel
        /// </summary>
        public string[] LngKeys => m_lngKeys;

        /// <summary>
        /// aktuelle Wert der Enumeration der Sprachressource
        /// </summary>
        public ELngKey LngKey
        {
            // Within this class only SetResLng assigns this value, as the language position plus
            // one: en gives 1, de gives 2, fr 3 and it 4. Until SetResLng succeeds once, the value
            // stays the default of ELngKey, even though the constructor already selected English.
            get;
            // The private setter stops outside code from moving LngKey out of step with m_idxLng
            // and ResLng, which SetResLng changes together.
            private set;
        }


        /// <summary>
        /// Each typed property reads slot N of the current language through GetTxtIdx with no
        /// language key. It therefore follows the last SetResLng call and falls back to English for
        /// unset slots. The number must equal the index LoadMain registers for the matching key,
        /// here 0 for txt_CtryRgn. Renumbering only one side silently shows a different text.
        /// </summary>
        public string txtCtryRgn { get { return GetTxtIdx(0); } }
        public string txtFontsize { get { return GetTxtIdx(1); } }
        public string txtHelp { get { return GetTxtIdx(2); } }
        public string txtLicense { get { return GetTxtIdx(3); } }
        public string txtMaintenance { get { return GetTxtIdx(4); } }
        public string txtManual { get { return GetTxtIdx(5); } }
        public string txtSystem { get { return GetTxtIdx(6); } }
        public string txtTheme { get { return GetTxtIdx(7); } }
        public string txtZipCity { get { return GetTxtIdx(8); } }
        /// <summary>
        /// Slot 9 holds a composite format string with one {0} placeholder, so it is a template for
        /// string.Format with exactly one argument. The square-bracket tags around the placeholder
        /// are returned by this class as plain characters.
        /// </summary>
        public string fmtLicensedTo { get { return GetTxtIdx(9); } }
        public string txtAnimation { get { return GetTxtIdx(10); } }
        public string txtAbout { get { return GetTxtIdx(11); } }
        public string txtUpdates { get { return GetTxtIdx(12); } }
        public string txtServerExchange { get { return GetTxtIdx(13); } }
        public string txtServerStorage { get { return GetTxtIdx(14); } }
        public string txtApps { get { return GetTxtIdx(15); } }
        public string txtMemory { get { return GetTxtIdx(16); } }
        public string txtSalary { get { return GetTxtIdx(17); } }
        public string txtSoftware { get { return GetTxtIdx(18); } }
        public string txtStores { get { return GetTxtIdx(19); } }
        public string txtTaxation { get { return GetTxtIdx(20); } }
        /// <summary>
        /// Slots 21 to 23 are lower-case command labels. Slot 22 and slot 289 (cmdFormNew) carry a
        /// bracketed letter, "save [S]" and "new [N]", in both English and German, and this class
        /// returns that text unchanged.
        /// </summary>
        public string cmdFormCancel { get { return GetTxtIdx(21); } }
        public string cmdFormSave { get { return GetTxtIdx(22); } }
        public string cmdFormClear { get { return GetTxtIdx(23); } }
        /// <summary>
        /// Slots 24 to 28 are the window commands Back, Close, Maximize, Minimize and Restore.
        /// German translates all five.
        /// </summary>
        public string cmdBack { get { return GetTxtIdx(24); } }
        public string cmdClose { get { return GetTxtIdx(25); } }
        public string cmdMaximize { get { return GetTxtIdx(26); } }
        public string cmdMinimize { get { return GetTxtIdx(27); } }
        public string cmdRestore { get { return GetTxtIdx(28); } }
        /// <summary>
        /// Index 29 is skipped here. LoadMain stores tip_Animation in that slot and German gives it
        /// its own text, but it has no typed property, so it can only be reached through
        /// GetTxtKey("tip_Animation") or GetTxtIdx(29).
        /// </summary>
        public string txtLogin { get { return GetTxtIdx(30); } }
        /// <summary>
        /// btnCancel (31) and txtBtnCancel (223) are separate slots with the same English and
        /// German wording. The same holds for btnClose (32) and txtBtnClose (342). Changing one
        /// translation does not change its twin, so both must be edited when a caption changes.
        /// </summary>
        public string btnCancel { get { return GetTxtIdx(31); } }
        public string btnClose { get { return GetTxtIdx(32); } }
        public string btnNo { get { return GetTxtIdx(33); } }
        /// <summary>
        /// German sets no text for slot 34. With de selected, GetTxtIdx finds null and returns the
        /// English "Ok". Slot 351 behind cmdOK is a different entry with its own text, "OK".
        /// </summary>
        public string btnOk { get { return GetTxtIdx(34); } }
        public string btnYes { get { return GetTxtIdx(35); } }
        /// <summary>
        /// German leaves slot 36 unset, so txtManage reads "Manage" with de selected, while
        /// txtConnections at 37 is translated as "Verbindungen".
        /// </summary>
        public string txtManage { get { return GetTxtIdx(36); } }
        public string txtConnections { get { return GetTxtIdx(37); } }
        public string txtLinear { get { return GetTxtIdx(38); } }
        public string txtStepwise { get { return GetTxtIdx(39); } }
        public string txtColumnKey { get { return GetTxtIdx(40); } }
        /// <summary>
        /// Slots 40 and 41 close the first contiguous block. Slots 42 to 169 hold item_ECountry
        /// entries that have no typed properties and are looked up by key; for example,
        /// GetTxtKey("item_ECountry.CH") resolves to slot 62.
        /// </summary>
        public string txtColumnVal { get { return GetTxtIdx(41); } }
        /// <summary>
        /// The jump from 41 to 170 follows the key table: the country names fill the slots in
        /// between, so the next typed slot is txt_Branch at 170.
        /// </summary>
        public string txtBranch { get { return GetTxtIdx(170); } }
        public string txtHeadquarter { get { return GetTxtIdx(171); } }
        public string txtCommon { get { return GetTxtIdx(172); } }
        public string txtLanguages { get { return GetTxtIdx(173); } }
        public string txtAccList { get { return GetTxtIdx(174); } }
        public string txtContact { get { return GetTxtIdx(175); } }
        public string txtCostCenters { get { return GetTxtIdx(176); } }
        public string txtDepartments { get { return GetTxtIdx(177); } }
        public string txtGroups { get { return GetTxtIdx(178); } }
        public string txtVatList { get { return GetTxtIdx(179); } }
        /// <summary>
        /// Slot 180 is a complete question whose two answers are named inside the text itself as
        /// yes and no. What each answer does is decided by the caller, not by this class.
        /// </summary>
        public string txtPdfAppend { get { return GetTxtIdx(180); } }
        /// <summary>
        /// Slots 181 to 188 hold the item_EAdrScope labels, which can only be reached by key. That
        /// is why this property jumps from 180 to 189.
        /// </summary>
        public string txtCorrectLine { get { return GetTxtIdx(189); } }
        public string txtDescription { get { return GetTxtIdx(190); } }
        public string txtMultiLines { get { return GetTxtIdx(191); } }
        /// <summary>
        /// Slots 192 and 193 in between are item_ECountry.ZX and item_ECountry.ZY. They are
        /// registered outside the country block and can only be reached by key.
        /// </summary>
        public string txtConcubinage { get { return GetTxtIdx(194); } }
        public string txtDate { get { return GetTxtIdx(195); } }
        public string txtMaritalState { get { return GetTxtIdx(196); } }
        public string txtSingleParent { get { return GetTxtIdx(197); } }
        /// <summary>
        /// The liability labels at 198 and at 276 to 280 are separate slots. German translates all
        /// six, using "Pflichtigkeit" in place of "Liability".
        /// </summary>
        public string txtAHVLiability { get { return GetTxtIdx(198); } }
        public string txtBirthdate { get { return GetTxtIdx(199); } }
        public string txtCadre { get { return GetTxtIdx(200); } }
        public string txtChildRelation { get { return GetTxtIdx(201); } }
        public string txtContract { get { return GetTxtIdx(202); } }
        public string txtDateEnd { get { return GetTxtIdx(203); } }
        public string txtDateStart { get { return GetTxtIdx(204); } }
        public string txtDepartment { get { return GetTxtIdx(205); } }
        /// <summary>
        /// txtEduction (206) and txtEducation (237) are two distinct slots. Both read "Education"
        /// in English and "Ausbildung" in German. The property names mirror the keys txt_Eduction
        /// and txt_Education as they stand.
        /// </summary>
        public string txtEduction { get { return GetTxtIdx(206); } }
        public string txtFirstname { get { return GetTxtIdx(207); } }
        public string txtGroup { get { return GetTxtIdx(208); } }
        public string txtJobTitle { get { return GetTxtIdx(209); } }
        public string txtLastname { get { return GetTxtIdx(210); } }
        public string txtLocation { get { return GetTxtIdx(211); } }
        public string txtRelativeOwner { get { return GetTxtIdx(212); } }
        public string txtSocialSSN { get { return GetTxtIdx(213); } }
        /// <summary>
        /// Slot 214 (days per year) pairs with slot 272, txtVacationAmountHrs (hours per year).
        /// Slot 216 (hours per week) pairs with slot 273, txtWorkAmountLss (lessons per week). The
        /// paired slots are not adjacent, so a change to one unit label should be mirrored in its
        /// partner by index.
        /// </summary>
        public string txtVacationAmountDays { get { return GetTxtIdx(214); } }
        public string txtVacationUnit { get { return GetTxtIdx(215); } }
        public string txtWorkAmountHrs { get { return GetTxtIdx(216); } }
        public string txtWorkLocation { get { return GetTxtIdx(217); } }
        public string txtWorkUnit { get { return GetTxtIdx(218); } }
        public string txtActivity { get { return GetTxtIdx(219); } }
        public string txtAlerts { get { return GetTxtIdx(220); } }
        public string txtAssessments { get { return GetTxtIdx(221); } }
        public string txtAssets { get { return GetTxtIdx(222); } }
        public string txtBtnCancel { get { return GetTxtIdx(223); } }
        public string txtBtnChoose { get { return GetTxtIdx(224); } }
        public string txtBtnCreate { get { return GetTxtIdx(225); } }
        public string txtCatalog { get { return GetTxtIdx(226); } }
        public string txtChildren { get { return GetTxtIdx(227); } }
        public string txtCitizenCtry { get { return GetTxtIdx(228); } }
        public string txtCitizenTown { get { return GetTxtIdx(229); } }
        public string txtCompany { get { return GetTxtIdx(230); } }
        public string txtContacts { get { return GetTxtIdx(231); } }
        public string txtCredit { get { return GetTxtIdx(232); } }
        public string txtDeathdate { get { return GetTxtIdx(233); } }
        public string txtDebit { get { return GetTxtIdx(234); } }
        public string txtDocuments { get { return GetTxtIdx(235); } }
        public string txtDuration { get { return GetTxtIdx(236); } }
        public string txtEducation { get { return GetTxtIdx(237); } }
        public string txtEmployees { get { return GetTxtIdx(238); } }
        public string txtEmployer { get { return GetTxtIdx(239); } }
        public string txtEquipment { get { return GetTxtIdx(240); } }
        public string txtFamily { get { return GetTxtIdx(241); } }
        public string txtFinance { get { return GetTxtIdx(242); } }
        public string txtFirstMidname { get { return GetTxtIdx(243); } }
        public string txtInfoline { get { return GetTxtIdx(244); } }
        public string txtInformation { get { return GetTxtIdx(245); } }
        /// <summary>
        /// txtInstitution at 246 has no German text and falls back to the English "Institution",
        /// while its neighbours 245 and 247 are translated.
        /// </summary>
        public string txtInstitution { get { return GetTxtIdx(246); } }
        public string txtInsurance { get { return GetTxtIdx(247); } }
        /// <summary>
        /// Three language labels live apart: txtLanguages at 173, txtLanguage at 248 and
        /// txtSalLanguage at 271. The last reads "Salary Lng" in English and "Lohn Sprache" in
        /// German.
        /// </summary>
        public string txtLanguage { get { return GetTxtIdx(248); } }
        public string txtLegaltype { get { return GetTxtIdx(249); } }
        public string txtEmployment { get { return GetTxtIdx(250); } }
        public string txtMarital { get { return GetTxtIdx(251); } }
        public string txtNotes { get { return GetTxtIdx(252); } }
        public string txtOrder { get { return GetTxtIdx(253); } }
        public string txtOrigin { get { return GetTxtIdx(254); } }
        public string txtPayment { get { return GetTxtIdx(255); } }
        public string txtPayroll { get { return GetTxtIdx(256); } }
        public string txtPersonal { get { return GetTxtIdx(257); } }
        public string txtProject { get { return GetTxtIdx(258); } }
        public string txtRelation { get { return GetTxtIdx(259); } }
        public string txtReligion { get { return GetTxtIdx(260); } }
        public string txtReports { get { return GetTxtIdx(261); } }
        public string txtSettings { get { return GetTxtIdx(262); } }
        public string txtSpouse { get { return GetTxtIdx(263); } }
        /// <summary>
        /// Slot 264 ends with a hyphen in both languages, "Spouse First-" and "Partner Vor-". The
        /// returned text keeps that trailing hyphen.
        /// </summary>
        public string txtSpouseFirstname { get { return GetTxtIdx(264); } }
        public string txtSpouseLastname { get { return GetTxtIdx(265); } }
        public string txtStatement { get { return GetTxtIdx(266); } }
        /// <summary>
        /// The property name txttax follows the key txt_tax at 267. The text there is "Table" in
        /// English and "Tabelle" in German; the plural, txtTables, uses slot 322.
        /// </summary>
        public string txttax { get { return GetTxtIdx(267); } }
        public string txtTimenote { get { return GetTxtIdx(268); } }
        public string txtRowDef { get { return GetTxtIdx(269); } }
        public string txtMissingSocialSSN { get { return GetTxtIdx(270); } }
        public string txtSalLanguage { get { return GetTxtIdx(271); } }
        public string txtVacationAmountHrs { get { return GetTxtIdx(272); } }
        public string txtWorkAmountLss { get { return GetTxtIdx(273); } }
        public string txtConfession { get { return GetTxtIdx(274); } }
        public string txtPrevYear { get { return GetTxtIdx(275); } }
        public string txtBVGLiability { get { return GetTxtIdx(276); } }
        public string txtKVGLiability { get { return GetTxtIdx(277); } }
        public string txtQSTLiability { get { return GetTxtIdx(278); } }
        public string txtUVGLiability { get { return GetTxtIdx(279); } }
        public string txtUVZLiability { get { return GetTxtIdx(280); } }
        public string txtOccupation { get { return GetTxtIdx(281); } }
        public string txtAssignment { get { return GetTxtIdx(282); } }
        public string txtFamAllowance { get { return GetTxtIdx(283); } }
        public string txtVariables { get { return GetTxtIdx(284); } }
        public string txtPrsPayment { get { return GetTxtIdx(285); } }
        public string txtCostCenter { get { return GetTxtIdx(286); } }
        public string txtUnits { get { return GetTxtIdx(287); } }
        public string txtFAKInsurance { get { return GetTxtIdx(288); } }
        public string cmdFormNew { get { return GetTxtIdx(289); } }
        public string cmdItemDel { get { return GetTxtIdx(290); } }
        public string cmdItemNew { get { return GetTxtIdx(291); } }
        public string txtAccounting { get { return GetTxtIdx(292); } }
        public string txtSalaryRates { get { return GetTxtIdx(293); } }
        public string txtVehicles { get { return GetTxtIdx(294); } }
        /// <summary>
        /// cmdDefault (295) and txtDefault (433) both read "Default" in English but differ in
        /// German, "Normal" against "Standard". They are therefore not interchangeable.
        /// </summary>
        public string cmdDefault { get { return GetTxtIdx(295); } }
        public string txtPrjDebit { get { return GetTxtIdx(296); } }
        public string txtPrjCredit { get { return GetTxtIdx(297); } }
        /// <summary>
        /// Slots 298 to 305 are item_ECurrency entries without typed properties, so the sequence
        /// resumes at 306.
        /// </summary>
        public string txtCompanies { get { return GetTxtIdx(306); } }
        public string txtUsers { get { return GetTxtIdx(307); } }
        public string txtResources { get { return GetTxtIdx(308); } }
        /// <summary>
        /// txtUser (309) and txtUsers (307) both read "Benutzer" in German. txtUserIdentity (352)
        /// reads "User" in English and "Benutzer (Identität)" in German.
        /// </summary>
        public string txtUser { get { return GetTxtIdx(309); } }
        /// <summary>
        /// Slots 310 to 315 are validation messages with no placeholder, so the offending value is
        /// never part of the returned text.
        /// </summary>
        public string errNonUniqueKey { get { return GetTxtIdx(310); } }
        public string errUidFormat { get { return GetTxtIdx(311); } }
        public string errZefixFormat { get { return GetTxtIdx(312); } }
        public string errAhvN13Format { get { return GetTxtIdx(313); } }
        public string errBurFormat { get { return GetTxtIdx(314); } }
        public string errNonEmpty { get { return GetTxtIdx(315); } }
        public string txtPayTerms { get { return GetTxtIdx(316); } }
        public string txtPayTerm { get { return GetTxtIdx(317); } }
        public string txtProjects { get { return GetTxtIdx(318); } }
        public string txtPrjFilter { get { return GetTxtIdx(319); } }
        /// <summary>
        /// Slots 320 and 321 hold the enum_ETaxFormType and enum_EAdm1CH lists. These are
        /// ¦-separated strings rather than single labels, so they have no typed property here.
        /// </summary>
        public string txtTables { get { return GetTxtIdx(322); } }
        public string cmdPreviewFitPage { get { return GetTxtIdx(323); } }
        public string cmdPreviewFitWidth { get { return GetTxtIdx(324); } }
        public string cmdTaxFormBack { get { return GetTxtIdx(325); } }
        public string cmdTaxGoMissing { get { return GetTxtIdx(326); } }
        public string cmdTaxGoComment { get { return GetTxtIdx(327); } }
        public string txtTaxView { get { return GetTxtIdx(328); } }
        public string txtTaxDate { get { return GetTxtIdx(329); } }
        /// <summary>
        /// Slot 330 completes the preview zoom group begun by 323 and 324. It sits after 329
        /// because the properties follow index order, not topic.
        /// </summary>
        public string cmdPreviewFitDefault { get { return GetTxtIdx(330); } }
        public string txtDuedate { get { return GetTxtIdx(331); } }
        public string txtTaxDocRcv { get { return GetTxtIdx(332); } }
        public string txtTaxFrmSent { get { return GetTxtIdx(333); } }
        /// <summary>
        /// Slot 334, enum_ETaxFormYear, is skipped for the same reason as 320 and 321: it is a
        /// ¦-separated list that can only be reached by key.
        /// </summary>
        public string txtYear { get { return GetTxtIdx(335); } }
        public string txtCanton { get { return GetTxtIdx(336); } }
        public string cmdTaxUJ2018 { get { return GetTxtIdx(337); } }
        public string txtDeclarations { get { return GetTxtIdx(338); } }
        public string txtBtnRemove { get { return GetTxtIdx(339); } }
        public string txtRmveDenial { get { return GetTxtIdx(340); } }
        public string txtRmveConfirm { get { return GetTxtIdx(341); } }
        public string txtBtnClose { get { return GetTxtIdx(342); } }
        public string txtObjRemoval { get { return GetTxtIdx(343); } }
        public string cmdTaxPrintConfig { get { return GetTxtIdx(344); } }
        /// <summary>
        /// Slots 345 to 349 form one group of print option labels, and German translates all five.
        /// The German text for 346 adds "(Nat/Jur)", which the English text does not have.
        /// </summary>
        public string txtTaxPrintSte { get { return GetTxtIdx(345); } }
        public string txtTaxPrintLmt { get { return GetTxtIdx(346); } }
        public string txtTaxPrintInt { get { return GetTxtIdx(347); } }
        public string txtTaxPrintExt { get { return GetTxtIdx(348); } }
        public string txtTaxPrintDms { get { return GetTxtIdx(349); } }
        public string cmdConfirm { get { return GetTxtIdx(350); } }
        /// <summary>
        /// cmdConfirm (350) and cmdOK (351) are separate from the button slots 31 to 35. German
        /// translates 350 but leaves 351 unset, so with de selected cmdOK still shows the English
        /// "OK".
        /// </summary>
        public string cmdOK { get { return GetTxtIdx(351); } }
        public string txtUserIdentity { get { return GetTxtIdx(352); } }
        public string txtRecentStores { get { return GetTxtIdx(353); } }
        public string txtStore { get { return GetTxtIdx(354); } }
        public string txtStoreConnect { get { return GetTxtIdx(355); } }
        public string txtStoreClose { get { return GetTxtIdx(356); } }
        public string txtSearch { get { return GetTxtIdx(357); } }
        public string txtPrintAttached { get { return GetTxtIdx(358); } }
        public string txtPerson { get { return GetTxtIdx(359); } }
        /// <summary>
        /// txtMessaging (360) and txtStatement (266) differ in English but both read "Meldungen" in
        /// German.
        /// </summary>
        public string txtMessaging { get { return GetTxtIdx(360); } }
        public string txtImages { get { return GetTxtIdx(361); } }
        public string txtUpload { get { return GetTxtIdx(362); } }
        public string txtAppend { get { return GetTxtIdx(363); } }
        public string cmdFormArchive { get { return GetTxtIdx(364); } }
        public string cmdTaxExportConfig { get { return GetTxtIdx(365); } }
        public string cmdTaxMailConfig { get { return GetTxtIdx(366); } }
        /// <summary>
        /// Slots 367 to 378 are further item_ECurrency entries that can only be reached by key, so
        /// the properties resume at 379.
        /// </summary>
        public string txtValueApplied { get { return GetTxtIdx(379); } }
        public string txtDocPermanent { get { return GetTxtIdx(380); } }
        public string txtFileName { get { return GetTxtIdx(381); } }
        public string txtKeySearch { get { return GetTxtIdx(382); } }
        public string txtPlace { get { return GetTxtIdx(383); } }
        public string txtCategory { get { return GetTxtIdx(384); } }
        /// <summary>
        /// Slots 385 to 388 each hold a whole XAML flow-document section rather than a label.
        /// German sets none of them, so every language receives the English-table XAML through the
        /// fallback in GetTxtIdx.
        /// </summary>
        public string txtDocDefaultLetter { get { return GetTxtIdx(385); } }
        public string txtDocDefaultInvoice { get { return GetTxtIdx(386); } }
        public string txtDocDefaultReminder { get { return GetTxtIdx(387); } }
        public string txtDocDefaultMissing { get { return GetTxtIdx(388); } }
        /// <summary>
        /// Slot 389 starts the contact and mail block that runs to 398. Slot 395 (txtEMail) has no
        /// German text, so it shows "eMail" through the fallback.
        /// </summary>
        public string cmdCopyContent { get { return GetTxtIdx(389); } }
        public string txtCommunication { get { return GetTxtIdx(390); } }
        public string txtPhone { get { return GetTxtIdx(391); } }
        public string txtLocations { get { return GetTxtIdx(392); } }
        public string txtStreet { get { return GetTxtIdx(393); } }
        public string txtPostbox { get { return GetTxtIdx(394); } }
        public string txtEMail { get { return GetTxtIdx(395); } }
        public string cmdSendMail { get { return GetTxtIdx(396); } }
        public string cmdSendPwd { get { return GetTxtIdx(397); } }
        public string txtBtnSave { get { return GetTxtIdx(398); } }
        /// <summary>
        /// Slots 399 and 400 repeat the wording of two items of enum_Duplexing (slot 758) inside
        /// parentheses, in English and German alike.
        /// </summary>
        public string txtDefaultDuplexA3 { get { return GetTxtIdx(399); } }
        public string txtDefaultDuplexA4 { get { return GetTxtIdx(400); } }
        public string txtDetails { get { return GetTxtIdx(401); } }
        public string txtAskSaveChanges { get { return GetTxtIdx(402); } }
        public string txtAskRemoveItem { get { return GetTxtIdx(403); } }
        public string txtConfirmation { get { return GetTxtIdx(404); } }
        public string txtBtnYes { get { return GetTxtIdx(405); } }
        public string txtBtnNo { get { return GetTxtIdx(406); } }
        public string txtError { get { return GetTxtIdx(407); } }
        public string errNoSmtpClient { get { return GetTxtIdx(408); } }
        public string errVerMismatch { get { return GetTxtIdx(409); } }
        public string txtRemoveRtfField { get { return GetTxtIdx(410); } }
        public string txtRestartInfo { get { return GetTxtIdx(411); } }
        public string txtTaskRemove { get { return GetTxtIdx(412); } }
        public string txtRowClear { get { return GetTxtIdx(413); } }
        public string txtTaskOpen { get { return GetTxtIdx(414); } }
        public string errFileExceeds { get { return GetTxtIdx(415); } }
        public string errNoData { get { return GetTxtIdx(416); } }
        public string errTaxConvertFail { get { return GetTxtIdx(417); } }
        public string errTaxLimitYear { get { return GetTxtIdx(418); } }
        public string errTaxFormAccess { get { return GetTxtIdx(419); } }
        /// <summary>
        /// errSrvTimeout (420), errLocTimeout (451) and errIIsTimeout (718) are three different
        /// timeout messages, each with its own German translation. The caller picks the wording by
        /// picking the property.
        /// </summary>
        public string errSrvTimeout { get { return GetTxtIdx(420); } }
        public string txtCount { get { return GetTxtIdx(421); } }
        /// <summary>
        /// Slots 422 to 424 and 431 have no German text, so these folder, key and position labels
        /// stay English with de selected.
        /// </summary>
        public string txtStoreFolder { get { return GetTxtIdx(422); } }
        public string txtBackupFolder { get { return GetTxtIdx(423); } }
        public string txtFolderGuid { get { return GetTxtIdx(424); } }
        public string txtIsActive { get { return GetTxtIdx(425); } }
        public string txtSurpress { get { return GetTxtIdx(426); } }
        public string txtImage { get { return GetTxtIdx(427); } }
        public string txtThickness { get { return GetTxtIdx(428); } }
        public string txtStrokeClr { get { return GetTxtIdx(429); } }
        public string txtFillClr { get { return GetTxtIdx(430); } }
        public string txtPosXY { get { return GetTxtIdx(431); } }
        public string txtSizeWH { get { return GetTxtIdx(432); } }
        public string txtDefault { get { return GetTxtIdx(433); } }
        public string txtAskClearTable { get { return GetTxtIdx(434); } }
        public string txtNamePrefix { get { return GetTxtIdx(435); } }
        public string txtTaxAddEntry { get { return GetTxtIdx(436); } }
        public string txtTaxDelEntry { get { return GetTxtIdx(437); } }
        public string txtTaxFrmOpen { get { return GetTxtIdx(438); } }
        public string txtAdrAddEntry { get { return GetTxtIdx(439); } }
        public string txtAdrDelEntry { get { return GetTxtIdx(440); } }
        public string txtNoUpdateModal { get { return GetTxtIdx(441); } }
        public string txtRptOutput { get { return GetTxtIdx(442); } }
        public string txtTaxDates { get { return GetTxtIdx(443); } }
        public string errWSConnect { get { return GetTxtIdx(444); } }
        public string errWSLogin { get { return GetTxtIdx(445); } }
        /// <summary>
        /// btnApply at 446 shares the btn_ key prefix with slots 31 to 35 but lies far from them in
        /// the table.
        /// </summary>
        public string btnApply { get { return GetTxtIdx(446); } }
        public string txtAskTaxConvert { get { return GetTxtIdx(447); } }
        public string txtBtnExtend { get { return GetTxtIdx(448); } }
        public string txtBtnExport { get { return GetTxtIdx(449); } }
        public string txtBtnLogView { get { return GetTxtIdx(450); } }
        public string errLocTimeout { get { return GetTxtIdx(451); } }
        public string cmdFormCurrent { get { return GetTxtIdx(452); } }
        /// <summary>
        /// Slot 453 contains a {0} placeholder inside parentheses, so it is a string.Format
        /// template with one argument in both English and German. Slot 454 beside it contains no
        /// placeholder.
        /// </summary>
        public string errIsAppStopped { get { return GetTxtIdx(453); } }
        public string errIsAppLocked { get { return GetTxtIdx(454); } }
        /// <summary>
        /// Slot 455 is item_ECountry.CY, a country label registered between the tax messages, so
        /// the properties jump from 454 to 456.
        /// </summary>
        public string txtTaxSkipRGx { get { return GetTxtIdx(456); } }
        public string txtTaxSkipCPY { get { return GetTxtIdx(457); } }
        public string txtTaxSkipIKA { get { return GetTxtIdx(458); } }
        public string txtTaxSkipINF { get { return GetTxtIdx(459); } }
        public string txtTaxPrintMrk { get { return GetTxtIdx(460); } }
        public string txtTaxPrintOpt { get { return GetTxtIdx(461); } }
        /// <summary>
        /// Slots 462 to 489 are item_ECurrency entries that can only be reached by key, so the
        /// properties jump from 461 to 490.
        /// </summary>
        public string txtRestartSysSvc { get { return GetTxtIdx(490); } }
        public string txtMirrorFolder { get { return GetTxtIdx(491); } }
        public string txtBackupUser { get { return GetTxtIdx(492); } }
        public string txtPassword { get { return GetTxtIdx(493); } }
        /// <summary>
        /// Slot 494 is a template with one {0} placeholder, "min. {0} Chars" in English and "min.
        /// {0} Zeichen" in German, for string.Format with one argument.
        /// </summary>
        public string txtMinLenChars { get { return GetTxtIdx(494); } }
        public string txtAskClearFilterTable { get { return GetTxtIdx(495); } }
        /// <summary>
        /// Slots 496 to 499 include the keyboard shortcut in the label text itself. The shortcut
        /// shown therefore changes only when both language tables are edited.
        /// </summary>
        public string cmdCopy { get { return GetTxtIdx(496); } }
        public string cmdCut { get { return GetTxtIdx(497); } }
        public string cmdPaste { get { return GetTxtIdx(498); } }
        public string cmdEmpty { get { return GetTxtIdx(499); } }
        public string txtWizPrev { get { return GetTxtIdx(500); } }
        public string txtWizNext { get { return GetTxtIdx(501); } }
        /// <summary>
        /// Slots 502 to 505 hold two more country labels and two item_EDocXmlSchema labels, all
        /// reachable only by key.
        /// </summary>
        public string txtFileOpen { get { return GetTxtIdx(506); } }
        public string txtFilesOpen { get { return GetTxtIdx(507); } }
        /// <summary>
        /// Slots 509 and 510 are long tooltip sentences; 511 and 512 are their short titles. The
        /// Tip and Tit parts of the names pair them up.
        /// </summary>
        public string txtTaxTipPrintAnyway { get { return GetTxtIdx(509); } }
        public string txtTaxTipPrintIgnore { get { return GetTxtIdx(510); } }
        public string txtTaxTitPrintAnyway { get { return GetTxtIdx(511); } }
        public string txtTaxTitPrintIgnore { get { return GetTxtIdx(512); } }
        /// <summary>
        /// Slot 513, item_ETaxZHAnnex.None, is skipped between 512 and 514.
        /// </summary>
        public string txtBackupCmdLine { get { return GetTxtIdx(514); } }
        public string cmdTaxSendCheck { get { return GetTxtIdx(515); } }
        public string cmdTaxSendData { get { return GetTxtIdx(516); } }
        /// <summary>
        /// Slots 517 to 704 are item_ETaxZHAnnex labels, so the typed properties continue at 705.
        /// </summary>
        public string txtSalAddEntry { get { return GetTxtIdx(705); } }
        public string txtSalDelEntry { get { return GetTxtIdx(706); } }
        /// <summary>
        /// Slots 707 and 708 mark the add and remove actions with a trailing + and -, in English
        /// and German alike.
        /// </summary>
        public string txtBranchNew { get { return GetTxtIdx(707); } }
        public string txtBranchDel { get { return GetTxtIdx(708); } }
        public string txtDeputy { get { return GetTxtIdx(709); } }
        public string txtAskDeleteItem { get { return GetTxtIdx(710); } }
        public string txtAskDeleteDoc { get { return GetTxtIdx(711); } }
        public string txtTaxLicense { get { return GetTxtIdx(712); } }
        public string cmdFormArchiveAll { get { return GetTxtIdx(713); } }
        /// <summary>
        /// Slot 714 is one more item_ETaxZHAnnex label and is skipped here.
        /// </summary>
        public string txtActive { get { return GetTxtIdx(715); } }
        public string txtUnit { get { return GetTxtIdx(716); } }
        /// <summary>
        /// txtName at 717 has no German text, so it reads "Name" in every language that leaves it
        /// unset.
        /// </summary>
        public string txtName { get { return GetTxtIdx(717); } }
        public string errIIsTimeout { get { return GetTxtIdx(718); } }
        public string txtParameter { get { return GetTxtIdx(719); } }
        /// <summary>
        /// This is the only typed property above 719. Slots 720 to 844, other than 813, hold
        /// ¦-separated lists registered under enum_ or ict_ keys and are read with GetTxtKey or
        /// GetTxtIdx.
        /// </summary>
        public string txtTaxDocAwait { get { return GetTxtIdx(813); } }

        #endregion ... properties ...
        

        //--------------------------------------------------------------------------
        //                   c o n s t r u c t o r
        //--------------------------------------------------------------------------

        #region ... constructor ...

        public ResText() {
            // Variable Initialisierung
            m_valCount = 845;                                /// Anzahl der Zeichenketten-Ressourcen
            // The table size of 845 covers indices 0 to 844, exactly the range LoadMain fills;
            // GetTxtIdx returns null for any index outside it. The language count of 4 must match
            // the keys and arrays created below and the cases in GetLngIdx. Raising the count
            // alone would make m_lngKeys and m_lngReady longer than m_lngVals.
            m_lngCount = 4;                                  /// Anzahl der unterstützten Sprachen

            // All readiness flags start false. Only index 0 is set in the constructor, through
            // LoadMain; each other flag turns true after the first LoadSub for that language.
            m_lngReady = new bool[m_lngCount];               /// Bereitschaft der nachgeladenen Ressourcen aller Sprachen
            // The capacity hint equals the slot count because LoadMain adds one key per slot, 845
            // in all, so the dictionary does not grow while loading. The default string comparer
            // is ordinal and case-sensitive, so key lookups must match the case used in LoadMain.
            m_keyMap = new Dictionary<string, int>(m_valCount);      /// Schlüssel Index-Dictionary

            // A key's position in this array is the language index used everywhere else. SetResLng
            // searches this array, GetLngIdx hard-codes the same order, and m_lngVals and
            // m_lngReady are indexed in parallel.
            m_lngKeys = new string[m_lngCount];                      /// Liste der Sprachschlüssel
            /// Variable Initialisierung
            m_lngVals = new List<string[]>();                        /// Liste der Zeichenketten je Sprache

            // With four languages configured this branch always runs. It assigns the keys and adds
            // one empty 845-slot array per language in the same order, so m_lngVals[i] belongs to
            // m_lngKeys[i].
            if (m_lngCount > 0) {
                /// Variable Initialisierung
                m_lngKeys[0] = "en"; m_lngVals.Add(new string[m_valCount]);
                // German takes position 1, which GetLngIdx and LoadSub also assume when they use
                // index 1 for "de".
                m_lngKeys[1] = "de"; m_lngVals.Add(new string[m_valCount]);
                m_lngKeys[2] = "fr"; m_lngVals.Add(new string[m_valCount]);
                // Italian is the last of the four positions, index 3.
                m_lngKeys[3] = "it"; m_lngVals.Add(new string[m_valCount]);

                /// Aktuellen Sprachschlüssel auf Kernressource einstellen
                m_curLng = m_lngKeys[0];
                // English becomes the starting language: m_curLng is "en" and m_idxLng keeps its
                // initial 0. English is loaded eagerly because it is both the default and the
                // fallback that GetTxtIdx reads for every other language. LoadMain returns true,
                // so index 0 is ready before any lookup.
                m_lngReady[0] = LoadMain();
            }

        }

        #endregion ... constructor ...

        /// <summary>
        /// Wechseln des anwenderdefinierten Sprachschlüssels
        /// </summary>
        /// <param name="lngKey">anwenderdefinierter Sprachschlüssel</param>
        public bool SetResLng(string lngKey)
        {
            // A linear search over the four keys. The == comparison is ordinal and case-sensitive,
            // so "DE" or "de-CH" is not found, and the method then returns false without changing
            // any state.
            for ( int i = 0; i < m_lngCount; i++)
            {
                if (m_lngKeys[i] == lngKey)
                {
                    // The current key and index change together, so ResLng, the typed properties
                    // and every GetTxtIdx call without a language key switch at once.
                    m_curLng = lngKey;
                    m_idxLng = i;
                    // A language table is filled on its first selection only; selecting an already
                    // loaded language skips LoadSub. For "en" the flag is already true from the
                    // constructor, so LoadMain never runs twice. That matters because its
                    // keyMap.Add calls would throw on the second run.
                    if (!m_lngReady[i]) m_lngReady[i] = LoadSub(lngKey);
                    // Maps the array position to ELngKey by adding one, so en becomes 1, de 2, fr
                    // 3 and it 4. The value 0 is never produced here.
                    LngKey = (ELngKey)Enum.ToObject(typeof(ELngKey), i + 1);
                    // The empty name tells every binding on this object to re-read all properties,
                    // which is how all the typed texts update in one step. It is raised even when
                    // the language did not change, so calling the method with the current key also
                    // refreshes bound views.
                    RaisePropertyChanged(string.Empty);
                    // true means the key was one of the four known keys and the switch, including
                    // any lazy load, has happened.
                    return true;
                }
            }

            // An unknown key leaves m_curLng, m_idxLng, LngKey and the loaded tables untouched and
            // raises no notification.
            return false; // Sprache wird nicht unterstützt
        }

        /// <summary>
        /// Ermittlung eine Zeichenkette über den Zeichenketten-Schlüssel
        /// </summary>
        /// <param name="txtKey">Zeichenketten-Schlüssel</param>
        /// <param name="lngKey">anwenderdefinierter Sprachschlüssel</param>
        /// <param name="omitFallback">kein Fallback auf Englisch</param>
        /// <returns>extrahierte Zeichenkette</returns>
        public string GetTxtKey(string txtKey, string lngKey = null, bool omitFallback = false)
        {
           // TryGetValue overwrites this initial value, and the index is used only when the lookup
           // succeeded.
           int idxVal = -1;

           // A known key is resolved to its slot and handed to GetTxtIdx with the same language
           // and fallback options, so GetTxtKey("btn_Ok") returns the same text as btnOk. An
           // unknown key returns null, with no fallback. A null key makes Dictionary.TryGetValue
           // throw ArgumentNullException.
           if (m_keyMap.TryGetValue(txtKey, out idxVal)) return GetTxtIdx(idxVal, lngKey, omitFallback);
           else return null;
        }
 
        /// <summary>
        /// Ermittlung des Index zu einer Variable (liefert idx bei Knoten)
        /// </summary>
        /// <param name="txtKey">Zeichenketten-Schlüssel</param>
        /// <returns>Index des Zeichenketten-Schlüssel</returns>
        public int GetIdxVal(string txtKey)
        {
            int idxVal = -1;

            // The key map is shared by all languages, so an index found here fits every language
            // table and can be passed to GetTxtIdx together with any language key.
            m_keyMap.TryGetValue(txtKey, out idxVal);

            return idxVal;
        }

        /// <summary>
        /// Ermittlung eine Zeichenkette über den Zeichenketten-Index
        /// </summary>
        /// <param name="idxVal">Zeichenketten-Schlüssel</param>
        /// <param name="lngKey">anwenderdefinierter Sprachschlüssel</param>
        /// <param name="omitFallback">kein Fallback auf Englisch</param>
        /// <returns>extrahierte Zeichenkette</returns>
        public string GetTxtIdx(int idxVal, string lngKey = null, bool omitFallback = false)
        {
            // The language is resolved, and possibly loaded, before the index is checked, so even
            // an out-of-range call can trigger LoadSub. Out-of-range calls keep this null.
            string txtVal = null;
            // An explicit lngKey goes through GetLngIdx, which loads that language on demand but
            // does not change the current language; without a key, the index set by SetResLng is
            // used. An explicit key that GetLngIdx does not recognise resolves to index 0, so
            // English text comes back.
            int idxLng = ((lngKey) != null ? GetLngIdx(lngKey) : m_idxLng);

            // Valid indices run from 0 to m_valCount - 1, here 0 to 844. An index of -1 and
            // anything from 845 upward return null without touching the arrays.
            if ((idxVal > -1) && (idxVal < m_valCount))
            {
                // Slots that a language table never set are null, because new string arrays start
                // with every element null.
                txtVal = m_lngVals[idxLng][idxVal]; // Zeichenkette der angefragten Sprache holen

                // The fallback applies only to non-English tables, and only when the caller did
                // not pass omitFallback. Example: with de current, slot 10 has no German text, so
                // txtAnimation returns the English "Animation". GetTxtIdx(10, "de", true) returns
                // null instead, which lets callers detect an untranslated slot.
                if ((string.IsNullOrEmpty(txtVal)) && (idxLng > 0) && (!omitFallback)) {
                    // English is always index 0 and is loaded in the constructor, so this read
                    // never needs a lazy load.
                    txtVal = m_lngVals[0][idxVal];  // Englische Zeichenkette holen
                }
            }

            // An empty string in a non-English slot is treated like an unset one. In the English
            // table, however, an empty string would be returned as it is.
            return txtVal;
        }
 
        /// <summary>
        /// Index des Sprachschlüssels
        /// </summary>
        /// <param name="lngKey">anwenderdefinierter Sprachschlüssel</param>
        /// <returns>Index des Sprachschlüssel</returns>
        private int GetLngIdx(string lngKey)
        {
            // Any key not listed below keeps this default of 0, the English table.
            int idxLng = 0;
           // Sprachschlüssel (Setter des ISO-Code)
            switch (lngKey) {              // items ordered by language ID
                // These cases must follow the same order as the keys assigned in the constructor.
                // Otherwise GetLngIdx would hand out a position whose array belongs to another
                // language.
                case "en": idxLng = 0; break;
                case "de": idxLng = 1; break;
                case "fr": idxLng = 2; break;
                // After the switch, the readiness flag of the chosen position is checked and
                // LoadSub runs once for that position. For an unknown key the position is 0, whose
                // flag is already true, so nothing is loaded.
                case "it": idxLng = 3; break;
            }
           // Sprachressourcen nachladen
           if (this.m_lngReady[idxLng] == false) this.m_lngReady[idxLng] = LoadSub(lngKey);
           // The returned position serves only this lookup; m_idxLng and m_curLng are not changed
           // here.
           return idxLng;
        }

        /// <summary>
        /// Loading of the master file (English)
        /// </summary>
        private bool LoadMain()
        {

            // Local alias for the shared key map. This method is the only place in the class that
            // adds keys, and the constructor must have created the dictionary before calling it.
            Dictionary<string, int> keyMap = m_keyMap;
            // Index 0 of m_lngVals is the English table, the same array that GetTxtIdx reads as
            // the fallback.
            string[] txtVal = m_lngVals[0];
            // The stopwatch is created only when a debugger is attached, so normal runs do no
            // timing at all.
            Stopwatch sw_Perf = null;

            #region ... init ...

            // Timing starts before the first Add, so the measured interval covers the whole fill.
            if (Debugger.IsAttached) { sw_Perf = new Stopwatch(); sw_Perf.Start(); }

            // Each line registers a key and writes the English text into the same slot, binding
            // key and index here and nowhere else. Dictionary.Add throws ArgumentException for a
            // repeated key, so every key literal must be unique. Reusing an index under two keys
            // would let the later text overwrite the earlier one without any error.
            keyMap.Add( "txt_CtryRgn", 0 ); txtVal[0] = "Country/Rgn";
            keyMap.Add( "txt_Fontsize", 1 ); txtVal[1] = "Font size";
            keyMap.Add( "txt_Help", 2 ); txtVal[2] = "Help";
            keyMap.Add( "txt_License", 3 ); txtVal[3] = "License";
            keyMap.Add( "txt_Maintenance", 4 ); txtVal[4] = "Maintenance";
            keyMap.Add( "txt_Manual", 5 ); txtVal[5] = "Manual";
            keyMap.Add( "txt_System", 6 ); txtVal[6] = "System";
            keyMap.Add( "txt_Theme", 7 ); txtVal[7] = "Theme";
            keyMap.Add( "txt_ZipCity", 8 ); txtVal[8] = "Zip/City";
            // The {0} placeholder is filled by the caller. The square-bracket tags around it are
            // stored as plain characters, and the German text in LoadSub keeps both.
            keyMap.Add( "fmt_LicensedTo", 9 ); txtVal[9] = "Licensed to [b]{0}[/b]";
            keyMap.Add( "txt_Animation", 10 ); txtVal[10] = "Animation";
            keyMap.Add( "txt_About", 11 ); txtVal[11] = "About";
            keyMap.Add( "txt_Updates", 12 ); txtVal[12] = "Updates";
            keyMap.Add( "txt_ServerExchange", 13 ); txtVal[13] = "Server Exchange";
            keyMap.Add( "txt_ServerStorage", 14 ); txtVal[14] = "Server Storage";
            keyMap.Add( "txt_Apps", 15 ); txtVal[15] = "Applications";
            keyMap.Add( "txt_Memory", 16 ); txtVal[16] = "Memory";
            keyMap.Add( "txt_Salary", 17 ); txtVal[17] = "Payroll";
            keyMap.Add( "txt_Software", 18 ); txtVal[18] = "Software";
            keyMap.Add( "txt_Stores", 19 ); txtVal[19] = "Datastores";
            keyMap.Add( "txt_Taxation", 20 ); txtVal[20] = "Tax Declarations";
            keyMap.Add( "cmd_FormCancel", 21 ); txtVal[21] = "cancel";
            keyMap.Add( "cmd_FormSave", 22 ); txtVal[22] = "save [S]";
            keyMap.Add( "cmd_FormClear", 23 ); txtVal[23] = "clear";
            keyMap.Add( "cmd_Back", 24 ); txtVal[24] = "Back";
            keyMap.Add( "cmd_Close", 25 ); txtVal[25] = "Close";
            keyMap.Add( "cmd_Maximize", 26 ); txtVal[26] = "Maximize";
            keyMap.Add( "cmd_Minimize", 27 ); txtVal[27] = "Minimize";
            keyMap.Add( "cmd_Restore", 28 ); txtVal[28] = "Restore";
            // tip_Animation is stored at 29 like any other entry but has no typed property; German
            // gives it its own text in LoadSub.
            keyMap.Add( "tip_Animation", 29 ); txtVal[29] = "Animation enabled";
            keyMap.Add( "txt_Login", 30 ); txtVal[30] = "Login";
            keyMap.Add( "btn_Cancel", 31 ); txtVal[31] = "Cancel";
            keyMap.Add( "btn_Close", 32 ); txtVal[32] = "Close";
            keyMap.Add( "btn_No", 33 ); txtVal[33] = "No";
            keyMap.Add( "btn_Ok", 34 ); txtVal[34] = "Ok";
            keyMap.Add( "btn_Yes", 35 ); txtVal[35] = "Yes";
            keyMap.Add( "txt_Manage", 36 ); txtVal[36] = "Manage";
            keyMap.Add( "txt_Connections", 37 ); txtVal[37] = "Connections";
            keyMap.Add( "txt_Linear", 38 ); txtVal[38] = "Linear";
            keyMap.Add( "txt_Stepwise", 39 ); txtVal[39] = "Stepwise";
            keyMap.Add( "txt_ColumnKey", 40 ); txtVal[40] = "Key";
            keyMap.Add( "txt_ColumnVal", 41 ); txtVal[41] = "Value";
            // From here to 169 the keys follow the pattern item_ECountry.<code>, and each label
            // ends with the code in parentheses. German translates only AT, CH and DE (48, 62 and
            // 69); the other labels show this English text with de selected.
            keyMap.Add( "item_ECountry.AD", 42 ); txtVal[42] = "Andorra (AD)";
            keyMap.Add( "item_ECountry.AE", 43 ); txtVal[43] = "U.A.Emirates (AE)";
            keyMap.Add( "item_ECountry.AF", 44 ); txtVal[44] = "Afghanistan (AF)";
            keyMap.Add( "item_ECountry.AL", 45 ); txtVal[45] = "Albania (AL)";
            keyMap.Add( "item_ECountry.AM", 46 ); txtVal[46] = "Armenia (AM)";
            keyMap.Add( "item_ECountry.AR", 47 ); txtVal[47] = "Argentina (AR)";
            keyMap.Add( "item_ECountry.AT", 48 ); txtVal[48] = "Austria (AT)";
            keyMap.Add( "item_ECountry.AU", 49 ); txtVal[49] = "Australia (AU)";
            keyMap.Add( "item_ECountry.AZ", 50 ); txtVal[50] = "Azerbaijan (AZ)";
            keyMap.Add( "item_ECountry.BA", 51 ); txtVal[51] = "Bosnia and Herzegovina (BA)";
            keyMap.Add( "item_ECountry.BD", 52 ); txtVal[52] = "Bangladesh (BD)";
            keyMap.Add( "item_ECountry.BE", 53 ); txtVal[53] = "Belgium (BE)";
            keyMap.Add( "item_ECountry.BG", 54 ); txtVal[54] = "Bulgaria (BG)";
            keyMap.Add( "item_ECountry.BH", 55 ); txtVal[55] = "Bahrain (BH)";
            keyMap.Add( "item_ECountry.BN", 56 ); txtVal[56] = "Brunei Darussalam (BN)";
            keyMap.Add( "item_ECountry.BO", 57 ); txtVal[57] = "Bolivia (BO)";
            keyMap.Add( "item_ECountry.BR", 58 ); txtVal[58] = "Brazil (BR)";
            keyMap.Add( "item_ECountry.BY", 59 ); txtVal[59] = "Belarus (BY)";
            keyMap.Add( "item_ECountry.BZ", 60 ); txtVal[60] = "Belize (BZ)";
            keyMap.Add( "item_ECountry.CA", 61 ); txtVal[61] = "Canada (CA)";
            keyMap.Add( "item_ECountry.CH", 62 ); txtVal[62] = "Switzerland (CH)";
            keyMap.Add( "item_ECountry.CL", 63 ); txtVal[63] = "Chile (CL)";
            keyMap.Add( "item_ECountry.CN", 64 ); txtVal[64] = "China (CN)";
            keyMap.Add( "item_ECountry.CO", 65 ); txtVal[65] = "Colombia (CO)";
            keyMap.Add( "item_ECountry.CR", 66 ); txtVal[66] = "Costa Rica (CR)";
            keyMap.Add( "item_ECountry.CS", 67 ); txtVal[67] = "Serbia and Montenegro (CS)";
            keyMap.Add( "item_ECountry.CZ", 68 ); txtVal[68] = "Czech Republic (CZ)";
            keyMap.Add( "item_ECountry.DE", 69 ); txtVal[69] = "Germany (DE)";
            keyMap.Add( "item_ECountry.DK", 70 ); txtVal[70] = "Denmark (DK)";
            keyMap.Add( "item_ECountry.DO", 71 ); txtVal[71] = "Dominican Republic (DO)";
            keyMap.Add( "item_ECountry.DZ", 72 ); txtVal[72] = "Algeria (DZ)";
            keyMap.Add( "item_ECountry.EC", 73 ); txtVal[73] = "Ecuador (EC)";
            keyMap.Add( "item_ECountry.EE", 74 ); txtVal[74] = "Estonia (EE)";
            keyMap.Add( "item_ECountry.EG", 75 ); txtVal[75] = "Egypt (EG)";
            keyMap.Add( "item_ECountry.ES", 76 ); txtVal[76] = "Spain (ES)";
            keyMap.Add( "item_ECountry.ET", 77 ); txtVal[77] = "Ethiopia (ET)";
            keyMap.Add( "item_ECountry.FI", 78 ); txtVal[78] = "Finland (FI)";
            keyMap.Add( "item_ECountry.FO", 79 ); txtVal[79] = "Faroe Islands (FO)";
            keyMap.Add( "item_ECountry.FR", 80 ); txtVal[80] = "France (FR)";
            keyMap.Add( "item_ECountry.GB", 81 ); txtVal[81] = "United Kingdom (GB)";
            keyMap.Add( "item_ECountry.GE", 82 ); txtVal[82] = "Georgia (GE)";
            keyMap.Add( "item_ECountry.GL", 83 ); txtVal[83] = "Greenland (GL)";
            keyMap.Add( "item_ECountry.GR", 84 ); txtVal[84] = "Greece (GR)";
            keyMap.Add( "item_ECountry.GT", 85 ); txtVal[85] = "Guatemala (GT)";
            keyMap.Add( "item_ECountry.HK", 86 ); txtVal[86] = "Hong Kong S.A.R. (HK)";
            keyMap.Add( "item_ECountry.HN", 87 ); txtVal[87] = "Honduras (HN)";
            keyMap.Add( "item_ECountry.HR", 88 ); txtVal[88] = "Croatia (HR)";
            keyMap.Add( "item_ECountry.HU", 89 ); txtVal[89] = "Hungary (HU)";
            keyMap.Add( "item_ECountry.ID", 90 ); txtVal[90] = "Indonesia (ID)";
            keyMap.Add( "item_ECountry.IE", 91 ); txtVal[91] = "Ireland (IE)";
            keyMap.Add( "item_ECountry.IL", 92 ); txtVal[92] = "Israel (IL)";
            keyMap.Add( "item_ECountry.IN", 93 ); txtVal[93] = "India (IN)";
            keyMap.Add( "item_ECountry.IQ", 94 ); txtVal[94] = "Iraq (IQ)";
            keyMap.Add( "item_ECountry.IR", 95 ); txtVal[95] = "Iran (IR)";
            keyMap.Add( "item_ECountry.IS", 96 ); txtVal[96] = "Iceland (IS)";
            keyMap.Add( "item_ECountry.IT", 97 ); txtVal[97] = "Italy (IT)";
            keyMap.Add( "item_ECountry.JM", 98 ); txtVal[98] = "Jamaica (JM)";
            keyMap.Add( "item_ECountry.JO", 99 ); txtVal[99] = "Jordan (JO)";
            keyMap.Add( "item_ECountry.JP", 100 ); txtVal[100] = "Japan (JP)";
            keyMap.Add( "item_ECountry.KE", 101 ); txtVal[101] = "Kenya (KE)";
            keyMap.Add( "item_ECountry.KG", 102 ); txtVal[102] = "Kyrgyzstan (KG)";
            keyMap.Add( "item_ECountry.KH", 103 ); txtVal[103] = "Cambodia (KH)";
            keyMap.Add( "item_ECountry.KR", 104 ); txtVal[104] = "Korea (KR)";
            keyMap.Add( "item_ECountry.KW", 105 ); txtVal[105] = "Kuwait (KW)";
            keyMap.Add( "item_ECountry.KZ", 106 ); txtVal[106] = "Kazakhstan (KZ)";
            keyMap.Add( "item_ECountry.LA", 107 ); txtVal[107] = "Lao P.D.R. (LA)";
            keyMap.Add( "item_ECountry.LB", 108 ); txtVal[108] = "Lebanon (LB)";
            keyMap.Add( "item_ECountry.LI", 109 ); txtVal[109] = "Liechtenstein (LI)";
            keyMap.Add( "item_ECountry.LK", 110 ); txtVal[110] = "Sri Lanka (LK)";
            keyMap.Add( "item_ECountry.LT", 111 ); txtVal[111] = "Lithuania (LT)";
            keyMap.Add( "item_ECountry.LU", 112 ); txtVal[112] = "Luxembourg (LU)";
            keyMap.Add( "item_ECountry.LV", 113 ); txtVal[113] = "Latvia (LV)";
            keyMap.Add( "item_ECountry.LY", 114 ); txtVal[114] = "Libya (LY)";
            keyMap.Add( "item_ECountry.MA", 115 ); txtVal[115] = "Morocco (MA)";
            keyMap.Add( "item_ECountry.MC", 116 ); txtVal[116] = "Monaco (MC)";
            keyMap.Add( "item_ECountry.ME", 117 ); txtVal[117] = "Montenegro (ME)";
            keyMap.Add( "item_ECountry.MK", 118 ); txtVal[118] = "Macedonia (MK)";
            keyMap.Add( "item_ECountry.MN", 119 ); txtVal[119] = "Mongolia (MN)";
            keyMap.Add( "item_ECountry.MO", 120 ); txtVal[120] = "Macao S.A.R. (MO)";
            keyMap.Add( "item_ECountry.MT", 121 ); txtVal[121] = "Malta (MT)";
            keyMap.Add( "item_ECountry.MV", 122 ); txtVal[122] = "Maldives (MV)";
            keyMap.Add( "item_ECountry.MX", 123 ); txtVal[123] = "Mexico (MX)";
            keyMap.Add( "item_ECountry.MY", 124 ); txtVal[124] = "Malaysia (MY)";
            keyMap.Add( "item_ECountry.NG", 125 ); txtVal[125] = "Nigeria (NG)";
            keyMap.Add( "item_ECountry.NI", 126 ); txtVal[126] = "Nicaragua (NI)";
            keyMap.Add( "item_ECountry.NL", 127 ); txtVal[127] = "Netherlands (NL)";
            keyMap.Add( "item_ECountry.NO", 128 ); txtVal[128] = "Norway (NO)";
            // item_ECountry.None has a single dash as its label, like the other None entries at
            // 185 and 298.
            keyMap.Add( "item_ECountry.None", 129 ); txtVal[129] = "-";
            keyMap.Add( "item_ECountry.NP", 130 ); txtVal[130] = "Nepal (NP)";
            keyMap.Add( "item_ECountry.NZ", 131 ); txtVal[131] = "New Zealand (NZ)";
            keyMap.Add( "item_ECountry.OM", 132 ); txtVal[132] = "Oman (OM)";
            keyMap.Add( "item_ECountry.PA", 133 ); txtVal[133] = "Panama (PA)";
            keyMap.Add( "item_ECountry.PE", 134 ); txtVal[134] = "Peru (PE)";
            keyMap.Add( "item_ECountry.PH", 135 ); txtVal[135] = "Philippines (PH)";
            keyMap.Add( "item_ECountry.PK", 136 ); txtVal[136] = "Pakistan (PK)";
            keyMap.Add( "item_ECountry.PL", 137 ); txtVal[137] = "Poland (PL)";
            keyMap.Add( "item_ECountry.PR", 138 ); txtVal[138] = "Puerto Rico (PR)";
            keyMap.Add( "item_ECountry.PT", 139 ); txtVal[139] = "Portugal (PT)";
            keyMap.Add( "item_ECountry.PY", 140 ); txtVal[140] = "Paraguay (PY)";
            keyMap.Add( "item_ECountry.QA", 141 ); txtVal[141] = "Qatar (QA)";
            keyMap.Add( "item_ECountry.RO", 142 ); txtVal[142] = "Romania (RO)";
            keyMap.Add( "item_ECountry.RS", 143 ); txtVal[143] = "Serbia (RS)";
            keyMap.Add( "item_ECountry.RU", 144 ); txtVal[144] = "Russia (RU)";
            keyMap.Add( "item_ECountry.RW", 145 ); txtVal[145] = "Rwanda (RW)";
            keyMap.Add( "item_ECountry.SA", 146 ); txtVal[146] = "Saudi Arabia (SA)";
            keyMap.Add( "item_ECountry.SE", 147 ); txtVal[147] = "Sweden (SE)";
            keyMap.Add( "item_ECountry.SG", 148 ); txtVal[148] = "Singapore (SG)";
            keyMap.Add( "item_ECountry.SI", 149 ); txtVal[149] = "Slovenia (SI)";
            keyMap.Add( "item_ECountry.SK", 150 ); txtVal[150] = "Slovakia (SK)";
            keyMap.Add( "item_ECountry.SN", 151 ); txtVal[151] = "Senegal (SN)";
            keyMap.Add( "item_ECountry.SV", 152 ); txtVal[152] = "El Salvador (SV)";
            keyMap.Add( "item_ECountry.SY", 153 ); txtVal[153] = "Syria (SY)";
            keyMap.Add( "item_ECountry.TH", 154 ); txtVal[154] = "Thailand (TH)";
            keyMap.Add( "item_ECountry.TJ", 155 ); txtVal[155] = "Tajikistan (TJ)";
            keyMap.Add( "item_ECountry.TM", 156 ); txtVal[156] = "Turkmenistan (TM)";
            keyMap.Add( "item_ECountry.TN", 157 ); txtVal[157] = "Tunisia (TN)";
            keyMap.Add( "item_ECountry.TR", 158 ); txtVal[158] = "Turkey (TR)";
            keyMap.Add( "item_ECountry.TT", 159 ); txtVal[159] = "Trinidad and Tobago (TT)";
            keyMap.Add( "item_ECountry.TW", 160 ); txtVal[160] = "Taiwan (TW)";
            keyMap.Add( "item_ECountry.UA", 161 ); txtVal[161] = "Ukraine (UA)";
            keyMap.Add( "item_ECountry.US", 162 ); txtVal[162] = "United States (US)";
            keyMap.Add( "item_ECountry.UY", 163 ); txtVal[163] = "Uruguay (UY)";
            keyMap.Add( "item_ECountry.UZ", 164 ); txtVal[164] = "Uzbekistan (UZ)";
            keyMap.Add( "item_ECountry.VE", 165 ); txtVal[165] = "Venezuela (VE)";
            keyMap.Add( "item_ECountry.VN", 166 ); txtVal[166] = "Vietnam (VN)";
            keyMap.Add( "item_ECountry.YE", 167 ); txtVal[167] = "Yemen (YE)";
            keyMap.Add( "item_ECountry.ZA", 168 ); txtVal[168] = "South Africa (ZA)";
            keyMap.Add( "item_ECountry.ZW", 169 ); txtVal[169] = "Zimbabwe (ZW)";
            // txt_Branch resumes the general labels after the country block.
            keyMap.Add( "txt_Branch", 170 ); txtVal[170] = "Branch";
            keyMap.Add( "txt_Headquarter", 171 ); txtVal[171] = "Headquarter";
            keyMap.Add( "txt_Common", 172 ); txtVal[172] = "Common";
            keyMap.Add( "txt_Languages", 173 ); txtVal[173] = "Languages";
            keyMap.Add( "txt_AccList", 174 ); txtVal[174] = "Accounts";
            keyMap.Add( "txt_Contact", 175 ); txtVal[175] = "Contact";
            keyMap.Add( "txt_CostCenters", 176 ); txtVal[176] = "Cost Centers";
            keyMap.Add( "txt_Departments", 177 ); txtVal[177] = "Departments";
            keyMap.Add( "txt_Groups", 178 ); txtVal[178] = "Groups";
            keyMap.Add( "txt_VatList", 179 ); txtVal[179] = "VAT List";
            keyMap.Add( "txt_PdfAppend", 180 ); txtVal[180] = "Append to existing pdf-file (yes) or Create new one? (no)";
            // Slots 181 to 188 are the item_EAdrScope labels. German translates all of them except
            // None at 185, which keeps the dash.
            keyMap.Add( "item_EAdrScope.Admin", 181 ); txtVal[181] = "Admin";
            keyMap.Add( "item_EAdrScope.Asset", 182 ); txtVal[182] = "Asset";
            keyMap.Add( "item_EAdrScope.Client", 183 ); txtVal[183] = "Client";
            keyMap.Add( "item_EAdrScope.Contract", 184 ); txtVal[184] = "Contract";
            keyMap.Add( "item_EAdrScope.None", 185 ); txtVal[185] = "-";
            keyMap.Add( "item_EAdrScope.Salary", 186 ); txtVal[186] = "Salary";
            keyMap.Add( "item_EAdrScope.Supplier", 187 ); txtVal[187] = "Supplier";
            keyMap.Add( "item_EAdrScope.Tax", 188 ); txtVal[188] = "Tax";
            keyMap.Add( "txt_CorrectLine", 189 ); txtVal[189] = "Correction Line";
            keyMap.Add( "txt_Description", 190 ); txtVal[190] = "Description";
            keyMap.Add( "txt_MultiLines", 191 ); txtVal[191] = "Multiples Lines";
            // ZX and ZY are country keys placed outside the block at 42 to 169. A scan over that
            // index range would not include them, but lookups by key are unaffected.
            keyMap.Add( "item_ECountry.ZX", 192 ); txtVal[192] = "(ELM 11 unknown)";
            keyMap.Add( "item_ECountry.ZY", 193 ); txtVal[193] = "(ELM 22 none)";
            keyMap.Add( "txt_Concubinage", 194 ); txtVal[194] = "Concubinage";
            keyMap.Add( "txt_Date", 195 ); txtVal[195] = "Date";
            keyMap.Add( "txt_MaritalState", 196 ); txtVal[196] = "Marital State";
            keyMap.Add( "txt_SingleParent", 197 ); txtVal[197] = "Single Parent";
            keyMap.Add( "txt_AHVLiability", 198 ); txtVal[198] = "AHV Liability";
            keyMap.Add( "txt_Birthdate", 199 ); txtVal[199] = "Birthdate";
            keyMap.Add( "txt_Cadre", 200 ); txtVal[200] = "Cadre";
            keyMap.Add( "txt_ChildRelation", 201 ); txtVal[201] = "Child Relation";
            keyMap.Add( "txt_Contract", 202 ); txtVal[202] = "Contract";
            keyMap.Add( "txt_DateEnd", 203 ); txtVal[203] = "End";
            keyMap.Add( "txt_DateStart", 204 ); txtVal[204] = "Begin";
            keyMap.Add( "txt_Department", 205 ); txtVal[205] = "Department";
            keyMap.Add( "txt_Eduction", 206 ); txtVal[206] = "Education";
            keyMap.Add( "txt_Firstname", 207 ); txtVal[207] = "Firstname";
            keyMap.Add( "txt_Group", 208 ); txtVal[208] = "Group";
            keyMap.Add( "txt_JobTitle", 209 ); txtVal[209] = "Jobtitle";
            keyMap.Add( "txt_Lastname", 210 ); txtVal[210] = "Lastname";
            keyMap.Add( "txt_Location", 211 ); txtVal[211] = "Location";
            keyMap.Add( "txt_RelativeOwner", 212 ); txtVal[212] = "relative to owner";
            keyMap.Add( "txt_SocialSSN", 213 ); txtVal[213] = "SSN N°";
            keyMap.Add( "txt_VacationAmountDays", 214 ); txtVal[214] = "days/year (eff.)";
            keyMap.Add( "txt_VacationUnit", 215 ); txtVal[215] = "Vacation unit";
            keyMap.Add( "txt_WorkAmountHrs", 216 ); txtVal[216] = "hrs/week (100%)";
            keyMap.Add( "txt_WorkLocation", 217 ); txtVal[217] = "Work location";
            keyMap.Add( "txt_WorkUnit", 218 ); txtVal[218] = "Work unit";
            keyMap.Add( "txt_Activity", 219 ); txtVal[219] = "Activity";
            keyMap.Add( "txt_Alerts", 220 ); txtVal[220] = "Alerts";
            keyMap.Add( "txt_Assessments", 221 ); txtVal[221] = "Assessments";
            keyMap.Add( "txt_Assets", 222 ); txtVal[222] = "Assets";
            keyMap.Add( "txt_BtnCancel", 223 ); txtVal[223] = "Cancel";
            keyMap.Add( "txt_BtnChoose", 224 ); txtVal[224] = "Choose";
            keyMap.Add( "txt_BtnCreate", 225 ); txtVal[225] = "Create";
            keyMap.Add( "txt_Catalog", 226 ); txtVal[226] = "Catalog";
            keyMap.Add( "txt_Children", 227 ); txtVal[227] = "Children";
            keyMap.Add( "txt_CitizenCtry", 228 ); txtVal[228] = "Nationality";
            keyMap.Add( "txt_CitizenTown", 229 ); txtVal[229] = "Town Citizenship";
            keyMap.Add( "txt_Company", 230 ); txtVal[230] = "Company";
            keyMap.Add( "txt_Contacts", 231 ); txtVal[231] = "Contacts";
            keyMap.Add( "txt_Credit", 232 ); txtVal[232] = "Credit";
            keyMap.Add( "txt_Deathdate", 233 ); txtVal[233] = "Deathdate";
            keyMap.Add( "txt_Debit", 234 ); txtVal[234] = "Debit";
            keyMap.Add( "txt_Documents", 235 ); txtVal[235] = "Documents";
            keyMap.Add( "txt_Duration", 236 ); txtVal[236] = "Duration";
            keyMap.Add( "txt_Education", 237 ); txtVal[237] = "Education";
            keyMap.Add( "txt_Employees", 238 ); txtVal[238] = "Employees";
            keyMap.Add( "txt_Employer", 239 ); txtVal[239] = "Employer";
            keyMap.Add( "txt_Equipment", 240 ); txtVal[240] = "Equipment";
            keyMap.Add( "txt_Family", 241 ); txtVal[241] = "Family";
            keyMap.Add( "txt_Finance", 242 ); txtVal[242] = "Finance";
            keyMap.Add( "txt_FirstMidname", 243 ); txtVal[243] = "First/Mid-Name";
            keyMap.Add( "txt_Infoline", 244 ); txtVal[244] = "Infoline";
            keyMap.Add( "txt_Information", 245 ); txtVal[245] = "Information";
            keyMap.Add( "txt_Institution", 246 ); txtVal[246] = "Institution";
            keyMap.Add( "txt_Insurance", 247 ); txtVal[247] = "Insurance";
            keyMap.Add( "txt_Language", 248 ); txtVal[248] = "Language";
            keyMap.Add( "txt_Legaltype", 249 ); txtVal[249] = "Legal";
            keyMap.Add( "txt_Employment", 250 ); txtVal[250] = "Employment";
            keyMap.Add( "txt_Marital", 251 ); txtVal[251] = "Marital";
            keyMap.Add( "txt_Notes", 252 ); txtVal[252] = "Notes";
            keyMap.Add( "txt_Order", 253 ); txtVal[253] = "Order";
            keyMap.Add( "txt_Origin", 254 ); txtVal[254] = "Origin";
            keyMap.Add( "txt_Payment", 255 ); txtVal[255] = "Payment";
            keyMap.Add( "txt_Payroll", 256 ); txtVal[256] = "Payroll";
            keyMap.Add( "txt_Personal", 257 ); txtVal[257] = "Personal";
            keyMap.Add( "txt_Project", 258 ); txtVal[258] = "Project";
            keyMap.Add( "txt_Relation", 259 ); txtVal[259] = "Relation";
            keyMap.Add( "txt_Religion", 260 ); txtVal[260] = "Religion";
            keyMap.Add( "txt_Reports", 261 ); txtVal[261] = "Reports";
            keyMap.Add( "txt_Settings", 262 ); txtVal[262] = "Settings";
            keyMap.Add( "txt_Spouse", 263 ); txtVal[263] = "Spouse";
            keyMap.Add( "txt_SpouseFirstname", 264 ); txtVal[264] = "Spouse First-";
            keyMap.Add( "txt_SpouseLastname", 265 ); txtVal[265] = "Spouse Name";
            keyMap.Add( "txt_Statement", 266 ); txtVal[266] = "Statement";
            // After its prefix the key txt_tax is lower-case, unlike its neighbours. Because key
            // lookup is case-sensitive, only the exact string "txt_tax" finds it.
            keyMap.Add( "txt_tax", 267 ); txtVal[267] = "Table";
            keyMap.Add( "txt_Timenote", 268 ); txtVal[268] = "Timenote";
            keyMap.Add( "txt_RowDef", 269 ); txtVal[269] = "Salary Rows";
            keyMap.Add( "txt_MissingSocialSSN", 270 ); txtVal[270] = "N° is not know";
            keyMap.Add( "txt_SalLanguage", 271 ); txtVal[271] = "Salary Lng";
            keyMap.Add( "txt_VacationAmountHrs", 272 ); txtVal[272] = "hrs/year (eff.)";
            keyMap.Add( "txt_WorkAmountLss", 273 ); txtVal[273] = "lesson/week (100%)";
            keyMap.Add( "txt_Confession", 274 ); txtVal[274] = "Confession";
            keyMap.Add( "txt_PrevYear", 275 ); txtVal[275] = "Previous year";
            keyMap.Add( "txt_BVGLiability", 276 ); txtVal[276] = "BVG Liability";
            keyMap.Add( "txt_KVGLiability", 277 ); txtVal[277] = "KVG Liability";
            keyMap.Add( "txt_QSTLiability", 278 ); txtVal[278] = "QST Liability";
            keyMap.Add( "txt_UVGLiability", 279 ); txtVal[279] = "UVG Liability";
            keyMap.Add( "txt_UVZLiability", 280 ); txtVal[280] = "UVZ Liability";
            keyMap.Add( "txt_Occupation", 281 ); txtVal[281] = "Occupation";
            keyMap.Add( "txt_Assignment", 282 ); txtVal[282] = "Assignment";
            keyMap.Add( "txt_FamAllowance", 283 ); txtVal[283] = "Fam Allowances";
            keyMap.Add( "txt_Variables", 284 ); txtVal[284] = "Variables";
            keyMap.Add( "txt_PrsPayment", 285 ); txtVal[285] = "Paying out";
            keyMap.Add( "txt_CostCenter", 286 ); txtVal[286] = "Cost Center";
            keyMap.Add( "txt_Units", 287 ); txtVal[287] = "Units";
            keyMap.Add( "txt_FAKInsurance", 288 ); txtVal[288] = "FAK Insurance";
            // The bracketed letter in "new [N]" is part of the stored text; this class gives it no
            // meaning.
            keyMap.Add( "cmd_FormNew", 289 ); txtVal[289] = "new [N]";
            keyMap.Add( "cmd_ItemDel", 290 ); txtVal[290] = "Item -";
            keyMap.Add( "cmd_ItemNew", 291 ); txtVal[291] = "Item +";
            keyMap.Add( "txt_Accounting", 292 ); txtVal[292] = "Accounting";
            keyMap.Add( "txt_SalaryRates", 293 ); txtVal[293] = "Rates";
            keyMap.Add( "txt_Vehicles", 294 ); txtVal[294] = "Vehicles";
            keyMap.Add( "cmd_Default", 295 ); txtVal[295] = "Default";
            keyMap.Add( "txt_PrjDebit", 296 ); txtVal[296] = "Projects debit";
            keyMap.Add( "txt_PrjCredit", 297 ); txtVal[297] = "Projects credit";
            // Currency labels begin here with the None dash at 298 and continue in separate runs
            // at 367 to 378 and 462 to 489. The currency entries are therefore not one contiguous
            // range.
            keyMap.Add( "item_ECurrency.None", 298 ); txtVal[298] = "-";
            keyMap.Add( "item_ECurrency.CHE", 299 ); txtVal[299] = "WIR EUR";
            keyMap.Add( "item_ECurrency.CHF", 300 ); txtVal[300] = "CHF Switzerland";
            keyMap.Add( "item_ECurrency.CHW", 301 ); txtVal[301] = "WIR CHF";
            keyMap.Add( "item_ECurrency.CNY", 302 ); txtVal[302] = "CNY China";
            keyMap.Add( "item_ECurrency.EUR", 303 ); txtVal[303] = "EUR European Union";
            keyMap.Add( "item_ECurrency.JPY", 304 ); txtVal[304] = "JPY Japan";
            keyMap.Add( "item_ECurrency.USD", 305 ); txtVal[305] = "USD USA";
            keyMap.Add( "txt_Companies", 306 ); txtVal[306] = "Companies";
            keyMap.Add( "txt_Users", 307 ); txtVal[307] = "Users";
            keyMap.Add( "txt_Resources", 308 ); txtVal[308] = "Resources";
            keyMap.Add( "txt_User", 309 ); txtVal[309] = "User";
            keyMap.Add( "err_NonUniqueKey", 310 ); txtVal[310] = "Non unique key";
            keyMap.Add( "err_UidFormat", 311 ); txtVal[311] = "UID Number is incorrect";
            keyMap.Add( "err_ZefixFormat", 312 ); txtVal[312] = "Zefix Number is incorrect";
            keyMap.Add( "err_AhvN13Format", 313 ); txtVal[313] = "AHVN13 Number is incorrect";
            keyMap.Add( "err_BurFormat", 314 ); txtVal[314] = "BUR Number is incorrect";
            keyMap.Add( "err_NonEmpty", 315 ); txtVal[315] = "Value expected";
            keyMap.Add( "txt_PayTerms", 316 ); txtVal[316] = "Payterms";
            keyMap.Add( "txt_PayTerm", 317 ); txtVal[317] = "Payterm";
            keyMap.Add( "txt_Projects", 318 ); txtVal[318] = "Projects";
            keyMap.Add( "txt_PrjFilter", 319 ); txtVal[319] = "Project Filter";
            // The first ¦-separated list entry: one string holds every item, separated by the
            // broken bar character, and many of these lists start with a dash item. GetTxtIdx
            // returns the whole string, and this class never splits it.
            keyMap.Add( "enum_ETaxFormType", 320 ); txtVal[320] = "-¦NP¦LP";
            // This list has 28 items: a dash, 26 two-letter codes and a final word. German does
            // not set slot 321, so with de selected this English-table text is returned.
            keyMap.Add( "enum_EAdm1CH", 321 ); txtVal[321] = "-¦AG¦AI¦AR¦BE¦BL¦BS¦FR¦GE¦GL¦GR¦JU¦LU¦NE¦NW¦OW¦SG¦SH¦SO¦SZ¦TG¦TI¦UR¦VD¦VS¦ZG¦ZH¦Abroad";
            keyMap.Add( "txt_Tables", 322 ); txtVal[322] = "Tables";
            keyMap.Add( "cmd_PreviewFitPage", 323 ); txtVal[323] = "Page";
            keyMap.Add( "cmd_PreviewFitWidth", 324 ); txtVal[324] = "Width";
            keyMap.Add( "cmd_TaxFormBack", 325 ); txtVal[325] = "Previous Form (F7)";
            keyMap.Add( "cmd_TaxGoMissing", 326 ); txtVal[326] = "# Documents";
            keyMap.Add( "cmd_TaxGoComment", 327 ); txtVal[327] = "& Comment";
            keyMap.Add( "txt_TaxView", 328 ); txtVal[328] = "Tax Clients";
            keyMap.Add( "txt_TaxDate", 329 ); txtVal[329] = "Due Dates";
            keyMap.Add( "cmd_PreviewFitDefault", 330 ); txtVal[330] = "100%";
            keyMap.Add( "txt_Duedate", 331 ); txtVal[331] = "Duedate";
            keyMap.Add( "txt_TaxDocRcv", 332 ); txtVal[332] = "Docs received";
            keyMap.Add( "txt_TaxFrmSent", 333 ); txtVal[333] = "Forms sent";
            // The value starts with an @ character and has another @ inside its second item. The
            // German version in LoadSub keeps both markers in the same places and changes only the
            // word.
            keyMap.Add( "enum_ETaxFormYear", 334 ); txtVal[334] = "@-¦Tax @";
            keyMap.Add( "txt_Year", 335 ); txtVal[335] = "Year";
            keyMap.Add( "txt_Canton", 336 ); txtVal[336] = "Canton";
            keyMap.Add( "cmd_TaxUJ2018", 337 ); txtVal[337] = "Tax 2018 SY";
            keyMap.Add( "txt_Declarations", 338 ); txtVal[338] = "Declarations";
            keyMap.Add( "txt_BtnRemove", 339 ); txtVal[339] = "Remove";
            keyMap.Add( "txt_RmveDenial", 340 ); txtVal[340] = "Removal refused";
            keyMap.Add( "txt_RmveConfirm", 341 ); txtVal[341] = "Removal confirm";
            keyMap.Add( "txt_BtnClose", 342 ); txtVal[342] = "Close";
            keyMap.Add( "txt_ObjRemoval", 343 ); txtVal[343] = "Removal:";
            keyMap.Add( "cmd_TaxPrintConfig", 344 ); txtVal[344] = "Printer ...";
            keyMap.Add( "txt_TaxPrintSte", 345 ); txtVal[345] = "Show option Main Form";
            keyMap.Add( "txt_TaxPrintLmt", 346 ); txtVal[346] = "Skip Main Form";
            keyMap.Add( "txt_TaxPrintInt", 347 ); txtVal[347] = "Show option Copies Internal";
            keyMap.Add( "txt_TaxPrintExt", 348 ); txtVal[348] = "Show option Copies External";
            keyMap.Add( "txt_TaxPrintDms", 349 ); txtVal[349] = "Show option Archiving";
            keyMap.Add( "cmd_Confirm", 350 ); txtVal[350] = "Confirm";
            keyMap.Add( "cmd_OK", 351 ); txtVal[351] = "OK";
            keyMap.Add( "txt_UserIdentity", 352 ); txtVal[352] = "User";
            keyMap.Add( "txt_RecentStores", 353 ); txtVal[353] = "Recent Stores";
            keyMap.Add( "txt_Store", 354 ); txtVal[354] = "Store";
            keyMap.Add( "txt_StoreConnect", 355 ); txtVal[355] = "connect";
            keyMap.Add( "txt_StoreClose", 356 ); txtVal[356] = "close";
            keyMap.Add( "txt_Search", 357 ); txtVal[357] = "search";
            keyMap.Add( "txt_PrintAttached", 358 ); txtVal[358] = "Include in output";
            keyMap.Add( "txt_Person", 359 ); txtVal[359] = "Person";
            keyMap.Add( "txt_Messaging", 360 ); txtVal[360] = "Messaging";
            keyMap.Add( "txt_Images", 361 ); txtVal[361] = "Images";
            keyMap.Add( "txt_Upload", 362 ); txtVal[362] = "Upload";
            keyMap.Add( "txt_Append", 363 ); txtVal[363] = "Append";
            keyMap.Add( "cmd_FormArchive", 364 ); txtVal[364] = "Finalize";
            keyMap.Add( "cmd_TaxExportConfig", 365 ); txtVal[365] = "Export ...";
            keyMap.Add( "cmd_TaxMailConfig", 366 ); txtVal[366] = "Mail Settings";
            keyMap.Add( "item_ECurrency.AUD", 367 ); txtVal[367] = "AUD Australia";
            keyMap.Add( "item_ECurrency.CAD", 368 ); txtVal[368] = "CAD Canada";
            keyMap.Add( "item_ECurrency.ZAR", 369 ); txtVal[369] = "ZAR South Africa";
            keyMap.Add( "item_ECurrency.BRL", 370 ); txtVal[370] = "BRL Brasil";
            keyMap.Add( "item_ECurrency.GBP", 371 ); txtVal[371] = "GBP Great Britain";
            keyMap.Add( "item_ECurrency.BTC", 372 ); txtVal[372] = "BTC Bitcoin";
            keyMap.Add( "item_ECurrency.DKK", 373 ); txtVal[373] = "DKK Denmark";
            keyMap.Add( "item_ECurrency.HKD", 374 ); txtVal[374] = "HKD Hong Kong";
            keyMap.Add( "item_ECurrency.NZD", 375 ); txtVal[375] = "NZD New Zealand";
            keyMap.Add( "item_ECurrency.NOK", 376 ); txtVal[376] = "NOK Norway";
            keyMap.Add( "item_ECurrency.SGD", 377 ); txtVal[377] = "SGD Singapur";
            keyMap.Add( "item_ECurrency.SEK", 378 ); txtVal[378] = "SEK Sweden";
            keyMap.Add( "txt_ValueApplied", 379 ); txtVal[379] = "Value applied";
            keyMap.Add( "txt_DocPermanent", 380 ); txtVal[380] = "Permanent";
            keyMap.Add( "txt_FileName", 381 ); txtVal[381] = "Filename";
            keyMap.Add( "txt_KeySearch", 382 ); txtVal[382] = "N° (Key)";
            keyMap.Add( "txt_Place", 383 ); txtVal[383] = "Place";
            keyMap.Add( "txt_Category", 384 ); txtVal[384] = "Category";
            // This slot stores a complete XAML Section for a letter instead of a label. It has a
            // run of empty leading paragraphs, fixed German body text, and merge-field elements
            // whose DocDesignFld attribute names the data to insert, such as Subject, TaxYearCur,
            // Body, PrsSalut, RefName and OrgName. The backslash-escaped quotes are C# escapes;
            // the stored XAML has plain double quotes.
            keyMap.Add( "txt_DocDefaultLetter", 385 ); txtVal[385] = "<Section xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xml:space=\"preserve\" TextAlignment=\"Left\" LineHeight=\"Auto\" xml:lang=\"en-us\" FontFamily=\"Calibri\" FontStyle=\"Normal\" FontWeight=\"Normal\" FontSize=\"16\" Foreground=\"#FF000000\"><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph><Run FontSize=\"10.666666666666666\"></Run><DxMergeDataField FontSize=\"10.666666666666666\" DocDesignFld=\"Subject\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph><Run xml:lang=\"en-ch\" FontWeight=\"Bold\" FontSize=\"18.666666666666668\">Steuererklärung </Run><DxMergeDataField FontWeight=\"Bold\" FontSize=\"18.666666666666668\" DocDesignFld=\"TaxYearCur\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph><Run FontSize=\"10.666666666666666\"></Run><DxMergeDataField FontSize=\"10.666666666666666\" DocDesignFld=\"Body\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph></Paragraph><Paragraph><DxMergeDataField DocDesignFld=\"PrsSalut\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph></Paragraph><Paragraph><Run>Beigelegt erhalten Sie die ausgefüllte Steuererklärung </Run><DxMergeDataField DocDesignFld=\"TaxYearCur\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField><Run xml:lang=\"en-ch\"> </Run><Run>samt Beilagen. Diese sind von Ihnen unterzeichnet an das Steueramt weiterzuleiten.</Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><Run>Ferner legen wir Ihnen die mutmassliche Steuer</Run><Run xml:lang=\"en-ch\">be</Run><Run>rechnungen</Run><Run xml:lang=\"en-ch\"> bei. Die definitive Berechnung für das Jahr </Run><Run> </Run><DxMergeDataField DocDesignFld=\"TaxYearCur\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField><Run> </Run><Run xml:lang=\"en-ch\">sowie die Berechnung für den provisorischen Bezug für </Run><Run>das Jahr </Run><DxMergeDataField DocDesignFld=\"TaxYearNxt\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField><Run xml:lang=\"en-ch\">. Bitte vergleichen Sie diese mit </Run><Run>de</Run><Run xml:lang=\"en-ch\">n</Run><Run>jenigen des Steueramtes</Run><Run xml:lang=\"en-ch\">. </Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Besten Dank für Ihr Vertrauen. Bei Fragen oder Unstimmigkeiten stehen wir gerne zur Verfügung.</Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\">F</Run><Run>reundliche Grüsse</Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><DxMergeDataField DocDesignFld=\"RefName\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph><DxMergeDataField DocDesignFld=\"OrgName\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph></Section>";
            // The invoice template uses the merge fields InvNumber, TaxYearCur, InvValNet,
            // InvValVat and InvValBrt. Its three amount lines are indented paragraphs with tab
            // elements, and the VAT label and rate are fixed text rather than a field.
            keyMap.Add( "txt_DocDefaultInvoice", 386 ); txtVal[386] = "<Section xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xml:space=\"preserve\" TextAlignment=\"Left\" LineHeight=\"Auto\" xml:lang=\"en-us\" FontFamily=\"Calibri\" FontStyle=\"Normal\" FontWeight=\"Normal\" FontSize=\"16\" Foreground=\"#FF000000\"><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph><Run FontSize=\"10.666666666666666\"></Run><DxMergeDataField FontSize=\"10.666666666666666\" DocDesignFld=\"Subject\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph><Run xml:lang=\"en-ch\" FontWeight=\"Bold\" FontSize=\"18.666666666666668\">Rechnung Nr. </Run><DxMergeDataField FontWeight=\"Bold\" FontSize=\"18.666666666666668\" DocDesignFld=\"InvNumber\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph><Run FontSize=\"10.666666666666666\"></Run><DxMergeDataField FontSize=\"10.666666666666666\" DocDesignFld=\"Body\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Unser Honorar für die Ausfertigung der Steuererklärung </Run><DxMergeDataField DocDesignFld=\"TaxYearCur\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField><Run xml:lang=\"en-ch\"> samt Beilagen beträgt:</Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph TextIndent=\"20\" Margin=\"20,0,0,0\"><Run xml:lang=\"en-ch\">Honorar<Tab><Tab>CHF</Run><DxMergeDataField DocDesignFld=\"InvValNet\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph TextIndent=\"20\" Margin=\"20,0,0,0\"><Run xml:lang=\"en-ch\" TextDecorations=\"Underline\">MwSt 7.7%<Tab><Tab>CHF</Run><DxMergeDataField TextDecorations=\"Underline\" DocDesignFld=\"InvValVat\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph TextIndent=\"20\" Margin=\"20,0,0,0\"><Run xml:lang=\"en-ch\">Totalbetrag<Tab><Tab>CHF</Run><DxMergeDataField DocDesignFld=\"InvValBrt\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph TextIndent=\"20\" Margin=\"20,0,0,0\"><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Mit bestem Dank und</Run><LineBreak /><Run xml:lang=\"en-ch\">freundlicher Empfehlung</Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Beilage:</Run><LineBreak /><Run xml:lang=\"en-ch\">Einzahlungsschein</Run></Paragraph></Section>";
            // The reminder template refers to InvDate, TaxYearCur, InvNumber and InvValDue. Unlike
            // 385, 386 and 388, its Subject and Body fields are not preceded by a sized run.
            keyMap.Add( "txt_DocDefaultReminder", 387 ); txtVal[387] = "<Section xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xml:space=\"preserve\" TextAlignment=\"Left\" LineHeight=\"Auto\" xml:lang=\"en-us\" FontFamily=\"Calibri\" FontStyle=\"Normal\" FontWeight=\"Normal\" FontSize=\"16\" Foreground=\"#FF000000\"><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph><DxMergeDataField DocDesignFld=\"Subject\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Mahnung</Run></Paragraph><Paragraph><DxMergeDataField DocDesignFld=\"Body\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph></Paragraph><Paragraph><DxMergeDataField DocDesignFld=\"PrsSalut\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Am </Run><DxMergeDataField DocDesignFld=\"InvDate\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField><Run xml:lang=\"en-ch\"> haben wir Ihnen die Steuererklärung </Run><DxMergeDataField DocDesignFld=\"TaxYearCur\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField><Run xml:lang=\"en-ch\"> bzw. die Rechnung Nr. </Run><DxMergeDataField DocDesignFld=\"InvNumber\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField><Run xml:lang=\"en-ch\"> für das Erledigen der Steuererklärung zugestellt.</Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Leider haben wir bis heute den Betrag von CHF </Run><DxMergeDataField DocDesignFld=\"InvValDue\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField><Run xml:lang=\"en-ch\"> nicht erhalten.</Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Gerne möchten wir Sie bitten, den offenen Betrag in den nächsten Tagen zu begleichen.</Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Freundliche Grüsse</Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Beilage:</Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\">Einzahlungsschein</Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph><Paragraph><Run xml:lang=\"en-ch\"></Run></Paragraph></Section>";
            // The template for unsent documents leaves three empty paragraphs after its request
            // sentence, where the text stops to list what is needed. Like the letter at 385, it
            // ends with the RefName and OrgName fields.
            keyMap.Add( "txt_DocDefaultMissing", 388 ); txtVal[388] = "<Section xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xml:space=\"preserve\" TextAlignment=\"Left\" LineHeight=\"Auto\" xml:lang=\"en-us\" FontFamily=\"Calibri\" FontStyle=\"Normal\" FontWeight=\"Normal\" FontSize=\"16\" Foreground=\"#FF000000\"><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph></Paragraph><Paragraph><Run FontSize=\"10.666666666666666\"></Run><DxMergeDataField FontSize=\"10.666666666666666\" DocDesignFld=\"Subject\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph><Run FontWeight=\"Bold\" FontSize=\"18.666666666666668\">Fehlende Unterlagen</Run></Paragraph><Paragraph><Run FontSize=\"10.666666666666666\"></Run><DxMergeDataField FontSize=\"10.666666666666666\" DocDesignFld=\"Body\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph></Paragraph><Paragraph><DxMergeDataField DocDesignFld=\"PrsSalut\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph></Paragraph><Paragraph><Run>Um die Steuererklärung </Run><DxMergeDataField DocDesignFld=\"TaxYearCur\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField><Run> fertigstellen zu können, benötigen wir von Ihnen noch folgende Unterlagen bzw. Auskünfte:</Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><Run>Gerne möchten wir Sie bitten, uns die erforderlichen Informationen in den nächsten Tagen zukommen zu lassen. Für allfällige Rückfragen stehen wir Ihnen gerne zur Verfügung.</Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><Run>Freundliche Grüsse</Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><Run></Run></Paragraph><Paragraph><DxMergeDataField DocDesignFld=\"RefName\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph><Paragraph><DxMergeDataField DocDesignFld=\"OrgName\" xmlns:IxmeFen.XamlControls=\"clr-namespace:IxmeFen.XamlControls;assembly=IxvaLin.wpf.edt\"> </DxMergeDataField></Paragraph></Section>";
            keyMap.Add( "cmd_CopyContent", 389 ); txtVal[389] = "Copy from Page1";
            keyMap.Add( "txt_Communication", 390 ); txtVal[390] = "Communication";
            keyMap.Add( "txt_Phone", 391 ); txtVal[391] = "Phone";
            keyMap.Add( "txt_Locations", 392 ); txtVal[392] = "Locations";
            keyMap.Add( "txt_Street", 393 ); txtVal[393] = "Street";
            keyMap.Add( "txt_Postbox", 394 ); txtVal[394] = "Postbox";
            keyMap.Add( "txt_EMail", 395 ); txtVal[395] = "eMail";
            keyMap.Add( "cmd_SendMail", 396 ); txtVal[396] = "send Mail";
            keyMap.Add( "cmd_SendPwd", 397 ); txtVal[397] = "send Password";
            keyMap.Add( "txt_BtnSave", 398 ); txtVal[398] = "Save";
            keyMap.Add( "txt_DefaultDuplexA3", 399 ); txtVal[399] = "(* Duplex ShortEdge)";
            keyMap.Add( "txt_DefaultDuplexA4", 400 ); txtVal[400] = "(* Duplex LongEdge)";
            keyMap.Add( "txt_Details", 401 ); txtVal[401] = "Details";
            keyMap.Add( "txt_AskSaveChanges", 402 ); txtVal[402] = "Save changes?";
            keyMap.Add( "txt_AskRemoveItem", 403 ); txtVal[403] = "Remove entry?";
            keyMap.Add( "txt_Confirmation", 404 ); txtVal[404] = "Confirmation";
            keyMap.Add( "txt_BtnYes", 405 ); txtVal[405] = "yes";
            keyMap.Add( "txt_BtnNo", 406 ); txtVal[406] = "no";
            keyMap.Add( "txt_Error", 407 ); txtVal[407] = "Error";
            keyMap.Add( "err_NoSmtpClient", 408 ); txtVal[408] = "SMTP/MS365 client is missing";
            keyMap.Add( "err_VerMismatch", 409 ); txtVal[409] = "Data versions do not match. Client and Server must have same versions.";
            // In source, the escaped backslash followed by n stores the two characters backslash
            // and n, not a line break. The German text at 410 stores the same pair, and GetTxtIdx
            // returns both unchanged.
            keyMap.Add( "txt_RemoveRtfField", 410 ); txtVal[410] = "cannot remove/replace merge fields\\nto remove press (F8)";
            keyMap.Add( "txt_RestartInfo", 411 ); txtVal[411] = "Needs restart of the client application to have effect.";
            keyMap.Add( "txt_TaskRemove", 412 ); txtVal[412] = "Removal of";
            keyMap.Add( "txt_RowClear", 413 ); txtVal[413] = "Row clear?";
            keyMap.Add( "txt_TaskOpen", 414 ); txtVal[414] = "Opening of";
            keyMap.Add( "err_FileExceeds", 415 ); txtVal[415] = "Filesize exceeds";
            keyMap.Add( "err_NoData", 416 ); txtVal[416] = "No data";
            keyMap.Add( "err_TaxConvertFail", 417 ); txtVal[417] = "Error while converting previous year. If this message continues, please restart the AppServer-Service.";
            keyMap.Add( "err_TaxLimitYear", 418 ); txtVal[418] = "no year after the following is valid";
            keyMap.Add( "err_TaxFormAccess", 419 ); txtVal[419] = "Form not accessible (Canton)";
            keyMap.Add( "err_SrvTimeout", 420 ); txtVal[420] = "Timeout: Server is not reachable. Contact your System-Administrator to ensure, the service <DordeDor AppServer> is running on the server side.";
            keyMap.Add( "txt_Count", 421 ); txtVal[421] = "Count";
            keyMap.Add( "txt_StoreFolder", 422 ); txtVal[422] = "Data-Path (Fixdrive)";
            keyMap.Add( "txt_BackupFolder", 423 ); txtVal[423] = "Backup-Path (UNC)";
            keyMap.Add( "txt_FolderGuid", 424 ); txtVal[424] = "Access-Key";
            keyMap.Add( "txt_IsActive", 425 ); txtVal[425] = "Active";
            keyMap.Add( "txt_Surpress", 426 ); txtVal[426] = "No Output";
            keyMap.Add( "txt_Image", 427 ); txtVal[427] = "Image";
            keyMap.Add( "txt_Thickness", 428 ); txtVal[428] = "Thickness";
            keyMap.Add( "txt_StrokeClr", 429 ); txtVal[429] = "Stroke";
            keyMap.Add( "txt_FillClr", 430 ); txtVal[430] = "Fill";
            keyMap.Add( "txt_PosXY", 431 ); txtVal[431] = "Position X/Y";
            keyMap.Add( "txt_SizeWH", 432 ); txtVal[432] = "Size W/H";
            keyMap.Add( "txt_Default", 433 ); txtVal[433] = "Default";
            keyMap.Add( "txt_AskClearTable", 434 ); txtVal[434] = "Remove all items?";
            keyMap.Add( "txt_NamePrefix", 435 ); txtVal[435] = "Form/Title";
            keyMap.Add( "txt_TaxAddEntry", 436 ); txtVal[436] = "Create new client / tax declaration";
            keyMap.Add( "txt_TaxDelEntry", 437 ); txtVal[437] = "Remove tax declaration";
            keyMap.Add( "txt_TaxFrmOpen", 438 ); txtVal[438] = "Open tax declaration";
            keyMap.Add( "txt_AdrAddEntry", 439 ); txtVal[439] = "Create new Contact";
            keyMap.Add( "txt_AdrDelEntry", 440 ); txtVal[440] = "Remove Contact";
            keyMap.Add( "txt_NoUpdateModal", 441 ); txtVal[441] = "Skip Update-Warning";
            keyMap.Add( "txt_RptOutput", 442 ); txtVal[442] = "Output";
            keyMap.Add( "txt_TaxDates", 443 ); txtVal[443] = "Due Dates";
            keyMap.Add( "err_WSConnect", 444 ); txtVal[444] = "Unable to connect";
            keyMap.Add( "err_WSLogin", 445 ); txtVal[445] = "Login denied";
            keyMap.Add( "btn_Apply", 446 ); txtVal[446] = "Apply";
            keyMap.Add( "txt_AskTaxConvert", 447 ); txtVal[447] = "Open new tax period and copy data from previous period?";
            keyMap.Add( "txt_BtnExtend", 448 ); txtVal[448] = "Extend";
            keyMap.Add( "txt_BtnExport", 449 ); txtVal[449] = "Export";
            keyMap.Add( "txt_BtnLogView", 450 ); txtVal[450] = "View Log";
            keyMap.Add( "err_LocTimeout", 451 ); txtVal[451] = "Timeout: Server is not reachable. Ensure, the service <DordeDor AppServer> is running there.";
            keyMap.Add( "cmd_FormCurrent", 452 ); txtVal[452] = "= current";
            // The {0} placeholder sits inside the parentheses; the German text in LoadSub keeps it
            // in the same place.
            keyMap.Add( "err_IsAppStopped", 453 ); txtVal[453] = "Application will be closed in 1 minute without further notice ({0}). In 3-5 minutes it will be available again.";
            keyMap.Add( "err_IsAppLocked", 454 ); txtVal[454] = "Application cannot (yet) be started (backup, update or maintenance in progress). Please try again later.";
            // Country labels also appear at 455, 502, 503 and 508, outside the 42 to 169 block, so
            // the country entries are spread over several places in the table.
            keyMap.Add( "item_ECountry.CY", 455 ); txtVal[455] = "Cyprus (CY)";
            keyMap.Add( "txt_TaxSkipRGx", 456 ); txtVal[456] = "Skip Tax Calculations (Nat/Leg)";
            keyMap.Add( "txt_TaxSkipCPY", 457 ); txtVal[457] = "Skip Tax History (Nat)";
            keyMap.Add( "txt_TaxSkipIKA", 458 ); txtVal[458] = "Skip Tax Elimination (Nat)";
            keyMap.Add( "txt_TaxSkipINF", 459 ); txtVal[459] = "Skip Tax InfoSheet (Nat/Leg) ";
            keyMap.Add( "txt_TaxPrintMrk", 460 ); txtVal[460] = "Options Print Original";
            keyMap.Add( "txt_TaxPrintOpt", 461 ); txtVal[461] = "Choices";
            keyMap.Add( "item_ECurrency.ALL", 462 ); txtVal[462] = "ALL Albania";
            keyMap.Add( "item_ECurrency.BGN", 463 ); txtVal[463] = "BGN Bulgaria";
            keyMap.Add( "item_ECurrency.CZK", 464 ); txtVal[464] = "CZK Czech Republic";
            keyMap.Add( "item_ECurrency.HRK", 465 ); txtVal[465] = "HRK Croatia";
            keyMap.Add( "item_ECurrency.HUF", 466 ); txtVal[466] = "HUF Hungary";
            keyMap.Add( "item_ECurrency.ISK", 467 ); txtVal[467] = "ISK Iceland";
            keyMap.Add( "item_ECurrency.LKR", 468 ); txtVal[468] = "LKR Sri Lanka";
            keyMap.Add( "item_ECurrency.PHP", 469 ); txtVal[469] = "PHP Philippines";
            keyMap.Add( "item_ECurrency.PLN", 470 ); txtVal[470] = "PLN Poland";
            keyMap.Add( "item_ECurrency.RON", 471 ); txtVal[471] = "RON Romania";
            keyMap.Add( "item_ECurrency.RSD", 472 ); txtVal[472] = "RSD Serbia";
            keyMap.Add( "item_ECurrency.RUB", 473 ); txtVal[473] = "RUB Russia";
            keyMap.Add( "item_ECurrency.THB", 474 ); txtVal[474] = "THB Thailand";
            keyMap.Add( "item_ECurrency.TRY", 475 ); txtVal[475] = "TRY Turkey";
            keyMap.Add( "item_ECurrency.TWD", 476 ); txtVal[476] = "TWD Taiwan";
            keyMap.Add( "item_ECurrency.VND", 477 ); txtVal[477] = "VND Vietnam";
            keyMap.Add( "item_ECurrency.ADA", 478 ); txtVal[478] = "ADA Cardano";
            keyMap.Add( "item_ECurrency.BCH", 479 ); txtVal[479] = "BCH Bitcoin Cash";
            keyMap.Add( "item_ECurrency.ETH", 480 ); txtVal[480] = "ETH Ethereum";
            keyMap.Add( "item_ECurrency.IOT", 481 ); txtVal[481] = "IOT IOTA";
            keyMap.Add( "item_ECurrency.LTC", 482 ); txtVal[482] = "LTC Litecoin";
            keyMap.Add( "item_ECurrency.TRX", 483 ); txtVal[483] = "TRX TRON Coin 1";
            keyMap.Add( "item_ECurrency.XEM", 484 ); txtVal[484] = "XEM NEM";
            keyMap.Add( "item_ECurrency.XLM", 485 ); txtVal[485] = "XLM Stellar Lumens";
            keyMap.Add( "item_ECurrency.XRP", 486 ); txtVal[486] = "XRP Ripple";
            keyMap.Add( "item_ECurrency.KRW", 487 ); txtVal[487] = "KRW Korea";
            keyMap.Add( "item_ECurrency.INR", 488 ); txtVal[488] = "INR India";
            keyMap.Add( "item_ECurrency.ILS", 489 ); txtVal[489] = "ILS Israel";
            // Contains {svcName}, a named token in braces rather than a numbered placeholder.
            // GetTxtIdx returns it untouched, and the German text at 490 keeps the same token.
            keyMap.Add( "txt_RestartSysSvc", 490 ); txtVal[490] = "PortSysApi has changed. The Windows Service {svcName} will be restarted.";
            keyMap.Add( "txt_MirrorFolder", 491 ); txtVal[491] = "Mirror-Path (Fixdrive)";
            keyMap.Add( "txt_BackupUser", 492 ); txtVal[492] = "Backup NetUse (UNC)";
            keyMap.Add( "txt_Password", 493 ); txtVal[493] = "Password";
            keyMap.Add( "txt_MinLenChars", 494 ); txtVal[494] = "min. {0} Chars";
            keyMap.Add( "txt_AskClearFilterTable", 495 ); txtVal[495] = "Remove all filtered items?";
            keyMap.Add( "cmd_Copy", 496 ); txtVal[496] = "Copy (Ctrl + C)";
            keyMap.Add( "cmd_Cut", 497 ); txtVal[497] = "Cut (Ctrl + X)";
            keyMap.Add( "cmd_Paste", 498 ); txtVal[498] = "Paste (Ctrl + V)";
            keyMap.Add( "cmd_Empty", 499 ); txtVal[499] = "Clear (Del)";
            keyMap.Add( "txt_WizPrev", 500 ); txtVal[500] = "< Prev";
            keyMap.Add( "txt_WizNext", 501 ); txtVal[501] = "Next >";
            keyMap.Add( "item_ECountry.MZ", 502 ); txtVal[502] = "Mozambique (MZ)";
            keyMap.Add( "item_ECountry.XK", 503 ); txtVal[503] = "Kosovo (XK)";
            // Two item_EDocXmlSchema labels share this area with country and file entries. Their
            // text is German even in the English table.
            keyMap.Add( "item_EDocXmlSchema.SalState", 504 ); txtVal[504] = "CH-Lohnausweis";
            keyMap.Add( "item_EDocXmlSchema.TaxValor", 505 ); txtVal[505] = "eSteuerauszug";
            keyMap.Add( "txt_FileOpen", 506 ); txtVal[506] = "Open File";
            keyMap.Add( "txt_FilesOpen", 507 ); txtVal[507] = "Open File(s)";
            keyMap.Add( "item_ECountry.SC", 508 ); txtVal[508] = "Seychelles (SC)";
            keyMap.Add( "txt_TaxTipPrintAnyway", 509 ); txtVal[509] = "Some detail pages are only listed for output if the have multiple lines. This flag forces the detail page to be listed.";
            keyMap.Add( "txt_TaxTipPrintIgnore", 510 ); txtVal[510] = "This flag will remove the detail page from the output, even there is relevant data present.";
            keyMap.Add( "txt_TaxTitPrintAnyway", 511 ); txtVal[511] = "Include form in output";
            keyMap.Add( "txt_TaxTitPrintIgnore", 512 ); txtVal[512] = "Ignore form in output";
            // The item_ETaxZHAnnex labels start here with None. Their text is German even in the
            // English table, and LoadSub sets none of them, so every language returns them as
            // written here.
            keyMap.Add( "item_ETaxZHAnnex.None", 513 ); txtVal[513] = "(nicht zugewiesen)";
            keyMap.Add( "txt_BackupCmdLine", 514 ); txtVal[514] = "Robocopy Params";
            keyMap.Add( "cmd_TaxSendCheck", 515 ); txtVal[515] = "Check tax forms";
            keyMap.Add( "cmd_TaxSendData", 516 ); txtVal[516] = "Send tax forms";
            // Each of these labels begins with a bracketed number followed by the rest of the
            // label. The number is part of the returned text, not a separate value that this class
            // exposes.
            keyMap.Add( "item_ETaxZHAnnex.edv0000x", 517 ); txtVal[517] = "[keine Zuordnung]";
            keyMap.Add( "item_ETaxZHAnnex.edv0100_", 518 ); txtVal[518] = "[100]  P1: HE - Lohnausweis";
            keyMap.Add( "item_ETaxZHAnnex.edv0101_", 519 ); txtVal[519] = "[101]  P2: HE - Lohnausweis";
            keyMap.Add( "item_ETaxZHAnnex.edv0102_", 520 ); txtVal[520] = "[102]  P1: NE - Lohnausweis";
            keyMap.Add( "item_ETaxZHAnnex.edv0103_", 521 ); txtVal[521] = "[103]  P2: NE - Lohnausweis";
            keyMap.Add( "item_ETaxZHAnnex.edv0120_", 522 ); txtVal[522] = "[120]  P1: HE - HbA Buchhaltung: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0120a", 523 ); txtVal[523] = "[120]  P1: HE - HbA Buchhaltung: Geschäftsabschluss";
            keyMap.Add( "item_ETaxZHAnnex.edv0120b", 524 ); txtVal[524] = "[120]  P1: HE - HbA Buchhaltung: Auszüge Privat- und Eigenkapitalkonten";
            keyMap.Add( "item_ETaxZHAnnex.edv0120c", 525 ); txtVal[525] = "[120]  P1: HE - HbA vereinfacht: Aktiven/Passiven";
            keyMap.Add( "item_ETaxZHAnnex.edv0120d", 526 ); txtVal[526] = "[120]  P1: HE - HbA vereinfacht: Einnahmen/Ausgaben";
            keyMap.Add( "item_ETaxZHAnnex.edv0120e", 527 ); txtVal[527] = "[120]  P1: HE - HbA vereinfacht: Privatentnahmen/-einlagen";
            keyMap.Add( "item_ETaxZHAnnex.edv0120f", 528 ); txtVal[528] = "[120]  P1: HE - HbA vereinfacht: übrige Geschäftsunkosten";
            keyMap.Add( "item_ETaxZHAnnex.edv0120g", 529 ); txtVal[529] = "[120]  P1: HE - HbB Landwirtschaft: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0120h", 530 ); txtVal[530] = "[120]  P1: HE - HbG Landwirtschaft: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0121_", 531 ); txtVal[531] = "[121]  P2: HE - HbA Buchhaltung: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0121a", 532 ); txtVal[532] = "[121]  P2: HE - HbA Buchhaltung: Geschäftsabschluss";
            keyMap.Add( "item_ETaxZHAnnex.edv0121b", 533 ); txtVal[533] = "[121]  P2: HE - HbA Buchhaltung: Auszüge Privat- und Eigenkapitalkonten";
            keyMap.Add( "item_ETaxZHAnnex.edv0121c", 534 ); txtVal[534] = "[121]  P2: HE - HbA vereinfacht: Aktiven/Passiven";
            keyMap.Add( "item_ETaxZHAnnex.edv0121d", 535 ); txtVal[535] = "[121]  P2: HE - HbA vereinfacht: Einnahmen/Ausgaben";
            keyMap.Add( "item_ETaxZHAnnex.edv0121e", 536 ); txtVal[536] = "[121]  P2: HE - HbA vereinfacht: Privatentnahmen/-einlagen";
            keyMap.Add( "item_ETaxZHAnnex.edv0121f", 537 ); txtVal[537] = "[121]  P2: HE - HbA vereinfacht: übrige Geschäftsunkosten";
            keyMap.Add( "item_ETaxZHAnnex.edv0121g", 538 ); txtVal[538] = "[121]  P2: HE - HbB Landwirtschaft: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0121h", 539 ); txtVal[539] = "[121]  P2: HE - HbG Landwirtschaft: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0122_", 540 ); txtVal[540] = "[122]  P1: NE - HbA Buchhaltung: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0122a", 541 ); txtVal[541] = "[122]  P1: NE - HbA Buchhaltung: Geschäftsabschluss";
            keyMap.Add( "item_ETaxZHAnnex.edv0122b", 542 ); txtVal[542] = "[122]  P1: NE - HbA Buchhaltung: Auszüge Privat- und Eigenkapitalkonten";
            keyMap.Add( "item_ETaxZHAnnex.edv0122c", 543 ); txtVal[543] = "[122]  P1: NE - HbA vereinfacht: Aktiven/Passiven";
            keyMap.Add( "item_ETaxZHAnnex.edv0122d", 544 ); txtVal[544] = "[122]  P1: NE - HbA vereinfacht: Einnahmen/Ausgaben";
            keyMap.Add( "item_ETaxZHAnnex.edv0122e", 545 ); txtVal[545] = "[122]  P1: NE - HbA vereinfacht: Privatentnahmen/-einlagen";
            keyMap.Add( "item_ETaxZHAnnex.edv0122f", 546 ); txtVal[546] = "[122]  P1: NE - HbA vereinfacht: übrige Geschäftsunkosten";
            keyMap.Add( "item_ETaxZHAnnex.edv0122g", 547 ); txtVal[547] = "[122]  P1: NE - HbB Landwirtschaft: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0122h", 548 ); txtVal[548] = "[122]  P1: NE - HbG Landwirtschaft: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0123_", 549 ); txtVal[549] = "[123]  P2: NE - HbA Buchhaltung: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0123a", 550 ); txtVal[550] = "[123]  P2: NE - HbA Buchhaltung: Geschäftsabschluss";
            keyMap.Add( "item_ETaxZHAnnex.edv0123b", 551 ); txtVal[551] = "[123]  P2: NE - HbA Buchhaltung: Auszüge Privat- und Eigenkapitalkonten";
            keyMap.Add( "item_ETaxZHAnnex.edv0123c", 552 ); txtVal[552] = "[123]  P2: NE - HbA vereinfacht: Aktiven/Passiven";
            keyMap.Add( "item_ETaxZHAnnex.edv0123d", 553 ); txtVal[553] = "[123]  P2: NE - HbA vereinfacht: Einnahmen/Ausgaben";
            keyMap.Add( "item_ETaxZHAnnex.edv0123e", 554 ); txtVal[554] = "[123]  P2: NE - HbA vereinfacht: Privatentnahmen/-einlagen";
            keyMap.Add( "item_ETaxZHAnnex.edv0123f", 555 ); txtVal[555] = "[123]  P2: NE - HbA vereinfacht: übrige Geschäftsunkosten";
            keyMap.Add( "item_ETaxZHAnnex.edv0123g", 556 ); txtVal[556] = "[123]  P2: NE - HbB Landwirtschaft: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0123h", 557 ); txtVal[557] = "[123]  P2: NE - HbG Landwirtschaft: allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0130_", 558 ); txtVal[558] = "[130]  P1: AHV-/IV-Renten (100%)";
            keyMap.Add( "item_ETaxZHAnnex.edv0131_", 559 ); txtVal[559] = "[131]  P2: AHV-/IV-Renten (100%)";
            keyMap.Add( "item_ETaxZHAnnex.edv0134_", 560 ); txtVal[560] = "[134]  P1: Renten/Pensionen";
            keyMap.Add( "item_ETaxZHAnnex.edv0134a", 561 ); txtVal[561] = "[134]  P1: Rente BVG/Pensionskasse";
            keyMap.Add( "item_ETaxZHAnnex.edv0134b", 562 ); txtVal[562] = "[134]  P1: Rente Arbeitgeber";
            keyMap.Add( "item_ETaxZHAnnex.edv0134c", 563 ); txtVal[563] = "[134]  P1: Rente Unfallversicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0134d", 564 ); txtVal[564] = "[134]  P1: Rente Säule 3a";
            keyMap.Add( "item_ETaxZHAnnex.edv0134e", 565 ); txtVal[565] = "[134]  P1: Rente Militärversicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0134f", 566 ); txtVal[566] = "[134]  P1: Leibrente";
            keyMap.Add( "item_ETaxZHAnnex.edv0134g", 567 ); txtVal[567] = "[134]  P1: Einkünfte aus Verpfründung";
            keyMap.Add( "item_ETaxZHAnnex.edv0136_", 568 ); txtVal[568] = "[136]  P2: Renten/Pensionen";
            keyMap.Add( "item_ETaxZHAnnex.edv0136a", 569 ); txtVal[569] = "[134]  P2: Rente BVG/Pensionskasse";
            keyMap.Add( "item_ETaxZHAnnex.edv0136b", 570 ); txtVal[570] = "[134]  P2: Rente Arbeitgeber";
            keyMap.Add( "item_ETaxZHAnnex.edv0136c", 571 ); txtVal[571] = "[134]  P2: Rente Unfallversicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0136d", 572 ); txtVal[572] = "[134]  P2: Rente Säule 3a";
            keyMap.Add( "item_ETaxZHAnnex.edv0136e", 573 ); txtVal[573] = "[134]  P2: Rente Militärversicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0136f", 574 ); txtVal[574] = "[134]  P2: Leibrente";
            keyMap.Add( "item_ETaxZHAnnex.edv0136g", 575 ); txtVal[575] = "[134]  P2: Einkünfte aus Verpfründung";
            keyMap.Add( "item_ETaxZHAnnex.edv0140_", 576 ); txtVal[576] = "[140]  P1: Erwerbsausfallentschädigungen (ALV)";
            keyMap.Add( "item_ETaxZHAnnex.edv0141_", 577 ); txtVal[577] = "[141]  P2: Erwerbsausfallentschädigungen (ALV)";
            keyMap.Add( "item_ETaxZHAnnex.edv0142a", 578 ); txtVal[578] = "[142]  P1: Kinder- und Familienzulagen";
            keyMap.Add( "item_ETaxZHAnnex.edv0142b", 579 ); txtVal[579] = "[142]  P1: Mutterschaftsentschädigungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0142c", 580 ); txtVal[580] = "[142]  P1: Taggelder Krankenversicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0142d", 581 ); txtVal[581] = "[142]  P1: Taggelder Unfallversicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0142e", 582 ); txtVal[582] = "[142]  P1: Taggelder Militärversicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0143a", 583 ); txtVal[583] = "[143]  P2: Kinder- und Familienzulagen";
            keyMap.Add( "item_ETaxZHAnnex.edv0143b", 584 ); txtVal[584] = "[143]  P2: Mutterschaftsentschädigungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0143c", 585 ); txtVal[585] = "[143]  P2: Taggelder Krankenversicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0143d", 586 ); txtVal[586] = "[143]  P2: Taggelder Unfallversicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0143e", 587 ); txtVal[587] = "[143]  P2: Taggelder Militärversicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0160a", 588 ); txtVal[588] = "[160]  P1: Unterhalt vom geschiedenen/getrennten Ehegatten/Partner";
            keyMap.Add( "item_ETaxZHAnnex.edv0160b", 589 ); txtVal[589] = "[160]  P2: Unterhalt vom geschiedenen/getrennten Ehegatten/Partner";
            keyMap.Add( "item_ETaxZHAnnex.edv0161a", 590 ); txtVal[590] = "[161]  P1: Unterhalt für minderjährige Kinder (bis Monat Volljährigkeit)";
            keyMap.Add( "item_ETaxZHAnnex.edv0161b", 591 ); txtVal[591] = "[161]  P2: Unterhalt für minderjährige Kinder (bis Monat Volljährigkeit)";
            keyMap.Add( "item_ETaxZHAnnex.edv0162_", 592 ); txtVal[592] = "[162]  Ertrag aus unverteilten Erbschaften, Geschäfts-, Korporationsanteilen";
            keyMap.Add( "item_ETaxZHAnnex.edv0163_", 593 ); txtVal[593] = "[163]  Weitere Einkünfte";
            keyMap.Add( "item_ETaxZHAnnex.edv0164_", 594 ); txtVal[594] = "[164]  Kapitalabfindungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0180_", 595 ); txtVal[595] = "[180]  Lsch Ste: Ertrag aus EFH/Stockwerkeigentum";
            keyMap.Add( "item_ETaxZHAnnex.edv0185_", 596 ); txtVal[596] = "[185]  Lsch Ste: Unterhalt und Abgaben";
            keyMap.Add( "item_ETaxZHAnnex.edv0201_", 597 ); txtVal[597] = "[201]  P1: Berufsauslagen - Abo öffentlicher Verkehr";
            keyMap.Add( "item_ETaxZHAnnex.edv0202_", 598 ); txtVal[598] = "[202]  P1: Berufsauslagen - Fahrrad, Kleinmotorrad";
            keyMap.Add( "item_ETaxZHAnnex.edv0204a", 599 ); txtVal[599] = "[204]  P1: Berufsauslagen - Auto, Motorrad Aufstellung";
            keyMap.Add( "item_ETaxZHAnnex.edv0204b", 600 ); txtVal[600] = "[204]  P1: Berufsauslagen - Auto, Motorrad Begründung";
            keyMap.Add( "item_ETaxZHAnnex.edv0206_", 601 ); txtVal[601] = "[206]  P1: Berufsauslagen - Mehrkosten Verpflegung vergünstigt";
            keyMap.Add( "item_ETaxZHAnnex.edv0208_", 602 ); txtVal[602] = "[208]  P1: Berufsauslagen - Mehrkosten Verpflegung vollumfänglich";
            keyMap.Add( "item_ETaxZHAnnex.edv0210_", 603 ); txtVal[603] = "[210]  P1: Berufsauslagen - Mehrkosten Verpflegung Schicht-/Nachtarbeit";
            keyMap.Add( "item_ETaxZHAnnex.edv0213_", 604 ); txtVal[604] = "[213]  P1: Berufsauslagen - Effektive Kosten für Berufsausübung";
            keyMap.Add( "item_ETaxZHAnnex.edv0217_", 605 ); txtVal[605] = "[217]  P1: Berufsauslagen - Effektive Auslagen Nebenerwerb";
            keyMap.Add( "item_ETaxZHAnnex.edv2860a", 606 ); txtVal[606] = "[2860] P1: Wochenaufenthalt - Mehrkosten Heimkehr";
            keyMap.Add( "item_ETaxZHAnnex.edv2860b", 607 ); txtVal[607] = "[2860] P1: Wochenaufenthalt - Mehrkosten Verpflegung";
            keyMap.Add( "item_ETaxZHAnnex.edv2860c", 608 ); txtVal[608] = "[2860] P1: Wochenaufenthalt - Mehrkosten Unterkunft";
            keyMap.Add( "item_ETaxZHAnnex.edv0221_", 609 ); txtVal[609] = "[221]  P2: Berufsauslagen - Abo öffentlicher Verkehr";
            keyMap.Add( "item_ETaxZHAnnex.edv0222_", 610 ); txtVal[610] = "[221]  P2: Berufsauslagen - Fahrrad, Kleinmotorrad";
            keyMap.Add( "item_ETaxZHAnnex.edv0224a", 611 ); txtVal[611] = "[224]  P2: Berufsauslagen - Auto, Motorrad Aufstellung";
            keyMap.Add( "item_ETaxZHAnnex.edv0224b", 612 ); txtVal[612] = "[224]  P2: Berufsauslagen - Auto, Motorrad Begründung";
            keyMap.Add( "item_ETaxZHAnnex.edv0226_", 613 ); txtVal[613] = "[226]  P2: Berufsauslagen - Mehrkosten Verpflegung vergünstigt";
            keyMap.Add( "item_ETaxZHAnnex.edv0228_", 614 ); txtVal[614] = "[228]  P2: Berufsauslagen - Mehrkosten Verpflegung vollumfänglich";
            keyMap.Add( "item_ETaxZHAnnex.edv0230_", 615 ); txtVal[615] = "[230]  P2: Berufsauslagen - Mehrkosten Verpflegung Schicht-/Nachtarbeit";
            keyMap.Add( "item_ETaxZHAnnex.edv0233_", 616 ); txtVal[616] = "[233]  P2: Berufsauslagen - Effektive Kosten für Berufsausübung";
            keyMap.Add( "item_ETaxZHAnnex.edv0237_", 617 ); txtVal[617] = "[237]  P2: Berufsauslagen - Effektive Auslagen Nebenerwerb";
            keyMap.Add( "item_ETaxZHAnnex.edv2861a", 618 ); txtVal[618] = "[2861] P2: Wochenaufenthalt - Mehrkosten Heimkehr";
            keyMap.Add( "item_ETaxZHAnnex.edv2861b", 619 ); txtVal[619] = "[2861] P2: Wochenaufenthalt - Mehrkosten Verpflegung";
            keyMap.Add( "item_ETaxZHAnnex.edv2861c", 620 ); txtVal[620] = "[2861] P2: Wochenaufenthalt - Mehrkosten Unterkunft";
            keyMap.Add( "item_ETaxZHAnnex.edv0250_", 621 ); txtVal[621] = "[250]  Schuldenverzeichnis";
            keyMap.Add( "item_ETaxZHAnnex.edv0254a", 622 ); txtVal[622] = "[254]  P1: Unterhalt an den geschiedenen/getrennten Ehegatten/Partner";
            keyMap.Add( "item_ETaxZHAnnex.edv0254b", 623 ); txtVal[623] = "[254]  P2: Unterhalt an den geschiedenen/getrennten Ehegatten/Partner";
            keyMap.Add( "item_ETaxZHAnnex.edv0255a", 624 ); txtVal[624] = "[255]  P1: Unterhalt für minderjährige Kinder (bis Monat Volljährigkeit)";
            keyMap.Add( "item_ETaxZHAnnex.edv0255b", 625 ); txtVal[625] = "[255]  P2: Unterhalt für minderjährige Kinder (bis Monat Volljährigkeit)";
            keyMap.Add( "item_ETaxZHAnnex.edv0256a", 626 ); txtVal[626] = "[256]  P1: Rentenleistungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0256b", 627 ); txtVal[627] = "[256]  P2: Rentenleistungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0260_", 628 ); txtVal[628] = "[260]  P1: Beiträge Säule 3a";
            keyMap.Add( "item_ETaxZHAnnex.edv0261_", 629 ); txtVal[629] = "[261]  P1: Beiträge Säule 3a";
            keyMap.Add( "item_ETaxZHAnnex.edv0601_", 630 ); txtVal[630] = "[601]  Versicherungen - Private Krankenversicherungsprämien";
            keyMap.Add( "item_ETaxZHAnnex.edv0602_", 631 ); txtVal[631] = "[602]  Versicherungen - Private Unfallversicherungsprämien";
            keyMap.Add( "item_ETaxZHAnnex.edv0603_", 632 ); txtVal[632] = "[603]  Versicherungen - Private Lebens- und Rentenversicherungsprämien";
            keyMap.Add( "item_ETaxZHAnnex.edv0604_", 633 ); txtVal[633] = "[604]  Versicherungen - Zinsen von Sparkapitalien";
            keyMap.Add( "item_ETaxZHAnnex.edv0605_", 634 ); txtVal[634] = "[605]  Versicherungen - Abzüglich erhaltene Prämienverbilligungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0280a", 635 ); txtVal[635] = "[280]  P1: Beiträge an die AHV, IV";
            keyMap.Add( "item_ETaxZHAnnex.edv0280b", 636 ); txtVal[636] = "[280]  P1: Beiträge an 2. Säule";
            keyMap.Add( "item_ETaxZHAnnex.edv0280c", 637 ); txtVal[637] = "[280]  P1: Einkaufsbeiträge 2. Säule";
            keyMap.Add( "item_ETaxZHAnnex.edv0280f", 638 ); txtVal[638] = "[280]  P2: Beiträge an die AHV, IV";
            keyMap.Add( "item_ETaxZHAnnex.edv0280g", 639 ); txtVal[639] = "[280]  P2: Beiträge an 2. Säule";
            keyMap.Add( "item_ETaxZHAnnex.edv0280h", 640 ); txtVal[640] = "[280]  P2: Einkaufsbeiträge 2. Säule";
            keyMap.Add( "item_ETaxZHAnnex.edv0292a", 641 ); txtVal[641] = "[292]  P1: Berufsorientierte Aus- und Weiterbildungskosten";
            keyMap.Add( "item_ETaxZHAnnex.edv0292f", 642 ); txtVal[642] = "[292]  P2: Berufsorientierte Aus- und Weiterbildungskosten";
            keyMap.Add( "item_ETaxZHAnnex.edv0283_", 643 ); txtVal[643] = "[283]  Kosten für die Verwaltung des beweglichen Privatvermögens";
            keyMap.Add( "item_ETaxZHAnnex.edv0284_", 644 ); txtVal[644] = "[284]  Weitere Abzüge - allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv0284a", 645 ); txtVal[645] = "[284]  Weitere Abzüge - Beiträge politische Parteien";
            keyMap.Add( "item_ETaxZHAnnex.edv0284b", 646 ); txtVal[646] = "[284]  Weitere Abzüge - Grundstückgewinnsteuer";
            keyMap.Add( "item_ETaxZHAnnex.edv0284c", 647 ); txtVal[647] = "[284]  Weitere Abzüge - Realisierte stille Reserven";
            keyMap.Add( "item_ETaxZHAnnex.edv0284d", 648 ); txtVal[648] = "[284]  Weitere Abzüge - Einsatzkosten Lotteriegewinn";
            keyMap.Add( "item_ETaxZHAnnex.edv0284e", 649 ); txtVal[649] = "[284]  Weitere Abzüge - Freibetrag Feuerwehrsold";
            keyMap.Add( "item_ETaxZHAnnex.edv0284f", 650 ); txtVal[650] = "[284]  Weitere Abzüge - Abzug für Patente/Forschung/Entwicklung (STAF)";
            keyMap.Add( "item_ETaxZHAnnex.edv0300_", 651 ); txtVal[651] = "[300]  Krank/Unfall - Selbstbehalt gemäss Abrg KK/Versicherung";
            keyMap.Add( "item_ETaxZHAnnex.edv0301_", 652 ); txtVal[652] = "[301]  Krank/Unfall - Arzt und vom Arzt verordnete Medikamente";
            keyMap.Add( "item_ETaxZHAnnex.edv0302_", 653 ); txtVal[653] = "[302]  Krank/Unfall - Zahnarztkosten";
            keyMap.Add( "item_ETaxZHAnnex.edv0303_", 654 ); txtVal[654] = "[303]  Krank/Unfall - Pflegepersonal";
            keyMap.Add( "item_ETaxZHAnnex.edv0304_", 655 ); txtVal[655] = "[304]  Krank/Unfall - Kosten für Aufenthalt in Spitälern";
            keyMap.Add( "item_ETaxZHAnnex.edv0305_", 656 ); txtVal[656] = "[305]  Krank/Unfall - Ärztlich verordnete Therapien, Kuraufenthalte usw.";
            keyMap.Add( "item_ETaxZHAnnex.edv0307_", 657 ); txtVal[657] = "[307]  Krank/Unfall - Diverese Aufwendungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0308_", 658 ); txtVal[658] = "[308]  Krank/Unfall - Vergütungen Krankenkasse/Versicherungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0311_", 659 ); txtVal[659] = "[311]  Krank/Unfall - Anteil Lebenshaltungskosten";
            keyMap.Add( "item_ETaxZHAnnex.edv0312_", 660 ); txtVal[660] = "[312]  Krank/Unfall - Diverse Vergütungen";
            keyMap.Add( "item_ETaxZHAnnex.edv3100_", 661 ); txtVal[661] = "[3100] Behinderung - Kosten bei Empfängern von IV-Leistungen";
            keyMap.Add( "item_ETaxZHAnnex.edv3101_", 662 ); txtVal[662] = "[3101] Behinderung - Kosten Heim- und Entlastungsaufenthalte";
            keyMap.Add( "item_ETaxZHAnnex.edv3102_", 663 ); txtVal[663] = "[3102] Behinderung - Diverse effektive Aufwendungen";
            keyMap.Add( "item_ETaxZHAnnex.edv3130_", 664 ); txtVal[664] = "[3130] Behinderung - Vergütungen Krankenkasse/Versicherungen";
            keyMap.Add( "item_ETaxZHAnnex.edv3131_", 665 ); txtVal[665] = "[3131] Behinderung - Hilflosenentschädigungen";
            keyMap.Add( "item_ETaxZHAnnex.edv3132_", 666 ); txtVal[666] = "[3132] Behinderung - Anteil Lebenshaltungskosten";
            keyMap.Add( "item_ETaxZHAnnex.edv3133_", 667 ); txtVal[667] = "[3133] Behinderung - Diverse Vergütungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0324_", 668 ); txtVal[668] = "[324]  Gemeinnützige Zuwendungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0374_", 669 ); txtVal[669] = "[374]  Kosten für unterstützte Personen";
            keyMap.Add( "item_ETaxZHAnnex.edv0376_", 670 ); txtVal[670] = "[376]  Kosten für fremdbetreute Kinder";
            keyMap.Add( "item_ETaxZHAnnex.edv2300_", 671 ); txtVal[671] = "[2300] WV - Beilage allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv2300a", 672 ); txtVal[672] = "[2300] WV - Steuerauszug/eSteuerauszug";
            keyMap.Add( "item_ETaxZHAnnex.edv2300b", 673 ); txtVal[673] = "[2300] WV - Ertragsabrechnungen auf Festgeldanlagen";
            keyMap.Add( "item_ETaxZHAnnex.edv2300c", 674 ); txtVal[674] = "[2300] WV - Kauf-/Verkaufsbelege von veräusserten IUP-Titeln";
            keyMap.Add( "item_ETaxZHAnnex.edv2300d", 675 ); txtVal[675] = "[2300] WV - Steuerwertberechnung für nichtkotierte Titel";
            keyMap.Add( "item_ETaxZHAnnex.edv2300e", 676 ); txtVal[676] = "[2300] WV - Ausschüttungsbelege für nichtkotierte Titel";
            keyMap.Add( "item_ETaxZHAnnex.edv2300f", 677 ); txtVal[677] = "[2300] WV - Originale Lotteriebescheinigungen";
            keyMap.Add( "item_ETaxZHAnnex.edv4100_", 678 ); txtVal[678] = "[4100] DA1 - Beilage allgemein";
            keyMap.Add( "item_ETaxZHAnnex.edv4100a", 679 ); txtVal[679] = "[4100] DA1 - Steuerauszug/eSteuerauszug";
            keyMap.Add( "item_ETaxZHAnnex.edv4100b", 680 ); txtVal[680] = "[4100] DA1 - Ertragsabrechnungen auf Festgeldanlagen";
            keyMap.Add( "item_ETaxZHAnnex.edv4100c", 681 ); txtVal[681] = "[4100] DA1 - Kauf-/Verkaufsbelege von veräusserten IUP-Titeln";
            keyMap.Add( "item_ETaxZHAnnex.edv0404_", 682 ); txtVal[682] = "[406]  Lebens- und Rentenversicherungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0406_", 683 ); txtVal[683] = "[416]  Lebens- und Rentenversicherungen";
            keyMap.Add( "item_ETaxZHAnnex.edv0412_", 684 ); txtVal[684] = "[412]  Motorfahrzeuge";
            keyMap.Add( "item_ETaxZHAnnex.edv0414a", 685 ); txtVal[685] = "[414]  Anteile an unverteilten Erbschaften";
            keyMap.Add( "item_ETaxZHAnnex.edv0414b", 686 ); txtVal[686] = "[414]  Anteile an Geschäfts-/Korporationsanteilen";
            keyMap.Add( "item_ETaxZHAnnex.edv0416_", 687 ); txtVal[687] = "[416]  Übrige Vermögenswerte";
            keyMap.Add( "item_ETaxZHAnnex.edv0574_", 688 ); txtVal[688] = "[Lsch] Aufstellung über effektive Unterhaltskosten Liegenschaft";
            keyMap.Add( "item_ETaxZHAnnex.edv0430a", 689 ); txtVal[689] = "[430]  P1: Eigenkapital Selbständigerwerbender (ohne Wertschriften G)";
            keyMap.Add( "item_ETaxZHAnnex.edv0430f", 690 ); txtVal[690] = "[430]  P2: Eigenkapital Selbständigerwerbender (ohne Wertschriften G)";
            keyMap.Add( "item_ETaxZHAnnex.edv0510a", 691 ); txtVal[691] = "[510]  Kapitalleistung aus AHV";
            keyMap.Add( "item_ETaxZHAnnex.edv0510b", 692 ); txtVal[692] = "[510]  Kapitalleistung aus BVG";
            keyMap.Add( "item_ETaxZHAnnex.edv0510c", 693 ); txtVal[693] = "[510]  Kapitalleistung aus Freizügigkeitskonto/‑police";
            keyMap.Add( "item_ETaxZHAnnex.edv0510d", 694 ); txtVal[694] = "[510]  Kapitalleistung aus Säule 3a";
            keyMap.Add( "item_ETaxZHAnnex.edv0510e", 695 ); txtVal[695] = "[510]  Kapitalleistung infolge Tod";
            keyMap.Add( "item_ETaxZHAnnex.edv0510f", 696 ); txtVal[696] = "[510]  Kapitalleistung infolge Invalidität";
            keyMap.Add( "item_ETaxZHAnnex.edv0516a", 697 ); txtVal[697] = "[516]  Schenkung (erhalten)";
            keyMap.Add( "item_ETaxZHAnnex.edv0516b", 698 ); txtVal[698] = "[516]  Erbvorbezug (erhalten)";
            keyMap.Add( "item_ETaxZHAnnex.edv0516c", 699 ); txtVal[699] = "[516]  Erbschaften (erhalten)";
            keyMap.Add( "item_ETaxZHAnnex.edv0516d", 700 ); txtVal[700] = "[516]  Beteiligung Erbengemeinschaften (erhalten)";
            keyMap.Add( "item_ETaxZHAnnex.edv0519a", 701 ); txtVal[701] = "[519]  Schenkung (ausgerichtet)";
            keyMap.Add( "item_ETaxZHAnnex.edv0519b", 702 ); txtVal[702] = "[519]  Erbvorbezug (ausgerichtet)";
            keyMap.Add( "item_ETaxZHAnnex.edv0519c", 703 ); txtVal[703] = "[519]  Erbschaften (ausgerichtet)";
            keyMap.Add( "item_ETaxZHAnnex.edv0519d", 704 ); txtVal[704] = "[519]  Beteiligung Erbengemeinschaften (ausgerichtet)";
            keyMap.Add( "txt_SalAddEntry", 705 ); txtVal[705] = "Create new person (salary)";
            keyMap.Add( "txt_SalDelEntry", 706 ); txtVal[706] = "Remove salary person";
            keyMap.Add( "txt_BranchNew", 707 ); txtVal[707] = "Branch +";
            keyMap.Add( "txt_BranchDel", 708 ); txtVal[708] = "Branch -";
            keyMap.Add( "txt_Deputy", 709 ); txtVal[709] = "Deputy";
            keyMap.Add( "txt_AskDeleteItem", 710 ); txtVal[710] = "Delete entry?";
            keyMap.Add( "txt_AskDeleteDoc", 711 ); txtVal[711] = "Delete document?";
            keyMap.Add( "txt_TaxLicense", 712 ); txtVal[712] = "License information";
            keyMap.Add( "cmd_FormArchiveAll", 713 ); txtVal[713] = "Archive";
            keyMap.Add( "item_ETaxZHAnnex.edv0999_", 714 ); txtVal[714] = "[999]  Ausserkantonale Steuererklärung";
            keyMap.Add( "txt_Active", 715 ); txtVal[715] = "Active";
            keyMap.Add( "txt_Unit", 716 ); txtVal[716] = "Unit";
            keyMap.Add( "txt_Name", 717 ); txtVal[717] = "Name";
            keyMap.Add( "err_IIsTimeout", 718 ); txtVal[718] = "Timeout: Server is not reachable. Please try again in a few minutes.";
            keyMap.Add( "txt_Parameter", 719 ); txtVal[719] = "Parameter";
            // From 720 to the end, every entry except 813 is an enum_ or ict_ list with no typed
            // property. German overrides most of them but not all: 721, 724, 732, 742 to 744, 746
            // and 760 keep their English-table text.
            keyMap.Add( "enum_EAdrSex", 720 ); txtVal[720] = "-¦Female¦Male¦Legal¦Admin¦Group";
            // Its key uses the ict_ prefix instead of enum_. The list is German even in the
            // English table, and LoadSub does not override it.
            keyMap.Add( "ict_InstrumentType", 721 ); txtVal[721] = "Obligationen¦Optionsanleihen¦Wandelanleihen¦Goldmünzen¦Gold¦Palladium¦Platin¦Silber¦Devisen¦Jahresendkurse¦Kombinierte Produkte¦Anlagefondsähnliche Vermögen¦Index- und Basketzertifikate¦Thesaurierungsfonds¦Ausschüttungsfonds¦Immobilienfonds mit Grundbesitz¦Libor SWAPLIBOR¦Libor SWAPSWAP¦Optionen CALL¦Optionen PHANTOM¦Optionen PUT¦Inhaberzertifikate¦Genussschein¦Stammaktien¦Aktien coop¦Aktien limitiert¦Namenaktien¦Partizipationsscheine¦Vorzugsaktien¦Inhaberaktien";
            keyMap.Add( "enum_ETaxFormState", 722 ); txtVal[722] = "All¦Todo¦Work¦Done¦Archive";
            keyMap.Add( "enum_ETaxShareType", 723 ); txtVal[723] = "-¦Business¦Heritage";
            keyMap.Add( "enum_ETaxZHAnnexFilter", 724 ); txtVal[724] = "-¦Einkünfte¦Abzüge/Kosten¦Vermögen";
            keyMap.Add( "enum_ETaxPgyType", 725 ); txtVal[725] = "-¦Child¦Support¦Ex-Partner";
            keyMap.Add( "enum_ETaxPgyInput", 726 ); txtVal[726] = "-¦Child/Person¦3rd Party care¦Alimony received¦Alimony paid¦Supporting";
            keyMap.Add( "enum_ETaxPgyCustody", 727 ); txtVal[727] = "-¦Parental Custody/widowed¦Shared Custody¦Full Custody¦No Custody";
            keyMap.Add( "enum_ETaxPgyLocation", 728 ); txtVal[728] = "-¦Within Household¦Outside Household";
            keyMap.Add( "enum_ETaxPensumDays", 729 ); txtVal[729] = "-¦1 Day¦2 Days¦3 Days¦4 Days¦5 Days";
            // Like slot 325, the first item of this list carries a key name in parentheses, (F7);
            // the German version keeps it.
            keyMap.Add( "enum_ETaxPrsViewTab", 730 ); txtVal[730] = "Doc Missing (F7)¦Checking eZH¦Base";
            keyMap.Add( "enum_ETaxPrintInfo", 731 ); txtVal[731] = "Configuration¦Main Form¦Original¦Copy external¦Copy internal¦Documents¦Attachment¦Archiving";
            keyMap.Add( "enum_ETaxRentRate", 732 ); txtVal[732] = "@-¦@";
            keyMap.Add( "enum_ETaxCapitalType", 733 ); txtVal[733] = "-¦AHV/IV¦BVG 2. Säule¦Pension Account¦Savings 3a¦Death or Disability";
            keyMap.Add( "enum_ETaxAccSource", 734 ); txtVal[734] = "Details¦Accounting¦SKD";
            keyMap.Add( "enum_ETaxAssFlatCost", 735 ); txtVal[735] = "Costs¦3‰ Mark¦3‰ Auto¦3‰ Depot";
            keyMap.Add( "enum_ETaxDisableType", 736 ); txtVal[736] = "-¦Low¦Mid¦High¦Deaf¦Kidney";
            keyMap.Add( "enum_ETaxEstateInput", 737 ); txtVal[737] = "-¦Estate¦Earnings¦Cost¦Morgage";
            keyMap.Add( "enum_ETaxFoodCatering", 738 ); txtVal[738] = "-¦reduced by Employer¦fully paid by Employee¦Shift job¦Income";
            keyMap.Add( "enum_ETaxGiftType", 739 ); txtVal[739] = "-¦Gift¦Heritage early¦Heritage¦Heritage group";
            keyMap.Add( "enum_ETaxJobsEmployment", 740 ); txtVal[740] = "-¦MJ Main Job¦SJ Side Job¦Employee¦Self-employed¦Not self-employed";
            keyMap.Add( "enum_ETaxIncomeInput", 741 ); txtVal[741] = "-¦Income¦Main costs¦Side costs";
            keyMap.Add( "enum_ETaxLandInLaw", 742 ); txtVal[742] = "-¦Bn¦Bg¦In-law";
            keyMap.Add( "enum_ETaxLandRent", 743 ); txtVal[743] = "-¦A¦B¦C¦D";
            keyMap.Add( "enum_ETaxLandType", 744 ); txtVal[744] = "@-¦@";
            keyMap.Add( "enum_ETaxLegModeIKA", 745 ); txtVal[745] = "-¦Purchase¦Revenue";
            keyMap.Add( "enum_ETaxMotoJourneys", 746 ); txtVal[746] = "-¦2 x¦4 x¦1 x";
            keyMap.Add( "enum_ETaxMotoOwner", 747 ); txtVal[747] = "-¦Private¦Leasing¦Business (FABI)";
            keyMap.Add( "enum_ETaxMotoVehicle", 748 ); txtVal[748] = "-¦Car¦Bike¦Bicycle¦Car+Bike";
            keyMap.Add( "enum_ETaxTariffCH", 749 ); txtVal[749] = "-¦Tariff A¦Tariff V";
            keyMap.Add( "enum_ETaxTariffZH", 750 ); txtVal[750] = "-¦Tariff GT¦Tariff VT";
            keyMap.Add( "enum_ETaxValorInput", 751 ); txtVal[751] = "-¦A Universal/Account¦V Valor Dictionary¦B Midterm Bond¦M Precious Metal¦X Small Business¦F Fonds¦Manual Input¦Both Methods¦Net Calculator¦Show Calculation¦Gross Calculator";
            keyMap.Add( "enum_ETaxViewPage", 752 ); txtVal[752] = "Page 1¦Page 2¦Page 3¦Page 4";
            keyMap.Add( "enum_ETaxViewType", 753 ); txtVal[753] = "-¦Forms¦Pdf¦Mails¦Attachments¦Output";
            keyMap.Add( "enum_ETaxWeekFoodMode", 754 ); txtVal[754] = "-¦Dinner";
            keyMap.Add( "enum_ETaxWeekTransport", 755 ); txtVal[755] = "-¦Public¦Vehicle";
            keyMap.Add( "enum_ERmveCheck", 756 ); txtVal[756] = "-¦Items with References exist¦Taxation is still used¦Salary is still used";
            // Lists that start with § carry number:label pairs instead of plain labels. The
            // numbers here, 0, 2, 3, 4, 7 and 99, are not consecutive, so an item's position in
            // the list and its number are different things.
            keyMap.Add( "enum_EConfession", 757 ); txtVal[757] = "§0:-¦2:evangelic reformed¦3:roman catholic¦4:christ catholic¦7:jewish Cultus Community¦99:other";
            keyMap.Add( "enum_Duplexing", 758 ); txtVal[758] = "-¦OneSided¦Duplex ShortEdge¦Duplex LongEdge";
            keyMap.Add( "enum_EAdrPrjFilter", 759 ); txtVal[759] = "Never¦Allow¦Expect¦Limit";
            keyMap.Add( "enum_ECertType", 760 ); txtVal[760] = "Regular (builtin) Certificate¦Custom Certificate";
            keyMap.Add( "enum_EBizForm_ZHN_EST", 761 ); txtVal[761] = "-¦Form A P1 simplified¦Form A P2 simplified¦Form A P1 Accounting¦Form A P2 Accounting¦Det P1 Accounting¦Det P1 Accounting";
            keyMap.Add( "enum_EFlgTaxFormType", 762 ); txtVal[762] = "¤-¦NP¦LP";
            keyMap.Add( "enum_EFilterCriteria", 763 ); txtVal[763] = "Equals¦NotEquals¦Contains¦NotContains¦StartsWith¦EndsWith¦Greater¦GreaterOrEqual¦Less¦LessOrEqual¦RegularExpression¦BetweenIncluding¦BetweenExcluding";
            keyMap.Add( "enum_EPrsLegal", 764 ); txtVal[764] = "§0:-¦1:PLC, Corp., Inc., AG, SA¦2:LLC, LC, Ltd, GmbH, SARL, SaGL¦3:PPLC¦4:LLP¦5:LLLP¦6:CIC, L3C¦7:Association¦8:Foundation¦9:Cooperative¦10:Institut¦11:NPO Non-Profit-Organisation¦12:Organisation¦99:Other";
            keyMap.Add( "enum_EPrsSex", 765 ); txtVal[765] = "-¦female¦male";
            keyMap.Add( "enum_EValType_ZHN_ICT", 766 ); txtVal[766] = "-¦Business¦Usufruct¦Heritage¦Gift¦QPHold¦QBHold¦SM¦HABEW QST¦VERR BSTG";
            keyMap.Add( "enum_EBizForm_ZHN_ICT", 767 ); txtVal[767] = "-¦Form A P1 simplified¦Form A P2 simplified¦Form A P1 Accounting¦Form A P2 Accounting¦Det P1 Accounting¦Det P2 Accounting¦Form B Accountig¦Form B simplified";
            keyMap.Add( "enum_EDA1Type_ZHN_ICT", 768 ); txtVal[768] = "-¦Dividend¦Interest¦Rent";
            keyMap.Add( "enum_EOwnType_ZHN_EST", 769 ); txtVal[769] = "Private¦Business¦-¦Owned¦Land¦Real Estate";
            keyMap.Add( "enum_ELanguage", 770 ); txtVal[770] = "-¦English¦German¦French¦Italian¦Spanish¦Portuguese¦Russian¦Turkish¦Japanese¦Korean¦Mandarin";
            keyMap.Add( "enum_EPrsMarital", 771 ); txtVal[771] = "-¦Single¦Married¦Divorced¦Separated¦Divided¦Widowed¦Annulled¦Missing¦Partnership¦Cohabiting";
            // Each label after its number repeats a field name in parentheses, such as
            // (TaxYearCur) or (InvValDue). These match the DocDesignFld attribute values used in
            // the templates at 385 to 388.
            keyMap.Add( "enum_EDocDesignFld", 772 ); txtVal[772] = "§0:-¦1:- Subject -¦2:- Body -¦5:(DocTitle) Doc Title¦11:(AdrFull) Address Block¦12:(AdrLine) Address Line¦21:(PrsSalut) Salutation¦31:(OrgName) Organisation¦32:(RefKey) Holder¦33:(RefName) Holder¦34:(JobKey) Worker¦35:(JobName) Worker¦41:(DateShort) Date Short¦42:(DateLong) Date¦101:(TaxYearPrv) Year prv¦102:(TaxYearCur) Year cur¦103:(TaxYearNxt) Year nxt¦111:(InvNumber) Inv Number¦112:(InvDate) Inv Date¦114:(InvValNet) Inv Value net¦115:(InvValVat) Inv Value vat¦116:(InvValBrt) Inv Value brt¦117:(InvValDue) Inv Value due¦121:(MissingList) Missing List";
            keyMap.Add( "enum_EFrmDisplay", 773 ); txtVal[773] = "-¦Forms used¦Forms all";
            keyMap.Add( "enum_EDocOutput", 774 ); txtVal[774] = "-¦Printer/pdf-Export¦Export¦eMail¦eZH¦Current View¦Document¦Annexes";
            keyMap.Add( "enum_EReligion", 775 ); txtVal[775] = "§0:-¦1:Atheist¦2:Christian¦3:Islam¦4:Judaism¦5:Hinduism¦6:Buddhism¦99:Other";
            keyMap.Add( "enum_EOrgPaper", 776 ); txtVal[776] = "-¦Page 1¦Page 2¦TaxCalc";
            keyMap.Add( "enum_ESysLogin", 777 ); txtVal[777] = "Key¦Mail¦Mobile";
            keyMap.Add( "enum_EVatH11Type", 778 ); txtVal[778] = "§0:¦2150:Stammanteile¦2420:Priorstammeinlagen Namen Vollliberiert¦2720:Stimmrechtseinlagen Namen Vollliberiert¦5110:Genusscheine Inhaber Vollliberiert";
            keyMap.Add( "enum_EVatH03Type", 779 ); txtVal[779] = "§0:-¦1110:Stammaktien Inhaber Vollliberiert¦1120:Stammaktien Namen Vollliberiert¦1220:Stammaktien Namen Teilliberiert¦1410:Prioraktien Inhaber Vollliberiert¦1420:Prioraktien Namen Vollliberiert¦1520:Prioraktien Namen Teilliberiert¦1720:Stimmrechtsaktien Namen Vollliberiert¦1820:Priorstimmrechtsaktien Namen Vollliberiert¦4110:Partizipationsscheine Inhaber Vollliberiert¦4120:Partizipationsscheine Namen Vollliberiert¦4220:Partizipationsscheine Namen Teilliberiert¦4410:Priorpartizipationsscheine Inhaber Vollliberiert¦4420:Priorpartizipationsscheine Namen Vollliberiert¦4520:Priorpartizipationsscheine Inhaber Vollliberiert¦5110:Genussscheine Inhaber Vollliberiert¦5120:Genussscheine Inhaber Teilliberiert";
            keyMap.Add( "enum_EPrsChildCustody", 780 ); txtVal[780] = "unknown¦Parents¦Mother¦Father¦Other";
            keyMap.Add( "enum_EWizTaxDocument", 781 ); txtVal[781] = "Start¦Document(s)¦Assignment(s)";
            keyMap.Add( "enum_EPrsConcubinage", 782 ); txtVal[782] = "Unknown¦No Concubinage¦In Concubinage";
            keyMap.Add( "enum_EWizTaxContact", 783 ); txtVal[783] = "Start¦Person¦Address¦Assignment";
            keyMap.Add( "enum_EFinAccSign", 784 ); txtVal[784] = "-¦Debit¦Credit";
            keyMap.Add( "enum_EFinAccType", 785 ); txtVal[785] = "-¦Assets¦Liabilities¦Revenue¦Expenses";
            keyMap.Add( "enum_EFinVatType", 786 ); txtVal[786] = "-¦Collect¦Reclaim";
            keyMap.Add( "enum_EFinVatRate", 787 ); txtVal[787] = "-¦Ordinary¦Reduced¦Tourism¦Export";
            keyMap.Add( "enum_ESalPaySource", 788 ); txtVal[788] = "-¦Cash¦Banking¦Clearing";
            // The items here are 1, % and ‰, with no leading dash item. German leaves slot 789
            // unset, so every language returns this text.
            keyMap.Add( "enum_ESalEntryScale", 789 ); txtVal[789] = "1¦%¦‰";
            keyMap.Add( "enum_ESalEqpSelfCost", 790 ); txtVal[790] = "-¦Selfcost Vehicles";
            // This § list uses only the numbers 1, 4 and 99 and has no item for 0. The German
            // version keeps the same three numbers.
            keyMap.Add( "enum_ESalQSTInterval", 791 ); txtVal[791] = "§1:Month¦4:Year¦99:Custom";
            keyMap.Add( "enum_ESalYFwdMode", 792 ); txtVal[792] = "Continuous¦Use this month¦Copy month structure¦Finish usage";
            keyMap.Add( "enum_EPeriod", 793 ); txtVal[793] = "Total¦January¦February¦March¦April¦May¦June¦July¦August¦September¦October¦November¦December";
            keyMap.Add( "enum_ESalLanguage", 794 ); txtVal[794] = "English¦German¦French¦Italian";
            keyMap.Add( "enum_ESalRelDegree", 795 ); txtVal[795] = "-¦Unrelated¦Wife of owner¦Husband of owner¦Blood related to owner¦Sibling of owner¦Adopted child of owner¦Foster child of owner";
            keyMap.Add( "enum_ESalBstChange", 796 ); txtVal[796] = "-¦Better¦Worse";
            keyMap.Add( "enum_ESalBstQuest", 797 ); txtVal[797] = "-¦Easy¦Hard¦Not found";
            keyMap.Add( "enum_ESalLSEPayAgreement", 798 ); txtVal[798] = "-¦ClaAssociation¦ClaBusinessGov¦ClaOther¦Individual";
            keyMap.Add( "enum_ESalFinMode", 799 ); txtVal[799] = "-¦Company¦Department¦Group¦Unit¦Employee";
            keyMap.Add( "enum_ESalEntryMode", 800 ); txtVal[800] = "-¦Input¦ValueFix¦ValuePrs¦ValueTbl¦SalTotal¦UsrTotal¦Variable";
            keyMap.Add( "enum_ESalLSECode", 801 ); txtVal[801] = "§0:-¦9:I: Grundlohn¦10:J: Zulagen (Schicht, Erschwernis)¦11:K: Familienzulagen¦12:L: AHV/IV/EO/ALV/NBUV¦13:M: BVG-Beiträge¦15:O: 13. Monatlohn¦16:P: Vergütung Ferien/Überstunden¦17:Q: Gratifikationen/VR-Honorare¦18:R: Beteiligungsrechte/Nebenleistungen¦19:S: Kapitalleistungen mit Vorsorgecharakter¦20:T: Weitere Leistungen mit Vorsorgecharakter¦25:Y: Drittleistungen (Leistungen von Versicherungen)¦26:Z: Beiträge Einkauf BVG";
            keyMap.Add( "enum_ESalNLACode", 802 ); txtVal[802] = "§0:-¦10:1.\u2007\u2009\u2007\u2007 · Lohn (Rz 13-18)¦21:2.1.\u2007\u2007 · Verpflegung und Unterkunft (Rz 20)¦22:2.2.\u2007\u2007 · Privatanteil Geschäftswagen (Rz 21- 25)¦23:2.3.\u2007\u2007 · Andere Gehaltsnebenleistungen (Rz 26)¦30:3.\u2007\u2009\u2007\u2007 · Unregelmässige Leistungen (Rz 27)¦40:4.\u2007\u2009\u2007\u2007 · Kapitalleistungen (Rz 28)¦70:7.\u2007\u2009\u2007\u2007 · Andere Leistungen (Rz 31-40)¦90:9.\u2007\u2009\u2007\u2007 · Beiträge AHV/IV/EO/ALV/NBUV (Rz 42)¦101:10.1.\u2007 · BVG-Beiträge (Rz 44)¦102:10.2.\u2007 · BVG-Einkaufs-Beiträge (Rz 45)¦120:12.\u2007\u2009\u2007 · Quellensteuerabzug (Rz 48)¦130:13.1.1 · Eff. Reise-, Verpfl.- + Übernachtungsspesen (Rz 56)¦131:13.1.2 · Übrige eff. Spesen, eff. Spesen Expatriates (Rz 57)¦140:13.2.1 · Pauschalspesen Repräsentation (Rz 58)¦141:13.2.2 · Pauschale Autospesen (Rz 59)¦142:13.2.3 · Übrige Pauschalspesen (Rz 60)¦150:13.3.\u2007 · Beiträge an die Weiterbildung (Rz 61)¦201:Auto Mitarbeiterabzug¦202:Total Bemerkung";
            // The double separator creates an empty item between Expenses and Company. German at
            // 803 reproduces it, so item positions stay aligned across both languages.
            keyMap.Add( "enum_ESalRowType", 803 ); txtVal[803] = "-¦Income¦Deduction¦Expenses¦¦Company¦Account¦Time¦Total¦Summary";
            keyMap.Add( "enum_ESalBVGCode", 804 ); txtVal[804] = "-¦BVG Forward 12 Months¦BVG Forward 13 Months¦BVG Past effective";
            keyMap.Add( "enum_ESalQSTSum", 805 ); txtVal[805] = "§0:-¦2:TaS B: Tax Deduction¦3:TaS C: Church Tax GE¦4:TaS D: Termination Pay¦5:TaS E: Irregular Pay¦6:TaS F: Partipication Right¦7:TaS G: Board of Directors¦8:TaS H: Family Bonus¦9:TaS I: Expenses effective¦10:TaS J: Expenses allowance¦11:TaS K: (individual)¦12:TaS L: (individual)¦13:TaS M: (individual)¦14:TaS N: (individual)¦15:TaS O: (individual)¦16:TaS P: (individual)¦17:TaS Q: (individual)¦18:TaS R: (individual)¦19:TaS S: (individual)¦20:TaS T: (individual)¦21:TaS U: (individual)¦22:TaS V: (individual)¦23:TaS W: (individual)¦24:TaS X: (individual)¦25:TaS Y: (individual)¦26:TaS Z: (individual)";
            keyMap.Add( "enum_ESalPFwdMode", 806 ); txtVal[806] = "Carry on¦Question¦One Time";
            keyMap.Add( "enum_ESalNLAShareNilReason", 807 ); txtVal[807] = "§1:Defferred benefits¦2:Sale is locked (> 10 yrs)¦4:Options without value¦8:Options without free trading";
            keyMap.Add( "enum_ESalNLAForm", 808 ); txtVal[808] = "-¦A: Tax Salary¦B: Tax Annuity";
            keyMap.Add( "enum_ESysInstall", 809 ); txtVal[809] = "§67:Client¦68:Desktop¦83:Server¦84:TrmSrv";
            keyMap.Add( "enum_EPdfValorType", 810 ); txtVal[810] = "-¦Accounts CHF¦Currencies¦Valor VA¦Valor DA-1¦Buillon¦Skipped¦Liabilities¦Expenses¦Total¦WV Position¦DA Position¦SB Position¦DL Receipt¦VE Disclosure¦LL Account¦LV Fonds¦Reference";
            keyMap.Add( "enum_EFinCsbRule", 811 ); txtVal[811] = "-¦Any¦Mandatory¦Fixed";
            keyMap.Add( "enum_ESalEqpType", 812 ); txtVal[812] = "-¦Vehicle¦Key¦Tool";
            keyMap.Add( "txt_TaxDocAwait", 813 ); txtVal[813] = "Docs missing";
            // After the 0 item, the numbers are powers of two from 2 to 2048, so any sum of them
            // identifies its members uniquely. German at 814 keeps the same numbers.
            keyMap.Add( "enum_ELanguages", 814 ); txtVal[814] = "§0:-¦2:English¦4:German¦8:French¦16:Italian¦32:Spanish¦64:Portuguese¦128:Russian¦256:Turkish¦512:Japanese¦1024:Korean¦2048:Mandarin";
            keyMap.Add( "enum_EPrsSiblingRel", 815 ); txtVal[815] = "§0:Unknown¦1:Mother¦2:Stepmother¦3:Caremother¦4:Sister¦5:Grandmother¦11:Father¦12:Stepfather¦13:Carefather¦14:Brother¦15:Grandfather";
            keyMap.Add( "enum_ESalEmployment", 816 ); txtVal[816] = "Employment¦Appendum (previous year)";
            keyMap.Add( "enum_ESalAHVAssign", 817 ); txtVal[817] = "§0:-¦1:Special case¦2:Adolescence¦3:Liable¦4:Pension";
            keyMap.Add( "enum_ESalQSTCode", 818 ); txtVal[818] = "§0:-¦1:A: Single Person¦2:B: Married Single Income/Half-Families¦3:C: Double Income¦4:D: Sideline¦5:E: Simplified method¦6:F: Crossboarder Italy (20km)¦8:H: Single Person with Children¦12:L: (D) Single Person¦13:M: (D) Married Single Income/Half-Families¦14:N: (D) Double Income¦15:O: (D) Sideline¦16:P: (D) Single Person with Children";
            keyMap.Add( "enum_ESalQSTTaxCity", 819 ); txtVal[819] = "Manual¦CH Days Stay¦CH Week Stay¦CH Residence¦Abroad (special case)";
            keyMap.Add( "enum_ESalQSTRentTake", 820 ); txtVal[820] = "No Rent¦Has Rent";
            keyMap.Add( "enum_ESalQSTEmployment", 821 ); txtVal[821] = "-¦Main Employment¦Side Employment";
            keyMap.Add( "enum_ESalQSTSideEmploys", 822 ); txtVal[822] = "-¦Additional employments CH¦Additional employments abroad¦Additional employments CH/abroad";
            keyMap.Add( "enum_ESalQSTAgreement", 823 ); txtVal[823] = "-¦Special Agreement France¦Board of directors living abroad¦Monetary values living abroad";
            keyMap.Add( "enum_ESalMarital", 824 ); txtVal[824] = "unknown¦single¦married¦separated¦divorced¦widowed¦SSPartner registred¦SSPartner resolved¦SSPartner widowed¦SSPartner lost trace";
            keyMap.Add( "enum_ESalCHResidental", 825 ); txtVal[825] = "-¦L (Short term)¦B (Annual)¦C (Settlement)¦G (Cross Border)¦N (Asylum Seeker)¦S (Needs Protection)¦> Others (non Swiss)";
            keyMap.Add( "enum_ESalPayCalc", 826 ); txtVal[826] = "Value Remaining¦Value Fix¦Value Percent";
            keyMap.Add( "enum_ESalLSEContractUnit", 827 ); txtVal[827] = "-¦Hours¦Lessons";
            keyMap.Add( "enum_ESalLSEContractType", 828 ); txtVal[828] = "§0:-¦1:Indefinite (month)¦2:Indefinite (month) + worktime/year¦3:Indefinite (hours)¦4:Indefinite (value)¦11:Determined (month)¦12:Determined (hours)¦13:Determined (value)¦21:Apprenticeship¦22:Training";
            keyMap.Add( "enum_ESalLSECadre", 829 ); txtVal[829] = "§0:No cadre¦1:Lowest cadre¦3:Lower cadre¦6:Middle cadre¦9:Highest cadre";
            keyMap.Add( "enum_ESalLSEEducation", 830 ); txtVal[830] = "-¦Doctorate¦University Master¦University Bachelor¦Higher Education Master¦Higher Education Bachelor¦Higher Voc Education¦Teacher Certificate¦University Entrance Certificate¦Voc Education Completed¦Enterprise Education¦Mandatory School Only";
            keyMap.Add( "enum_ESalLSEVacationUnit", 831 ); txtVal[831] = "-¦Days¦Hours";
            // This list writes its numbers as bracketed prefixes inside each label rather than
            // with a § header, so the numbers are part of the visible text.
            keyMap.Add( "enum_ESalUVGAssign", 832 ); txtVal[832] = "[0] UVG not insured¦[1] NBU with Deduction¦[2] NBU without Deduction¦[3] BU without NBU";
            keyMap.Add( "enum_ESalCstMode", 833 ); txtVal[833] = "-¦Person¦Person or Salary Row¦Salary Row";
            // Like 334, this list starts with @ and reuses @ inside its second item. German at 834
            // keeps both markers.
            keyMap.Add( "enum_ESalValType", 834 ); txtVal[834] = "@-¦Value @";
            keyMap.Add( "enum_ESalVariable", 835 ); txtVal[835] = "-¦Person Sex¦Person Age";
            // A leading ¤ marker precedes the first item. The list has one item more than
            // enum_EPeriod at 793, a final All, so it holds 14 items against 13; German at 836
            // keeps the marker and the count.
            keyMap.Add( "enum_EFlgPeriod", 836 ); txtVal[836] = "¤Total¦January¦February¦March¦April¦May¦June¦July¦August¦September¦October¦November¦December¦All";
            keyMap.Add( "enum_ESalSheetDisplay", 837 ); txtVal[837] = "-¦Data¦Person¦Config";
            keyMap.Add( "enum_ESalSheetFilter", 838 ); txtVal[838] = "-¦Input¦Variable¦Unique";
            keyMap.Add( "enum_EPaySlip", 839 ); txtVal[839] = "-¦2nd";
            keyMap.Add( "enum_ESalTblType", 840 ); txtVal[840] = "-¦Simple¦Normal¦Extended";
            keyMap.Add( "enum_EInvPrjType", 841 ); txtVal[841] = "-¦External¦Internal¦Charity";
            keyMap.Add( "enum_ESalTblSearchCount", 842 ); txtVal[842] = "-¦Count¦Count * Rate";
            keyMap.Add( "enum_ESalTblSearchUnit", 843 ); txtVal[843] = "-¦Unit¦Unit * Rate";
            // Slot 844 is the last and must stay below m_valCount. A new entry at 845 first needs
            // the count in the constructor raised; otherwise the array write throws
            // IndexOutOfRangeException.
            keyMap.Add( "enum_ESalRowCheck", 844 ); txtVal[844] = "-¦Min¦Max";

            #endregion ... init ...

            // Ends the measurement that began before the first entry.
            if (Debugger.IsAttached) { sw_Perf.Stop(); _ = $">>> ResText:LoadMain ms {sw_Perf.ElapsedMilliseconds} / ticks {sw_Perf.ElapsedTicks}"; }
            // The result is always true, and the constructor stores it as the English readiness
            // flag.
            return true;
         }

        /// <summary>
        /// Nachladen einer Zeichenketten-Ressource über den Sprachschlüssel
        /// </summary>
        /// <param name="lngKey">anwenderdefinierterl Sprachschlüssel</param>
        /// <returns>boolsche Bestätigung</returns>
        private bool LoadSub(string lngKey)
        {

            Dictionary<string, int> keyMap = m_keyMap;
            Stopwatch sw_Perf = null;

            // Timing is set up exactly as in LoadMain, only while a debugger is attached.
            if (Debugger.IsAttached) { sw_Perf = new Stopwatch(); sw_Perf.Start(); }

            // Each assignment below fills one slot of the German array by the index LoadMain gave
            // the key; slots never assigned stay null and fall back to English in GetTxtIdx.
            // Assignment order does not matter, since each line writes its own slot. Several lines
            // are out of sequence, such as 322 among the 260s.
            if (lngKey == "de")
            {
               // Position 1 must be the German array, matching the constructor and GetLngIdx.
               string[] txtVal = m_lngVals[1]; // Deutsch
               // Indices 0 to 9 are set out of order, and 6 and 10 are skipped, so txtSystem and
               // txtAnimation stay English with de selected.
               txtVal[0] = "Land/Region";
               txtVal[8] = "Plz/Ort";
               txtVal[5] = "Manuell";
               txtVal[3] = "Lizenz";
               txtVal[1] = "Schriftgrösse";
               txtVal[2] = "Hilfe";
               txtVal[4] = "Pflege";
               txtVal[7] = "Thema";
               // Keeps the {0} placeholder and the square-bracket tags of English slot 9, so the
               // same string.Format call works in both languages.
               txtVal[9] = "Lizeniert für [b]{0}[/b]";
               txtVal[11] = "Info";
               txtVal[15] = "Applikationen";
               txtVal[17] = "Lohnbuchhaltung";
               txtVal[19] = "Datenspeicher";
               txtVal[20] = "Steuererklärungen";
               txtVal[21] = "verwerfen";
               txtVal[22] = "speichern [S]";
               txtVal[23] = "löschen";
               txtVal[24] = "Zurück";
               txtVal[25] = "Schliessen";
               txtVal[26] = "Maximieren";
               txtVal[27] = "Minimieren";
               txtVal[28] = "Wiederherstellen";
               txtVal[29] = "Animation verwenden";
               txtVal[31] = "Abbrechen";
               txtVal[32] = "Schliessen";
               txtVal[33] = "Nein";
               txtVal[35] = "Ja";
               txtVal[37] = "Verbindungen";
               txtVal[48] = "Österreich (AT)";
               txtVal[62] = "Schweiz (CH)";
               txtVal[69] = "Deutschland (DE)";
               txtVal[172] = "Allgemein";
               txtVal[173] = "Sprachen";
               txtVal[174] = "Konten";
               txtVal[175] = "Kontakt";
               txtVal[176] = "Kostenstellen";
               txtVal[177] = "Abteilungen";
               txtVal[178] = "Gruppen";
               txtVal[179] = "Mehrwertsteuer";
               // The German question keeps the answer hint inside the text, now as Ja and Nein.
               txtVal[180] = "An bestehende pdf-Datei anhängen (Ja) oder überschreiben? (Nein)";
               txtVal[181] = "Amt";
               txtVal[182] = "Anlage";
               txtVal[183] = "Kunde";
               txtVal[184] = "Vertrag";
               txtVal[186] = "Lohn";
               txtVal[187] = "Lieferant";
               txtVal[188] = "Steuern";
               txtVal[189] = "Korrektur-Zeile";
               txtVal[190] = "Beschrieb";
               txtVal[191] = "Mehrere Zeilen";
               txtVal[192] = "(ELM 11 unbekannt)";
               txtVal[193] = "(ELM 22 ohne)";
               txtVal[194] = "Konkubinat";
               txtVal[195] = "Datum";
               txtVal[196] = "Zivilstand";
               txtVal[197] = "Alleinerziehend";
               txtVal[198] = "AHV Pflichtigkeit";
               txtVal[199] = "Geburtsdatum";
               txtVal[200] = "Kader";
               txtVal[201] = "Beziehung";
               txtVal[202] = "Vertrag";
               txtVal[203] = "Ende";
               txtVal[204] = "Beginn";
               txtVal[205] = "Abteilung";
               txtVal[206] = "Ausbildung";
               txtVal[207] = "Vorname";
               txtVal[208] = "Gruppe";
               txtVal[209] = "Beruf";
               txtVal[210] = "Nachname";
               txtVal[211] = "Wohnort";
               txtVal[212] = "verwandt mit Inhaber";
               txtVal[213] = "AHV N°";
               txtVal[214] = "Tage/Jahr (eff.)";
               txtVal[215] = "Ferieneinheit";
               txtVal[216] = "Std/Woche (100%)";
               txtVal[217] = "Arbeitsort";
               txtVal[218] = "Arbeitseinheit";
               txtVal[219] = "Aktivitäten";
               txtVal[220] = "Erinnerung";
               txtVal[221] = "Beurteilung";
               txtVal[222] = "Anlagen";
               txtVal[223] = "Abbrechen";
               txtVal[224] = "Auswählen";
               txtVal[225] = "Erstellen";
               txtVal[226] = "Stammdaten";
               txtVal[227] = "Kinder";
               txtVal[228] = "Nationalität";
               txtVal[229] = "Heimatort";
               txtVal[230] = "Firma";
               txtVal[231] = "Kontakte";
               txtVal[232] = "Kreditor";
               txtVal[233] = "Todestag";
               txtVal[234] = "Debitor";
               txtVal[235] = "Dokumente";
               txtVal[236] = "Dauer";
               txtVal[237] = "Ausbildung";
               txtVal[238] = "Mitarbeiter";
               txtVal[239] = "Arbeitgeber";
               txtVal[240] = "Equipment";
               txtVal[241] = "Familie";
               txtVal[242] = "Finanzbuchhaltung";
               txtVal[243] = "Vorname(n)";
               txtVal[244] = "Info";
               txtVal[245] = "Information";
               txtVal[247] = "Versicherungen";
               txtVal[248] = "Sprache";
               txtVal[249] = "Rechtsform";
               txtVal[250] = "Anstellung";
               txtVal[251] = "Zivilstand";
               txtVal[252] = "Notizen";
               txtVal[253] = "Rechnung";
               txtVal[254] = "Herkunft";
               txtVal[255] = "Zahlung";
               txtVal[256] = "Lohndaten";
               txtVal[257] = "Personalien";
               txtVal[258] = "Projekt";
               txtVal[259] = "Verbindungen";
               txtVal[260] = "Religion";
               txtVal[261] = "Auswertungen";
               txtVal[262] = "Einstellungen";
               txtVal[263] = "Partner";
               txtVal[264] = "Partner Vor-";
               txtVal[265] = "Partner Name";
               txtVal[266] = "Meldungen";
               txtVal[267] = "Tabelle";
               txtVal[322] = "Tabellen";
               txtVal[268] = "Zeitdaten";
               txtVal[269] = "Lohnarten";
               txtVal[270] = "N° ist unbekannt";
               txtVal[271] = "Lohn Sprache";
               txtVal[272] = "Std/Jahr (eff.)";
               txtVal[273] = "Lekt./Woche (100%)";
               txtVal[274] = "Konfession";
               txtVal[275] = "Vorjahr";
               txtVal[276] = "BVG Pflichtigkeit";
               txtVal[277] = "KVG Pflichtigkeit";
               txtVal[278] = "QST Pflichtigkeit";
               txtVal[279] = "UVG Pflichtigkeit";
               txtVal[280] = "UVZ Pflichtigkeit";
               txtVal[281] = "Beschäftigung";
               txtVal[282] = "Zuteilung";
               txtVal[283] = "Familienzulagen";
               txtVal[284] = "Variablen";
               txtVal[285] = "Auszahlung";
               txtVal[286] = "Kostenstelle";
               txtVal[287] = "Einheiten";
               txtVal[288] = "FAK Ausgleichskasse";
               txtVal[289] = "neu [N]";
               txtVal[290] = "Eintrag -";
               txtVal[291] = "Eintrag +";
               txtVal[292] = "Buchhaltung";
               txtVal[293] = "Ansätze";
               txtVal[294] = "Fahrzeuge";
               txtVal[295] = "Normal";
               txtVal[296] = "Projekte Debitor";
               txtVal[297] = "Projekte Kreditor";
               txtVal[306] = "Firmen";
               txtVal[307] = "Benutzer";
               txtVal[308] = "Resourcen";
               txtVal[309] = "Benutzer";
               txtVal[310] = "Kein eindeutiger Schlüssel";
               txtVal[311] = "UID Nummer ist inkorrekt";
               txtVal[312] = "Zefix Nummer ist inkorrekt";
               txtVal[313] = "AHVN13 Nummer ist inkorrekt";
               txtVal[314] = "BUR Nummer ist inkorrekt";
               txtVal[315] = "Wert erwartet";
               txtVal[316] = "Zahlungsbedingungen";
               txtVal[317] = "Zahlungsbedigung";
               txtVal[318] = "Projekte";
               txtVal[319] = "Projektfilter";
               txtVal[323] = "Seite";
               txtVal[324] = "Breite";
               txtVal[325] = "Vorheriges Formular (F7)";
               txtVal[326] = "# Unterlagen";
               txtVal[327] = "& Bemerkung";
               txtVal[328] = "Steuerkunden";
               txtVal[329] = "Fristen";
               txtVal[331] = "Frist";
               txtVal[332] = "UL erhalten";
               txtVal[333] = "STE versandt";
               txtVal[335] = "Jahr";
               txtVal[336] = "Kanton";
               txtVal[337] = "Ste 2018 UJ";
               txtVal[338] = "Deklarationen";
               txtVal[339] = "Entfernen";
               txtVal[340] = "Entfernen nicht möglich";
               txtVal[341] = "Entfernen bestätigen";
               txtVal[342] = "Schliessen";
               txtVal[343] = "Entfernen:";
               txtVal[344] = "Drucker ...";
               txtVal[345] = "Anzeige Option Hauptformular bedrucken";
               txtVal[346] = "Hauptformular (Nat/Jur) überspringen";
               txtVal[347] = "Anzeige Option Kopie intern";
               txtVal[348] = "Anzeige Option Kopie extern";
               txtVal[349] = "Anzeige Option Archiv";
               txtVal[350] = "Bestätigen";
               txtVal[352] = "Benutzer (Identität)";
               txtVal[353] = "Letzte Mandanten";
               txtVal[354] = "Mandant";
               txtVal[356] = "schliessen";
               txtVal[355] = "verbinden";
               txtVal[357] = "suchen";
               txtVal[358] = "In Ausgabe aufführen";
               txtVal[359] = "Person";
               txtVal[360] = "Meldungen";
               txtVal[361] = "Bilder";
               txtVal[362] = "Laden";
               txtVal[363] = "Hinzufügen";
               txtVal[364] = "Fertigstellen";
               txtVal[365] = "Export ...";
               txtVal[366] = "Mail Einstellungen";
               txtVal[381] = "Dateiname";
               txtVal[379] = "Wert eingetragen";
               txtVal[382] = "Nr (Suche)";
               txtVal[383] = "Ort";
               txtVal[384] = "Kategorie";
               txtVal[389] = "Von Seite1 kopieren";
               txtVal[390] = "Kommunikation";
               txtVal[391] = "Telefon";
               txtVal[392] = "Adressen";
               txtVal[393] = "Strasse";
               txtVal[394] = "Postfach";
               txtVal[396] = "Mail senden";
               txtVal[397] = "Passwort senden";
               txtVal[398] = "Speichern";
               txtVal[399] = "(* Duplex Kurze Seite)";
               txtVal[400] = "(* Duplex Lange Seite)";
               txtVal[402] = "Änderungen speichern?";
               txtVal[404] = "Bestätigung";
               txtVal[405] = "ja";
               txtVal[406] = "nein";
               txtVal[407] = "Fehler";
               txtVal[403] = "Eintrag entfernen?";
               txtVal[408] = "SMTP/MS365 Client nicht vorhanden";
               txtVal[409] = "Data-Versionen sind ungleich. Client and Server müssen identische Versionen haben.";
               // Stores the same escaped backslash-n pair as the English slot, so both languages
               // return identical characters there.
               txtVal[410] = "Feld kann nicht gelöscht/ersetzt werden\\nmit (F8) wird das Feld entfernt";
               txtVal[411] = "Benötigt Neustart der Client Applikation für Anwendung.";
               txtVal[412] = "Entfernen von";
               txtVal[413] = "Zeile löschen?";
               txtVal[414] = "Öffnen von";
               txtVal[415] = "Datei ist grösser als";
               txtVal[416] = "Keine Daten";
               txtVal[417] = "Fehler bei Konvertierung Vorjahr. Bei wiederholter Meldung bitte den AppServer-Dienst neu starten.";
               txtVal[418] = "nur bis Folgejahr erlaubt";
               txtVal[419] = "Bearbeitung nicht möglich";
               txtVal[420] = "Timeout: Server ist nicht erreichbar. Kontaktieren Sie den System-Administrator um zu prüfen, dass der Service <DordeDor AppServer> auf dem Server gestartet ist.";
               txtVal[421] = "Anzahl";
               txtVal[425] = "Aktiv";
               txtVal[426] = "Keine Ausgabe";
               txtVal[427] = "Bild";
               txtVal[428] = "Strichbreite";
               txtVal[429] = "Rahmen";
               txtVal[430] = "Füllung";
               txtVal[432] = "Grösse B/H";
               txtVal[433] = "Standard";
               txtVal[434] = "Alle Zeilen entfernen?";
               txtVal[435] = "Anrede/Titel";
               txtVal[437] = "Steuererklärungen löschen";
               txtVal[436] = "Kontakt / Steuererklärung erstellen";
               txtVal[438] = "Steuererklärung öffnen";
               txtVal[439] = "Kontakt erstellen";
               txtVal[440] = "Kontakt löschen";
               txtVal[441] = "Keine Update-Warnung";
               txtVal[442] = "Ausgabe";
               txtVal[443] = "Fristen";
               txtVal[444] = "Verbindung fehlgeschlagen";
               txtVal[445] = "Anmeldung ungültig";
               txtVal[446] = "Anwenden";
               txtVal[447] = "Neue Steuerperiode öffnen und Daten von Vorperiode vortragen?";
               txtVal[448] = "Erstrecken";
               txtVal[449] = "Exportieren";
               txtVal[450] = "Protokoll";
               txtVal[451] = "Timeout: Server ist nicht erreichbar. Prüfen Sie, dass der Service <DordeDor AppServer> dort gestartet ist.";
               txtVal[452] = "= aktuell";
               txtVal[454] = "Applikation kann (noch) nicht gestartet werden (Backup, Update oder Wartung). Bitte später nochmals versuchen";
               txtVal[453] = "Applikation wird ohne weiteren Hinweis in 1 Minute geschlossen ({0}). In 3-5 Minuten wird diese wieder zur Verfügung stehen.";
               txtVal[460] = "Optionen Druck Original";
               txtVal[457] = "Vorjahresvergleich (Nat) überspringen";
               txtVal[458] = "Steuerausscheidung (Nat) überspringen";
               txtVal[459] = "Infoblatt (Nat/Jur) überspringen";
               txtVal[456] = "Steuerberechnungen (Nat/Jur) überspringen";
               txtVal[461] = "Auswahl";
               // Currency labels are translated selectively: for example, 374 (HKD) and 468 (LKR)
               // are not set here and keep their English-table text.
               txtVal[462] = "ALL Albanien";
               txtVal[367] = "AUD Australien";
               txtVal[463] = "BGN Bulgarien";
               txtVal[370] = "BRL Brasilien";
               txtVal[368] = "CAD Kanada";
               txtVal[464] = "CZK Tschechien";
               txtVal[373] = "DKK Dänemark";
               txtVal[303] = "EUR Europäische Union";
               txtVal[371] = "GBP Grossbrittanien";
               txtVal[465] = "HRK Kroatien";
               txtVal[466] = "HUF Ungarn";
               txtVal[488] = "INR Indien";
               txtVal[467] = "ISK Island";
               txtVal[376] = "NOK Norwegen";
               txtVal[375] = "NZD Neuseeland";
               txtVal[469] = "PHP Philippinen";
               txtVal[470] = "PLN Polen";
               txtVal[471] = "RON Rumänien";
               txtVal[472] = "RSD Serbien";
               txtVal[473] = "RUB Russland";
               txtVal[378] = "SEK Schweden";
               txtVal[475] = "TRY Türkey";
               txtVal[369] = "ZAR Südafrika";
               // Keeps the {svcName} token exactly as the English text has it.
               txtVal[490] = "PortSysApi hat geändert. Der Windows Service {svcName} wird neu gestartet.";
               txtVal[493] = "Passwort";
               // The {0} placeholder is kept, so one formatting call fills it in both languages.
               txtVal[494] = "min. {0} Zeichen";
               txtVal[300] = "CHF Schweiz";
               txtVal[495] = "Alle gefilterten Zeilen entfernen?";
               txtVal[496] = "Kopieren (Ctrl + C)";
               txtVal[497] = "Ausschneiden (Ctrl + X)";
               txtVal[498] = "Einfügen (Ctrl + V)";
               txtVal[499] = "Löschen (Del)";
               txtVal[501] = "vorwärts >";
               txtVal[500] = "< zurück";
               txtVal[506] = "Datei öffnen";
               txtVal[507] = "Datei(en) öffnen";
               txtVal[512] = "Formular in Ausgabe ausschliessen";
               txtVal[511] = "Formular in Ausgabe aufführen";
               txtVal[509] = "Einige Aufstellungen werden erst in der Ausgabe berücksichtigt, wenn diese mehrere Zeilen haben. Dieser Flag erzwingt die Auflistung.";
               txtVal[510] = "Dieser Flag entfernt die Aufstellung in der Ausgabe, auch wenn dieses relevante Daten enthält.";
               txtVal[515] = "STE prüfen";
               txtVal[516] = "STE einreichen";
               txtVal[705] = "Person (Lohn) erstellen";
               txtVal[706] = "Person Lohn löschen";
               txtVal[170] = "Filiale";
               txtVal[708] = "Filiale -";
               txtVal[707] = "Filiale +";
               txtVal[709] = "Vertreter";
               txtVal[171] = "Sitz";
               txtVal[710] = "Eintrag löschen?";
               txtVal[711] = "Dokument löschen?";
               txtVal[712] = "Lizenzinformation";
               txtVal[713] = "Archivieren";
               txtVal[715] = "Aktiv";
               txtVal[716] = "Einheit";
               txtVal[718] = "Timeout: Server ist nicht erreichbar. Bitte versuchen Sie es in ein paar Minuten nochmals.";
               txtVal[719] = "Parameter";
               // Has the same six items as the English entry at 720, so each position lines up
               // across both languages.
               txtVal[720] = "-¦Frau¦Mann¦Firma¦Amt¦Gruppe";
               txtVal[722] = "Alle¦Offen¦Pendent¦Erledigt¦Fertig";
               txtVal[723] = "-¦Geschäft¦Erbschaft";
               txtVal[725] = "-¦Kind¦Person¦Ex-Partner";
               txtVal[726] = "-¦Kind/Person¦Fremdbetreuung¦Alimente erhalten¦Alimente bezahlt¦Unterstützung";
               txtVal[727] = "-¦Eltern ungetrennt/verwitwet¦Gemeinsames Sorgerecht¦Alleiniges Sorgerecht¦Kein Sorgerecht";
               txtVal[728] = "-¦Innerhalb Haushalt¦Ausserhalb Haushalt";
               txtVal[729] = "-¦1 Tag¦2 Tage¦3 Tage¦4 Tage¦5 Tage";
               txtVal[730] = "Fehlende UL (F7)¦Prüfung eZH¦Basis";
               txtVal[731] = "Konfiguration¦Hauptformular¦Original¦Kopie extern¦Kopie intern¦Briefe¦Beilage¦Archivierung";
               // Slot 320 is set here among the 700s. Like the English entry, it is a three-item
               // list, with JP in place of LP.
               txtVal[320] = "-¦NP¦JP";
               txtVal[334] = "@-¦Ste @";
               txtVal[733] = "-¦AHV/IV¦BVG 2. Säule¦Freizügigkeitskonto¦Sparkonto 3. Säule a¦Tod oder Invalidität";
               txtVal[734] = "Details¦Buchhaltung¦SKD";
               txtVal[735] = "Kosten¦3‰ Mark¦3‰ Auto¦3‰ Depot";
               txtVal[736] = "-¦Leicht¦Mittel¦Schwer¦Gehörlos¦Nierenkrank";
               txtVal[737] = "-¦Liegenschaft¦Ertrag¦Kosten¦Hypothek";
               txtVal[738] = "-¦von AG verbilligt¦voll zu Lasten AN¦Schichtarbeit¦Einkommen";
               txtVal[739] = "-¦Schenkung¦Erbvorbezug¦Erbschaft¦Erbengem.";
               txtVal[740] = "-¦HE Haupterwerb¦NE Nebenerwerb¦Angestellt¦Selbständig¦Unselbständig";
               txtVal[741] = "-¦Erwerb¦HE Kosten¦NE Kosten";
               txtVal[745] = "-¦Erwerb¦Umsatz";
               txtVal[747] = "-¦Privat¦Leasing¦Geschäft (FABI)";
               txtVal[748] = "-¦Auto¦Motorrad¦Velo¦Auto+Motorrad";
               txtVal[749] = "-¦Tarif A¦Tarif V";
               txtVal[750] = "-¦Tarif GT¦Tarif VT";
               txtVal[751] = "-¦A Allgemein/Konto¦V Kursliste¦B Kassaobligation¦M Edelmetall¦X Aktienwert¦F Fonds¦Manuelle Eingabe¦Beide Methoden¦Netto-Rechner¦Berechnung zeigen¦Brutto-Rechner";
               txtVal[752] = "Seite 1¦Seite 2¦Seite 3¦Seite 4";
               txtVal[753] = "-¦Formulare¦Pdf¦Briefe¦Beilagen¦Ausgabe";
               txtVal[754] = "-¦Abendessen";
               txtVal[755] = "-¦ÖV¦Fahrzeug";
               txtVal[756] = "-¦Daten mit Bezug vorhanden¦Steuern wird verwendet¦Lohn wird verwendet";
               txtVal[757] = "§0:-¦2:evangelisch reformiert¦3:römisch katholisch¦4:christlich katholisch¦7:jüdische Kultusgemeinschaft¦99:andere";
               txtVal[758] = "-¦Einseitig¦Duplex Kurze Seite¦Duplex Lange Seite";
               txtVal[759] = "Niemals¦Erlaubt¦Erwartet¦Zwingend";
               txtVal[761] = "-¦HB A P1 vereinfacht¦HB A P2 vereinfacht¦HB A P1 Buchhaltung¦HB A P2 Buchhaltung¦Det P1 Buchhaltung¦Det P2 Buchhaltung";
               // Keeps the leading ¤ marker and the three-item shape of the English entry at 762.
               txtVal[762] = "¤-¦NP¦JP";
               txtVal[763] = "Gleich¦Ungleich¦Enthält¦Ohne¦Beginnend¦Endend¦Grösser¦Grössser/Gleich¦Kleiner¦Kleiner/Gleich¦Regular Expression¦Enthalten (inkl.)¦Enthalten (exkl.)";
               txtVal[764] = "§0:-¦1:AG, SA, PLC, Corp., Inc.¦2:GmbH, SARL, SaGL, LLC, LC, Ltd ¦3:PPLC¦4:LLP¦5:LLLP¦6:CIC, L3C¦7:Verein¦8:Stiftung¦9:Genossenschaft¦10:Institut¦11:NPO Non-Profit-Organisation¦12:Organisation¦99:Andere";
               txtVal[765] = "-¦weiblich¦männlich";
               txtVal[766] = "-¦Geschäft¦Nutzniessung¦Erbschaft¦Schenkung¦QB Privat¦QB Geschäft¦SM¦HABEW QST¦VERR BSTG";
               txtVal[767] = "-¦HB A P1 vereinfacht¦HB A P2 vereinfacht¦HB A P1 Buchhaltung¦HB A P2 Buchhaltung¦Det P1 Buchhaltung¦Det P2 Buchhaltung¦HB B Buchhaltung¦HB B vereinfacht";
               txtVal[768] = "-¦Dividende¦Zins¦Rente";
               txtVal[769] = "Privat¦Geschäft¦-¦Eigentum¦Land¦Liegenschaft";
               txtVal[770] = "-¦Englisch¦Deutsch¦Französisch¦Italienisch¦Spanisch¦Portugiesisch¦Russisch¦Türkisch¦Japanisch¦Koreanisch¦Mandarin";
               txtVal[771] = "-¦ledig¦verheiratet¦geschieden¦getrennt¦separiert¦verwitwet¦annuliert¦verschollen¦eingetragene Partnerschaft¦Konkubinat";
               // Keeps every number of the English entry at 772 and changes only the labels. Here
               // item 0 has an empty label, where English uses a dash.
               txtVal[772] = "§0:¦1:- Subject -¦2:- Body -¦5:(DocTitle) Dokument Titel¦11:(AdrFull) Adresse Block¦12:(AdrLine) Adresse Zeile¦21:(PrsSalut) Anrede¦31:(OrgName) Firma¦32:(RefKey) Referenz¦33:(RefName) Referenz¦34:(JobKey) Bearbeiter¦35:(JobName) Bearbeiter¦41:(DateShort) Datum kurz¦42:(DateLong) Datum lang¦101:(TaxYearPrv) Ste Vorjahr¦102:(TaxYearCur) Ste akt. Jahr¦103:(TaxYearNxt) Ste Folgejahr¦111:(InvNumber) RG Nummer¦112:(InvDate) RG Datum¦114:(InvValNet) RG Netto¦115:(InvValVat) RG MwSt¦116:(InvValBrt) RG Brutto¦117:(InvValDue) RG Offen¦121:(MissingList) Fehlende UL";
               txtVal[773] = "-¦verwendet¦alle";
               txtVal[774] = "-¦Drucker/pdf-Export¦Export¦eMail¦eZH¦Aktuelle Ansicht¦Dokument¦Beilagen";
               txtVal[775] = "§0:-¦1:Atheist¦2:Christentum¦3:Islam¦4:Judentum¦5:Hinduismus¦6:Buddhismus¦99:Andere";
               txtVal[776] = "-¦Seite 1¦Seite 2¦SteBerechnung";
               txtVal[777] = "Kürzel¦Mail¦Mobile";
               txtVal[780] = "unbekannt¦Eltern¦Mutter¦Vater¦Andere";
               txtVal[781] = "Start¦Dokument(e)¦Zuteilung(en)";
               txtVal[782] = "unbekannt¦Konkubinat Nein¦Konkubinat Ja";
               txtVal[783] = "Start¦Person¦Adresse¦Zuteilung";
               txtVal[784] = "-¦Soll¦Haben";
               txtVal[785] = "-¦Aktiven¦Passiven¦Ertrag¦Aufwand";
               txtVal[786] = "-¦Umsatz¦Vorsteuer";
               txtVal[787] = "-¦Normal¦Reduziert¦Tourismus¦Export";
               txtVal[788] = "-¦Bar¦Bank¦Verrechnung";
               txtVal[790] = "-¦Privatanteil Auto";
               txtVal[791] = "§1:Monat¦4:Jahr¦99:Individuell";
               txtVal[792] = "Fortlaufend¦Monat verwenden¦Monats-Struktur kopieren¦Auslaufend";
               txtVal[793] = "Total¦Januar¦Februar¦März¦April¦Mai¦Juni¦Juli¦August¦September¦Oktober¦November¦Dezember";
               txtVal[794] = "English¦Deutsch¦Französisch¦Italienisch";
               txtVal[795] = "-¦Nicht verwandt¦Ehefrau des Inhabers¦Ehemann der Inhaberin¦Blutsverwandt mit Inhaber¦Geschwister des Inhabers¦Adoptivkind des Inhabers¦Pflegekind des Inhabers";
               txtVal[796] = "-¦Besser¦Schlechter";
               txtVal[797] = "-¦Leicht¦Schwer¦Erfolglos";
               txtVal[798] = "-¦GAV Verband¦GAV Firma/Verwaltung¦Kollektiv (kein GAV)¦Einzelarbeitsvertrag";
               txtVal[799] = "-¦Firma¦Abteilung¦Gruppe¦Einheit¦Mitarbeiter";
               txtVal[800] = "-¦Eingabe¦Fix-Betrag¦Prs-Betrag¦Tbl-Betrag¦Lohnbasis¦Lohnsumme¦Variable";
               txtVal[803] = "-¦Einkünfte¦Abzüge¦Spesen¦¦Firma¦Konto¦Zeit¦Total¦Summen";
               txtVal[804] = "-¦BVG Vorausschau 12 Monate¦BVG Vorausschau 13 Monate¦BVG Rückwirkend effektiv";
               txtVal[805] = "§0:¦2:QSt B: QSt-Steuerabzug¦3:QSt C: Kirchensteuerabzug GE¦4:QSt D: Abgangsentschädigung¦5:QSt E: Unregelmässige Leistung¦6:QSt F: Beteiligungsrechte¦7:QSt G: Verwaltungsrats-Honorar¦8:QSt H: Familienzulagen¦9:QSt I: Auslagen effektiv¦10:QSt J: Pauschalspesen¦11:QSt K: (individuell)¦12:QSt L: (individuell)¦13:QSt M: (individuell)¦14:QSt N: (individuell)¦15:QSt O: (individuell)¦16:QSt P: (individuell)¦17:QSt Q: (individuell)¦18:QSt R: (individuell)¦19:QSt S: (individuell)¦20:QSt T: (individuell)¦21:QSt U: (individuell)¦22:QSt V: (individuell)¦23:QSt W: (individuell)¦24:QSt X: (individuell)¦25:QSt Y: (individuell)¦26:QSt Z: (individuell)";
               txtVal[806] = "Vortragen¦Abfrage¦Einmalig";
               txtVal[807] = "§1:Anwartschaftliche Rechte¦2:Veräusserungssperre mehr als 10 Jahre¦4:Bei Ausgabe nicht bewertete Optionen¦8:Keine Kotierung/gesperrte Optionen";
               txtVal[808] = "-¦A: Lohnausweis¦B: Rentenbescheinigung";
               txtVal[810] = "-¦Konti CHF¦Währungen¦Valor VA¦Valor DA-1¦Edelmetalle¦Retrozessionen¦Schulden¦Spesen¦Total¦WV Position¦DA Position¦SB Position¦DL Quittung¦VE Offenlegung¦LL Konto¦LV Fonds¦Referenz";
               txtVal[811] = "-¦Beliebig¦Zwingend¦Fix";
               txtVal[812] = "-¦Fahrzeug¦Schlüssel¦Werkzeug";
               txtVal[813] = "Unterlagen fehlen";
               txtVal[814] = "§0:-¦2:Englisch¦4:Deutsch¦8:Französisch¦16:Italienisch¦32:Spanisch¦64:Portugiesisch¦128:Russisch¦256:Türkisch¦512:Japanisch¦1024:Koreanisch¦2048:Mandarin";
               txtVal[815] = "§0:unbekannt¦1:Mutter¦2:Stiefmutter¦3:Pflegemutter¦4:Schwester¦5:Grossmutter¦11:Vater¦12:Stiefvater¦13:Pflegevater¦14:Bruder¦15:Grossvater";
               txtVal[816] = "Anstellung¦Nachtrag (Vorjahr)";
               txtVal[817] = "§0:¦1:Sonderfall¦2:Jugendliche(r)¦3:Pflichtig¦4:Rentenbezüger";
               txtVal[818] = "§0:¦1:A: Alleinstehende¦2:B: Verh. Alleinverdiener/Halbfamilien¦3:C: Doppelverdienende¦4:D: Nebenerwerb¦5:E: Vereinfachtes Verfahren¦6:F: Grenzgänger Italien (20km)¦8:H: Alleinstehende mit Kindern¦12:L: (D) Alleinstehende¦13:M: (D) Verh. Alleinverdiener/Halbfamilien¦14:N: (D) Doppelverdienende¦15:O: (D) Nebenerwerb¦16:P: (D) Alleinstehende mit Kindern";
               txtVal[819] = "Manuell¦CH Tagesaufenthalt¦CH Wochenaufenthalt¦CH Wohnsitz¦Ausland (Spezialfall)";
               txtVal[820] = "Rente keine¦Rente Bezug";
               txtVal[821] = "-¦Haupt-Beschäftigung¦Neben-Beschäftigung";
               txtVal[822] = "-¦weitere Beschäftigungen CH¦weitere Beschäftigungen Ausland¦weitere Beschäftigungen CH/Ausland";
               txtVal[823] = "-¦Sondervereinbarung Frankreich¦VR Honorare an Personen im Ausland¦Leist. aus Mit.beteiligungen ins Ausland";
               txtVal[824] = "unbekannt¦ledig¦verheiratet¦getrennt¦geschieden¦verwitwet¦GG-Partner eingetragen¦GG-Partner aufgelöst¦GG-Partner verwitwet¦GG-Partner verschollen";
               txtVal[825] = "-¦L (Kurzaufenthalter)¦B (Jahresaufenthalter)¦C (Niederlassung)¦G (Grenzgänger)¦N (Asylsuchende)¦S (Schutzbedürftige)¦> Andere (nicht Schweizer)";
               txtVal[826] = "Restbetrag¦Fixbetrag¦Prozentbetrag";
               txtVal[827] = "-¦Stunden¦Lektionen";
               txtVal[828] = "§0:¦1:Unbefristet Monatslohn¦2:Unbefristet ML (+Jahresarbeitszeit)¦3:Unbefristet Stundenlohn¦4:Unbefristet Provison/Pauschale¦11:Befristet Monatslohn¦12:Befristet Stundenlohn¦13:Befristet Provison/Pauschale¦21:Lehrvertrag¦22:Praktikum";
               txtVal[829] = "§0:Ohne Kaderfunktion¦1:Unterestes Kader¦3:Unteres Kader¦6:Mittleres Kader¦9:Oberes Kader";
               txtVal[830] = "-¦Doktorat¦Uni/ETH Master¦Uni/ETH Bachelor¦Fachhochschule Master¦Fachhochschule Bachelor¦Höhere Berufsbildung¦Lehrerpatent¦Matura¦Abgeschlossene Berufsausbildung¦Unternehmensinterne Berufsausbildung¦Obligatorische Schule";
               txtVal[831] = "-¦Tage¦Stunden";
               txtVal[832] = "[0] UVG nicht versichert¦[1] NBU mit Abzug¦[2] NBU ohne Abzug¦[3] NBU ohne NBU";
               txtVal[833] = "-¦Person¦Person oder Lohnart¦Lohnart";
               txtVal[834] = "@-¦Ansatz @";
               txtVal[835] = "-¦Person Geschlecht¦Person Alter";
               txtVal[836] = "¤Total¦Januar¦Februar¦März¦April¦Mai¦Juni¦Juli¦August¦September¦Oktober¦November¦Dezember¦Alle";
               txtVal[837] = "-¦Daten¦Person¦Entwurf";
               txtVal[838] = "-¦Eingabe¦Variabel¦Einmalig";
               txtVal[840] = "-¦Einfach¦Normal¦Erweitert";
               txtVal[841] = "-¦Extern¦Intern¦Wohltätig";
               txtVal[842] = "-¦Anzahl¦Anzahl * Faktor";
               // 843 is the last German entry. Slots 839 (enum_EPaySlip) and 844
               // (enum_ESalRowCheck) are not set and return their English-table text.
               txtVal[843] = "-¦Einheit¦Einheit * Faktor";
            }

            if (lngKey == "fr")
            {
               string[] txtVal = m_lngVals[2]; // Français
            }

            if (lngKey == "it")
            {
               string[] txtVal = m_lngVals[3]; // Italiano
            }

            // Ends the timing begun at the top of the method.
            if (Debugger.IsAttached) { sw_Perf.Stop(); _ = $">>> ResText:LoadSub ms {sw_Perf.ElapsedMilliseconds} / ticks {sw_Perf.ElapsedTicks}"; }

            // Returns true for every key, including one that matched no block. The caller
            // therefore marks that language ready and never calls LoadSub for it again.
            return true;
        }
    }

}
