/*
 * Interprets parsed PDF content-stream operators one at a time, keeping a stack of rendering
 * graphics states and a path under construction, and hands every drawing step to delegate fields
 * that a caller assigns. The base parser calls HandleOperator for each operator and
 * HandleEndParsing once at the end. Colors, line style, text matrices and fonts are written onto
 * the state at the top of the stack, while paint, clip, image, form, shading and text operators
 * call the matching delegate with that state. A clip path set by W or W* is held back and only
 * applied after the next painting or end-path operator. Content errors are appended to a
 * caller-owned list and may also throw, depending on RenderingErrorHandling, and loaded fonts are
 * cached both per interpreter and in a dictionary shared across interpreters.
 */
using System;
using System.Collections.Generic;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Core.Exceptions;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Graphics.Operators;
using Mivoza.Pdf.Graphics.Text;
using Mivoza.Pdf.Imaging;
using Mivoza.Pdf.Content;
using Mivoza.Pdf.Rendering;
using Mivoza.Pdf.Rendering.RenderingSurfaces;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.Core.Fonts;

namespace Mivoza.Pdf.Render.NetCore
{

	internal partial class PdfContentInterpreter : PdfContentParser
	{
		/// <summary>
		/// Command codes written into GraphicPathItem.ItemCommand; move-to is also the value
		/// checked when deciding whether a new move-to replaces the last item instead of being
		/// appended.
		/// </summary>
		private const int PathCommandMoveTo = 1;

		private const int PathCommandLine = 2;

		/// <summary>
		/// Cubic curve with both control points given, stored as six values by the c operator.
		/// </summary>
		private const int PathCommandBezierTo = 3;

		/// <summary>
		/// Code for the curve operator whose first control point is omitted; four values are stored
		/// and the omitted point is not filled in here.
		/// </summary>
		private const int PathCommandBezier2To = 4;

		/// <summary>
		/// Code for the curve operator whose last control point is omitted; also four stored
		/// values.
		/// </summary>
		private const int PathCommandBezier3To = 5;

		/// <summary>
		/// Close-subpath item with an empty point array, added by h, by the close-and-paint
		/// operators and at the end of every re rectangle.
		/// </summary>
		private const int PathCommandSubPathClose = 6;

		/// <summary>
		/// Page number stamped on every PdfRenderingError this interpreter records.
		/// </summary>
		private int _initialPageNumber;

		/// <summary>
		/// Error list owned by the caller and passed in through the constructor; entries are only
		/// appended here, never removed.
		/// </summary>
		private List<PdfRenderingError> _invalidDataTokens;

		private string _documentId;

		/// <summary>
		/// Scratch buffer of 64 doubles that Font.AllocateIcon fills for each glyph; ShowCharacter
		/// reads index 2 as the glyph width in thousandths of text space, and the same array is
		/// reused for every glyph.
		/// </summary>
		private double[] _lastHandlerOperands;

		/// <summary>
		/// Path built by the path-construction operators; replaced by a fresh single move-to path
		/// after every painting operator and after n.
		/// </summary>
		private GraphicPath _graphicPath;

		/// <summary>
		/// Path saved by W or W* and applied as a clip by the next painting operator or n, then set
		/// back to null; Q also clears it, so a pending clip never survives a restore.
		/// </summary>
		private GraphicPath _fillClippingPath;

		/// <summary>
		/// Fill rule used with _fillClippingPath: NonZero when set by W, EvenOdd when set by W*.
		/// </summary>
		private PdfFillMode _fillClippingPathFillMode;

		/// <summary>
		/// ClipDepth this interpreter started from; HandleEndParsing releases only clip levels
		/// above it.
		/// </summary>
		private int _initialGraphicsStateDepth;

		/// <summary>
		/// Counter raised by one at each BT and stamped onto the state as DetachToolbar; the
		/// state-based constructor seeds it from the given state's DetachToolbar.
		/// </summary>
		private int _savedGraphicsStateDepth;

		/// <summary>
		/// Passed to image decoding for XObject and inline images; its DecodeForNextGenEngine flag
		/// also decides whether a masked XObject image goes through drawImage.
		/// </summary>
		protected PdfImageDecoderContext imageDecoderContext;

		/// <summary>
		/// Selects how content errors are handled; both constructors start it at
		/// IgnorePageContentErrors until a caller sets RenderingErrorHandling.
		/// </summary>
		private PdfRenderingErrorHandling _pdfRenderingErrorHandling;

		/// <summary>
		/// Handed to font loading for every font kind except the CharProcs-based path.
		/// </summary>
		internal PdfFontSubstitution fontSubstitution;

		/// <summary>
		/// Delegates assigned by the caller before parsing; each is invoked without a null check,
		/// so one left unset throws NullReferenceException when its operator arrives.
		/// </summary>
		internal StrokePathHandler strokePath;

		internal FillPathHandler fillPath;

		internal FillAndStrokePathHandler fillAndStrokePath;

		internal ClipPathHandler clipPath;

		internal ReleaseClipHandler releaseClip;

		internal SaveStateHandler saveState;

		internal RestoreStateHandler restoreState;

		internal ShadingHandler paintShading;

		internal SoftMaskHandler softMaskChanged;

		internal BlendModeHandler blendModeChanged;

		internal ImageHandler drawImage;

		internal ImageHandler drawMaskedImage;

		internal ImageHandler drawStencilMask;

		internal FormHandler drawForm;

		internal PatternHandler setPattern;

		internal ShowTextHandler showText;

		/// <summary>
		/// Per-interpreter font cache keyed by "F:" plus the resource name, for example "F:/F1".
		/// </summary>
		private Dictionary<string, object> cachedGraphicObjects;

		/// <summary>
		/// Cache passed in by the caller and written to as well as read, keyed by a font's
		/// OriginalObjectNumber, so interpreters sharing the dictionary reuse each other's loaded
		/// fonts.
		/// </summary>
		private Dictionary<long, object> _cachedObjectsDictionary;


		/// <summary>
		/// Starts from a default rendering state, with clip depth and BT counter both at zero.
		/// </summary>
		internal PdfContentInterpreter(Dictionary<long, object> cachedGraphicObjects, int pageNumber, List<PdfRenderingError> invalidDataTokens)
		{
			this._documentId = Guid.NewGuid().ToString();

			// Replaces the state the base class left on the stack; handlers cast the top state to
			// PdfRenderingGraphicsState with direct casts, which fail for any other state type.
			this.graphicsState.Pop();

			this.graphicsState.Push(new PdfRenderingGraphicsState());

			// Begins with a lone move-to so the first m or re overwrites its points instead of
			// adding a second item.
			this.ResetPath();

			this.cachedGraphicObjects = new Dictionary<string, object>();

			this._cachedObjectsDictionary = cachedGraphicObjects;

			this._lastHandlerOperands = new double[64];

			this._initialGraphicsStateDepth = 0;

			this._savedGraphicsStateDepth = 0;

			this._pdfRenderingErrorHandling = PdfRenderingErrorHandling.IgnorePageContentErrors;

			this._initialPageNumber = pageNumber;

			this._invalidDataTokens = invalidDataTokens;
		}


		/// <summary>
		/// Starts from a state supplied by the caller, inheriting its clip depth and BT counter.
		/// </summary>
		internal PdfContentInterpreter(PdfRenderingGraphicsState initialGraphicsState, Dictionary<long, object> cachedGraphicObjects, int pageNumber, List<PdfRenderingError> invalidDataTokens)
			: base(initialGraphicsState)
		{

			this._documentId = Guid.NewGuid().ToString();

			this.graphicsState.Pop();
			// Pushes a new state built from the given one rather than the given object itself.
			this.graphicsState.Push(new PdfRenderingGraphicsState(initialGraphicsState));

			this.ResetPath();

			this.cachedGraphicObjects = new Dictionary<string, object>();

			this._cachedObjectsDictionary = cachedGraphicObjects;

			this._lastHandlerOperands = new double[64];

			// Clips already open in the given state are left to the caller: HandleEndParsing stops
			// at this depth. Example: given ClipDepth 2 and content ending at depth 5, three clips
			// are released.
			this._initialGraphicsStateDepth = initialGraphicsState.ClipDepth;

			// Continues the BT counter from the given state, so the numbers stamped in nested text
			// objects keep rising instead of restarting at one.
			this._savedGraphicsStateDepth = initialGraphicsState.DetachToolbar;

			this._pdfRenderingErrorHandling = PdfRenderingErrorHandling.IgnorePageContentErrors;

			this._initialPageNumber = pageNumber;

			this._invalidDataTokens = invalidDataTokens;
		}


