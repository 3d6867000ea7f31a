/*
 * Provides a cell editor that shows an address as caption text and edits it in a drop-down popup.
 * TxAddress keeps an AdrFormatter that is rebuilt whenever Format changes. Opening the drop
 * creates a TxAddressPopup, which binds its IsOpen two-way to the control's IsDropOpen, parses the
 * cell's display text into that shared formatter and copies the formatter's fields into its own
 * dependency properties. Every later edit in the popup pushes all fields back into the same
 * formatter. On shut the control writes the formatter string to the cell, or clears the cell,
 * unless Escape cancelled; the call order is construct, Open, then Shut and Fire.
 */
namespace IxmeFen.TaxControls
{
    using IxmeFen.Defines;
    using IxmeFen.WpfControls;
    using System;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    #region control

    /// <summary>
    /// Address cell control; the popup reads its Format and AdrFormatter and calls back
    /// GetAddressText and SetAddressText through ITxAddress.
    /// </summary>
    public class TxAddress : TxEntry, ITxAddress
    {
        #region Static

        private static readonly Type ThisType;
        public static readonly DependencyProperty FormatProperty;

        /// <summary>
        /// Format defaults to None, and the change callback only fires on a real change, so
        /// AdrFormatter stays null until Format is set to some other value.
        /// </summary>
        static TxAddress()
        {
            ThisType = typeof(TxAddress);

            //Register
            FormatProperty = DependencyProperty.Register(nameof(Format), typeof(ETxAdrFormat), ThisType,
                new PropertyMetadata(ETxAdrFormat.None, OnFormatChanged));

            //Dependency
            DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
            // Drop menu is anchored to the left edge for this control.
            MenuAlignmentProperty.OverrideMetadata(ThisType, new UIPropertyMetadata(HorizontalAlignment.Left));
        }

        #endregion

        #region Init

        public TxAddress()
        {
            // Turns off WPF drag-and-drop; the drop-down popup is a separate feature reported by
            // HasDrop.
            AllowDrop = false;
        }

        /// <summary>
        /// Shared with the open popup, which edits this instance directly; a Format change swaps in
        /// a fresh formatter, so values held by the old one are lost.
        /// </summary>
        public AdrFormatter AdrFormatter { get; private set; }

        #endregion

        #region Properties
        #region Format

        public ETxAdrFormat Format
        {
            get { return (ETxAdrFormat)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        private static void OnFormatChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is TxAddress txCtrl)
            {
                // The new formatter starts empty and takes the new format; the cell text is parsed
                // into it only when the popup opens.
                txCtrl.AdrFormatter = new AdrFormatter((ETxAdrFormat)eArgs.NewValue!);
            }
        }

        #endregion
        #endregion

        #region Core

        public override bool HasCaptionText
        {
            // True only when a cell context exists and its display text IsUsed; otherwise no
            // caption is drawn.
            get { return CellContext != null && CellContext.DisplayText.IsUsed(); }
        }

        public override string CaptionText
        {
            // The caption is the cell text passed through the formatter, so Format must already be
            // set when this is read.
            get { return GetCaptionDisplay(); }
        }

        public override TextAlignment CaptionAlignment
        {
            get { return TextAlignment.Left; }
        }

        public override bool HasBackground
        {
            get { return true; }
        }

        public override bool HasDrop
        {
            get { return true; }
        }

        public override ECtrlType CtrlType
        {
            get { return ECtrlType.Address; }
        }

        #endregion

        #region ITxAddress

        public override bool ApplyClick(MouseButtonEventArgs eArgs)
        {
            // The base class gets first claim on the click; only an unhandled click may toggle the
            // drop.
            if (base.ApplyClick(eArgs))
            {
                return true;
            }

            // Read-only controls and modes below InCell leave the click unhandled so it can bubble
            // on.
            if (!IsReadOnly && CtrlMode >= ECtrlMode.InCell)
            {
                IsDropOpen = !IsDropOpen;
                return true;
            }

            return false;
        }

