/*
 * Holds the draw items of one paperwork page and converts them to and from a byte array through
 * DesignItemHelper. The owner loads a page with SetBinary and reads it back with GetBinary.
 * Between those calls the commands insert, remove, reorder and pre-fill items in DesignItems.
 * SelectedDesignItem tracks the item that the removal, reorder and image commands act on. Each
 * change to the list in this class is wrapped in BeginUpdate and EndUpdate on the collection.
 */
using System.Linq;

using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Messaging;
using IxmeFen.Designer;

using System;
using System.Windows.Media;
using System.Windows.Controls;
using System.ComponentModel;

namespace IxmeFen.WuiSystem
{
	public class PartPageDesigner_VM : VMBase
	{
		/// <summary>
		/// Chooses which default layout ExeSetDefaultCmd adds.
		/// </summary>
		private EOrgPaper m_orgPaper;
		private DesignItem_VM m_selectedDesignItem;
		private SalValData m_editObj;
        private NotifyUICollection<DesignItem_VM> m_designItems = new NotifyUICollection<DesignItem_VM>(false);

        #region Commands -------------------------------------------------------

        public VMCommand SetDefaultCmd { get; private set; }
        public VMCommand ItemInsertCmd { get; private set; }
        public VMCommand ItemRemoveCmd { get; private set; }
        public VMCommand ItemToFrontCmd { get; private set; }
        public VMCommand ChooseImgCmd { get; private set; }

		#endregion

        #region VM-Initialising ------------------------------------------------

        public PartPageDesigner_VM(EOrgPaper orgPaper) : base()
		{
			m_orgPaper = orgPaper;

            SetDefaultCmd = new VMCommand(ExeSetDefaultCmd, CanSetDefaultCmd);
            ItemInsertCmd = new VMCommand(ExeItemInsertCmd, CanItemInsertCmd);
            ItemRemoveCmd = new VMCommand(ExeItemRemoveCmd, CanItemRemoveCmd);
            ItemToFrontCmd = new VMCommand(ExeItemToFrontCmd, CanItemToFrontCmd);
            ChooseImgCmd = new VMCommand(ExeChooseImgCmd, CanChooseImgCmd);
        }

		#endregion

		#region Publics

		/// <summary>
		/// The selection is cleared before the list is replaced, so it never refers to an item that
		/// is gone. The whole reload sits in one BeginUpdate/EndUpdate pair.
		/// </summary>
		public void SetBinary(byte[] rawBytes)
		{
			var items = DesignItemHelper.DeserializeDrawingItems(rawBytes, true);

			SelectedDesignItem = null;
			DesignItems.BeginUpdate(false);
			DesignItems.Clear();
			for (int i = 0; i < items.Length; i++)
				DesignItems.Add(items[i]);
			DesignItems.EndUpdate();
		}

		/// <summary>
		/// Items are serialized in collection order, so the order set by ItemToFrontCmd is kept in
		/// the bytes.
		/// </summary>
		public byte[] GetBinary()
		{
			return DesignItemHelper.SerializeDrawingItems(DesignItems.ToArray());
		}

        #endregion

        #region Designer Bindable Collections bzw. Values

        public NotifyUICollection<DesignItem_VM> DesignItems
        {
            get { return m_designItems; }
        }

        public DesignItem_VM SelectedDesignItem
        {
            get { return m_selectedDesignItem; }
            set { SetPropChanged(ref m_selectedDesignItem, value); }
        }

		public SalValData EditObj 
		{
			get { return m_editObj; }
			set { SetPropChanged(ref m_editObj, value); }
		}

        #endregion

        #region DesignItem-Functionally ---------------------------------------------