		/// <summary>
		/// Lets a caller move the boundary that HandleEndParsing releases clips down to.
		/// </summary>
		internal int InitialGraphicsStateDepth
		{
			get { return this._initialGraphicsStateDepth; }
			set { this._initialGraphicsStateDepth = value; }
		}


		/// <summary>
		/// Current value of the BT counter; BT increments it and stamps it on the state.
		/// </summary>
		internal int SavedGraphicsStateDepth
		{
			get { return this._savedGraphicsStateDepth; }
			set { this._savedGraphicsStateDepth = value; }
		}


		/// <summary>
		/// Context handed to the image decoder; it must be set before any XObject image with a mask
		/// is drawn, since its flag is read there.
		/// </summary>
		internal PdfImageDecoderContext ImageDecoderContext
		{
			get { return imageDecoderContext; }
			set { imageDecoderContext = value; }
		}


		internal PdfRenderingErrorHandling RenderingErrorHandling
		{
			get { return this._pdfRenderingErrorHandling; }
			set { this._pdfRenderingErrorHandling = value; }
		}

		/// <summary>
		/// Creates a path holding one move-to item whose two coordinates are zero (a new
		/// double[2]); later m or re operators replace those points rather than adding an item.
		/// </summary>
		private void ResetPath()
		{
			GraphicPathItem firstItem = new GraphicPathItem();

			firstItem.ItemCommand = PathCommandMoveTo;

			firstItem.Points = new double[2];

			this._graphicPath = new GraphicPath(firstItem);
		}

