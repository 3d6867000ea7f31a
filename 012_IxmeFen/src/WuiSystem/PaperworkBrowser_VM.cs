// IxmeFenModule.wpf.m11 ~ PaperworkBrowser.cs
//
// Description:
//		Dialog Controller for Dynamic Content Explorer

using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Collections;
using System.ComponentModel;
using System.Threading.Tasks;

using IxmeFen;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Query;
using IxmeFen.Model;
using IxmeFen.Defines;
using IxmeFen.Designer;

namespace IxmeFen.WuiSystem
{
	/// <summary>
	/// Edits the three paperwork pages of one SysOrgData. Each page's serialized bytes are loaded
	/// into its own PartPageDesigner_VM and written back to fldPAPERWORK1–3 when the dialog shuts.
	/// </summary>
	public class PaperworkBrowser_VM : VMChildWnd
	{
		/// <summary>
		/// Filled on the first read of SystemFontSizes and reused after that.
		/// </summary>
		private double[] m_systemFontSizes;
		/// <summary>
		/// True while this class writes designer bytes into EditObj itself, so the property-change
		/// events this causes don't reload the designers.
		/// </summary>
		private bool m_isUpdating;
		private SysOrgData m_editObj;
		private EOrgPaper m_orgPaper;
		private PartPageDesigner_VM m_curPageDesignerVM;

        #region Commands & Bindables

        public VMCommand CopyContentCmd { get; private set; }
		public VMCommand BrowserCancelCmd { get; private set; }

		public PartPageDesigner_VM Page1Designer_VM { get; set; }
		public PartPageDesigner_VM Page2Designer_VM { get; set; }
		public PartPageDesigner_VM Page3Designer_VM { get; set; }

		/// <summary>
		/// Sorted by family Source; each read builds a fresh ordered sequence.
		/// </summary>
		public System.Collections.IEnumerable SystemFontList
		{
			get { return Fonts.SystemFontFamilies.OrderBy(x => x.Source); }
		}

		public double[] SystemFontSizes
		{
			get { 
                return m_systemFontSizes ?? (m_systemFontSizes = new double[]{ 3, 4, 5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10, 10.5, 11, 11.5, 12, 12.5, 13, 13.5, 14, 15, 16, 17, 18, 19, 20, 22, 24, 26, 28, 30, 32, 34, 36, 38, 40, 44, 48, 52, 56, 60, 64, 68, 72, 76, 80, 88, 96, 104, 112, 120, 128, 136, 144});
            }
		}

		#endregion

		#region Ctrl-Initialising ------------------------------------------------------------------

		public PaperworkBrowser_VM() : base()
		{
			CopyContentCmd = new VMCommand(ExeCopyContentCmd, CanCopyContentCmd);
			BrowserCancelCmd = new VMCommand(param => CloseCancel());
		}

		/// <summary>
		/// The three designers must exist before EditObj is set, because the EditObj setter calls
		/// SetBinary on each of them. Page 1 is then made the current page.
		/// </summary>
		public override bool InitVMDataSync()
		{
			bool isValid = base.InitVMDataSync();
			if (isValid)
				{
				Page1Designer_VM = new PartPageDesigner_VM(EOrgPaper.Page1) { };
				Page2Designer_VM = new PartPageDesigner_VM(EOrgPaper.Page2) { };
				Page3Designer_VM = new PartPageDesigner_VM(EOrgPaper.Page3) { };

				OrgPaper = EOrgPaper.Page1;
				}
			return isValid;
		}

		/// <summary>
		/// The designers are written back only when the base shutdown succeeds.
		/// </summary>
		public override bool ShutVMDataSync()
		{
			bool isValid = base.ShutVMDataSync();
			if (isValid)
				PersistValues();
			return isValid;
		}

		/// <summary>
		/// Only a SysOrgData in the first slot is taken. A null, empty or other-typed array leaves
		/// EditObj as it is, and the returned task is already complete.
		/// </summary>
		public override Task InjectVMData(object[] vmData)
		{
			if (vmData != null && vmData.Length >= 1)
				{
				SysOrgData orgData = vmData[0] as SysOrgData;
				if (orgData != null)
					{
					EditObj = orgData;
					}
				}
			return Task.CompletedTask;
		}

