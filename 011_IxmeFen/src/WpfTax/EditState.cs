namespace IxmeFen.WpfTax
{
    /// <summary>
    /// None is the template default; the other states separate display, focus and editing for
    /// inputs, labels and dialogs.
    /// </summary>
    public enum EditState : int          // Main State of Interactive Input Controls
    {
        None,                            // = Default within Template
        InputDisplay, InputFocus, InputEdit, LabelDisplay, LabelFocus, DialogDisplay
    }
}