		/// <summary>
		/// Dispatches each operator through one if-else chain. Numeric operands are read from
		/// doubleOperands starting at index 1, and names, arrays and strings from objectOperands.
		/// Validity is checked first, so only an operator that passes IsValidOperator reaches its
		/// branch.
		/// </summary>
		public override void HandleOperator(PdfContentStreamOperatorType op, double[] doubleOperands, List<PdfCosObject> objectOperands)
		{
			if (!base.IsValidOperator(op, doubleOperands, objectOperands))
			{
				// The message quotes the operator, doubleOperands[0] and the count of object
				// operands.
				string message = string.Format("Invalid page content. Incorrect operator definition. Op: {0}; Double operands: {1}; Object operands: {2}", op, doubleOperands[0], objectOperands.Count);

				// Mode 0 and ThrowExceptionForAnyErrors throw before anything is recorded.
				if ((this._pdfRenderingErrorHandling == 0) || (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.ThrowExceptionForAnyErrors))
				{
					throw new PdfInvalidPageContentException(message);
				}

				// Other modes append the error to the shared list first, so it is kept even when
				// the check below throws.
				var error = new PdfRenderingError(this._initialPageNumber, PdfRenderingErrorType.InvalidPageContentOperator, message);

				this._invalidDataTokens.Add(error);

				if ((this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnorePageContentErrors) || (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnoreAllErrors))
				{
					throw new PdfInvalidPageContentException(error.Message);
				}
			}
			//Graphics State
			else if ((op == PdfContentStreamOperatorType.SaveGraphicsState) || (op == PdfContentStreamOperatorType.SaveGraphicsStateExtra))
			{
				// q: pushes a new state built from the current top, then passes that new top to
				// saveState.
				var sourceGraphicsState = this.graphicsState.Peek();

				this.graphicsState.Push(new PdfRenderingGraphicsState((sourceGraphicsState) as PdfRenderingGraphicsState));

				this.saveState(this.graphicsState.Peek() as PdfRenderingGraphicsState);
			}
			else if (op == PdfContentStreamOperatorType.RestoreGraphicsState)
			{
				// Q discards any pending W or W* clip before restoring.
				this._fillClippingPath = null;

				// Count > 1 keeps the bottom state on the stack; an unmatched Q goes to the error
				// path instead.
				if (this.graphicsState.Count > 1)
				{
					var sourceGraphicsState = this.graphicsState.Peek();

					// ClipDepth of the state being discarded, read before Pop removes it.
					var clipDepth = sourceGraphicsState.ClipDepth;

					this.graphicsState.Pop();

					sourceGraphicsState = this.graphicsState.Peek();

					// Releases one clip for each level opened after the matching q. Example: a
					// popped state at depth 3 above a restored state at depth 1 calls releaseClip
					// twice.
					while (clipDepth > sourceGraphicsState.ClipDepth)
					{
						this.releaseClip();
						clipDepth--;
					}


					// restoreState receives the state that is now on top, after the clips have
					// been released.
					this.restoreState(sourceGraphicsState as PdfRenderingGraphicsState);
				}
				else
				{
					if ((this._pdfRenderingErrorHandling == 0) || (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.ThrowExceptionForAnyErrors))
					{
						throw new PdfInvalidPageContentException("Invalid page content. Too many restore graphics state operations");
					}

					var error = new PdfRenderingError(this._initialPageNumber, PdfRenderingErrorType.TooManyGraphicsStateRestores, "Invalid page content. Too many restore graphics state operations");

					this._invalidDataTokens.Add(error);

					if ((this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnorePageContentErrors) || (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnoreAllErrors))
					{
						throw new PdfInvalidPageContentException(error.Message);
					}
				}

			}
			else if (op == PdfContentStreamOperatorType.SetGraphicsStateParams)
			{
				// gs: the name refers to an ExtGState resource applied to the current state.
				var graphicsStateDictionaryName = (objectOperands[0]) as PdfCosName;

				this.ApplyGraphicsStateParameters(graphicsStateDictionaryName, this.graphicsState.Peek());
			}
			//Color Space
			else if (op == PdfContentStreamOperatorType.SetStrokeColorSpace)
			{
				// CS: ReplaceAssistant is called with the stroke color space name; SC and SCN
				// later read StrokeColorSpace from the state.
				var colorSpaceName = (objectOperands[0]) as PdfCosName;

				this.ReplaceAssistant(colorSpaceName);
			}
			else if (op == PdfContentStreamOperatorType.SetFillColorSpace)
			{
				// cs: same as CS but through IncreaseDrive for the fill side.
				var colorSpaceName = (objectOperands[0]) as PdfCosName;

				this.IncreaseDrive(colorSpaceName);
			}
			else if (op == PdfContentStreamOperatorType.SetStrokeColor)
			{
				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();

				// SC: one value per component of the current stroke color space, copied from
				// operand index 1. Example: DeviceCMYK has 4 components, so doubleOperands[1] to
				// [4] are copied.
				var strokeColor = new double[sourceGraphicsState.StrokeColorSpace.ColorComponentCount];

				Array.Copy(doubleOperands, 1, strokeColor, 0, strokeColor.Length);

				sourceGraphicsState.StrokeColor = strokeColor;
			}
			else if (op == PdfContentStreamOperatorType.SetStrokeColorSpecial)
			{

				// SCN: with a Pattern color space the first object operand names a pattern; any
				// other space behaves like SC. Nothing changes when no stroke color space is set.
				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();

				if (sourceGraphicsState.StrokeColorSpace != null)
				{
					if (sourceGraphicsState.StrokeColorSpace.Type == PdfColorSpaceType.Pattern)
					{
						// The pattern name is kept on the state as its string form.
						sourceGraphicsState.StrokeColorSpaceID = objectOperands[0].ToString();

						var patternDictionary = (this.context as PdfContentStreamContainer).GetPatternResource((objectOperands[0]) as PdfCosName);

						if (patternDictionary != null)
						{
							// PatternType defaults to 0 when absent, which matches neither 1 nor
							// 2, so such a pattern sets only the ID above.
							int patternType = (int)patternDictionary.GetKeyValueAsNumber(PdfNames.PatternType, 0.0);

							if (patternType == 1)
							{
								// With PaintType 2 (the default being 1), four numeric operands
								// from index 1 are copied into StrokeColor before the pattern is
								// handed to setPattern.
								if ((int)patternDictionary.GetKeyValueAsNumber(PdfNames.PaintType, 1.0) == 2)
								{
									var strokeColor = new double[4];

									Array.Copy(doubleOperands, 1, strokeColor, 0, strokeColor.Length);

									sourceGraphicsState.StrokeColor = strokeColor;
								}

								// true marks the stroke side; the fill branch passes false.
								this.setPattern(patternDictionary, sourceGraphicsState as PdfRenderingGraphicsState, true);
							}
							else if (patternType == 2)
							{
								(sourceGraphicsState as PdfRenderingGraphicsState).StrokePattern = new GraphicPattern();

								(sourceGraphicsState as PdfRenderingGraphicsState).StrokePattern.Shading = (this.GetShading(sourceGraphicsState, patternDictionary));
							}
						}
					}
					else
					{
						// Non-pattern spaces take their component count from the color space, as
						// in SC.
						var strokeColor = new double[sourceGraphicsState.StrokeColorSpace.ColorComponentCount];

						Array.Copy(doubleOperands, 1, strokeColor, 0, strokeColor.Length);

						sourceGraphicsState.StrokeColor = strokeColor;
					}
				}
			}
			else if (op == PdfContentStreamOperatorType.SetFillColor)
			{
				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();

				// sc: fill counterpart of SC, sized by the fill color space's component count.
				var fillColor = new double[sourceGraphicsState.FillColorSpace.ColorComponentCount];

				Array.Copy(doubleOperands, 1, fillColor, 0, fillColor.Length);

				sourceGraphicsState.FillColor = fillColor;
			}
			else if (op == PdfContentStreamOperatorType.SetFillColorSpecial)
			{
				// scn: fill counterpart of SCN; nothing changes when no fill color space is set.
				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();

				if (sourceGraphicsState.FillColorSpace != null)
				{
					if (sourceGraphicsState.FillColorSpace.Type == PdfColorSpaceType.Pattern)
					{
						sourceGraphicsState.FillColorSpaceID = objectOperands[0].ToString();

						var patternDictionary = (this.context as PdfContentStreamContainer).GetPatternResource((objectOperands[0]) as PdfCosName);

						if (patternDictionary != null)
						{
							// Missing PatternType reads as 0 and leaves FillColor and FillPattern
							// untouched.
							int patternType = (int)patternDictionary.GetKeyValueAsNumber(PdfNames.PatternType, 0.0);

							if (patternType == 1)
							{
								// PaintType 2 copies four operands from index 1 into FillColor.
								if ((int)patternDictionary.GetKeyValueAsNumber(PdfNames.PaintType, 1.0) == 2)
								{
									var fillColor = new double[4];

									Array.Copy(doubleOperands, 1, fillColor, 0, fillColor.Length);

									sourceGraphicsState.FillColor = fillColor;
								}

								// false marks the fill side for setPattern.
								setPattern(patternDictionary, sourceGraphicsState as PdfRenderingGraphicsState, false);

							}
							else if (patternType == 2)
							{
								(sourceGraphicsState as PdfRenderingGraphicsState).FillPattern = new GraphicPattern();

								(sourceGraphicsState as PdfRenderingGraphicsState).FillPattern.Shading = (this.GetShading(sourceGraphicsState, patternDictionary));
							}
						}
					}
					else
					{
						// Non-pattern fill spaces copy one operand per component, starting at
						// index 1.
						var fillColor = new double[sourceGraphicsState.FillColorSpace.ColorComponentCount];

						Array.Copy(doubleOperands, 1, fillColor, 0, fillColor.Length);

						sourceGraphicsState.FillColor = fillColor;
					}
				}
			}
			else if (op == PdfContentStreamOperatorType.SetStrokeColorSpaceDeviceRGB)
			{
				// RG: DeviceRGB is applied first and the component count is read afterwards, so
				// the array length follows the space now in the state; three values come from
				// indices 1 to 3.
				this.ReplaceAssistant(PdfNames.DeviceRGB);

				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();

				var strokeColor = new double[sourceGraphicsState.StrokeColorSpace.ColorComponentCount];

				Array.Copy(doubleOperands, 1, strokeColor, 0, strokeColor.Length);

				sourceGraphicsState.StrokeColor = strokeColor;

			}
			else if (op == PdfContentStreamOperatorType.SetFillColorSpaceDeviceRGB)
			{
				// rg: DeviceRGB for fill, then three values from operand indices 1 to 3.
				this.IncreaseDrive(PdfNames.DeviceRGB);



				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();



				var fillColor = new double[sourceGraphicsState.FillColorSpace.ColorComponentCount];

				Array.Copy(doubleOperands, 1, fillColor, 0, fillColor.Length);

				sourceGraphicsState.FillColor = fillColor;

			}
			else if (op == PdfContentStreamOperatorType.SetStrokeColorSpaceDeviceCMYK)
			{
				// K: DeviceCMYK for stroke, then four values from indices 1 to 4.
				this.ReplaceAssistant(PdfNames.DeviceCMYK);

				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();

				var strokeColor = new double[sourceGraphicsState.StrokeColorSpace.ColorComponentCount];

				Array.Copy(doubleOperands, 1, strokeColor, 0, strokeColor.Length);

				sourceGraphicsState.StrokeColor = strokeColor;
			}
			else if (op == PdfContentStreamOperatorType.SetFillColorSpaceDeviceCMYK)
			{
				// k: DeviceCMYK for fill, four values.
				this.IncreaseDrive(PdfNames.DeviceCMYK);

				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();

				var fillColor = new double[sourceGraphicsState.FillColorSpace.ColorComponentCount];

				Array.Copy(doubleOperands, 1, fillColor, 0, fillColor.Length);

				sourceGraphicsState.FillColor = fillColor;
			}
			else if (op == PdfContentStreamOperatorType.SetStrokeColorSpaceDeviceGray)
			{
				// G: DeviceGray for stroke; one value from index 1.
				this.ReplaceAssistant(PdfNames.DeviceGray);

				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();

				var strokeColor = new double[sourceGraphicsState.StrokeColorSpace.ColorComponentCount];

				Array.Copy(doubleOperands, 1, strokeColor, 0, strokeColor.Length);

				sourceGraphicsState.StrokeColor = strokeColor;
			}
			else if (op == PdfContentStreamOperatorType.SetFillColorSpaceDeviceGray)
			{
				// g: DeviceGray for fill; one value from index 1.
				this.IncreaseDrive(PdfNames.DeviceGray);

				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();

				var fillColor = new double[sourceGraphicsState.FillColorSpace.ColorComponentCount];

				Array.Copy(doubleOperands, 1, fillColor, 0, fillColor.Length);

				sourceGraphicsState.FillColor = fillColor;
			}
			//Transformation matrix
			else if (op == PdfContentStreamOperatorType.ConcatMatrix)
			{
				// cm: the six operands at indices 1 to 6 form the matrix combined into the current
				// CTM in place.
				var matrix = new PdfMatrix(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);

				this.graphicsState.Peek().CTM.Multiply(matrix, false);
			}
			//Path
			else if (op == PdfContentStreamOperatorType.PathMoveToCurrentPoint)
			{
				// m: when the last item is already a move-to its points are overwritten, so
				// consecutive move-tos collapse into one item.
				if (this._graphicPath.LastAddedGraphicPathItem.ItemCommand == PathCommandMoveTo)
				{
					this._graphicPath.LastAddedGraphicPathItem.Points = new double[] { doubleOperands[1], doubleOperands[2] };
				}
				else
				{
					var firstItem = new GraphicPathItem();

					firstItem.ItemCommand = PathCommandMoveTo;

					firstItem.Points = new double[] { doubleOperands[1], doubleOperands[2] };

					this._graphicPath.AddGraphicPathItem(firstItem);
				}
			}
			else if (op == PdfContentStreamOperatorType.PathLineToCurrentPoint)
			{
				// l: appends a line item to (x, y).
				var firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandLine;

				firstItem.Points = new double[] { doubleOperands[1], doubleOperands[2] };

				this._graphicPath.AddGraphicPathItem(firstItem);
			}
			else if (op == PdfContentStreamOperatorType.PathRect)
			{
				// re x y w h: builds a closed rectangle from its lower-left corner.
				var lowerLeftX = doubleOperands[1];

				var lowerLeftY = doubleOperands[2];

				var width = doubleOperands[3];

				var height = doubleOperands[4];

				GraphicPathItem firstItem = null;

				// Reuses a trailing move-to for the corner, as m does.
				if (this._graphicPath.LastAddedGraphicPathItem.ItemCommand == PathCommandMoveTo)
				{
					this._graphicPath.LastAddedGraphicPathItem.Points = new double[] { lowerLeftX, lowerLeftY };
				}
				else
				{
					firstItem = new GraphicPathItem();

					firstItem.ItemCommand = PathCommandMoveTo;

					firstItem.Points = new double[] { lowerLeftX, lowerLeftY };

					this._graphicPath.AddGraphicPathItem(firstItem);
				}

				// Example: re 10 20 30 40 yields move (10,20), lines to (40,20), (40,60) and
				// (10,60), a close, then a move back to (10,20).
				firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandLine;

				firstItem.Points = new double[] { lowerLeftX + width, lowerLeftY };

				this._graphicPath.AddGraphicPathItem(firstItem);

				firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandLine;

				firstItem.Points = new double[] { lowerLeftX + width, lowerLeftY + height };

				this._graphicPath.AddGraphicPathItem(firstItem);

				firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandLine;

				firstItem.Points = new double[] { lowerLeftX, lowerLeftY + height };

				this._graphicPath.AddGraphicPathItem(firstItem);

				firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandSubPathClose;

				firstItem.Points = new double[0];

				this._graphicPath.AddGraphicPathItem(firstItem);

				// The final move-to leaves the current point at the corner; a following m or re
				// overwrites it instead of adding an item.
				firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandMoveTo;

				firstItem.Points = new double[] { lowerLeftX, lowerLeftY };

				this._graphicPath.AddGraphicPathItem(firstItem);
			}
			else if (op == PdfContentStreamOperatorType.PathCurveToFirstPoint)
			{
				// c: two control points and an end point, six values.
				var firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandBezierTo;

				firstItem.Points = new double[] { doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6] };

				this._graphicPath.AddGraphicPathItem(firstItem);
			}
			else if (op == PdfContentStreamOperatorType.PathCurveToFirstPointOmitted)
			{
				// v: four values stored with code 4.
				var firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandBezier2To;

				firstItem.Points = new double[] { doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4] };

