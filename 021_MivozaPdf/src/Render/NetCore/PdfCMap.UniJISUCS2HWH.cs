using System.Collections.Generic;

namespace Mivoza.Pdf.Render.NetCore {
	internal partial class PdfCMap {
		private static PdfCMap CreateUniJISUCS2HWH() {
			PdfCMap cmap = new PdfCMap();
			cmap.Name = "UniJIS-UCS2-HW-H";
			cmap.Horizontal = true;
			cmap.NotMapRanges.Add(new CodeSpaceRange(0, 0, 0));
			ushort[,] tokens = new ushort[,] {	{32, 237, 231},
													{92, 0, 8719},
													{93, 133, 292},
													{165, 0, 291}};

			// GetLength(0) counts rows, so each row of three values becomes one entry.
			int rows = tokens.GetLength(0);
			for (int i = 0; i < rows; i++) {
				// Column 1 packs two fields: the low 2 bits give the CMapRangeType, the rest
				// shifted right by 2 give the second argument, e.g. 237 gives layout 1 and value
				// 59.
				cmap.Ranges.Add(new CMapRange(tokens[i, 0], (ushort)((tokens[i, 1] >> 2) & ushort.MaxValue), (CMapRangeType)(tokens[i, 1] & 3), tokens[i, 2]));
			}

			ushort[] characters = new ushort[] { 0 };
			cmap.SingleMappings.AddRange(characters);
			return cmap;
		}
	}
}
