using System;
using System.Linq;
using System.Threading.Tasks;
using IxmeFen.Async;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Localizer;
using IxmeFen.Store;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

namespace IxmeFen.AppClient;

/// <summary>
/// The client's login to the app server and store the settings name: user and password, then the
/// TAN the server sends by SMS; then the caches the modules' first pages read.
/// </summary>
static class AppLogin
{
    const int cCacheTimeout = 10000;

    static readonly EObjEnum[] s_moduleLists =
    [
        EObjEnum.AdrPerson, EObjEnum.SysOrg, EObjEnum.PrsTortezaAssign, EObjEnum.TaxPrs, EObjEnum.SysLic,
    ];

    /// <summary>Asks until the login succeeds or the user cancels; false when the client cannot start.</summary>
    public static async Task<bool> LoginAsync()
    {
        var cfgClient = CfgAppClient.Current;
        var appClient = Client.AppClient.Current;
        string userName = cfgClient.ListUser.OrderByDescending(x => x.LastLogin).FirstOrDefault()?.IdentityMail;
        bool isLogin = false;
        while (!isLogin)
        {
            var (isInput, userInput, pwdHash) = new MsgBoxInput().ShowModal(new MsgBoxInput_VM.Params
            {
                WindowTitle = ResText.Current.txtLogin, InputCaption = ResText.Current.txtUser, InputValue = userName,
                ShowInput = true, ShowPassword = true, HashPassword = true,
            });
            if (!isInput)
                return false;

            userName = userInput as string;
            isLogin = await appClient.ClientLoginAsync(new CfgServer { SrvAddress = cfgClient.SrvAddress }, new CfgUser { OidEmail = userName },
                pwdHash, new StoreInfo { StoreGuid = cfgClient.StoreGuid }, InputTan,
                () => DxDialog.ShowError(ResText.Current.errWSConnect), () => DxDialog.ShowError(ResText.Current.errWSLogin));
        }

        var cfgUser = cfgClient.ListUser.FirstOrDefault(x => x.IdentityMail == userName);
        if (cfgUser == null)
            cfgClient.ListUser.Add(cfgUser = new CfgUserInfo { IdentityMail = userName });
        cfgUser.SetLastLogin(DateTime.Now);
        cfgClient.PersistSettings();

        var caches = s_moduleLists.Select(x => appClient.GetCachedObjList(x).CacheReady()).ToArray();
        if (await TaskList.Within(cCacheTimeout, caches))
            return true;
        DxDialog.ShowError(ResText.Current.errSrvTimeout);
        return false;
    }

    /// <summary>The TAN the server asks for; 0 (cancelled) ends the login.</summary>
    static int InputTan()
    {
        var (isInput, tanInput, _) = new MsgBoxInput().ShowModal(new MsgBoxInput_VM.Params
        {
            WindowTitle = ResText.Current.txtLogin, InputCaption = "mTAN", ShowInput = true,
        });
        return isInput ? (tanInput as string).ToInteger() : 0;
    }
}
