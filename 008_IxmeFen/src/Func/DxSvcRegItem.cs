/*
 * Encodes a service state as the first character of a stored string and decodes it back. Each Set
 * method writes its sign followed by a bracketed label with the current local time, and GetState
 * reads only that first character, so the text after it is informational. For example SetStopped
 * writes "#[Stopped: ...]" and GetState then returns SvcStopped. Missing, empty or unrecognised
 * values read as NoInformation.
 */
using System;
using IxmeFen.Defines;

namespace IxmeFen.Func;

public abstract class DxSvcRegItem : DxRegItem
{
    /// <summary>
    /// Each state needs a distinct sign; a duplicate would make the switch in GetState reject the
    /// repeated case.
    /// </summary>
    private const char cSvcSignRunning = '§';
    private const char cSvcSignBackup= '=';
    private const char cSvcSignInstall = '*';
    private const char cSvcSignStopped = '#';
    private const char cSvcSignDisable = '-';

    public DxSvcRegItem(ESysPrdName prdName, string keyName, bool isWriteable = false)
        : base(prdName, keyName, isWriteable)
    {
    }

    public ESvcState GetState()
    {
        ESvcState svcState = ESvcState.NoInformation;
        string? sSvcText = GetString();

        if (sSvcText?.Length > 0)
        {
            svcState = sSvcText[0] switch
            {
                cSvcSignRunning => ESvcState.SvcRunning,
                cSvcSignBackup => ESvcState.SvcBackup,
                cSvcSignInstall => ESvcState.SvcInstalled,
                cSvcSignStopped => ESvcState.SvcStopped,
                cSvcSignDisable => ESvcState.SvcDisabled,
                _ => ESvcState.NoInformation,
            };
        }

        return svcState;
    }

    public void SetRunning()
        => SetString($"{cSvcSignRunning}[Running: {DateTime.Now}]");

    public void SetBackup()
        => SetString($"{cSvcSignBackup}[Backup: {DateTime.Now}]");

    public void SetInstall()
        => SetString($"{cSvcSignInstall}[Install: {DateTime.Now}]");

    public void SetStopped()
        => SetString($"{cSvcSignStopped}[Stopped: {DateTime.Now}]");

    public void SetDisabled()
        => SetString($"{cSvcSignDisable}[Disabled: {DateTime.Now}]");
}
