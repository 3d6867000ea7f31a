using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.GeoData;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.WuiContact;
using IxmeFen.WuiSystem;

namespace IxmeFen.WuiContact.Tests;

public class ContactTests
{
    static ContactTests()
    {
        ObjInfo.RegisterDataTypes(true);   // as the program registers its records
        // the editors are WPF DependencyObjects (VMBase) whose lists ask WPF for a dispatcher: the host gets stand-ins
        // that have none, and the editors are reached through dynamic
        WpfStandIn.ResolveViewModelHost();
    }

    static TaxTownLine[] Towns(string zip, string city, out TaxTownLine chosen) =>
        TaxTownChoice.GetTaxTowns(2020, new AdrLocAssign { fldZIP = zip, fldCITY = city, fldREGION = "ZH" }, out chosen);

    [Fact]
    public void TaxTownOfTheHighestShareIsChosen()
    {
        var towns = Towns("8165", null, out var chosen);
        Assert.Equal([98, 93, 99], towns.Select(t => t.ItemKey));
        Assert.Equal(93, chosen.ItemKey);
        Assert.Equal(45, chosen.PrcTown);

        // a postcode the table lacks: the town of the canton by its name, as the one choice
        towns = Towns("8611", "uster", out chosen);
        Assert.Equal(198, Assert.Single(towns).ItemKey);
        Assert.Same(towns[0], chosen);
    }

    [Fact]
    public void PostcodeUnder1000FindsNoTown()
    {
        // 261 is Zürich's BFS number, and the city would match by name: no lookup under 1000
        Assert.Empty(Towns("261", "Zürich", out var chosen));
        Assert.Null(chosen);
    }

    [Fact]
    public void MailSettingsReadBackInBothFormats()
    {
        var smtp = new SmtpSettings { SmtpHost = "mail.example.ch", SmtpPort = 587, UseSSL = false, StartTLS = true, SmtpMail = "lohn@example.ch" }.ToString();
        Assert.Equal("mail.example.ch;587;False;True;lohn@example.ch", smtp);
        var back = SmtpSettings.Parse(smtp);
        Assert.False(back.IsMS365);
        Assert.Equal(("mail.example.ch", 587, false, true, "lohn@example.ch"), (back.SmtpHost, back.SmtpPort, back.UseSSL, back.StartTLS, back.SmtpMail));

        var ms365 = SmtpSettings.Parse(" tenant-1 ; app-2 ; lohn@example.ch ");
        Assert.True(ms365.IsMS365);
        Assert.Equal(("tenant-1", "app-2", "lohn@example.ch"), (ms365.MsTenant, ms365.MsAppId, ms365.SmtpMail));
        Assert.Equal("tenant-1;app-2;lohn@example.ch", ms365.ToString());

        Assert.Null(SmtpSettings.Parse("mail.example.ch;587;True;lohn@example.ch"));
        Assert.Null(SmtpSettings.Parse(null));
    }

    [Fact]
    public void OfficerChosenInTheBrowserIsAnOrganisationsContactChoice()
    {
        // a registered person among the client's contacts, not yet with the Admin scope
        var person = new AdrPrsData { RecKEY = 7, RecGUID = Guid.NewGuid(), fldKEY = "MEIER", fldLASTNAME = "Meier" };
        AppClient.Current.GetCachedObjList(EObjEnum.AdrPerson).InitDataList([person]);
        dynamic editor = Activator.CreateInstance(typeof(SysOrgEditVM));
        editor.SetEditValue(new SysOrgData { RecKEY = 1 });
        Assert.Empty(editor.ContactChoices);

        // the browser as the organisation editor's "Auswählen" opens it (ExeContactBrowseCmd), the person taken from its grid and chosen
        dynamic browser = new ContactBrowserVM(true, EContactView.Officer, false, EContactView.Officer, "Kontakt");
        browser.CloseAction = new Action(() => { });
        browser.CurrentRow = person;
        browser.BrowserChooseCmd.Execute(null);

        var written = (AdrPrsData)Assert.Single(AppClient.Current.ObjStore.SetCatalogTrackDone(person.RecGUID) ?? []).ObjData;
        Assert.Equal(EAdrScope.Admin, written.fldSCOPE);
        Assert.Equal(person.RecGUID, browser.ResultData);
        Assert.Contains(person, (IEnumerable<AdrPrsData>)editor.ContactChoices);
    }

    // the client's cached list as the server's answer to its read leaves it: these records, and ready
    static void Answer(EObjEnum objEnum, params IObjData[] items)
    {
        var list = AppClient.Current.GetCachedObjList(objEnum);
        list.InitDataList(items);
        list.ProcessQueryResult(AppClient.Current.ObjStore, null, true);
    }

    [Fact]
    public async Task TaxpayerListFilterWorksForAnyEditView()
    {
        // a person with one location and no tax person: the taxpayer list shows it, also where a plain person is created
        var person = new AdrPrsData { RecKEY = 8, RecGUID = Guid.NewGuid(), fldKEY = "MUELLER", fldLASTNAME = "Müller", fldLOCASSIGNS = [new AdrLocAssign { RecKEY = 1, fldZIP = "8165", fldREGION = "ZH" }] };
        Answer(EObjEnum.AdrPerson, person);
        Answer(EObjEnum.TaxPrsData);
        dynamic browser = new ContactBrowserVM(true, EContactView.Taxpayer, false, EContactView.Person, "Kontakt");
        await browser.InitVMDataAsync();
        Assert.True(browser.TaxContactFilter(person));
    }

    [Fact]
    public async Task ReselectedTaxpayerKeepsTheTaxPersonOfItsLocation()
    {
        // a person whose Zurich location has its tax person, the other location none
        var person = new AdrPrsData { RecKEY = 9, RecGUID = Guid.NewGuid(), fldKEY = "KELLER", fldLASTNAME = "Keller",
            fldLOCASSIGNS = [new AdrLocAssign { RecKEY = 1, fldZIP = "5000", fldREGION = "AG" }, new AdrLocAssign { RecKEY = 2, fldZIP = "8165", fldREGION = "ZH" }] };
        var taxPerson = new TaxPrsData { RecKEY = 5, RecGUID = Guid.NewGuid(), keyADRPRS = 9, keyLOCASSIGN = 2 };
        Answer(EObjEnum.AdrPerson, person);
        Answer(EObjEnum.TaxPrsData, taxPerson);
        dynamic browser = new ContactBrowserVM(true, EContactView.Taxpayer, false, EContactView.Taxpayer, "Kontakt");
        await browser.InitVMDataAsync();

        // the row picked, then picked again: the Zurich location stays, and so does its tax person
        browser.CurrentRow = person;
        browser.CurrentRow = person;
        Assert.Same(taxPerson, browser.CurrentTaxPerson);
        Assert.False(browser.BrowserChooseCmd.CanExecute(null));
    }

    [Fact]
    public async Task ImageDialogOffersSaveOnlyOnceItHasAFile()
    {
        // the image dialog's view-model as its window builds it: the save button asks before ShowModal hands it the file
        dynamic dialog = Activator.CreateInstance(typeof(ImgAppendBrowserVM));
        Assert.False(dialog.BrowserCreateCmd.CanExecute(null));

        // ImgSelectBrowserVM.AddImage's query, owner and file: the image is named after the file
        await dialog.InjectVMData(new object[] { Guid.NewGuid(), Guid.NewGuid(), "logo.png" });
        Assert.Equal("logo", dialog.EditObj.fldIMGNAME);
        Assert.True(dialog.BrowserCreateCmd.CanExecute(null));
    }
}
