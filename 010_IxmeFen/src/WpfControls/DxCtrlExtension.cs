/*
 * Extension methods on IDxCtrl that run a custom WPF control's lifecycle. They compute its state
 * and interaction mode, lay out its menu, drop and check sub-areas and their hit rectangles, and
 * route mouse, keyboard, focus and popup events into the control's Apply* methods. ProcessInit
 * resolves the host window and then runs ProcessState and ProcessLayout. ProcessArrange runs
 * ProcessLayout when layout is not ready and ProcessBounds when the size changes. The InnerAreas
 * array written by ProcessLayout is read by ProcessBounds, and the rectangles written by
 * ProcessBounds are hit-tested by SetCtrlMode and ProcessMouseMove. Most input handlers return
 * false when the event is already handled or a popup is open, and true while printing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using IxmeFen.XamlControls;

namespace IxmeFen.WpfControls
{
    public static class DxCtrlExtension
    {
        /// <summary>
        /// Recomputes CtrlMode with a fixed priority: printing, then keyboard focus, then an open
        /// popup, then mouse hover. It returns the mouse position relative to HostControl so
        /// callers can hit-test the sub-area rectangles without querying the mouse again.
        /// </summary>
        public static Point SetCtrlMode(this IDxCtrl dxCtrl)
        {
            var ptMouse = new Point();
            // If GetPosition throws, the exception is swallowed, ptMouse stays at (0,0), and the
            // mode is still computed.
            try
            {
                ptMouse = System.Windows.Input.Mouse.GetPosition(dxCtrl.HostControl);
            }
            catch
            { }

            if (dxCtrl.IsPrinting)
            {
                dxCtrl.CtrlMode = ECtrlMode.Printing;
            }
            else if (dxCtrl.HostControl.IsKeyboardFocusWithin)
            {
                // An existing Editing mode survives a focus refresh; any other mode becomes
                // Focused.
                if (dxCtrl.CtrlMode.NotAnyOf(ECtrlMode.Focused, ECtrlMode.Editing))
                {
                    dxCtrl.CtrlMode = ECtrlMode.Focused;
                }
            }
            else if (dxCtrl.IsPopupOpen)
            {
                dxCtrl.CtrlMode = ECtrlMode.Focused;
            }
            else
            {
                var isHoover = false;
                if (dxCtrl.HostControl.IsMouseOver)
                {
                    // Hover needs both WPF IsMouseOver and the point inside RectCtrlBorder. For
                    // Check and Radio types that rectangle is only the check box (see
                    // ProcessBounds).
                    isHoover = dxCtrl.RectCtrlBorder.Contains(ptMouse);
                }
                dxCtrl.CtrlMode = isHoover ? ECtrlMode.Hoover : ECtrlMode.Display;
            }
            return ptMouse;
        }
        public static void ProcessState(this IDxCtrl dxCtrl)
        {
            // The first matching condition wins, so an invalid context gives Void even when the
            // host is also disabled. The mode is then reset to Printing or Display, discarding any
            // Focused, Editing or Hoover mode.
            if (!dxCtrl.IsContextValid) dxCtrl.CtrlState = ECtrlState.Void;
            else if (!dxCtrl.HostControl.IsEnabled) dxCtrl.CtrlState = ECtrlState.Disabled;
            else if (dxCtrl.IsReadOnly) dxCtrl.CtrlState = ECtrlState.ReadOnly;
            else dxCtrl.CtrlState = ECtrlState.Enabled;
            dxCtrl.CtrlMode = dxCtrl.IsPrinting ? ECtrlMode.Printing : ECtrlMode.Display;
        }
        public static void ProcessInit(this IDxCtrl dxCtrl)
        {
            // The window is looked up only while HostWindow is null. If the window is not a
            // DxWindow, the cast yields null and the lookup repeats on the next init.
            if (dxCtrl.HostWindow is null) dxCtrl.HostWindow = Window.GetWindow(dxCtrl.HostControl) as DxWindow;
            dxCtrl.ProcessState();
            dxCtrl.ProcessLayout();
        }
        /// <summary>
        /// Checks the template, then applies margin and data target, and only afterwards focus and
        /// selection.
        /// </summary>
        public static void ProcessTemplate(this IDxCtrl dxCtrl)
        {
            dxCtrl.CheckTemplate();
            dxCtrl.ApplyMargin();
            dxCtrl.ApplyDataTarget(true);

            dxCtrl.ApplyFocus();
            dxCtrl.ApplySelection(null);
        }
        /// <summary>
        /// Builds InnerAreas: [0] is the total sub-area extent, [1] the accumulated left extent
        /// (positive), and [2] the accumulated right extent (negative). [3], [4] and [5] hold the
        /// edge offset reached after placing the menu, drop and check; their sign gives the side.
        /// Example with MenuExtent 16 on the left and DropExtent 20 on the right: [36, 16, -20, 16,
        /// -20, 0].
        /// </summary>
        public static void ProcessLayout(this IDxCtrl dxCtrl)
        {
            var iSubAreas = new double[6];

            if (dxCtrl.HasSubAreas)
            {
                if (dxCtrl.HasMenu) // index 0
                {
                    // Index 0 works as the flag for "any sub-area present" here and in
                    // ProcessBounds, besides holding the total.
                    iSubAreas[0] += DxTint.MenuExtent;
                    if (dxCtrl.MenuAlignment == HorizontalAlignment.Left)
                    {
                        iSubAreas[1] += DxTint.MenuExtent;
                        iSubAreas[3] = iSubAreas[1];
                    }
                    else
                    {
                        iSubAreas[2] -= DxTint.MenuExtent;
                        iSubAreas[3] = iSubAreas[2];
                    }
                }

                if (dxCtrl.HasDrop) // index 0
                {
                    iSubAreas[0] += DxTint.DropExtent;
                    if (dxCtrl.DropAlignment == HorizontalAlignment.Left)
                    {
                        iSubAreas[1] += DxTint.DropExtent;
                        iSubAreas[4] = iSubAreas[1];
                    }
                    else
                    {
                        iSubAreas[2] -= DxTint.DropExtent;
                        iSubAreas[4] = iSubAreas[2];
                    }
                }

                if (dxCtrl.HasCheck) // index 0
                {
                    if (dxCtrl.CtrlType.IsAnyOf(ECtrlType.Check, ECtrlType.Radio))
                        iSubAreas[0] += DxTint.InnerMargin;
                    iSubAreas[0] += DxTint.CheckExtent;
                    if (dxCtrl.CheckAlignment == HorizontalAlignment.Left)
                    {
                        iSubAreas[1] += DxTint.CheckExtent;
                        // Offsets are stored after accumulating, so each is the outer edge of its
                        // own area. Menu sits nearest the side, then drop, then check.
                        iSubAreas[5] = iSubAreas[1];
                    }
                    else
                    {
                        iSubAreas[2] -= DxTint.CheckExtent;
                        iSubAreas[5] = iSubAreas[2];
                    }
                }
            }
            dxCtrl.InnerAreas = iSubAreas;

            var innerMargin = dxCtrl.GetInnerMargin();
            var innerPadding = dxCtrl.GetInnerPadding();
            // ContentPadding is added on top of whatever GetInnerPadding returned.
            if (dxCtrl.ContentPadding != new Thickness(0))
            {
                innerPadding.Left += dxCtrl.ContentPadding.Left;
                innerPadding.Right += dxCtrl.ContentPadding.Right;
                innerPadding.Top += dxCtrl.ContentPadding.Top;
                innerPadding.Bottom += dxCtrl.ContentPadding.Bottom;
            }

            // iSubAreas[2] is zero or negative, so subtracting it grows the right padding. A
            // right-aligned drop of 20 adds 20 to Right.
            if ((iSubAreas[0] > 0))
            {
                innerPadding.Left += iSubAreas[1];
                innerPadding.Right -= iSubAreas[2];
            }
            dxCtrl.InnerMargin = innerMargin;
            dxCtrl.InnerPadding = innerPadding;

            // Lets ProcessArrange skip relayout until something clears this flag.
            dxCtrl.IsLayoutReady = true;
        }
        /// <summary>
        /// Bounds are rebuilt only when not yet ready or the arranged size differs. A zero or
        /// negative width or height is ignored, keeping the previous rectangles and IsBoundsReady.
        /// </summary>
        public static void ProcessArrange(this IDxCtrl dxCtrl, Size arrangeBounds)
        {
            if (!dxCtrl.IsLayoutReady) dxCtrl.ProcessLayout();
            if (!dxCtrl.IsBoundsReady || dxCtrl.SizeCtrlBounds != arrangeBounds)
            {
                if (arrangeBounds.Width > 0 && arrangeBounds.Height > 0)
                {
                    dxCtrl.SizeCtrlBounds = arrangeBounds;
                    dxCtrl.ProcessBounds(arrangeBounds);
                }
            }
        }

        /// <summary>
        /// Starts from the arranged size minus HostControl.Padding. Each hover rectangle defaults
        /// to that whole area and is narrowed only for sub-areas that InnerAreas places.
        /// </summary>
        public static void ProcessBounds(this IDxCtrl dxCtrl, Size arrangeBounds)
        {
            var padding = dxCtrl.HostControl.Padding;
            var innerPadding = dxCtrl.InnerPadding;

            var extenZone = dxCtrl.InnerAreas[0];

            var rectCtrlCtrl = new Rect(0, 0, arrangeBounds.Width, arrangeBounds.Height);
            rectCtrlCtrl.X += padding.Left;
            rectCtrlCtrl.Y += padding.Top;
            var paddingX = padding.Left + padding.Right;
            var paddingY = padding.Top + padding.Bottom;
            // Clamps to zero instead of going negative. A width of 10 with padding 6+6 gives 0.
            rectCtrlCtrl.Width = rectCtrlCtrl.Width > paddingX ? rectCtrlCtrl.Width - paddingX : 0;
            rectCtrlCtrl.Height = rectCtrlCtrl.Height > paddingY ? rectCtrlCtrl.Height - paddingY : 0;

            var rectContent = rectCtrlCtrl;
            var rectMenuHoover = rectCtrlCtrl;
            var rectDropHoover = rectCtrlCtrl;
            var rectCheckHoover = rectCtrlCtrl;

            if (extenZone > 0)
            {
                var extenMenu = dxCtrl.InnerAreas[3];
                var extenDrop = dxCtrl.InnerAreas[4];
                var extenCheck = dxCtrl.InnerAreas[5];
                if (extenMenu > 0)
                {
                    // Left side: X is the offset minus this area's own extent. With menu 16 and
                    // drop 20 both on the left, extenDrop is 36, so the drop starts at Left+16.
                    rectMenuHoover.X = rectMenuHoover.Left + (extenMenu - DxTint.MenuExtent);
                    rectMenuHoover.Width = DxTint.MenuExtent;
                }
                else if (extenMenu < 0)
                {
                    // Right side: extenMenu is negative, so X is Right minus the accumulated
                    // extent, shifted a further InnerMargin to the left.
                    rectMenuHoover.X = rectMenuHoover.Right + extenMenu - DxTint.InnerMargin;
                    rectMenuHoover.Width = DxTint.MenuExtent;
                }

                if (extenDrop > 0)
                {
                    rectDropHoover.X = rectDropHoover.Left + (extenDrop - DxTint.DropExtent);
                    rectDropHoover.Width = DxTint.DropExtent;
                }
                else if (extenDrop < 0)
                {
                    rectDropHoover.X = rectDropHoover.Right + extenDrop - DxTint.InnerMargin;
                    rectDropHoover.Width = DxTint.DropExtent;
                }

                if (extenCheck > 0)
                {
                    rectCheckHoover.X = rectCheckHoover.Left + (extenCheck - DxTint.CheckExtent);
                    rectCheckHoover.Width = DxTint.CheckExtent;
                }
                else if (extenCheck < 0)
                {
                    // Unlike menu and drop, a right-aligned check is not shifted by InnerMargin.
                    rectCheckHoover.X = rectCheckHoover.Right + extenCheck;
                    rectCheckHoover.Width = DxTint.CheckExtent;
                }
            }

            // Only the horizontal position and width take the inner padding; Y and Height keep the
            // outer padding only. If both sides don't fit, the width collapses to 0.
            rectContent.X += innerPadding.Left;
            if (rectContent.Width > innerPadding.Left + innerPadding.Right)
            {
                rectContent.Width -= innerPadding.Left;
                rectContent.Width -= innerPadding.Right;
            }
            else
            {
                rectContent.Width = 0;
            }

            // For Check and Radio the border, which SetCtrlMode also uses for hover, is just the
            // check box rectangle.
            dxCtrl.RectCtrlBorder = dxCtrl.CtrlType.IsAnyOf(ECtrlType.Check, ECtrlType.Radio) ? rectCheckHoover : rectCtrlCtrl;
            dxCtrl.RectCtrlContent = rectContent;

            dxCtrl.RectMenuHoover = rectMenuHoover;
            dxCtrl.RectDropHoover = rectDropHoover;
            dxCtrl.RectCheckHoover = rectCheckHoover;

            // Marks the rectangles valid so ProcessArrange can skip recomputation for the same
            // size.
            dxCtrl.IsBoundsReady = true;
        }
        /// <summary>
        /// Only Push and Toggle types get back-hover on enter; sub-area hover is set later by
        /// ProcessMouseMove.
        /// </summary>
        public static void ProcessMouseEnter(this IDxCtrl dxCtrl, MouseEventArgs eArgs)
        {
            if (!dxCtrl.IsPrinting)
            {
                if (dxCtrl.CtrlType.IsAnyOf(ECtrlType.Push, ECtrlType.Toggle))
                {
                    dxCtrl.IsBackHoover = true;
                }
            }
        }
        public static void ProcessMouseLeave(this IDxCtrl dxCtrl, MouseEventArgs eArgs)
        {
            if (!dxCtrl.IsPrinting)
            {
                // A sub-area's hover flag is kept while its popup is open, so its button stays
                // highlighted.
                if (!dxCtrl.IsMenuOpen) dxCtrl.IsMenuHoover = false;
                if (!dxCtrl.IsDropOpen) dxCtrl.IsDropHoover = false;
                dxCtrl.IsCheckHoover = false;
                dxCtrl.IsBackHoover = false;
                // Run after clearing the flags; with the mouse gone, the mode drops to Display
                // unless focus or a popup holds it.
                dxCtrl.SetCtrlMode();
            }
        }
        public static void ProcessMouseMove(this IDxCtrl dxCtrl, MouseEventArgs eArgs)
        {
            if (!dxCtrl.IsPrinting)
            {
                // While a menu or drop popup is open, the mode is not recomputed and no
                // hit-testing happens.
                if (dxCtrl.IsMenuOpen)
                {
                    dxCtrl.IsMenuHoover = true;
                    return;
                }
                if (dxCtrl.IsDropOpen)
                {
                    dxCtrl.IsDropHoover = true;
                    return;
                }

                var ptMouse = dxCtrl.SetCtrlMode();


                if (dxCtrl.HasSubAreas)
                {
                    if (dxCtrl.HasMenu)
                        dxCtrl.IsMenuHoover = dxCtrl.RectMenuHoover.Contains(ptMouse);

                    if (dxCtrl.HasDrop)
                        dxCtrl.IsDropHoover = dxCtrl.RectDropHoover.Contains(ptMouse);

                    if (dxCtrl.HasCheck)
                        dxCtrl.IsCheckHoover = !dxCtrl.HostControl.IsKeyboardFocusWithin && dxCtrl.RectCheckHoover.Contains(ptMouse);
                }
            }
        }
        /// <summary>
        /// Acts only on an Enabled control and only without either Ctrl key. Handled reflects
        /// ApplyMouseWheel's result, so unconsumed wheel events keep bubbling.
        /// </summary>
        public static void ProcessMouseWheel(this IDxCtrl dxCtrl, MouseWheelEventArgs eArgs)
        {
            if (dxCtrl.CtrlState == ECtrlState.Enabled)
            {
                if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    eArgs.Handled = dxCtrl.ApplyMouseWheel(eArgs.Delta);
                }
            }
        }
        /// <summary>
        /// The only side effect is taking focus, and only when the control is a focusable
        /// FrameworkElement without focus inside. It returns false after that, leaving the click
        /// for ProcessMouseUp.
        /// </summary>
        public static bool ProcessMouseDn(this IDxCtrl dxCtrl, MouseButtonEventArgs eArgs)
        {
            if (eArgs.Handled) return false;
            if (dxCtrl.IsPrinting) return true;
            if (dxCtrl.IsPopupOpen) return false;

            if (eArgs.OriginalSource is not null)
            {
                var ctrlElem = dxCtrl as FrameworkElement;
                if (ctrlElem is not null && ctrlElem.Focusable && !ctrlElem.IsKeyboardFocusWithin)
                {
                    dxCtrl.ApplyFocus();
                }
            }
            return false;
        }
        /// <summary>
        /// Menu hover is checked before drop hover. Opening the menu downgrades Editing to Focused.
        /// A read-only control still reports the drop click as handled without opening it.
        /// </summary>
        public static bool ProcessMouseUp(this IDxCtrl dxCtrl, MouseButtonEventArgs eArgs)
        {
            if (eArgs.Handled) return false;
            if (dxCtrl.IsPrinting) return true;
            if (dxCtrl.IsPopupOpen) return false;

            if (dxCtrl.IsMenuHoover)
            {
                if (dxCtrl.CtrlMode == ECtrlMode.Editing) dxCtrl.CtrlMode = ECtrlMode.Focused;
                dxCtrl.IsMenuOpen = true;
                return true;
            }
            if (dxCtrl.IsDropHoover)
            {
                if (!dxCtrl.IsReadOnly) dxCtrl.IsDropOpen = true;
                return true;
            }
            return dxCtrl.ApplyClick(eArgs);
        }
        /// <summary>
        /// Uses the same early-exit guards as the other button handlers before delegating to
        /// ApplyDblClick.
        /// </summary>
        public static bool ProcessDblClick(this IDxCtrl dxCtrl, MouseButtonEventArgs eArgs)
        {
            if (eArgs.Handled) return false;
            if (dxCtrl.IsPrinting) return true;
            if (dxCtrl.IsPopupOpen) return false;
            return dxCtrl.ApplyDblClick(eArgs);
        }
        /// <summary>
        /// For TxFrm and TxDlg controls, modes ordered at or below Focused, and every Combo, go
        /// straight to ApplyKey. Dialog controls, or Editing frame controls, go through editing-key
        /// handling. All other controls use the non-text path.
        /// </summary>
        public static bool ProcessKeyDown(this IDxCtrl dxCtrl, KeyEventArgs eArgs)
        {
            if (eArgs.Handled) return false;
            if (dxCtrl.IsPrinting) return true;
            if (dxCtrl.IsPopupOpen) return false;

            if (dxCtrl.IsTxFrmCtrl || dxCtrl.IsTxDlgCtrl)
            {
                if (dxCtrl.CtrlMode <= ECtrlMode.Focused || dxCtrl.CtrlType == ECtrlType.Combo)
                {
                    return dxCtrl.ApplyKey(eArgs);
                }

                if (dxCtrl.IsTxDlgCtrl || dxCtrl.CtrlMode == ECtrlMode.Editing)
                {
                    return dxCtrl.ProcessEditingKeys(eArgs, true);
                }
                else
                {
                    // Reached by a frame control whose mode ranks above Focused but is not
                    // Editing.
                    throw new NotSupportedException();
                }
            }
            return dxCtrl.ProcessEditingKeys(eArgs, false);
        }
        /// <summary>
        /// Exit keys differ by path: cell-edit exit keys (multi-line aware) for text controls,
        /// cursor and Tab keys otherwise. On exit the value is written through ApplyDataSource,
        /// popups close and the mode returns to Focused.
        /// </summary>
        public static bool ProcessEditingKeys(this IDxCtrl dxCtrl, KeyEventArgs eArgs, bool isTxCtrl)
        {
            if (isTxCtrl ? eArgs.Key.IsCellEditExitKey(dxCtrl.IsMultiLineText) : eArgs.Key.IsCursorOrTabKey())
            {
                if (isTxCtrl)
                {
                    // Passes true as the first argument only for Escape.
                    dxCtrl.ApplyDataSource(eArgs.Key == Key.Escape, true);
                    dxCtrl.IsMenuOpen = false;
                    dxCtrl.IsDropOpen = false;
                    dxCtrl.CtrlMode = ECtrlMode.Focused;
                    dxCtrl.ApplyFocus();
                    // Cursor and Tab keys move on through ApplyCursor. Of the other exit keys,
                    // only Return, Enter and Escape are reported as handled.
                    if (eArgs.Key.IsCursorOrTabKey())
                    {
                        return dxCtrl.ApplyCursor(eArgs);
                    }
                    return eArgs.Key.IsAnyOf(Key.Return, Key.Enter, Key.Escape);
                }
                else // ixmefen Control
                {
                    // This path always passes false, and it does not call ApplyFocus before moving
                    // the cursor.
                    dxCtrl.ApplyDataSource(false, true);
                    dxCtrl.IsMenuOpen = false;
                    dxCtrl.IsDropOpen = false;
                    dxCtrl.CtrlMode = ECtrlMode.Focused;
                    return dxCtrl.ApplyCursor(eArgs);
                }
            }
            // Keys that don't end editing go to the control's own key handling.
            return dxCtrl.ApplyKey(eArgs);
        }
        public static void ProcessFocusChanged(this IDxCtrl dxCtrl)
        {
            if (!dxCtrl.IsPrinting) dxCtrl.SetCtrlMode();
        }
        /// <summary>
        /// Opening leaves the mode alone. Closing recomputes it, because IsPopupOpen may no longer
        /// keep it Focused.
        /// </summary>
        public static void ProcessIsMenuOpen(this IDxCtrl dxCtrl, bool isOpen)
        {
            if (isOpen) dxCtrl.OpenPopupMenu();
            else
            {
                dxCtrl.ShutPopupMenu();
                dxCtrl.SetCtrlMode();
            }
        }

        public static void ProcessIsDropOpen(this IDxCtrl dxCtrl, bool isOpen)
        {
            // The drop-open result is handed to FireForget instead of awaited, so this method
            // returns before the drop finishes opening.
            if(isOpen) dxCtrl.OpenPopupDrop().FireForget(true, null);
            else
            {
                dxCtrl.ShutPopupDrop();
                dxCtrl.SetCtrlMode();
            }
        }

        /// <summary>
        /// All drawing is delegated to DxTint, which reads the control's rectangles and flags.
        /// </summary>
        public static void ProcessRender(this IDxCtrl dxCtrl, DrawingContext drawingContext)
        {
            DxTint.RenderCtrl(drawingContext, dxCtrl);
        }
        /// <summary>
        /// Derives four template flags. Text frame controls show Focused in the display template
        /// and use the input template only for Editing; other controls switch to input as soon as
        /// they are Focused. Void applies only to text controls. Example: a valid, non-printing,
        /// non-text control in Focused mode gets Disp false and Inp true.
        /// </summary>
        public static void ProcessTemplateChoice(this IDxCtrl dxCtrl)
        {
            var valid = dxCtrl.IsContextValid;
            var print = dxCtrl.IsPrinting;
            var draft = valid & !print;
            var isTxt = dxCtrl.IsTxFrmCtrl;
            var dplMode = isTxt ?
                dxCtrl.CtrlMode.IsAnyOf(ECtrlMode.Display, ECtrlMode.Hoover, ECtrlMode.Focused) :
                dxCtrl.CtrlMode.IsAnyOf(ECtrlMode.Display, ECtrlMode.Hoover);
            var inpMode = isTxt ?
                dxCtrl.CtrlMode.IsAnyOf(ECtrlMode.Editing) :
                dxCtrl.CtrlMode.IsAnyOf(ECtrlMode.Focused, ECtrlMode.Editing);

            var newVoid = isTxt && (!valid || dxCtrl.CtrlState == ECtrlState.Void);
            var newDisp = draft & dplMode;
            var newInp = draft & inpMode;
            var newPrnt = valid & print;

            // Acts only when a flag changes. If the outgoing template was the input one, its value
            // is passed to ApplyDataSource before ClearTemplate discards it.
            if (newVoid != dxCtrl.IsTemplateVoid ||
                newDisp != dxCtrl.IsTemplateDisplay || newInp != dxCtrl.IsTemplateInput || newPrnt != dxCtrl.IsTemplatePrint)
            {
                if (dxCtrl.IsTemplateInput)
                {
                    dxCtrl.ApplyDataSource(false, true);
                }
                dxCtrl.ClearTemplate();
                dxCtrl.IsTemplateVoid = newVoid;
                dxCtrl.IsTemplateDisplay = newDisp;
                dxCtrl.IsTemplateInput = newInp;
                dxCtrl.IsTemplatePrint = newPrnt;
            }
        }
    }
}
