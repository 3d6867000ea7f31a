/*
 * Checks small infrastructure pieces, each class on its own: resource texts switching language
 * with English as fallback, WebBagBinary turned into bytes and back, the app state written to a
 * registry that the IXMEFEN_REGISTRY variable maps to a temporary folder, and values looked up in
 * an ini file.
 */
using System.Net;
using IxmeFen.Defines;
using IxmeFen.Func;
using IxmeFen.IniData;
using IxmeFen.Localizer;
using IxmeFen.Messaging;

namespace IxvaLin.net.app.Tests;

public class ResTextTests
{
    [Fact]
    public void LanguageSwitchShowsItsTextsAndFallsBackToEnglish()
    {
        var resText = new ResText();

        Assert.True(resText.SetResLng("de"));
        Assert.Equal(ELngKey.German, resText.LngKey);
        Assert.Equal("Hilfe", resText.txtHelp);

        // French has no texts of its own
        Assert.True(resText.SetResLng("fr"));
        Assert.Equal(ELngKey.French, resText.LngKey);
        Assert.Equal("Help", resText.GetTxtKey("txt_Help"));

        // Upper-case "DE" is refused, so language codes are matched with their case.
        Assert.False(resText.SetResLng("DE"));
    }
}

public class WebBagBinaryTests
{
    [Fact]
    public void BytesCarryThePayloadOrTheErrorByStatus()
    {
        // On OK the error text is dropped and the payload kept; on Forbidden the payload is
        // dropped and ErrorMsg joins the status name and the text with a colon.
        var ok = new WebBagBinary(new WebBagBinary(HttpStatusCode.OK, [1, 2, 3], "ignored").GetBytes());
        Assert.True(ok.IsSuccess);
        Assert.Equal(new byte[] { 1, 2, 3 }, ok.Result);
        Assert.Null(ok.Error);

        var failed = new WebBagBinary(new WebBagBinary(HttpStatusCode.Forbidden, [1], "kein Zugriff").GetBytes());
        Assert.False(failed.IsSuccess);
        Assert.Null(failed.Result);
        Assert.Equal("Forbidden:kein Zugriff", failed.ErrorMsg);

        // A buffer of only zero bytes does not read as success: the status comes back as Unused.
        Assert.Equal(HttpStatusCode.Unused, new WebBagBinary(new byte[3]).HttpStatus);
    }
}

public class DxAppStateInfoTests
{
    [Fact]
    public void EachStateReadsBackAsSet()
    {
        var registryRoot = Directory.CreateTempSubdirectory("registry").FullName;
        // the key in another spelling than the code's Software\Drarafen\Lohn: key names are without case
        var lohnKey = Directory.CreateDirectory(Path.Combine(registryRoot, "HKEY_LOCAL_MACHINE", "SOFTWARE", "DRARAFEN", "lohn")).FullName;
        File.WriteAllText(Path.Combine(lohnKey, "AppState.sz"), string.Empty);
        // The variable has to be set before DxAppStateInfo is created, so its reads and writes
        // land in the folder tree instead of the real registry.
        Environment.SetEnvironmentVariable("IXMEFEN_REGISTRY", registryRoot);

        var stateInfo = new DxAppStateInfo(ESysPrdName.Drarafen, true);
        stateInfo.SetBackup();
        Assert.Equal(ESvcState.Backup, stateInfo.GetState());
        // only Install locks the configuration
        Assert.False(DxAppStateInfo.IsCfgLocked(ESysPrdName.Drarafen, null));
        stateInfo.SetInstall();
        Assert.True(DxAppStateInfo.IsCfgLocked(ESysPrdName.Drarafen, null));
        stateInfo.SetRunning();
        Assert.False(DxAppStateInfo.IsAppLocked(ESysPrdName.Drarafen, null));
        // Each Set call writes the state to the AppState.sz file created empty above, so the file
        // reflects only the last call.
        Assert.StartsWith("§[Running", File.ReadAllText(Path.Combine(lohnKey, "AppState.sz")));
    }
}

public class DxIniConfigTests
{
    [Fact]
    public void ValuesAreReadBySectionAndName()
    {
        var iniFile = Path.Combine(Directory.CreateTempSubdirectory("ini").FullName, "Server.ini");
        // Section and value names are matched without case, a line splits at its first '=', so
        // "a=b" stays whole, the same name in another section is not taken, and a missing section
        // or name gives null.
        File.WriteAllText(iniFile, "; settings\n[Server]\nPortSysApi=9101\nConnection=a=b\n[Other]\nPortSysApi=1\n");

        var config = new DxIniConfig();
        config.Init(iniFile);

        Assert.Equal("9101", config.GetValue("server", "portsysapi"));
        Assert.Equal("a=b", config.GetValue("Server", "Connection"));
        Assert.Null(config.GetValue("Server", "Missing"));
        Assert.Null(config.GetValue("Missing", "PortSysApi"));
    }
}
