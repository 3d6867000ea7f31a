using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeFen.Mvvm;

namespace IxmeFen.WpfControls;

/// <summary>
/// View model of MsgBoxSelect: takes the title and the lines (each gets its own key), and answers
/// the chosen line as a KeyValuePair of key and text (ResultData) with the key's bytes (ResultHash).
/// </summary>
public class MsgBoxSelect_VM : VMChildWnd
{
    private KeyValuePair<Guid, string>? m_selectedItem;

    public MsgBoxSelect_VM() : base()
    {
        SelectConfirmCmd = new VMCommand(p => CloseResult(), p => ValidResult());
        SelectCancelCmd = new VMCommand(p => CloseCancel());
        HasShortClose = true;
    }

    public VMCommand SelectConfirmCmd { get; private set; }
    public VMCommand SelectCancelCmd { get; private set; }

    public List<KeyValuePair<Guid, string>> SelectItems { get; private set; } = new();

    public KeyValuePair<Guid, string>? SelectedItem
    {
        get => m_selectedItem;
        set => SetPropChanged(ref m_selectedItem, value);
    }

    /// <summary>The title and the lines: ShowModal("Liegenschaft", lines).</summary>
    public override Task InjectVMData(object[] vmData)
    {
        if (vmData?.Length == 2 && vmData[1] is IEnumerable<string> lines)
        {
            WindowTitle = vmData[0] as string;
            SelectItems = lines.Select(line => new KeyValuePair<Guid, string>(Guid.NewGuid(), line)).ToList();
        }
        return Task.CompletedTask;
    }

    public override bool ValidResult() => SelectedItem != null;

    public override bool CloseResult()
    {
        if (ValidResult())
        {
            IsDialogResult = true;
            ResultData = SelectedItem.Value;
            ResultHash = SelectedItem.Value.Key.ToByteArray();
            CloseAction();
        }
        return IsDialogResult;
    }
}
