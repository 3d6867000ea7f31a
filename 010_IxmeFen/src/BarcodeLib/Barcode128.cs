using System.Windows;
using System.Windows.Media;

namespace AlriRio.BarcodeLib.XAML
{
	/// <summary>
	/// Element that draws Text as a Code 128 barcode (code set B: printable ASCII) across its
	/// whole size: start B, the characters, the checksum ((104 + sum of position * value) mod 103)
	/// and stop. Text with other characters draws nothing.
	/// </summary>
	public class Barcode128 : FrameworkElement
	{
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(Barcode128),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
		public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(Barcode128),
			new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

		public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
		public Brush Foreground { get => (Brush)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }

		// Bar and space widths of the symbols 0 to 106 (106 is the stop).
		private static readonly string[] sPatterns = (
			"212222 222122 222221 121223 121322 131222 122213 122312 132212 221213 221312 231212 112232 122132 122231 113222 " +
			"123122 123221 223211 221132 221231 213212 223112 312131 311222 321122 321221 312212 322112 322211 212123 212321 " +
			"232121 111323 131123 131321 112313 132113 132311 211313 231113 231311 112133 112331 132131 113123 113321 133121 " +
			"313121 211331 231131 213113 213311 213131 311123 311321 331121 312113 312311 332111 314111 221411 431111 111224 " +
			"111422 121124 121421 141122 141221 112214 112412 122114 122411 142112 142211 241211 221114 413111 241112 134111 " +
			"111242 121142 121241 114212 124112 124211 411212 421112 421211 212141 214121 412121 111143 111341 131141 114113 " +
			"114311 411113 411311 113141 114131 311141 411131 211412 211214 211232 2331112").Split(' ');

		private const int cStartB = 104;
		private const int cStop = 106;

		/// <summary>The symbols of a text in code set B with start, checksum and stop; null if a character has no symbol.</summary>
		public static int[] Encode(string text)
		{
			if (string.IsNullOrEmpty(text)) return null;
			var symbols = new List<int> { cStartB };
			int checksum = cStartB;
			for (int i = 0; i < text.Length; i++)
			{
				int value = text[i] - 32;
				if (value < 0 || value > 94) return null;
				symbols.Add(value);
				checksum += (i + 1) * value;
			}
			symbols.Add(checksum % 103);
			symbols.Add(cStop);
			return symbols.ToArray();
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			int[] symbols = Encode(Text);
			if (symbols == null || ActualWidth <= 0) return;

			string widths = string.Concat(symbols.Select(sym => sPatterns[sym]));
			double module = ActualWidth / widths.Sum(ch => ch - '0');
			double x = 0;
			for (int i = 0; i < widths.Length; i++)
			{
				double width = (widths[i] - '0') * module;
				// Bars and spaces alternate, starting with a bar.
				if (i % 2 == 0) drawingContext.DrawRectangle(Foreground, null, new Rect(x, 0, width, ActualHeight));
				x += width;
			}
		}
	}
}