        public override bool ApplyKey(KeyEventArgs eArgs)
        {
            if (base.ApplyKey(eArgs))
            {
                return true;
            }

            // Space toggles the drop under the same conditions as a click.
            if (eArgs.Key == Key.Space && !IsReadOnly && CtrlMode >= ECtrlMode.InCell)
            {
                IsDropOpen = !IsDropOpen;
                return true;
            }

            return false;
        }

        public override Task OpenPopupDrop()
        {
            // Passes the name of IsDropOpen as the binding path, so after Open the popup's IsOpen
            // and this control's IsDropOpen drive each other both ways.
            PopupCtrl = new TxAddressPopup(this, IsDropOpenProperty.Name!, 400);

            if (PopupCtrl != null)
            {
                // Adds the popup as a logical child of this control before it opens.
                this.AddLogicalChild(PopupCtrl);
                // Open binds IsOpen, loads the cell text and fills the popup fields.
                PopupCtrl.Open();
            }

            return Task.CompletedTask;
        }

        public override void ShutPopupDrop()
        {
            // Focus returns to the control before closing. Shut drops the IsOpen binding so
            // IsDropOpen is no longer driven. Fire then writes the formatter back to the cell,
            // unless Escape cancelled the popup. Nulling the popup makes a second call do nothing.
            if (PopupCtrl != null)
            {
                ApplyFocus();
                PopupCtrl.Shut();
                PopupCtrl.Fire();
                PopupCtrl = null;
                IsDropHoover = false; //Bug BiLink
                ApplySelection(null);
            }
        }

        public string GetCaptionDisplay()
        {
            // Formats the current cell text for display; a missing cell context passes null to the
            // formatter.
            return AdrFormatter.GetAdrDisplay(CellContext?.DisplayText);
        }

        public void GetAddressText()
        {
            // Parses the cell's display text into the formatter; with no formatter the call does
            // nothing.
            AdrFormatter?.SetAdrString(CellContext?.DisplayText);
        }

        public void SetAddressText()
        {
            // Writes only when the formatter holds data; an emptied address clears the cell value
            // instead of storing an empty string.
            if (AdrFormatter?.HasData == true)
            {
                CellContext?.SetTextVal(AdrFormatter.GetAdrString());
            }
            else
            {
                CellContext?.ClearValue();
            }
        }

        #endregion
    }

    #endregion
}

namespace IxmeFen.TaxControls
{
    using IxmeFen.Defines;
    using IxmeFen.WpfControls;
    using System;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using IxmeFen.XamlControls;
    using IxmeFen.WpfFunc;

    #region Popup

    /// <summary>
    /// Popup that edits one address through nine bound fields, mirroring them into the owning
    /// control's AdrFormatter as they change.
    /// </summary>
    public class TxAddressPopup : Popup, IDxPopup
    {
        #region Static

        private static readonly Type ThisType;
        private static DataTemplate? sEditFullTemplate;
        private static DataTemplate? sEditPlaceTemplate;

