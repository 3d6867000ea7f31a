/*
 * Exposes a cache folder and path, a property name for notifications, and a refresh call.
 */
namespace IxmeFen.Objects;
public interface IFileCache
{
    string NotifyPropName { get; }

    public void RefreshCache();
    string CacheFolder { get; }
    string CachePath { get; }
}
