/*
 * Turns a selection of tax tree items into print jobs and sends each one to a printer as XPS.
 * GetPrintJobs renders every selected form page through GetPrintFrmPage, optionally moves four A4
 * pages onto two landscape A3 sheets with TransferFrmPage, and turns document and user items into
 * FixedDocuments. PrintFile then builds one PrintTicket per job from the tray, duplex and colour
 * settings for A3 or A4 and writes the pages through an XpsDocumentWriter. GetPrintFrmPage sets
 * header-field visibility flags on the shared TaxData, and those flags stay set after printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using Microsoft.Win32;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using IxmeFen.Defines;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.WpfOutput;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;
using IxmeFen.WpfFunc;

namespace IxmeFen.WuiTaxation
{
    public class TaxFormXpsHelper
	{
		/// <summary>
		/// The configuration is picked by using the print mode enum as an index into PrintInfo. The
		/// printer resolved here only feeds GetPrintJobs, which uses it to decide whether A3
		/// composition is possible.
		/// </summary>
		public static async Task PrintFile(TaxEditVM taxEditVM, List<ITaxTreeItem> printItems, ETaxPrintInfo frmPrintCfg)
		{
			Config.CfgTaxPrintInfo cfgPrintInfo = Config.CfgTaxCustom.Current.PrintInfo[(int)frmPrintCfg];
			WpfPrint.PrinterInfo printer = WpfPrint.PrinterMgr.Current.GetPrinterByName(cfgPrintInfo.Printer) ?? WpfPrint.PrinterMgr.Current.GetDefaultPrinter();
			TaxPrintJob[] printJobs = await GetPrintJobs(taxEditVM, printItems, cfgPrintInfo, printer);
			foreach (TaxPrintJob taxPrintJob in printJobs)
			{
				// A job with neither a document nor any pages produces no output and is skipped.
				if ((taxPrintJob.PrintDocument == null) && ((taxPrintJob.PrintPages == null) || (taxPrintJob.PrintPages.Length == 0)))
				{
					continue;
				}
				string printerName = cfgPrintInfo.Printer;
				// IsFormA3 decides whether the tray, duplex and colour values come from the A3 or
				// the A4 configuration.
				string cfgPrinterTray = taxPrintJob.IsFormA3 ? cfgPrintInfo.TrayA3 : cfgPrintInfo.TrayA4;
				Duplexing cfgDuplexSetting = (Duplexing)(taxPrintJob.IsFormA3 ? cfgPrintInfo.DuplexA3 : cfgPrintInfo.DuplexA4);
				bool cfgUseColor = taxPrintJob.IsFormA3 ? cfgPrintInfo.ColorA3 : cfgPrintInfo.ColorA4;
				WpfPrint.PrinterInfo printerInfo = WpfPrint.PrinterMgr.Current.GetPrinterByName(printerName) ?? WpfPrint.PrinterMgr.Current.GetDefaultPrinter();
				WpfPrint.PrinterTray printerTray = printerInfo?.GetTrayByName(cfgPrinterTray);
				PrintDialog printDialog = WpfPrint.PrinterMgr.Current.GetPrintContext(printerInfo.PrinterName, printerInfo.PrintServer);
				PrintTicket printTicket = null;
				if (printDialog != null)
				{
					// The queue's default ticket is the starting point, so any printer defaults
					// not overridden below still apply.
					printTicket = (printDialog.PrintQueue.DefaultPrintTicket ?? new PrintTicket());
					printTicket.Duplexing = (taxPrintJob.IsFormDuplex ? cfgDuplexSetting : Duplexing.OneSided);
					printTicket.PageOrientation = taxPrintJob.PageOrientation;
					printTicket.PageMediaSize = new PageMediaSize(taxPrintJob.IsPageA3 ? PageMediaSizeName.ISOA3 : PageMediaSizeName.ISOA4);
					printTicket.DeviceFontSubstitution = DeviceFontSubstitution.Off;
					printTicket.OutputColor = (cfgUseColor ? OutputColor.Color : OutputColor.Grayscale);
					printTicket.PageScalingFactor = 100;
					printTicket.PagesPerSheet = 1;
					printTicket.TrueTypeFontMode = (printerInfo.HasTTFSupport ? TrueTypeFontMode.DownloadAsNativeTrueTypeFont : TrueTypeFontMode.DownloadAsRasterFont);
					printTicket = (printerTray?.SetTray(printTicket) ?? printTicket);
					printTicket.Duplexing = (taxPrintJob.IsFormDuplex ? cfgDuplexSetting : Duplexing.OneSided);
					printDialog.PrintQueue.CurrentJobSettings.CurrentPrintTicket = printTicket;
					printDialog.PrintQueue.CurrentJobSettings.Description = taxPrintJob.Description;
				}
				FixedDocument fixedDocument = new FixedDocument();
				fixedDocument.PrintTicket = (printTicket ?? new PrintTicket());

				PageContent fixedPageContent = null;
				if ((taxPrintJob.PrintPages != null) && (taxPrintJob.PrintPages.Length != 0))
				{
					foreach (FixedPage fixedPage in taxPrintJob.PrintPages)
					{
						if (fixedPage != null)
						{
							// Each non-null page is wrapped in a PageContent, with the child
							// assigned between BeginInit and EndInit.
							fixedPageContent = new PageContent();
							fixedPageContent.BeginInit();
							fixedPageContent.Child = fixedPage;
							fixedPageContent.EndInit();
							fixedDocument.Pages.Add(fixedPageContent);
						}
					}
				}
				if ((taxPrintJob.PrintDocument != null) || ((fixedDocument != null) && (fixedDocument.Pages.Count > 0)))
				{
					try
					{
						if (taxPrintJob.PrintDocument != null)
						{
							// A single-page document, or one without outline info, is written in
							// one call. Otherwise each page is written separately with its own
							// orientation.
							if ((taxPrintJob.PrintDocument.Pages.Count == 1) || (taxPrintJob.OutlineInfo == null))
							{
								PrintQueue.CreateXpsDocumentWriter(printDialog.PrintQueue).Write(taxPrintJob.PrintDocument, printTicket);
								continue;
							}
							int pageIndex = 0;
							foreach (PageContent pageContent in taxPrintJob.PrintDocument.Pages)
							{
								// ImgPortrait is indexed in page order. For example, a three-page
								// document with flags true, false, true is sent as three writes:
								// Portrait, Landscape, Portrait. Only the first child of each page
								// is written.
								printTicket.PageOrientation = (taxPrintJob.OutlineInfo.ImgPortrait[pageIndex] ? System.Printing.PageOrientation.Portrait : System.Printing.PageOrientation.Landscape);
								PrintQueue.CreateXpsDocumentWriter(printDialog.PrintQueue).Write(pageContent.Child.Children[0], printTicket);
								pageIndex++;
							}
							continue;
						}
						// This is reached only when there is no PrintDocument, so form pages are
						// written as one FixedDocument.
						if (fixedDocument != null)
						{
							PrintQueue.CreateXpsDocumentWriter(printDialog.PrintQueue).Write(fixedDocument, printTicket);
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Builds one job per printable item, in selection order. Form items become page-array
		/// jobs, while document and user items become FixedDocument jobs.
		/// </summary>
		public static async Task<TaxPrintJob[]> GetPrintJobs(TaxEditVM taxEditVM, List<ITaxTreeItem> printItems, Config.CfgTaxPrintInfo frmPrintInfo, WpfPrint.PrinterInfo printerInfo)
		{
			List<TaxPrintJob> result = new List<TaxPrintJob>();
			// The A4 scale percentage applies to every form page, including pages later placed
			// onto A3 sheets.
			int frmPrintScale = (int)frmPrintInfo.ScaleA4;
			WatermarkInfo waterMark = new WatermarkInfo(frmPrintInfo);
			WatermarkInfo draftInfo = taxEditVM.ExpViewVM.IsOutputDraft ? new WatermarkInfo(true, "Entwurf", 0, -434.6, 56.7, 21.0, Brushes.DarkRed, true) : null;
			// A3 composition needs both an A3 tray on the printer and a configuration that does
			// not ignore A3.
			bool cfgUseA3Paper = printerInfo.HasA3Tray && !frmPrintInfo.IgnoreA3;
			bool staOrgForm = frmPrintInfo.PrintInfo == ETaxPrintInfo.Origin;
			bool skipSTE = Config.CfgTaxCustom.Current.LimitOriginal;
			bool skipRGx = Config.CfgTaxCustom.Current.SkipSelectRGx;
			bool skipCPY = Config.CfgTaxCustom.Current.SkipSelectCPY;
			bool skipIKA = Config.CfgTaxCustom.Current.SkipSelectIKA;
			bool skipINF = Config.CfgTaxCustom.Current.SkipSelectINF;
			// The skip filters are applied only in Output mode, and only when at least one skip
			// option is enabled.
			bool skipAny = (frmPrintInfo.PrintInfo == ETaxPrintInfo.Output) && (skipSTE || skipRGx || skipCPY || skipIKA || skipINF);
			foreach (TaxTreeItem item in printItems)
			{
				List<FixedPage> printPages = new List<FixedPage>();
				TaxFrmItem taxFrmItem = item as TaxFrmItem;
				if (taxFrmItem != null)
				{
					if (skipAny)
					{
						// The form number is read through one of two enum families, depending on
						// IsFrmLeg. The CPY and IKA filters are only checked for the non-Leg
						// family.
						if (taxEditVM.TaxData.IsFrmLeg)
						{
							EFrmZHL item_ZHL = (EFrmZHL)taxFrmItem.TaxForm;
							if ((skipSTE && (item_ZHL == 0) && taxFrmItem.PrintA3) || (skipRGx && item_ZHL.IsAnyOf(EFrmZHL.SteRGP, EFrmZHL.SteRGD, EFrmZHL.SteRGR, EFrmZHL.SteRGS)))
							{
								continue;
							}
							if (skipINF && ((int)item_ZHL == 250))
							{
								continue;
							}
						}
						else
						{
							EFrmZHN item_ZHN = (EFrmZHN)taxFrmItem.TaxForm;
							if ((skipSTE && (item_ZHN == 0) && taxFrmItem.PrintA3) || (skipRGx && item_ZHN.IsAnyOf(EFrmZHN.SteRGP, EFrmZHN.SteRGD, EFrmZHN.SteRGS)) || (skipCPY && (item_ZHN == EFrmZHN.SteCPY)) || (skipIKA && (item_ZHN == EFrmZHN.SteIKA1)) || (skipINF && ((int)item_ZHN == 3600)))
							{
								continue;
							}
						}
					}
					// An item with a PrintFormSet prints every form in that set in its place.
					// Otherwise only the item itself is printed.
					TaxFrmItem[] printItemSet = taxFrmItem.PrintFormSet ?? new TaxFrmItem[] { taxFrmItem };
					foreach (TaxFrmItem printItm in printItemSet)
					{
						string[] ocrCodes = printItm.GetOcrCodes();
						for (int iPage = 0; iPage < printItm.FrmPageCount; iPage++)
						{
							// The OCR code is stored on the item before rendering. That item
							// becomes the page's DataContext, so each page is built with its own
							// code.
							printItm.FtrOcrCode = ocrCodes[iPage];
							FixedPage page = await GetPrintFrmPage(taxEditVM, printItm.FrmPages[iPage], printItm, frmPrintScale, true, waterMark, draftInfo, frmPrintInfo.PrintInfo);
							if (page == null)
							{
								continue;
							}
							// The orientation is overwritten for every rendered page, so the last
							// page decides the value stored on the outer item.
							taxFrmItem.PrintOrientation = (page.Height > page.Width) ? System.Printing.PageOrientation.Portrait : System.Printing.PageOrientation.Landscape;
							printPages.Add(page);
						}
					}
					// This branch indexes printPages 0 to 3, so it expects at least four rendered
					// pages.
					if (taxFrmItem.PrintA3 && cfgUseA3Paper)
					{
						// Slots 1 to 4 hold offsets for the four A4 pages, and index 0 is unused.
						// The offsets stay zero unless Origin mode finds margins for the tax year.
						double[] arrMargX = new double[5];
						double[] arrMargY = new double[5];
						if (staOrgForm)
						{
							Config.CfgTaxPrintMargin taxMargin = frmPrintInfo.GetPrintMargins(taxEditVM.TaxFormYear);
							if (taxMargin != null)
							{
								if (taxEditVM.TaxData.IsFrmLeg)
								{
									// Millimetres are converted to WPF units at 96 per inch. For
									// example, 10 mm becomes 10 × 96 / 25.4 ≈ 37.8.
									arrMargX[1] = (taxMargin.PageLeg1PosX * 96.0 / 25.4);
									arrMargY[1] = (taxMargin.PageLeg1PosY * 96.0 / 25.4);
									arrMargX[2] = (taxMargin.PageLeg2PosX * 96.0 / 25.4);
									arrMargY[2] = (taxMargin.PageLeg2PosY * 96.0 / 25.4);
									arrMargX[3] = (taxMargin.PageLeg3PosX * 96.0 / 25.4);
									arrMargY[3] = (taxMargin.PageLeg3PosY * 96.0 / 25.4);
									arrMargX[4] = (taxMargin.PageLeg4PosX * 96.0 / 25.4);
									arrMargY[4] = (taxMargin.PageLeg4PosY * 96.0 / 25.4);
								}
								else
								{
									arrMargX[1] = (taxMargin.PageNat1PosX * 96.0 / 25.4);
									arrMargY[1] = (taxMargin.PageNat1PosY * 96.0 / 25.4);
									// In the non-Leg layout, pages 2 and 3 get an extra 2 mm
									// horizontal offset.
									arrMargX[2] = ((2.0 + taxMargin.PageNat2PosX) * 96.0 / 25.4);
									arrMargY[2] = (taxMargin.PageNat2PosY * 96.0 / 25.4);
									arrMargX[3] = ((2.0 + taxMargin.PageNat3PosX) * 96.0 / 25.4);
									arrMargY[3] = (taxMargin.PageNat3PosY * 96.0 / 25.4);
									arrMargX[4] = (taxMargin.PageNat4PosX * 96.0 / 25.4);
									arrMargY[4] = (taxMargin.PageNat4PosY * 96.0 / 25.4);
								}
							}
						}
						// Slots 1 and 3 move right by one A4 width, 210 mm ≈ 793.7 units, which
						// puts them on the right half of their sheet. Slots 2 and 4 instead keep a
						// 210 mm right margin, which keeps them on the left half.
						arrMargX[1] += 210.0 * 96.0 / 25.4;
						arrMargX[3] += 210.0 * 96.0 / 25.4;

						// An A3 landscape sheet is 420 × 297 mm, which is about 1587.4 × 1122.5
						// units.
						FixedPage leftPage = new FixedPage() { Height = 297.0 * 96.0 / 25.4, Width = 420.0 * 96.0 / 25.4 };
						FixedPage rightPage = new FixedPage() { Height = 297.0 * 96.0 / 25.4, Width = 420.0 * 96.0 / 25.4 };
						if (frmPrintInfo.IsFlipA3Back)
						{
							// With IsFlipA3Back set, the second sheet is turned 180 degrees.
							rightPage.LayoutTransform = new RotateTransform(180.0);
						}
						Grid gridContA1 = new Grid() { Margin = new Thickness(arrMargX[1], arrMargY[1], 0.0, 0.0), ClipToBounds = true };
						Grid gridContA2 = new Grid() { Margin = new Thickness(arrMargX[2], arrMargY[2], 210.0 * 96.0 / 25.4, 0.0), ClipToBounds = true };
						Grid gridContA3 = new Grid() { Margin = new Thickness(arrMargX[3], arrMargY[3], 0.0, 0.0), ClipToBounds = true };
						Grid gridContA4 = new Grid() { Margin = new Thickness(arrMargX[4], arrMargY[4], 210.0 * 96.0 / 25.4, 0.0), ClipToBounds = true };

						TransferFrmPage(printPages[0], gridContA1);
						TransferFrmPage(printPages[1], gridContA2);
						TransferFrmPage(printPages[2], gridContA3);
						TransferFrmPage(printPages[3], gridContA4);
						// The first sheet carries page 4 on the left and page 1 on the right. The
						// second sheet carries page 2 on the left and page 3 on the right.
						leftPage.Children.Add(gridContA4);
						leftPage.Children.Add(gridContA1);
						rightPage.Children.Add(gridContA2);
						rightPage.Children.Add(gridContA3);
						// The job is marked as an A3 form on A3 paper, in landscape, with the two
						// composed sheets as its pages.
						result.Add(new TaxPrintJob(taxFrmItem.FormTitle, true, true, taxFrmItem.PrintDuplex, true, System.Printing.PageOrientation.Landscape, leftPage, rightPage));
					}
					else
					{
						result.Add(new TaxPrintJob(taxFrmItem.FormTitle, true, false, taxFrmItem.PrintDuplex, false, taxFrmItem.PrintOrientation, printPages.ToArray()));
					}
					continue;
				}
				TaxDocItem taxDocItem = item as TaxDocItem;
				if (taxDocItem != null)
				{
					// Document items are rendered at 100 percent with the configured watermark.
					// They have no outline info, so PrintFile writes them in a single call.
					string xamlValue = DxRichText.PrepareDocOutput(taxDocItem.DocXamlContent);
					FixedDocument docPages = RtfOutput.GetPrintDocPage(taxEditVM.DocViewVM, taxEditVM.DocViewVM.DocMargin, xamlValue, taxEditVM.DocViewVM.DocPageDrawing1, taxEditVM.DocViewVM.DocPageDrawing2, 100, true, waterMark);
					result.Add(new TaxPrintJob(taxDocItem.DisplayName, docPages, null));
					continue;
				}
				TaxUsrItem taxUsrItem = item as TaxUsrItem;
				if (taxUsrItem != null)
				{
					// The document source must be cached before pages can be generated. The
					// OutlineInfo passed in travels with the job, and PrintFile later reads its
					// per-page portrait flags.
					taxUsrItem.EnsureDocSource();
					await taxUsrItem.CacheReady;
					OutlineInfo outlineInfo = new OutlineInfo(false, null, null, null);
					FixedDocument fixedDocument = DocOutput.GetPrintDocPages(taxUsrItem.EditObj, 100, true, outlineInfo, true);
					result.Add(new TaxPrintJob(taxUsrItem.DisplayName, fixedDocument, outlineInfo));
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// Merges the blank form page with the edit overlay's panel into one printable page.
		/// Returns null when either page is unavailable, and callers then skip that page.
		/// </summary>
		internal static async Task<FixedPage> GetPrintFrmPage(TaxEditVM taxEditVM, TaxFrmPage frmPage, TaxFrmItem frmItem, int scale, bool doClipBounds, WatermarkInfo waterMark, WatermarkInfo draftInfo, ETaxPrintInfo printInfo)
		{
			FixedPage pageForm = taxEditVM.FrmViewVM.GetTaxForm(true, frmPage) as FixedPage;
			FixedPage pageEdit = taxEditVM.FrmViewVM.GetTaxEdit(true, frmPage, false) as FixedPage;
			// Input mode marks the panel for PDF input, and every other mode marks it for printer
			// input. Origin mode counts as a clean form.
			EFormInput frmInput = (printInfo == ETaxPrintInfo.Input) ? EFormInput.Pdf : EFormInput.Printer;
			bool frmClean = printInfo == ETaxPrintInfo.Origin;
			// Outside Origin mode these header fields are always shown. In Origin mode they follow
			// the export settings. The flags are written to shared TaxData and stay set.
			taxEditVM.TaxData.IsHFAdrVisible = (!frmClean || taxEditVM.ExpViewVM.IsOutputAddress);
			taxEditVM.TaxData.IsHFPrsBirthVisible = (!frmClean || taxEditVM.ExpViewVM.IsOutputPrsBirth);
			taxEditVM.TaxData.IsHFPrsMaritalVisible = (!frmClean || taxEditVM.ExpViewVM.IsOutputPrsMarital);
			taxEditVM.TaxData.IsHFPrsReligionVisible = (!frmClean || taxEditVM.ExpViewVM.IsOutputPrsReligion);
			if ((pageForm != null) && (pageEdit != null))
			{
				if (frmPage.IsDocBackground)
				{
					DxDrawingBox docInsert = new DxDrawingBox()
					{
						Width = 210.0 * 96.0 / 25.4,
						Height = 297.0 * 96.0 / 25.4,
						IsOutputMode = true,
						ItemsSource = taxEditVM.DocViewVM.DocPageDrawing3,
					};
					// The document drawing is inserted at index 0 so that it sits beneath the form
					// content.
					pageForm.Children.Insert(0, docInsert);
				}
				if (pageEdit.Children[0] is Panel panel)
				{
					// The panel is detached from the edit page first, because a WPF element can
					// belong to only one parent.
					pageEdit.Children.Remove(panel);
					panel.SetValue(TaxControls.TaxFrmBehavior.FormInputProperty, frmInput);
					pageForm.DataContext = frmItem;
					for (int iChild = 0; iChild < panel.Children.Count; iChild++)
					{
						if (panel.Children[iChild] is Canvas canvasPanl)
						{
							if (canvasPanl.Name == "LayerPrint")
							{
								canvasPanl.Visibility = System.Windows.Visibility.Visible;
							}
							if (canvasPanl.Name.IsAnyOf("LayerJump", "LayerInfo"))
							{
								canvasPanl.Visibility = System.Windows.Visibility.Collapsed;
							}
							// This check runs after the other two, so in clean mode every layer
							// except LayerEdit ends up collapsed, including LayerPrint.
							if (frmClean && (canvasPanl.Name != "LayerEdit"))
							{
								canvasPanl.Visibility = System.Windows.Visibility.Collapsed;
							}
						}
					}
					pageForm.Children.Add(panel);

					double pageW = pageForm.Width;
					double pageH = pageForm.Height;
					Size formSize = new Size(pageW, pageH);
					if (frmClean)
					{
						// In clean mode, the first child of the form page also has every canvas
						// except LayerEdit collapsed.
						Panel undoProtect = pageForm.Children[0] as Panel;
						if (undoProtect != null)
						{
							for (int iChild = 0; iChild < undoProtect.Children.Count; iChild++)
							{
								if ((undoProtect.Children[iChild] is Canvas canvasUndo) && (canvasUndo.Name != "LayerEdit"))
								{
									canvasUndo.Visibility = System.Windows.Visibility.Collapsed;
								}
							}
						}
					}
					else
					{
						// Watermarks are added only outside clean mode, and on top of the existing
						// children.
						if (waterMark?.IsActive == true)
						{
							pageForm.Children.Add(waterMark.CreateVisual(formSize));
						}
						if (draftInfo?.IsActive == true)
						{
							pageForm.Children.Add(draftInfo.CreateVisual(formSize));
						}
					}
					if (scale != 100)
					{
						// Every child is shrunk and offset so the content stays centred. For
						// example, at scale 90 on an A4 page of 793.7 × 1122.5, the offset is
						// about 39.7 left and 56.1 top.
						double frmFator = (double)scale / 100.0;
						Thickness frmShrink = new Thickness((pageW * (1.0 - frmFator)) / 2.0, (pageH * (1.0 - frmFator)) / 2.0, 0.0, 0.0);
						for (int iChild = 0; iChild < pageForm.Children.Count; iChild++)
						{
							if (pageForm.Children[iChild] is FrameworkElement pageChld)
							{
								pageChld.Margin = frmShrink;
								pageChld.LayoutTransform = new ScaleTransform(frmFator, frmFator);
							}
						}
					}
					pageForm.ClipToBounds = doClipBounds;
					// The original size is restored before an explicit measure and arrange at that
					// size.
					pageForm.Width = pageW;
					pageForm.Height = pageH;
					pageForm.Measure(formSize);
					pageForm.Arrange(new Rect(formSize));
					// An empty delegate is awaited through the dispatcher before the final layout
					// pass. If the edit page's first child is not a Panel, the form page is
					// returned without any of this processing.
					await UIHelper.GetDispatcher().InvokeResultOnInput(() => { });
					pageForm.UpdateLayout();
				}
				return pageForm;
			}
			return null;
		}

		/// <summary>
		/// The children are copied to an array first, because removing them while enumerating the
		/// live collection would change it mid-loop. Each child is removed from the page before it
		/// is added to the grid, and the page's DataContext is carried over so bindings still
		/// resolve.
		/// </summary>
		private static void TransferFrmPage(FixedPage fixedPage, Grid gridPanel)
		{
			UIElement[] fixedChilds = new UIElement[fixedPage.Children.Count];
			fixedPage.Children.CopyTo(fixedChilds, 0);
			foreach (UIElement fixedChild in fixedChilds)
			{
				fixedPage.Children.Remove(fixedChild);
				gridPanel.DataContext = fixedPage.DataContext;
				gridPanel.Children.Add(fixedChild);
			}
		}
	}

	/// <summary>
	/// Holds one print unit. It is either an array of fixed pages, used for forms, or a
	/// FixedDocument with optional outline info, used for documents.
	/// </summary>
	public class TaxPrintJob
	{
		public string Description { get; private set; }
		public bool IsTaxForm { get; private set; }
		public bool IsFormA3 { get; private set; }
		public bool IsFormDuplex { get; private set; }
		public bool IsPageA3 { get; private set; }
		public System.Printing.PageOrientation PageOrientation { get; private set; }
		public FixedPage[] PrintPages { get; private set; }
		public FixedDocument PrintDocument { get; private set; }
		public OutlineInfo OutlineInfo { get; private set; }
		public TaxPrintJob(string description, bool isTaxForm, bool isFormA3, bool isFormDuplex, bool isPageA3, System.Printing.PageOrientation pageOrientation, params FixedPage[] printPages)
		{
			Description = description;
			IsTaxForm = isTaxForm;
			IsFormA3 = isFormA3;
			IsFormDuplex = isFormDuplex;
			IsPageA3 = isPageA3;
			PageOrientation = pageOrientation;
			PrintPages = printPages;
		}
		/// <summary>
		/// This constructor leaves PrintPages null, gives every format flag false and uses
		/// Portrait, so PrintFile takes its document branch.
		/// </summary>
		public TaxPrintJob(string description, FixedDocument printDocument, OutlineInfo outlineInfo)
		{
			Description = description;
			IsTaxForm = false;
			IsFormA3 = false;
			IsFormDuplex = false;
			IsPageA3 = false;
			PageOrientation = System.Printing.PageOrientation.Portrait;
			PrintDocument = printDocument;
			OutlineInfo = outlineInfo;
		}
	}

}