        /// <summary>
        /// Each of the nine input properties shares OnInputChanged, so any single field edit copies
        /// the whole set into the formatter; the country defaults to CH.
        /// </summary>
        static TxAddressPopup()
        {
            ThisType = typeof(TxAddressPopup);

            // To be 'InRow' compatible
            sEditFullTemplate = null;
            sEditPlaceTemplate = null;

            FirstNameDP = DependencyProperty.Register(nameof(FirstName), typeof(string), ThisType, new FrameworkPropertyMetadata
            (
                null, OnInputChanged
            ));

            LastNameDP = DependencyProperty.Register(nameof(LastName), typeof(string), ThisType, new FrameworkPropertyMetadata
            (
                null, OnInputChanged
            ));

            AdrLineDP = DependencyProperty.Register(nameof(AdrLine), typeof(string), ThisType, new FrameworkPropertyMetadata
            (
                null, OnInputChanged
            ));

            AdrStreetDP = DependencyProperty.Register(nameof(AdrStreet), typeof(string), ThisType, new FrameworkPropertyMetadata
            (
                null, OnInputChanged
            ));

            AdrBuildingDP = DependencyProperty.Register(nameof(AdrBuilding), typeof(string), ThisType, new FrameworkPropertyMetadata
            (
                null, OnInputChanged
            ));

            AdrPOBoxDP = DependencyProperty.Register(nameof(AdrPOBox), typeof(string), ThisType, new FrameworkPropertyMetadata
            (
                null, OnInputChanged
            ));

            AdrCountryDP = DependencyProperty.Register(nameof(AdrCountry), typeof(ECountry), ThisType, new FrameworkPropertyMetadata
            (
                ECountry.CH, OnInputChanged
            ));

            AdrZipDP = DependencyProperty.Register(nameof(AdrZip), typeof(string), ThisType, new FrameworkPropertyMetadata
            (
                null, OnInputChanged
            ));

            AdrTownDP = DependencyProperty.Register(nameof(AdrTown), typeof(string), ThisType, new FrameworkPropertyMetadata
            (
                null, OnInputChanged
            ));

            ResourceDictionary initDict = new()
            {
                Source = new Uri(PackConstants.LibWpfTax + "/Control/TxAddress/TxAddressPopup.xaml", UriKind.RelativeOrAbsolute)
            };
            
            // An empty dictionary throws here, and an exception in a static constructor leaves the
            // type unusable for the rest of the process.
            if (initDict.Count == 0)
            {
                throw new NotSupportedException();
            }

            // Lookup by key; a resource of another type yields a null template.
            sEditFullTemplate = initDict["templTxAddressFullPopup"] as DataTemplate;
            sEditPlaceTemplate = initDict["templTxAddressPlacePopup"] as DataTemplate;
        }

        #endregion

        #region Init

        /// <summary>
        /// True only when Enter closed the popup while the formatter held data; Escape sets it
        /// false.
        /// </summary>
        public bool Result { get; private set; }