				this._graphicPath.AddGraphicPathItem(firstItem);
			}
			else if (op == PdfContentStreamOperatorType.PathCurveToLastPointOmitted)
			{
				// y: four values stored with code 5.
				var firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandBezier3To;

				firstItem.Points = new double[] { doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4] };

				this._graphicPath.AddGraphicPathItem(firstItem);
			}
			else if (op == PdfContentStreamOperatorType.PathCloseSubpath)
			{
				// h: appends a close item without ending the path.
				var firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandSubPathClose;

				firstItem.Points = new double[0];

				this._graphicPath.AddGraphicPathItem(firstItem);
			}
			else if (op == PdfContentStreamOperatorType.PathEndPath)
			{
				// n: applies any pending clip without painting, then starts a new path.
				if (this._fillClippingPath != null)
				{
					this.clipPath(this._fillClippingPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), this._fillClippingPathFillMode, false);

					this._fillClippingPath = null;
				}

				this.ResetPath();
			}
			//Line style
			else if (op == PdfContentStreamOperatorType.SetLineWidth)
			{
				// w: line width taken as given.
				this.graphicsState.Peek().LineWidth = doubleOperands[1];
			}
			else if (op == PdfContentStreamOperatorType.SetLineJoin)
			{
				// J and j operands are truncated to int and cast, so 1.0 becomes 1 and 1.7 also
				// becomes 1.
				this.graphicsState.Peek().LineJoin = (PdfLineJoin)((int)doubleOperands[1]);
			}
			else if (op == PdfContentStreamOperatorType.SetLineCap)
			{
				this.graphicsState.Peek().LineCap = (PdfLineCap)((int)doubleOperands[1]);
			}
			else if (op == PdfContentStreamOperatorType.SetDashPattern)
			{
				// d: phase from the numeric operand, dash array converted from the array operand.
				PdfGraphicsState sourceGraphicsState = this.graphicsState.Peek();

				sourceGraphicsState.DashPhase = doubleOperands[1];

				sourceGraphicsState.DashPattern = CosArrayConverter.ToDoubleArray((objectOperands[0]) as PdfCosArray);
			}
			//Painting
			else if (op == PdfContentStreamOperatorType.PathStrokeEndPath)
			{
				// S: the stroke is drawn before any pending clip is applied, so a W placed before
				// S does not limit this stroke, only later drawing.
				this.strokePath(this._graphicPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), false);

				if (this._fillClippingPath != null)
				{
					this.clipPath(this._fillClippingPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), this._fillClippingPathFillMode, false);

					this._fillClippingPath = null;
				}

				this.ResetPath();
			}
			else if (op == PdfContentStreamOperatorType.PathStrokeCloseEndPath)
			{
				// s: closes the subpath, then strokes, then clips and resets like S.
				var firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandSubPathClose;

				firstItem.Points = new double[0];

				this._graphicPath.AddGraphicPathItem(firstItem);

				this.strokePath(this._graphicPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), false);

				if (this._fillClippingPath != null)
				{
					this.clipPath(this._fillClippingPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), this._fillClippingPathFillMode, false);

					this._fillClippingPath = null;
				}

				this.ResetPath();
			}
			else if ((op == PdfContentStreamOperatorType.PathFillEndNonzeroWinding) || (op == PdfContentStreamOperatorType.PathFillEndNonzeroWinding2))
			{
				// f and F: both fill with the nonzero rule.
				this.fillPath(this._graphicPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), PdfFillMode.NonZero, false);

				if (this._fillClippingPath != null)
				{
					this.clipPath(this._fillClippingPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), this._fillClippingPathFillMode, false);

					this._fillClippingPath = null;
				}

				this.ResetPath();
			}
			else if (op == PdfContentStreamOperatorType.PathFillEndEvenOddWinding)
			{
				// f*: even-odd fill.
				this.fillPath(this._graphicPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), PdfFillMode.EvenOdd, false);

				if (this._fillClippingPath != null)
				{
					this.clipPath(this._fillClippingPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), this._fillClippingPathFillMode, false);

					this._fillClippingPath = null;
				}

				this.ResetPath();
			}
			else if (op == PdfContentStreamOperatorType.PathFillEndCloseEndPath)
			{
				// b: closes, then fills with nonzero and strokes in one call.
				var firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandSubPathClose;

				firstItem.Points = new double[0];

				this._graphicPath.AddGraphicPathItem(firstItem);

				this.fillAndStrokePath(this._graphicPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), PdfFillMode.NonZero, false);

				if (this._fillClippingPath != null)
				{
					this.clipPath(this._fillClippingPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), this._fillClippingPathFillMode, false);

					this._fillClippingPath = null;
				}

				this.ResetPath();
			}
			else if (op == PdfContentStreamOperatorType.PathFillEndCloseEndPathEOF)
			{
				// b*: closes, then fills even-odd and strokes.
				var firstItem = new GraphicPathItem();

				firstItem.ItemCommand = PathCommandSubPathClose;

				firstItem.Points = new double[0];

				this._graphicPath.AddGraphicPathItem(firstItem);

				this.fillAndStrokePath(this._graphicPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), PdfFillMode.EvenOdd, false);

				if (this._fillClippingPath != null)
				{
					this.clipPath(this._fillClippingPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), this._fillClippingPathFillMode, false);

					this._fillClippingPath = null;
				}

				this.ResetPath();
			}
			else if (op == PdfContentStreamOperatorType.PathFillStrokeEndPath)
			{
				// B: fill nonzero and stroke without closing.
				this.fillAndStrokePath(this._graphicPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), PdfFillMode.NonZero, false);

				if (this._fillClippingPath != null)
				{
					this.clipPath(this._fillClippingPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), this._fillClippingPathFillMode, false);

					this._fillClippingPath = null;
				}

				this.ResetPath();
			}
			else if (op == PdfContentStreamOperatorType.PathFillStrokeEndPathEOF)
			{
				// B*: fill even-odd and stroke without closing.
				this.fillAndStrokePath(this._graphicPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), PdfFillMode.EvenOdd, false);

				if (this._fillClippingPath != null)
				{
					this.clipPath(this._fillClippingPath, (PdfRenderingGraphicsState)this.graphicsState.Peek(), this._fillClippingPathFillMode, false);

					this._fillClippingPath = null;
				}

				this.ResetPath();
			}
			//Clipping
			else if (op == PdfContentStreamOperatorType.PathClipNonzeroWinding)
			{
				// W: a path whose PointCount is 2 and that starts with a move-to is not stored,
				// leaving any earlier pending clip in place.
				if (this._graphicPath.PointCount == 2)
				{
					if (this._graphicPath.Start.ItemCommand == PathCommandMoveTo)
					{
						return;
					}
				}

				// The path object itself is kept; painting and n give _graphicPath a new object
				// through ResetPath, so the saved reference is not altered afterwards.
				this._fillClippingPath = this._graphicPath;

				this._fillClippingPathFillMode = PdfFillMode.NonZero;
			}
			else if (op == PdfContentStreamOperatorType.PathClipEvenOddWinding)
			{
				// W*: same check as W, but records the even-odd rule.
				if (this._graphicPath.PointCount == 2)
				{
					if (this._graphicPath.Start.ItemCommand == PathCommandMoveTo)
					{
						return;
					}
				}

				this._fillClippingPath = this._graphicPath;

				this._fillClippingPathFillMode = PdfFillMode.EvenOdd;
			}
			else if (op == PdfContentStreamOperatorType.PathShadingFillClip)
			{
				//shading
				var shadingName = (objectOperands[0]) as PdfCosName;

				// sh: looks up the named shading; with no pattern matrix it takes a copy of the
				// current CTM.
				GraphicShading shading = this.GetShading(this.graphicsState.Peek(), shadingName);

				this.paintShading(shading, (PdfRenderingGraphicsState)this.graphicsState.Peek());
			}
			//Content Streams
			else if (op == PdfContentStreamOperatorType.XObjectInvoke)
			{
				// Do: the name refers to an XObject resource of the current container.
				var xobjectName = (objectOperands[0]) as PdfCosName;

				var xobjectResource = (this.context as PdfContentStreamContainer).GetXObjectResource(xobjectName);

				if (xobjectResource != null)
				{
					var xobjectStream = xobjectResource as PdfCosStream;

					// A resource that is not a stream goes through error handling and the operator
					// ends here.
					if (xobjectStream == null)
					{
						switch (this._pdfRenderingErrorHandling)
						{
							case PdfRenderingErrorHandling.ThrowExceptionForAnyErrors:

								throw new PdfInvalidDataException("XObject " + xobjectName.Value + " is not a stream object");

							case PdfRenderingErrorHandling.ThrowException:

							case PdfRenderingErrorHandling.IgnorePageContentErrors:

							case PdfRenderingErrorHandling.IgnoreAllErrors:

							case PdfRenderingErrorHandling.IgnorePageContentErrorsAndContinue:

							case PdfRenderingErrorHandling.IgnoreAllErrorsAndContinue:

								var error = new PdfRenderingError(this._initialPageNumber, PdfRenderingErrorType.InvalidObjectType, "XObject " + xobjectName.Value + " is not a stream object");

								this._invalidDataTokens.Add(error);

								if (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnoreAllErrors)
								{
									throw new PdfInvalidDataException(error.Message);
								}

								break;
						}

						return;
					}

					// Missing or empty stream data records an error; no return follows, so the
					// Subtype check below still runs.
					if ((xobjectStream.InternalStream == null) || (xobjectStream.InternalStream.Length == 0))
					{
						switch (this._pdfRenderingErrorHandling)

						{
							case PdfRenderingErrorHandling.ThrowExceptionForAnyErrors:

								throw new PdfInvalidDataException("Missing data for XObject " + xobjectName.Value);

							case PdfRenderingErrorHandling.ThrowException:

							case PdfRenderingErrorHandling.IgnorePageContentErrors:

							case PdfRenderingErrorHandling.IgnoreAllErrors:

							case PdfRenderingErrorHandling.IgnorePageContentErrorsAndContinue:

							case PdfRenderingErrorHandling.IgnoreAllErrorsAndContinue:

								var error = new PdfRenderingError(this._initialPageNumber, PdfRenderingErrorType.MissingImageData, "Missing data for XObject " + xobjectName.Value);

								this._invalidDataTokens.Add(error);

								if (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnoreAllErrors)
								{
									throw new PdfInvalidDataException(error.Message);
								}

								break;
						}
					}

					// An XObject without a Subtype name is skipped without recording an error.
					var subtype = xobjectStream[PdfNames.Subtype] as PdfCosName;
					if (subtype == null)
					{
						return;
					}

					if (subtype.Value == "/Image")
					{
						var image = PdfImageDecoder.Decode(xobjectStream, true, true, false, this.imageDecoderContext);
						if (((image != null) && (image.ImageStream != null)))
						{
							// Image masks go to drawStencilMask; images without a mask, or any
							// image when DecodeForNextGenEngine is set, go to drawImage; a mask
							// with data goes to drawMaskedImage; a mask without data draws
							// nothing.
							if (image.IsImageMask)
							{
								this.drawStencilMask(new GraphicImage(new ImageRenderingSurface(image, true)), (PdfRenderingGraphicsState)this.graphicsState.Peek());
							}
							else if ((image.Mask == null) || ((image.Mask != null) && this.imageDecoderContext.DecodeForNextGenEngine))
							{
								this.drawImage(new GraphicImage(new ImageRenderingSurface(image, false)), (PdfRenderingGraphicsState)this.graphicsState.Peek());
							}
							else if (image.Mask.ImageStream != null)
							{
								this.drawMaskedImage(new GraphicImage(new ImageRenderingSurface(image, false)), (PdfRenderingGraphicsState)this.graphicsState.Peek());
							}
						}
						else
						{
							// Decoding returned null or no ImageStream.
							switch (this._pdfRenderingErrorHandling)
							{
								case PdfRenderingErrorHandling.ThrowExceptionForAnyErrors:

									throw new PdfInvalidDataException("Data for XObject " + xobjectName.Value + " could not be decoded");

								case PdfRenderingErrorHandling.ThrowException:

								case PdfRenderingErrorHandling.IgnorePageContentErrors:

								case PdfRenderingErrorHandling.IgnoreAllErrors:

								case PdfRenderingErrorHandling.IgnorePageContentErrorsAndContinue:

								case PdfRenderingErrorHandling.IgnoreAllErrorsAndContinue:

									var error = new PdfRenderingError(this._initialPageNumber, PdfRenderingErrorType.MissingImageData, "Data for XObject " + xobjectName.Value + " could not be decoded");

									this._invalidDataTokens.Add(error);

									if (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnoreAllErrors)
									{
										throw new PdfInvalidDataException(error.Message);
									}

									break;
							}
						}
					}
					else if (subtype.Value == "/Form")
					{
						// Parent points at the current container only while drawForm runs and is
						// reset to null afterwards.
						xobjectStream[PdfNames.Parent] = (this.context as PdfContentStreamContainer).ContentStreamContainer;

						this.drawForm(xobjectStream, this.graphicsState.Peek() as PdfRenderingGraphicsState, false);

						xobjectStream[PdfNames.Parent] = null;
					}
				}

				else
				{
					// No XObject resource with that name exists.
					switch (this._pdfRenderingErrorHandling)
					{
						case PdfRenderingErrorHandling.ThrowExceptionForAnyErrors:

							throw new PdfInvalidDataException("XObject " + xobjectName.Value + " could not be found");

						case PdfRenderingErrorHandling.ThrowException:

						case PdfRenderingErrorHandling.IgnorePageContentErrors:

						case PdfRenderingErrorHandling.IgnoreAllErrors:

						case PdfRenderingErrorHandling.IgnorePageContentErrorsAndContinue:

						case PdfRenderingErrorHandling.IgnoreAllErrorsAndContinue:

							var error = new PdfRenderingError(this._initialPageNumber, PdfRenderingErrorType.MissingObject, "XObject " + xobjectName.Value + " could not be found");

							this._invalidDataTokens.Add(error);

							if (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnoreAllErrors)
							{
								throw new PdfInvalidDataException(error.Message);
							}

							break;
					}
				}
			}
			else if (op == PdfContentStreamOperatorType.InlineImage)
			{
				// Inline image: parsing and decoding are done by HandleInlineImage.
				var inlineImage = this.HandleInlineImage(this.context as PdfContentStreamContainer, null, true, this.imageDecoderContext);

				if ((inlineImage != null) && (inlineImage.ImageStream != null))
				{
					// Unlike Do, any mask sends the image to drawMaskedImage, without checking the
					// mask's data or the next-gen flag.
					if (inlineImage.IsImageMask)
					{
						this.drawStencilMask(new GraphicImage(new ImageRenderingSurface(inlineImage, true)), (PdfRenderingGraphicsState)this.graphicsState.Peek());
					}
					else if (inlineImage.Mask == null)
					{
						this.drawImage(new GraphicImage(new ImageRenderingSurface(inlineImage, false)), (PdfRenderingGraphicsState)this.graphicsState.Peek());
					}
					else
					{
						this.drawMaskedImage(new GraphicImage(new ImageRenderingSurface(inlineImage, false)), (PdfRenderingGraphicsState)this.graphicsState.Peek());
					}
				}
				else
				{
					// Null result or no image data.
					switch (this._pdfRenderingErrorHandling)
					{
						case PdfRenderingErrorHandling.ThrowExceptionForAnyErrors:

							throw new PdfInvalidDataException("Data for inline image could not be decoded");

						case PdfRenderingErrorHandling.ThrowException:

						case PdfRenderingErrorHandling.IgnorePageContentErrors:

						case PdfRenderingErrorHandling.IgnoreAllErrors:

						case PdfRenderingErrorHandling.IgnorePageContentErrorsAndContinue:

						case PdfRenderingErrorHandling.IgnoreAllErrorsAndContinue:

							var error = new PdfRenderingError(this._initialPageNumber, PdfRenderingErrorType.MissingImageData, "Data for inline image could not be decoded");

							this._invalidDataTokens.Add(error);

							if (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnoreAllErrors)
							{
								throw new PdfInvalidDataException(error.Message);
							}

							break;
					}
				}
			}
			//Text
			else if (op == PdfContentStreamOperatorType.BeginTextObject) // Begin text object
			{
				// BT: bumps the counter and stamps it on the state, then resets the text matrices
				// to identity.
				PdfRenderingGraphicsState sourceGraphicsState = (PdfRenderingGraphicsState)this.graphicsState.Peek();

				this._savedGraphicsStateDepth += 1;

				sourceGraphicsState.DetachToolbar = this._savedGraphicsStateDepth;

				sourceGraphicsState.Tm = new PdfMatrix();

				// Tlm is the same object as Tm here; Td, TD and T* translate Tlm in place and then
				// give Tm a fresh copy, which separates them again.
				sourceGraphicsState.Tlm = sourceGraphicsState.Tm;

				// SplitPackage is the matrix that ShowCharacter reads glyph positions from and
				// advances after each glyph.
				sourceGraphicsState.SplitPackage = new PdfMatrix();

			}
			else if (op == PdfContentStreamOperatorType.EndTextObject) // End text object
			{
				// ET: clips with OrderMethod when the state holds one, passing true as the last
				// argument where path clips pass false.
				var sourceGraphicsState = (PdfRenderingGraphicsState)this.graphicsState.Peek();

				if (sourceGraphicsState.OrderMethod != null)
				{
					this.clipPath(sourceGraphicsState.OrderMethod, sourceGraphicsState, PdfFillMode.NonZero, true);
				}
			}
			else if (op == PdfContentStreamOperatorType.SetTextMatrixSetTextLineMatrix) // Set text matrix
			{
				// Tm: the six operands at indices 1 to 6.
				var matrix = new PdfMatrix(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);

				PdfRenderingGraphicsState textState = (PdfRenderingGraphicsState)this.graphicsState.Peek();

				textState.Tm = matrix;

				textState.Tlm = matrix;

				// SplitPackage gets its own copy, so glyph advances move neither Tm nor Tlm.
				textState.SplitPackage = new PdfMatrix(matrix);
			}
			else if (op == PdfContentStreamOperatorType.SetTextRenderingMode) // Text rendering mode
			{
				var sourceGraphicsState = this.graphicsState.Peek();

				// Tr: operand truncated to int and cast to PdfTextRenderingMode.
				sourceGraphicsState.TextRenderingMode = ((PdfTextRenderingMode)((int)doubleOperands[1]));
			}
			else if (op == PdfContentStreamOperatorType.SetTextHorizontalScaling) // Horizontal scaling
			{
				var sourceGraphicsState = this.graphicsState.Peek();

				// Tz is a percentage turned into a factor: 100 gives 1.0, 50 gives 0.5.
				sourceGraphicsState.HorizontalScaling = (doubleOperands[1] / 100.0);
			}
			else if (op == PdfContentStreamOperatorType.SetTextRise) // Text rise
			{
				var sourceGraphicsState = this.graphicsState.Peek();

				sourceGraphicsState.TextRise = doubleOperands[1];
			}
			else if (op == PdfContentStreamOperatorType.SetCharacterSpacing) // Character space
			{
				var sourceGraphicsState = this.graphicsState.Peek();

				sourceGraphicsState.CharacterSpacing = doubleOperands[1];
			}
			else if (op == PdfContentStreamOperatorType.SetWordSpacing) // Word space
			{
				var sourceGraphicsState = this.graphicsState.Peek();

				sourceGraphicsState.WordSpacing = doubleOperands[1];
			}
			else if (op == PdfContentStreamOperatorType.SetTextLeading) // Text leading
			{
				var sourceGraphicsState = this.graphicsState.Peek();

				sourceGraphicsState.TextLeading = doubleOperands[1];
			}
			else if (op == PdfContentStreamOperatorType.MoveToNextLine) // Next line
			{
				// Td: translates the line matrix, then rebuilds Tm and SplitPackage from it.
				PdfRenderingGraphicsState textState = (PdfRenderingGraphicsState)this.graphicsState.Peek();

				textState.Tlm.Translate(doubleOperands[1], doubleOperands[2]);

				textState.Tm = new PdfMatrix(textState.Tlm);

				textState.SplitPackage = new PdfMatrix(textState.Tlm);
			}
			else if (op == PdfContentStreamOperatorType.MoveToNextLineSetLeading) // Next line and leading
			{
				PdfRenderingGraphicsState textState = (PdfRenderingGraphicsState)this.graphicsState.Peek();

				// TD also sets leading to minus ty: TD 0 -14 gives TextLeading 14.
				textState.TextLeading = -doubleOperands[2];

				textState.Tlm.Translate(doubleOperands[1], doubleOperands[2]);

				textState.Tm = new PdfMatrix(textState.Tlm);

				textState.SplitPackage = new PdfMatrix(textState.Tlm);
			}
			else if (op == PdfContentStreamOperatorType.MoveToStartNextLine) // Start of next line
			{
				PdfRenderingGraphicsState textState = (PdfRenderingGraphicsState)this.graphicsState.Peek();

				// T*: moves down by the leading; with leading 14 the line matrix moves by (0,
				// -14).
				textState.Tlm.Translate(0.0, -textState.TextLeading);

				textState.Tm = new PdfMatrix(textState.Tlm);

				textState.SplitPackage = new PdfMatrix(textState.Tlm);
			}
			else if (op == PdfContentStreamOperatorType.SetFontAndSize) // Text font and size
			{
				// Tf: LoadFont may return null, which later makes ShowText draw nothing.
				var fontName = (objectOperands[0]) as PdfCosName;

				var fontSize = doubleOperands[1];

				var sourceGraphicsState = (PdfRenderingGraphicsState)this.graphicsState.Peek();

				sourceGraphicsState.Font = (this.LoadFont(sourceGraphicsState, fontName));

				sourceGraphicsState.FontSize = fontSize;
			}
			else if ((op == PdfContentStreamOperatorType.ShowText) || (op == PdfContentStreamOperatorType.ShowTextArray))
			{
				// Tj and TJ share ShowText, which tells a string from an array.
				this.ShowText(objectOperands[0]);
			}
			else if (op == PdfContentStreamOperatorType.ShowTextNextLine) // Show text, move to next line
			{
				// ': moves to the next line as T* does, then shows the string.
				PdfRenderingGraphicsState textState = (PdfRenderingGraphicsState)this.graphicsState.Peek();

				textState.Tlm.Translate(0.0, -textState.TextLeading);

				textState.Tm = new PdfMatrix(textState.Tlm);

				textState.SplitPackage = new PdfMatrix(textState.Tlm);

				this.ShowText(objectOperands[0]);
			}
			else if (op == PdfContentStreamOperatorType.ShowTextSetWordCharSpacingNextLine) // Show text, set word,char spacing, move to next line
			{
				PdfRenderingGraphicsState textState = (PdfRenderingGraphicsState)this.graphicsState.Peek();

				// ": the first numeric operand becomes word spacing and the second character
				// spacing, before moving to the next line and showing the string.
				textState.WordSpacing = doubleOperands[1];

				textState.CharacterSpacing = doubleOperands[2];

				textState.Tlm.Translate(0.0, -textState.TextLeading);

				textState.Tm = new PdfMatrix(textState.Tlm);

				textState.SplitPackage = new PdfMatrix(textState.Tlm);

				this.ShowText(objectOperands[0]);

			}
			//Others
			else
			{
				// Only values outside PdfContentStreamOperatorType count as errors; defined
				// operators with no branch above are ignored without recording anything.
				if (Enum.IsDefined(typeof(PdfContentStreamOperatorType), op) == false)
				{
					var message = "Invalid token in page content stream";

					switch (this._pdfRenderingErrorHandling)
					{
						// Mode 0 throws like ThrowExceptionForAnyErrors.
						case 0:

						case PdfRenderingErrorHandling.ThrowExceptionForAnyErrors:

							throw new PdfInvalidPageContentException(message);

						case PdfRenderingErrorHandling.ThrowException:

						case PdfRenderingErrorHandling.IgnorePageContentErrors:

						case PdfRenderingErrorHandling.IgnoreAllErrors:

						case PdfRenderingErrorHandling.IgnorePageContentErrorsAndContinue:

						case PdfRenderingErrorHandling.IgnoreAllErrorsAndContinue:

							var error = new PdfRenderingError(this._initialPageNumber, PdfRenderingErrorType.InvalidPageContentToken, message);

							this._invalidDataTokens.Add(error);

							if ((this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnoreAllErrors) || (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnorePageContentErrors))
							{
								throw new PdfInvalidPageContentException(message);
							}

							break;
					}
				}
			}
		}

		/// <summary>
		/// Releases every clip level still open above the starting depth. Example: top ClipDepth 4
		/// with _initialGraphicsStateDepth 1 calls releaseClip three times; a top depth at or below
		/// the start releases none.
		/// </summary>
		public override void HandleEndParsing()
		{
			var clipDepth = this.graphicsState.Peek().ClipDepth;

			for (var i = clipDepth; i > this._initialGraphicsStateDepth; i--)
			{
				this.releaseClip();
			}
		}

		/// <summary>
		/// Copies alpha, soft mask and blend mode from an ExtGState resource onto the target state
		/// and notifies the matching delegates; an unknown resource name changes nothing.
		/// </summary>
		private void ApplyGraphicsStateParameters(PdfCosName graphicsStateName, PdfGraphicsState targetGraphicsState)
		{
			var graphicsStateDictionary = (this.context as PdfContentStreamContainer).GetGraphicsStateResource(graphicsStateName);

			if (graphicsStateDictionary != null)
			{
				// The current alpha values serve as defaults, so absent ca or CA keys leave them
				// unchanged.
				targetGraphicsState.FillAlpha = graphicsStateDictionary.GetKeyValueAsNumber(PdfNames.ca, targetGraphicsState.FillAlpha);

				targetGraphicsState.StrokeAlpha = graphicsStateDictionary.GetKeyValueAsNumber(PdfNames.CA, targetGraphicsState.StrokeAlpha);

				PdfCosDictionary smaskDictionary = graphicsStateDictionary[PdfNames.SMask] as PdfCosDictionary;

				// A dictionary SMask builds a new soft mask; the name /None clears it; any other
				// value, or no SMask entry, keeps the current one.
				if (smaskDictionary != null)
				{
					(targetGraphicsState as PdfRenderingGraphicsState).SoftMask = (GraphicSoftMask.DetachPage(smaskDictionary));
				}
				else
				{
					var smaskName = (graphicsStateDictionary[PdfNames.SMask] as PdfCosName);

					if (smaskName != null)
					{
						if (smaskName.Value == "/None")
						{
							(targetGraphicsState as PdfRenderingGraphicsState).SoftMask = null;
						}
					}
				}

				// Called whenever the resource is found, even when SMask was absent.
				this.softMaskChanged(targetGraphicsState as PdfRenderingGraphicsState);

				try
				{
					// BM defaults to "/Normal"; the leading slash is dropped and the rest parsed
					// ignoring case, so "/Multiply" becomes Multiply. A name that PdfBlendMode
					// lacks makes Enum.Parse throw; the empty catch swallows it, leaving BlendMode
					// as it was and skipping blendModeChanged.
					var blendMode = graphicsStateDictionary.GetKeyValueAsString(PdfNames.BM, "/Normal");

					targetGraphicsState.BlendMode = ((PdfBlendMode)Enum.Parse(typeof(PdfBlendMode), blendMode.Substring(1), true));

					blendModeChanged(targetGraphicsState as PdfRenderingGraphicsState);
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// Resolves a shading resource by name, then builds it through the dictionary overload.
		/// </summary>
		private GraphicShading GetShading(PdfGraphicsState sourceGraphicsState, PdfCosName shadingName)
		{
			var shadingDictionary = (this.context as PdfContentStreamContainer).GetShadingResource(shadingName);

			return this.GetShading(sourceGraphicsState, shadingDictionary);
		}

		/// <summary>
		/// Accepts either a shading dictionary or a pattern dictionary wrapping one; returns null
		/// when the dictionary is null, lacks a Shading entry or cannot be converted.
		/// </summary>
		private GraphicShading GetShading(PdfGraphicsState sourceGraphicsState, PdfCosDictionary shadingDictionary)
		{
			GraphicShading shading = null;

			PdfMatrix matrix = null;

			if (shadingDictionary != null)
			{
				// A PatternType key marks a pattern: its Matrix is read and its Shading entry
				// takes the place of the dictionary.
				if (shadingDictionary[PdfNames.PatternType] != null)
				{
					var matrixArray = (shadingDictionary[PdfNames.Matrix]) as PdfCosArray;

					if (matrixArray != null)
					{
						// The first six array values form the pattern matrix.
						double[] matrixValues = CosArrayConverter.ToDoubleArray(matrixArray);
						matrix = new PdfMatrix(matrixValues[0], matrixValues[1], matrixValues[2], matrixValues[3], matrixValues[4], matrixValues[5]);
					}

					shadingDictionary = (shadingDictionary[PdfNames.Shading]) as PdfCosDictionary;
				}

				if (shadingDictionary != null)
				{
					shading = GraphicShading.CreateFromCosShading(shadingDictionary);
				}
			}

			if (shading != null)
			{
				// With a pattern matrix, Matrix and CTM are both set to that one object and the
				// current CTM is not consulted; otherwise Matrix is identity and CTM a new matrix
				// built from the current CTM.
				if (matrix != null)
				{
					shading.Matrix = matrix;

					shading.CTM = matrix;
				}
				else
				{
					shading.Matrix = new PdfMatrix();

					shading.CTM = new PdfMatrix(sourceGraphicsState.CTM);
				}
			}

			return shading;
		}

		//Fonts
		private EditorSet LoadFont(PdfGraphicsState targetGraphicsState, PdfCosName fontName)
		{
			EditorSet characterContainer = null;

			// Example: font resource /F1 gives the key "F:/F1".
			var cacheKey = "F:" + fontName.Value;

			long originalFontObjectNumber = 0;

			var fontResource = (this.context as PdfContentStreamContainer).GetFontResource(fontName);

			if (fontResource == null)
			{
				var message = "Font " + fontName.Value + " cannot be found";

				switch (this._pdfRenderingErrorHandling)
				{
					case PdfRenderingErrorHandling.ThrowExceptionForAnyErrors:

						throw new PdfInvalidPageContentException(message);

					case PdfRenderingErrorHandling.ThrowException:

					case PdfRenderingErrorHandling.IgnorePageContentErrors:

					case PdfRenderingErrorHandling.IgnoreAllErrors:

					case PdfRenderingErrorHandling.IgnorePageContentErrorsAndContinue:

					case PdfRenderingErrorHandling.IgnoreAllErrorsAndContinue:

						var error = new PdfRenderingError(this._initialPageNumber, PdfRenderingErrorType.MissingObject, message);

						this._invalidDataTokens.Add(error);

						if (this._pdfRenderingErrorHandling == PdfRenderingErrorHandling.IgnoreAllErrors)
						{
							throw new PdfInvalidPageContentException(message);
						}

						break;
				}

				fontResource = new PdfCosDictionaryContainer();

				fontResource[PdfNames.Type] = PdfNames.Font;

				fontResource[PdfNames.Subtype] = PdfNames.Type1;

				fontResource[PdfNames.Encoding] = PdfNames.WinAnsiEncoding;

				fontResource[PdfNames.BaseFont] = new PdfCosName("/Helvetica");
			}
			else
			{
				var container = fontResource as PdfCosDictionaryContainer;

				if (container != null)
				{
					// A nonzero OriginalObjectNumber becomes the key into the shared cache.
					originalFontObjectNumber = container.OriginalObjectNumber;
				}
			}

			// Set before the cache lookup, so FontDictionary always reflects the resource found
			// for this name, even on a cache hit.
			targetGraphicsState.FontDictionary = fontResource;

			// The per-interpreter cache is checked first, then the shared one by object number;
			// number 0 skips the shared lookup.
			if (this.cachedGraphicObjects.ContainsKey(cacheKey))
			{
				characterContainer = (EditorSet)this.cachedGraphicObjects[cacheKey];
			}
			else if ((originalFontObjectNumber != 0) && this._cachedObjectsDictionary.ContainsKey(originalFontObjectNumber))
			{
				characterContainer = (EditorSet)this._cachedObjectsDictionary[originalFontObjectNumber];
			}
			else
			{
				// Subtype, DescendantFonts and CharProcs are all read up front; the latter two
				// matter only when Subtype is missing.
				var subtype = fontResource[PdfNames.Subtype] as PdfCosName;
				var firstDescendantFonts = fontResource[PdfNames.DescendantFonts];
				var charProcsDictionary = fontResource[PdfNames.CharProcs];

				if (subtype != null) // Subtype is not null.
				{
					// Type0 goes to FreeRegistry, Type3 to DetachPage, and Type1, MMType1,
					// TrueType and any other subtype to OpenImage.
					if (subtype.Value == "/Type0")
					{
						characterContainer = QueueType.FreeRegistry(fontResource, this.fontSubstitution);
					}
					else if (subtype.Value == "/Type1")
					{
						characterContainer = QueueType.OpenImage(fontResource, this.fontSubstitution);
					}
					else if (subtype.Value == "/MMType1")
					{
						characterContainer = QueueType.OpenImage(fontResource, this.fontSubstitution);
					}
					else if (subtype.Value == "/TrueType")
					{
						characterContainer = QueueType.OpenImage(fontResource, this.fontSubstitution);
					}
					else if (subtype.Value == "/Type3")
					{
						characterContainer = QueueType.DetachPage(fontResource);
					}
					else
					{
						characterContainer = QueueType.OpenImage(fontResource, this.fontSubstitution);
					}
				}
				else if (charProcsDictionary != null) // Subtype is null and CharProcs is not null.
				{
					// CharProcs is checked before DescendantFonts, so a dictionary holding both
					// goes to DetachPage.
					characterContainer = QueueType.DetachPage(fontResource);
				}
				else if (firstDescendantFonts != null) // Subtype is null and DescendantFonts is not null.
				{
					characterContainer = QueueType.FreeRegistry(fontResource, this.fontSubstitution);
				}
				else // Subtype is null.
				{
					characterContainer = QueueType.OpenImage(fontResource, this.fontSubstitution);
				}

				// A null result is not cached, so the next Tf with this name tries loading again.
				if (characterContainer != null)
				{
					this.cachedGraphicObjects[cacheKey] = characterContainer;

					if (originalFontObjectNumber != 0)
					{
						this._cachedObjectsDictionary[originalFontObjectNumber] = characterContainer;
					}
				}
			}

			return characterContainer;
		}

		/// <summary>
		/// Draws one Tj, TJ, ' or " operand: glyphs are collected into EditDialog as the text
		/// position advances, then the whole list goes to showText.
		/// </summary>
		private void ShowText(PdfCosObject textOperand)
		{
			PdfRenderingGraphicsState graphicsState = (this.graphicsState.Peek() as PdfRenderingGraphicsState);

			// Without a font no glyphs are collected and showText is not called.
			if (graphicsState.Font == null)
			{
				return;
			}

			// A new list for every operator, so showText receives only this operator's glyphs.
			graphicsState.EditDialog = new List<GlyphDisplayContext>();

			// When GeneratePane is false, SplitPackage is shifted before any glyph. Example: font
			// size 10 shifts it by (-5, -8.8).
			if (!graphicsState.Font.GeneratePane)
			{
				var bl = 0.5 * graphicsState.FontSize;

				var ul = 0.88 * graphicsState.FontSize;

				graphicsState.SplitPackage.Translate(-bl, -ul);
			}

			if (textOperand.Type == PdfCosObjectType.Array)
			{
				var textArray = (textOperand as PdfCosArray);

				for (var i = 0; i < textArray.Length; i++)
				{
					// Array elements that are neither strings nor numbers are skipped.
					if (textArray[i].Type == PdfCosObjectType.String)
					{
						this.ShowTextString(graphicsState, (PdfCosString)textArray[i]);
					}
					else if (textArray[i].Type == PdfCosObjectType.Number)
					{
						// A number n moves the position by -(n × size × 0.001). Example: n 250 at
						// size 10 gives -2.5; with GeneratePane true and scaling 1.0, SplitPackage
						// moves 2.5 left.
						this.MoveTextPosition(graphicsState, -(((PdfCosNumber)textArray[i]).Value * graphicsState.FontSize * 0.001));
					}
				}
			}
			else if (textOperand.Type == PdfCosObjectType.String)
			{
				var textString = (textOperand as PdfCosString);

				this.ShowTextString(graphicsState, textString);
			}

			this.showText(graphicsState);
		}

		/// <summary>
		/// Walks the string's bytes: the font decodes a code and how many bytes it used, maps the
		/// code to a character and draws it when the character is zero or greater.
		/// </summary>
		private void ShowTextString(PdfRenderingGraphicsState textState, PdfCosString text)
		{
			var textBytes = text.BinaryValue;

			int position = 0;

			int code = 0;

			int byteCount = 0;

			int character = -1;

			while (position < textBytes.Length)
			{
				// A negative character is not drawn, but its bytes are still consumed below.
				code = textState.Font.DisconnectAspect.DetachTextFile(textBytes, position, out byteCount);

				character = textState.Font.DisconnectAspect.DisconnectSymbol(code);

				if (character >= 0)
				{
					this.ShowCharacter(textState, character);
				}

				// Word spacing follows only a single-byte code 32 and comes after the glyph's own
				// advance; a two-byte code 32 gets none.
				if (code == 32)
				{
					if (byteCount == 1)
					{
						this.MoveTextPosition(textState, textState.WordSpacing);
					}
				}

				position = position + byteCount;
			}
		}

		/// <summary>
		/// Shifts SplitPackage by a displacement, along x when GeneratePane is true and along minus
		/// y otherwise.
		/// </summary>
		private void MoveTextPosition(PdfRenderingGraphicsState textState, double displacement)
		{
			// The x shift is scaled by HorizontalScaling, the y shift is not. Example:
			// displacement 3 with scaling 0.5 gives (1.5, 0) or (0, -3).
			if (textState.Font.GeneratePane)
			{
				textState.SplitPackage.Translate((displacement * textState.HorizontalScaling), 0.0);
			}
			else
			{
				textState.SplitPackage.Translate(0.0, -displacement);
			}
		}

		/// <summary>
		/// Adds one glyph to EditDialog at the current text position, then advances SplitPackage by
		/// the glyph's width plus character spacing.
		/// </summary>
		private void ShowCharacter(PdfRenderingGraphicsState textState, int character)
		{
			// Font matrix [size × scaling, 0, 0, size, 0, rise]; size 12 with scaling 0.5 and rise
			// 2 gives [6, 0, 0, 12, 0, 2].
			var fontMatrix = new PdfMatrix((textState.FontSize * textState.HorizontalScaling), 0.0, 0.0, textState.FontSize, 0.0, textState.TextRise);

			int index = textState.Font.UnregisterEmulator(character);

			// A copy of SplitPackage combined with the font matrix; the glyph's origin is the
			// product's TX and TY.
			var matrix = new PdfMatrix(textState.SplitPackage);

			matrix.Multiply(fontMatrix);

			// For the first glyph of the operator, OrderActivity keeps the combined matrix with
			// its translation zeroed.
			if (textState.EditDialog.Count == 0)
			{
				textState.OrderActivity = new PdfMatrix(matrix);

				textState.OrderActivity.TX = 0;

				textState.OrderActivity.TY = 0;
			}

			var glyphDisplayContext = new GlyphDisplayContext();

			glyphDisplayContext.GlyphIndex = index;

			glyphDisplayContext.X = matrix.TX;

			glyphDisplayContext.Y = matrix.TY;

			textState.EditDialog.Add(glyphDisplayContext);

			// Fills the scratch buffer for this character; only index 2 is read here.
			textState.Font.AllocateIcon(character, this._lastHandlerOperands);

			// Width in text-space units: a buffer value of 500 gives 0.5.
			var characterWidth = (this._lastHandlerOperands[2] * 0.001);

			// A vector glyph is fetched unless CheckComponent equals ProjectInvoker.lineCount, and
			// it is skipped for character 32 at glyph index 0 under /WinAnsiEncoding.
			if (textState.Font.DeleteBitmap.DetachPage.CheckComponent != ProjectInvoker.lineCount)
			{
				if (!((character == 32) && (index == 0) && (textState.Font.DisconnectAspect.JoinAddin == "/WinAnsiEncoding")))
				{
					var glyphDefinition = textState.Font.DeleteBitmap.DetachPage.AddComponent(index, textState.Font);

					glyphDisplayContext.VectorGlyph = glyphDefinition;
				}
			}

			// Example: width 0.5, size 12, character spacing 1 and scaling 1.0 give tx = (6 + 1) ×
			// 1.0 = 7.
			if (textState.Font.GeneratePane)
			{
				var tx = ((characterWidth * textState.FontSize) + textState.CharacterSpacing) * textState.HorizontalScaling;

				textState.SplitPackage.Translate(tx, 0.0);
			}
			else
			{
				// Vertical case: width 1.0, size 10 and character spacing 1 give ty 9, moving
				// SplitPackage by (0, -9); spacing shortens the step here rather than lengthening
				// it.
				var ty = ((characterWidth * textState.FontSize) - textState.CharacterSpacing);

				textState.SplitPackage.Translate(0.0, -ty);
			}
		}
	}
}
