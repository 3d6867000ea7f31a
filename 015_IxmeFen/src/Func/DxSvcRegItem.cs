/*
 * Stores a service state as a string in the entry given by keyName. The first character encodes
 * the state and the rest is a bracketed label with the local time, e.g. "§[Running: <now>]".
 * GetState decodes only that first character, so the label and timestamp are informational. Each
 * Set method overwrites the whole entry, which needs the item to have been created writable. A
 * missing, empty or unrecognised value reads back as None.
 */
using System;
using IxmeFen.Defines;

namespace IxmeFen.Func
{
    public abstract class DxSvcRegItem : DxRegItem
    {
        /// <summary>
        /// Each sign character must stay distinct, since GetState maps them back one-to-one.
        /// </summary>
        const char cSvcSignRunning = '§';
        const char cSvcSignBackup  = '=';
        const char cSvcSignInstall = '*';
        const char cSvcSignStopped = '#';
        const char cSvcSignDisable = '-';

        public DxSvcRegItem(ESysPrdName prdName, string keyName, bool isWriteable = false)
            : base(prdName, keyName, isWriteable)
        { }

        public ESvcState GetState()
        {
            ESvcState state = ESvcState.None;
            string info = GetString();
            if (info?.Length > 0)
            {
                switch (info[0])
                {
                    case cSvcSignRunning: state = ESvcState.Running; break;
                    case cSvcSignBackup:  state = ESvcState.Backup; break;
                    case cSvcSignInstall: state = ESvcState.Install; break;
                    case cSvcSignStopped: state = ESvcState.Stopped; break;
                    case cSvcSignDisable: state = ESvcState.Disabled; break;
                    default: state = ESvcState.None; break;
                }
            }
            return state;
        }

        public void SetRunning()
        {
            SetString($"{cSvcSignRunning}[Running: {DateTime.Now.ToString()}]");
        }

        public void SetBackup()
        {
            SetString($"{cSvcSignBackup}[Backup: {DateTime.Now.ToString()}]");
        }

        public void SetInstall()
        {
            SetString($"{cSvcSignInstall}[Install: {DateTime.Now.ToString()}]");
        }

        public void SetStopped()
        {
            SetString($"{cSvcSignStopped}[Stopped: {DateTime.Now.ToString()}]");
        }

        public void SetDisabled()
        {
            SetString($"{cSvcSignDisable}[Disabled: {DateTime.Now.ToString()}]");
        }
    }
}