        /// <summary>Inherits Format
        /// </summary>
        /// <param name="dxCtrl"></param>
        public TxAddressPopup(FrameworkElement dxCtrl, string bindName, double maxDropHeight)
        {
            // If dxCtrl does not implement ITxAddress, m_txAddress is null, Format reads None and
            // the switch below throws.
            m_bindName = bindName;
            m_txAddress = dxCtrl as ITxAddress;

            ContentPresenter cPresent = new();

            // Full and Place each pick their own template; any other format, None included, throws
            // NotImplementedException.
            switch (Format)
            {
                case ETxAdrFormat.Full:
                    cPresent.ContentTemplate = sEditFullTemplate;
                    break;

                case ETxAdrFormat.Place:
                    cPresent.ContentTemplate = sEditPlaceTemplate;
                    break;

                default:
                    throw new NotImplementedException("Format Adr");
            }

            // Popup is at least 440 wide: a 300-wide control gives 440, a 500-wide control gives
            // 500.
            cPresent.MinWidth = Math.Max(dxCtrl.ActualWidth, 440);

            // A zero rectangle with Bottom placement puts the popup directly under the control's
            // left edge.
            PlacementRectangle = new Rect(0, 0, 0, 0);
            Child = cPresent;
            Placement = PlacementMode.Bottom;
            PlacementTarget = dxCtrl;
            HorizontalOffset = 0;
            VerticalOffset = 0;
            // Clicking outside closes the popup, and through the IsOpen binding that also sets the
            // control's IsDropOpen to false.
            StaysOpen = false;
            AllowsTransparency = true; //False - Clip Top Screen (Automatic move beyond screen)
            SnapsToDevicePixels = true;
            PopupAnimation = PopupAnimation.Fade;

            // Use Hard Binding
            DxGrid DxBaseRoot = UIHelper.FindVisualChild<DxGrid>(cPresent, true, DxResourceConstants.BaseRootElement)!;
            DxBaseRoot.DataContext = this;
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs eArgs) //Focus problem (Clicking from one to another TxAddress element)
        {
            // A press whose source is the popup's direct child, the content presenter, is handled
            // here and does not reach the base handler; others pass through.
            if(eArgs.OriginalSource is FrameworkElement fElem && fElem.Parent == this)
            {
                eArgs.Handled = true;
            }
            else
            {
                base.OnPreviewMouseDown(eArgs);
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs eArgs)
        {
            if (eArgs.Key == Key.Escape)
            {
                // m_cancelled makes Fire skip the write-back; closing through IsOpen also pushes
                // false to IsDropOpen via the binding.
                Result = false;
                m_cancelled = true;
                SetValue(IsOpenProperty, false);
                eArgs.Handled = true;
            }
            else if (ObjectExt.IsAnyOf(eArgs.Key, Key.Enter, Key.Enter))
            {
                // Enter closes the popup either way; Result only records whether the formatter
                // held data at that moment.
                if (CheckVal())
                {
                    Result = true;
                    SetValue(IsOpenProperty, false);
                    eArgs.Handled = true;
                }
                else
                {
                    SetValue(IsOpenProperty, false);
                    eArgs.Handled = true;
                }
            }

            // The base handler runs for every key, including those marked handled above.
            base.OnPreviewKeyDown(eArgs);
        }

        #endregion

        #region IDxPopup

        private ETxAdrFormat Format
        {
            // Without an address control the format reads None, which the constructor rejects.
            get { return m_txAddress?.Format ?? ETxAdrFormat.None; }
        }

        private AdrFormatter AdrFormatter
        {
            get { return m_txAddress?.AdrFormatter!; }
        }

        private ITxAddress? m_txAddress;
        /// <summary>
        /// Stays false while InputInit copies fields one by one; otherwise the first assignment
        /// would fire InputUpdate and push the still-default remaining fields over the formatter's
        /// parsed values.
        /// </summary>
        private bool m_adrReady;
        /// <summary>
        /// Set only by Escape and never reset, because each opening builds a new popup.
        /// </summary>
        private bool m_cancelled;
        private string? m_bindName;

        /// <summary>
        /// Order matters: bind, parse the cell text, fill the fields, then mark ready so later
        /// edits flow back.
        /// </summary>
        public void Open()
        {
            // Activate Member connection
            Binding dropBind = new();
            dropBind.Source = m_txAddress;
            dropBind.Path = new PropertyPath(m_bindName!);
            dropBind.Mode = BindingMode.TwoWay;
            dropBind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            dropBind.ValidatesOnDataErrors = false;
            dropBind.ValidatesOnExceptions = false;
            // Binding now makes IsOpen follow IsDropOpen, which is already true, so the popup
            // shows.
            SetBinding(IsOpenProperty, dropBind); // " False -> True "

            // Parsing must precede InputInit, which reads the freshly filled formatter.
            m_txAddress!.GetAddressText(); //Activate member

            InputInit();
            m_adrReady = true;
        }

        private bool CheckVal()
        {
            // Success Check
            return AdrFormatter.HasData;
        }

        public void Shut()
        {
            // Only an active binding is cleared; afterwards IsOpen no longer tracks IsDropOpen.
            BindingExpression? dropBindEx = GetBindingExpression(IsOpenProperty);
            if (dropBindEx != null && dropBindEx.Status == BindingStatus.Active)
            {
                Validation.ClearInvalid(dropBindEx); //# Invalid -> False
                BindingOperations.ClearBinding(this, IsOpenProperty); // " True -> False "
            }
        }

        public void Fire()
        {
            // Without cancellation the control writes the formatter to the cell, or clears the
            // cell when it has no data.
            if (!m_cancelled)
            {
                m_txAddress!.SetAddressText();
            }
        }

        #endregion

        #region Core

        #region Dependency Prop (Backup BL)

        /// <summary>
        /// Backing fields for the template; every one feeds OnInputChanged.
        /// </summary>
        public static readonly DependencyProperty FirstNameDP;
        public static readonly DependencyProperty LastNameDP;
        public static readonly DependencyProperty AdrLineDP;
        public static readonly DependencyProperty AdrStreetDP;
        public static readonly DependencyProperty AdrBuildingDP;
        public static readonly DependencyProperty AdrPOBoxDP;
        public static readonly DependencyProperty AdrCountryDP;
        public static readonly DependencyProperty AdrZipDP;
        public static readonly DependencyProperty AdrTownDP;

        public string FirstName
        {
            get { return (string)GetValue(FirstNameDP); }
            set { SetValue(FirstNameDP, value); }
        }

        public string LastName
        {
            get { return (string)GetValue(LastNameDP); }
            set { SetValue(LastNameDP, value); }
        }

        public string AdrLine
        {
            get { return (string)GetValue(AdrLineDP); }
            set { SetValue(AdrLineDP, value); }
        }

        public string AdrStreet
        {
            get { return (string)GetValue(AdrStreetDP); }
            set { SetValue(AdrStreetDP, value); }
        }

        public string AdrBuilding
        {
            get { return (string)GetValue(AdrBuildingDP); }
            set { SetValue(AdrBuildingDP, value); }
        }

        public string AdrPOBox
        {
            get { return (string)GetValue(AdrPOBoxDP); }
            set { SetValue(AdrPOBoxDP, value); }
        }

        public ECountry AdrCountry
        {
            get { return (ECountry)GetValue(AdrCountryDP); }
            set { SetValue(AdrCountryDP, value); }
        }

        public string AdrZip
        {
            get { return (string)GetValue(AdrZipDP); }
            set { SetValue(AdrZipDP, value); }
        }

        public string AdrTown
        {
            get { return (string)GetValue(AdrTownDP); }
            set { SetValue(AdrTownDP, value); }
        }

        private static void OnInputChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            // Changes are forwarded only for this popup type; InputUpdate then ignores them until
            // Open has finished.
            if(dpObj is TxAddressPopup txCtrl)
            {
                txCtrl.InputUpdate();
            }
        }

