/*
 * A bindable key and value pair: setting either property goes through SetPropChanged, which
 * handles the change notification for that property.
 */
namespace IxmeFen.Mvvm;

public class KeyValuePropItem : PropNotify {
    public KeyValuePropItem(object itemKey, object itemValue) {
        ItemKey = itemKey;
        ItemValue = itemValue;
    }
    public object ItemKey {
        get => m_itemKey; set => SetPropChanged(ref m_itemKey, value); }
    public object ItemValue {
        get => m_itemValue; set => SetPropChanged(ref m_itemValue, value); }

    private object m_itemKey;
    private object m_itemValue;
}
