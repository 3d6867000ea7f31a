namespace IxmeFen.Backup;

/// <summary>
/// How a backup task copies its source folder.
/// </summary>
public enum EBackupMethod
{
    None = 0,
    ZipFile = 1,
}
