using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiTaxation
{
	/// <summary>One line of the import log, in the colour of its kind.</summary>
	public record TaxImportLine(string Text, Brush Color, bool IsTrace);

	/// <summary>
	/// The import's log window: the lines the import steps report; CleanLog drops the trace lines
	/// between the steps, so the errors and successes stay. It can be closed once AllowClose is set.
	/// </summary>
	public class TaxImportDisplayVM : VMChildWnd
	{
		private bool m_allowClose;

		public ObservableCollection<TaxImportLine> LogLines { get; } = new();

		public VMCommand BrowserCancelCmd { get; }

		public TaxImportDisplayVM()
		{
			WindowTitle = "Import";
			BrowserCancelCmd = new VMCommand(p => CloseCancel(), p => AllowClose);
		}

		public bool AllowClose
		{
			get => m_allowClose;
			set => SetPropChanged(ref m_allowClose, value, () => BrowserCancelCmd.FireCanExecuteChanged());
		}

		public void ShowTraceInfo(string text) => LogLines.Add(new TaxImportLine(text, Brushes.Gray, true));

		public void ShowSuccessInfo(string text) => LogLines.Add(new TaxImportLine(text, Brushes.DarkGreen, false));

		public void ShowErrorInfo(string text) => LogLines.Add(new TaxImportLine(text, Brushes.Red, false));

		public void CleanLog()
		{
			foreach (var line in LogLines.Where(line => line.IsTrace).ToArray())
				LogLines.Remove(line);
		}
	}
}
