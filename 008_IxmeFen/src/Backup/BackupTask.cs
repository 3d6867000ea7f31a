/*
 * Holds the settings of one backup job: method, source and destination directories, UNC
 * credentials, command line and a logger, all fixed at construction because every setter is
 * private. Each instance gets its own identifier from a fresh GUID.
 */
using System;
using IxmeFen.Func;

namespace IxmeFen.Backup;

public class BackupTask
{
    public string[]? ExcludedDirs { get; private set; }
    public string[]? ExcludedFiles { get; private set; }

    public string TaskGuid { get; private set; }
    public EBackupMethod BackupMethod { get; private set; }
    public string SrcDirectory { get; private set; }
    public string DstDirectory { get; private set; }
    public string[] UncCredentials { get; private set; }
    public IFuncLogger FuncLogger { get; private set; }
    public string BackupCmdLine { get; private set; }

    public BackupTask(EBackupMethod backupMethod, string srcDirectory, string dstDirectory, string[] uncCredentials, string backupCmdLine, IFuncLogger funcLogger)
    {
        // Format "N" gives 32 hex digits with no hyphens or braces.
        TaskGuid = Guid.NewGuid().ToString("N");
        BackupMethod = backupMethod;
        SrcDirectory = srcDirectory;
        DstDirectory = dstDirectory;
        UncCredentials = uncCredentials;
        BackupCmdLine = backupCmdLine;
        FuncLogger = funcLogger;
    }
}
