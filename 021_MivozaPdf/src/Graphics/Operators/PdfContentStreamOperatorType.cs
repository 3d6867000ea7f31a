namespace Mivoza.Pdf.Graphics.Operators
{
	/// <summary>
	/// Operators of a page content stream; the comment gives each one's name in the stream.
	/// </summary>
	public enum PdfContentStreamOperatorType
	{
		SaveGraphicsState, // q
		SaveGraphicsStateExtra, // q, as written by some producers without a separator
		RestoreGraphicsState, // Q
		ConcatMatrix, // cm
		SetGraphicsStateParams, // gs
		SetLineWidth, // w
		SetLineCap, // J
		SetLineJoin, // j
		SetDashPattern, // d
		SetStrokeColorSpace, // CS
		SetFillColorSpace, // cs
		SetStrokeColor, // SC
		SetFillColor, // sc
		SetStrokeColorSpecial, // SCN
		SetFillColorSpecial, // scn
		SetStrokeColorSpaceDeviceGray, // G
		SetFillColorSpaceDeviceGray, // g
		SetStrokeColorSpaceDeviceRGB, // RG
		SetFillColorSpaceDeviceRGB, // rg
		SetStrokeColorSpaceDeviceCMYK, // K
		SetFillColorSpaceDeviceCMYK, // k
		PathMoveToCurrentPoint, // m
		PathLineToCurrentPoint, // l
		PathCurveToFirstPoint, // c
		PathCurveToFirstPointOmitted, // v
		PathCurveToLastPointOmitted, // y
		PathCloseSubpath, // h
		PathRect, // re
		PathStrokeEndPath, // S
		PathStrokeCloseEndPath, // s
		PathFillEndNonzeroWinding, // f
		PathFillEndNonzeroWinding2, // F
		PathFillEndEvenOddWinding, // f*
		PathFillStrokeEndPath, // B
		PathFillStrokeEndPathEOF, // B*
		PathFillEndCloseEndPath, // b
		PathFillEndCloseEndPathEOF, // b*
		PathEndPath, // n
		PathClipNonzeroWinding, // W
		PathClipEvenOddWinding, // W*
		PathShadingFillClip, // sh
		XObjectInvoke, // Do
		InlineImage, // BI ... ID ... EI
		BeginTextObject, // BT
		EndTextObject, // ET
		SetCharacterSpacing, // Tc
		SetWordSpacing, // Tw
		SetTextHorizontalScaling, // Tz
		SetTextLeading, // TL
		SetFontAndSize, // Tf
		SetTextRenderingMode, // Tr
		SetTextRise, // Ts
		MoveToNextLine, // Td
		MoveToNextLineSetLeading, // TD
		SetTextMatrixSetTextLineMatrix, // Tm
		MoveToStartNextLine, // T*
		ShowText, // Tj
		ShowTextArray, // TJ
		ShowTextNextLine, // '
		ShowTextSetWordCharSpacingNextLine // "
	}
}