		/// <summary>
		/// Reloads only the page whose field changed; e.g. a change to fldPAPERWORK2 refreshes
		/// Page2Designer_VM alone.
		/// </summary>
		protected virtual void OnEditObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (m_isUpdating == false)
				{
				switch (e.PropertyName)
					{
					case nameof(SysOrgData.fldPAPERWORK1): Page1Designer_VM.SetBinary(EditObj?.fldPAPERWORK1); break;
					case nameof(SysOrgData.fldPAPERWORK2): Page2Designer_VM.SetBinary(EditObj?.fldPAPERWORK2); break;
					case nameof(SysOrgData.fldPAPERWORK3): Page3Designer_VM.SetBinary(EditObj?.fldPAPERWORK3); break;
					}
				}
		}

		public SysOrgData EditObj
		{
			get { return m_editObj; }
			set
			{
				// Detach from the old object first so only the current object's changes reach
				// OnEditObj_PropertyChanged.
				m_editObj?.PropChanged.DelHandler(this.OnEditObj_PropertyChanged);
				SetPropChanged(ref m_editObj, value);
				m_editObj?.PropChanged.AddHandler(this.OnEditObj_PropertyChanged);

				// Runs on every set, even with the same object; a null EditObj passes null to each
				// designer.
				Page1Designer_VM.SetBinary(EditObj?.fldPAPERWORK1);
				Page2Designer_VM.SetBinary(EditObj?.fldPAPERWORK2);
				Page3Designer_VM.SetBinary(EditObj?.fldPAPERWORK3);
			}
		}

		#endregion

		#region Designer bearbeitung ---------------------------------------------------------------------

		public EOrgPaper OrgPaper
		{
			get { return m_orgPaper; }
			set
			{
				if (SetPropChanged(ref m_orgPaper, value))
					{
					// The page being left loses its selection before the switch.
					if (CurPageDesignerVM != null)
						CurPageDesignerVM.SelectedDesignItem = null;

					switch (m_orgPaper)
						{
						// None leaves no current designer.
						case EOrgPaper.None: CurPageDesignerVM = null; break;
						case EOrgPaper.Page1: CurPageDesignerVM = Page1Designer_VM; break;
						case EOrgPaper.Page2: CurPageDesignerVM = Page2Designer_VM; break;
						case EOrgPaper.Page3: CurPageDesignerVM = Page3Designer_VM; break;
						}
					}
			}
		}

		public PartPageDesigner_VM CurPageDesignerVM
		{
			get { return m_curPageDesignerVM; }
			set { SetPropChanged(ref m_curPageDesignerVM, value); }
		}

		/// <summary>
		/// EditObj must be set. The flag stops OnEditObj_PropertyChanged from feeding these same
		/// bytes straight back into the designers.
		/// </summary>
		public void PersistValues()
		{
			m_isUpdating = true;

			EditObj.fldPAPERWORK1 = Page1Designer_VM.GetBinary();
			EditObj.fldPAPERWORK2 = Page2Designer_VM.GetBinary();
			EditObj.fldPAPERWORK3 = Page3Designer_VM.GetBinary();

			m_isUpdating = false;
		}

		/// <summary>
		/// Replaces the current page's items with a serialized copy of page 1. EditObj itself is
		/// only updated later, by PersistValues.
		/// </summary>
		public void ExeCopyContentCmd(object param)
		{
			m_isUpdating = true;

			byte[] binValue = Page1Designer_VM.GetBinary();
			CurPageDesignerVM.SetBinary(binValue);

			m_isUpdating = false;
		}

		/// <summary>
		/// Disabled while page 1 itself is the current page.
		/// </summary>
		public bool CanCopyContentCmd(object param)
		{
			return CurPageDesignerVM != Page1Designer_VM;
		}

		#endregion
	}
}
