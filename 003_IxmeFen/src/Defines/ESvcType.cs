/*
 * Two service kinds: App is 0, and so the default, and Ext is 1.
 */
namespace IxmeFen.Defines;
public enum ESvcType
{
    App,
    Ext
}