        /// <summary>
        /// Each page gets its own starter items: Page2 only a frame rectangle, Page3 only a
        /// page-number text, Page1 both. CanSetDefaultCmd allows this only on an empty list, so
        /// defaults are never added twice. Other page values add nothing.
        /// </summary>
        public void ExeSetDefaultCmd(object param)
		{
			DesignItems.BeginUpdate(false);
			switch (m_orgPaper)
				{
				case EOrgPaper.Page1: //--------------------------------------------
					{
					DesignItems.Add(new DesignText_VM(120, 50, 80, 40) { DesignFld = EDocDesignFld.PageNo });
					DesignItems.Add(new DesignRect_VM(20, 94, 180, 177) { NoOutput=true, RectThickness=1, RectStroke=Brushes.Gainsboro, RectFill=Brushes.Transparent });
					} break;

				case EOrgPaper.Page2: //--------------------------------------------
					{
					DesignItems.Add(new DesignRect_VM(20, 25, 180, 247) { NoOutput=true, RectThickness=1, RectStroke=Brushes.Gainsboro, RectFill=Brushes.Transparent });
					} break;

				case EOrgPaper.Page3: //--------------------------------------------
					{
					DesignItems.Add(new DesignText_VM(120, 50, 80, 40) { DesignFld = EDocDesignFld.PageNo });
					} break;
				}
			DesignItems.EndUpdate();
		}
		public bool CanSetDefaultCmd(object param)
		{
			return DesignItems.Count == 0;
		}

		/// <summary>
		/// The command parameter names the tool. E.g. "rect" adds a rectangle and selects it, while
		/// an unknown name adds and selects nothing.
		/// </summary>
		public void ExeItemInsertCmd(object param)
		{
			var toolName = param.ToString();
			DesignItem_VM newItem = toolName switch
			{
				"img"  => new DesignImage_VM(10, 10, 50, 40),
				"line" => new DesignLine_VM(20, 20, 40, 25),
				"rect" => new DesignRect_VM(30, 30, 30, 15),
				"text" => new DesignText_VM(40, 40, 50, 25),
				_ => null
			};
			if (newItem != null)
				{
				DesignItems.BeginUpdate(false);
				DesignItems.Add(newItem);
				DesignItems.EndUpdate();
				SelectedDesignItem = newItem;
				}
		}
		public bool CanItemInsertCmd(object param)
		{
			return true;
		}

		/// <summary>
		/// The selection is dropped before removal so nothing stays bound to the removed item.
		/// </summary>
		public void ExeItemRemoveCmd(object param)
		{
			DesignItem_VM selItem = SelectedDesignItem;
			SelectedDesignItem = null;

			DesignItems.BeginUpdate(false);
			DesignItems.Remove(selItem);
			DesignItems.EndUpdate();
		}
		public bool CanItemRemoveCmd(object param)
		{
			return SelectedDesignItem != null;
		}

		/// <summary>
		/// Moves the selected item to the end of the collection and then selects it again. E.g.
		/// with items A, B, C and B selected, the order becomes A, C, B.
		/// </summary>
		public void ExeItemToFrontCmd(object param)
		{
			DesignItem_VM selItem = SelectedDesignItem;
			SelectedDesignItem = null;

			DesignItems.BeginUpdate(false);
			DesignItems.Remove(selItem);
			DesignItems.Add(selItem);
			DesignItems.EndUpdate();

			SelectedDesignItem = selItem;
		}
		public bool CanItemToFrontCmd(object param)
		{
			return SelectedDesignItem != null;
		}
        #endregion

		#region Image-Handling ---------------------------------------------------

		/// <summary>
		/// Only a confirmed dialog changes the image; a result that isn't SysImgData sets the image
		/// to null.
		/// </summary>
		public void ExeChooseImgCmd(object param)
		{
			var result = new ImgSelectBrowser().ShowModal("Bilder", Guid.Empty);
			if (result.Item1 == true)
				{
				SelectedDesignItem.ImgSource = result.Item2 as SysImgData;
				}
		}
		/// <summary>
		/// With no selection the null-conditional yields null, which doesn't equal Image, so the
		/// command is disabled.
		/// </summary>
		public bool CanChooseImgCmd(object param)
		{
			return SelectedDesignItem?.DesignItemType == EDesignItemType.Image;
		}

		#endregion
	}
}