        #endregion

        public void InputInit()
        {
            // With no parsed data the fields keep their defaults: null strings and CH.
            if (AdrFormatter.HasData)
            {
                FirstName = AdrFormatter.FirstName!;
                LastName = AdrFormatter.LastName!;
                AdrLine = AdrFormatter.AdrLine!;
                AdrCountry = AdrFormatter.AdrCountry;
                AdrZip = AdrFormatter.AdrZip!;
                AdrTown = AdrFormatter.AdrTown!;
                AdrStreet = AdrFormatter.AdrStreet!;
                AdrBuilding = AdrFormatter.AdrBuilding!;
                AdrPOBox = AdrFormatter.AdrPOBox!;
            }
        }

        public void InputUpdate()
        {
            // Copies all nine fields on every single change, so the formatter always matches the
            // popup as a whole.
            if (m_adrReady)
            {
                AdrFormatter.FirstName = FirstName;
                AdrFormatter.LastName = LastName;
                AdrFormatter.AdrLine = AdrLine;
                AdrFormatter.AdrCountry = AdrCountry;
                AdrFormatter.AdrZip = AdrZip;
                AdrFormatter.AdrTown = AdrTown;
                AdrFormatter.AdrStreet = AdrStreet;
                AdrFormatter.AdrBuilding = AdrBuilding;
                AdrFormatter.AdrPOBox = AdrPOBox;
            }
        }

        #endregion
    }

    #endregion
}
