/*
 * Checks the foundation library: check-digit rules, TEA and LZF/Base64 round trips, captions
 * stored per language, three-letter country codes, scaled Money amounts and rounded values, and
 * client settings kept in INI files or buffers. Each test class stands alone. The only shared
 * state is ProtectedKeys.DatStoreKey, which the encryption class sets in its constructor.
 */
using System.Text;
using IxmeFen.Checksum;
using IxmeFen.Compression;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Encryption;
using IxmeFen.IniData;
using IxmeFen.Localizer;
using IxmeFen.Protected;
using IxmeFen.Serializer;
using IxmeFen.Value;

namespace IxvaLin.net.app.Tests;

/// <summary>
/// Each valid number is paired with a copy whose last digit is changed by one, and that copy must
/// fail.
/// </summary>
public class ModuloHelperTests
{
    [Fact]
    public void EachRuleAcceptsItsCheckDigitOnly()
    {
        // By the EAN-13 rule the first twelve digits, weighted 1,3,1,3…, sum to 89, so the check
        // digit is (10 - 9) % 10 = 1.
        Assert.True(ModuloHelper.CheckEan13("4006381333931"));
        Assert.False(ModuloHelper.CheckEan13("4006381333932"));

        // QR-bill reference, recursive modulo 10
        Assert.True(ModuloHelper.CheckModulo10("210000000003139471430009017"));
        Assert.False(ModuloHelper.CheckModulo10("210000000003139471430009018"));

        // ISBN-10 weights; remainder 1 writes X
        int[] weights = [10, 9, 8, 7, 6, 5, 4, 3, 2];
        // The weighted sum is 0·10 + 3·9 + 0·8 + 6·7 + 4·6 + 0·5 + 6·4 + 1·3 + 5·2 = 130, and 130
        // mod 11 = 9, so the check digit is 11 - 9 = 2; the X number sums to 199, remainder 1,
        // giving 10.
        Assert.True(ModuloHelper.CheckModulo11("0306406152", weights));
        Assert.True(ModuloHelper.CheckModulo11("080442957X", weights));
        Assert.False(ModuloHelper.CheckModulo11("0306406153", weights));
        // Nine characters is one short of nine weighted digits plus the check digit, so the length
        // alone makes it fail.
        Assert.False(ModuloHelper.CheckModulo11("306406152", weights));
        // A two-digit input cannot hold thirteen digits and is rejected rather than checked.
        Assert.False(ModuloHelper.CheckEan13("12"));
    }
}

public class EncryptionTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so the key is set before each one; the keyless
    /// string calls and protected compression below run after it.
    /// </summary>
    public EncryptionTests()
    {
        ProtectedKeys.DatStoreKey = "0123456789abcdef".ToUTF8();
    }

    [Fact]
    public void TeaDecryptsWhatItEncrypted()
    {
        byte[] data = Encoding.UTF8.GetBytes("Lohnausweis 2024: Grüezi");
        byte[] key = "Schlüssel".ToUTF8();

        byte[] encrypted = TEAEncryption.Encrypt(data, key);
        // Only the first data.Length bytes are compared, so the check holds whatever length
        // Encrypt returns, while Decrypt must give back exactly the original bytes.
        Assert.NotEqual(data, encrypted[..data.Length]);
        Assert.Equal(data, TEAEncryption.Decrypt(encrypted, key));

        // This string form takes no key argument.
        string text = TEAEncryption.EncryptToString("Grüezi mitenand");
        Assert.Equal("Grüezi mitenand", TEAEncryption.DecryptFromString(text));
    }

    [Fact]
    public void LzfBase64RoundTripsPlainAndProtected()
    {
        // The first 2000 bytes cycle through every byte value, and the repeated phrase gives the
        // compressor long matches.
        byte[] data = [.. Enumerable.Range(0, 2000).Select(i => (byte)(i % 7 == 0 ? i : i % 256)), .. Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("Steuererklärung ", 50)))];

        string plain = LZFBase64.CompressToBase64(data, false);
        // The compressed Base64 must beat plain Base64 of the same bytes.
        Assert.True(plain.Length < Convert.ToBase64String(data).Length);
        Assert.Equal(data, LZFBase64.DeCompressBase64(plain, false));

        string secret = LZFBase64.CompressToBase64(data, true);
        // The protected flag must change the text and still decode with the same flag.
        Assert.NotEqual(plain, secret);
        Assert.Equal(data, LZFBase64.DeCompressBase64(secret, true));

        // An empty string decodes to null, not to an empty array.
        Assert.Null(LZFBase64.DeCompressBase64("", true));
    }
}

public class StringLngExtTests
{
    [Fact]
    public void CaptionsStandAtTheirLanguageAndFallBackToTheFirstUsed()
    {
        string captions = "Lohn".SetTextCulture(ELngKey.French, "Salaire");
        // The added caption follows the first one after the separator ¡¡¡.
        Assert.Equal("Lohn¡¡¡Salaire", captions);

        Assert.Equal("Salaire", captions.GetTextCulture(ELngKey.French));
        // English, with no caption of its own, gets the first entry, but Italian gets an empty
        // string.
        Assert.Equal("Lohn", captions.GetTextCulture(ELngKey.English));
        Assert.Equal(string.Empty, captions.GetTextCulture(ELngKey.Italian));
        // A null source leaves the first slot empty ahead of the separator.
        Assert.Equal("¡¡¡x", ((string)null).SetTextCulture(ELngKey.French, "x"));
    }
}

public class StringEnumExtTests
{
    [Fact]
    public void ThreeLetterCountryCodeGivesItsCountry()
    {
        Assert.Equal(ECountry.CH, "CHE".ToCountry());
    }
}

public class MoneyTests
{
    [Fact]
    public void MoneyKeepsScaledUnitsAcrossScales()
    {
        var cents = new Money(EMoney.CENT, 12.345m);
        // 12.345 at cent scale is 1234.5 units, which rounds up to 1235 rather than to the even
        // 1234.
        Assert.Equal(1235, cents.Value);
        Assert.Equal(12.35m, cents.ToDecimal());

        // one twentieth (0.05) added to cents
        Assert.Equal(12.40m, (cents + new Money(EMoney.TWENTIETH, 1L)).ToDecimal());
        // Equality compares amounts across scales: one twentieth is five cents.
        Assert.Equal(new Money(EMoney.CENT, 5L), new Money(EMoney.TWENTIETH, 1L));

        // Seven thirds is about 2.33, which is 9.33 quarters, kept as 9.
        Assert.Equal(9, MoneyExt.RescaleTo(7, (int)EMoney.THIRD, (int)EMoney.QUARTER));
        // 5/2 = 2.5 gives 2 and 7/2 = 3.5 gives 4, so halves go to the even neighbour.
        Assert.Equal(2, 5L.DivideTowards(2));
        Assert.Equal(4, 7L.DivideTowards(2));
        Assert.Equal("1 3/4", new Money(EMoney.QUARTER, 7L).StringValue);

        // The raw bytes of a negative amount must restore the same value through SetRaw.
        var raw = new Money(EMoney.TWENTIETH, -300L).GetRaw();
        Assert.Equal(new byte[] { 0xC9, 0x2C, 0x01 }, raw);
        Assert.Equal(-300, Money.SetRaw(raw).Value);
    }

    [Fact]
    public void FinerScalesShowTheirFractionDigits()
    {
        // The MIL05 scale shows five fraction digits: 100005 units are 1.00005.
        Assert.Equal("1.00005", new Money(EMoney.MIL05, 100005L).StringValue);
    }

    [Fact]
    public void AnAmountBelowOneUnitKeepsItsSign()
    {
        // The whole part is zero, yet the minus sign must still be written.
        Assert.Equal("-0.50", new Money(EMoney.CENT, -50L).StringValue);
    }

    [Fact]
    public void AnAmountWritesItsFractionWithAFormatProvider()
    {
        Assert.Equal("12.35", new Money(EMoney.CENT, 1235L).ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    [Fact]
    public void ProductsAndQuotientsOfAmountsKeepTheirFraction()
    {
        // Amounts multiply as values (2.50 × 1.50 = 3.75), not as their scaled units (250 × 150).
        Assert.Equal(3.75m, (new Money(EMoney.CENT, 2.50m) * new Money(EMoney.CENT, 1.50m)).ToDecimal());
        Assert.Equal(2.50m, (new Money(EMoney.CENT, 10m) / new Money(EMoney.CENT, 4m)).ToDecimal());
        // With the divisor at MIL scale the quotient is unchanged, so the scales are matched
        // before dividing.
        Assert.Equal(2.50m, (new Money(EMoney.CENT, 10m) / new Money(EMoney.MIL, 4m)).ToDecimal());
    }

    [Fact]
    public void ValuesRoundToTheirScale()
    {
        // Euro05 rounds to steps of 0.05, so 12.37 becomes 12.35, and Euro10 rounds 2.26 to 2.3.
        Assert.Equal(12.35m, ValFunc.CreateValFromText(EBtonValue.Money01, EMoney.Euro05, "12.37").DecimalVal);
        Assert.Equal(2.3, ValFunc.CreateValFromText(EBtonValue.Double, EMoney.Euro10, "2.26").DoubleVal);
        // 0.125 at two places becomes 0.13, rounding half up, while the Int32 value turns 2.5 into
        // the even 2.
        Assert.Equal(0.13m, new ValDecC01(0.125m, null).Value);
        Assert.Equal(2, ValFunc.CreateVal<ValInt32>(EBtonValue.Int32, EMoney.None, 2.5).Int32Val);

        // 100 - 30 + 45 = 115: the old part is taken out of the total and the new one added.
        IVal total = new ValDecC01(100m, null).SumUpdate(new ValDecC01(30m, null), new ValDecC01(45m, null), true);
        Assert.Equal(115m, total.DecimalVal);

        // The separator is read from the presentation format so the check holds in any culture;
        // thousands are grouped with a space.
        string point = ValStringFormat.Presentation.NumberFormat.NumberDecimalSeparator;
        Assert.Equal($"1 234{point}50", new ValDecC01(1234.5m, null).FixDecString);
        Assert.Equal($"1 234{point}5", new ValDecC01(1234.5m, null).VarDecString);
    }

    [Fact]
    public void FlagSubtractedKeepsThisOnlyWhereTheOtherIsNotSet()
    {
        // The result is true only when this flag is set and the other is not.
        Assert.True(ValBool.True.SubValue(ValBool.False).BooleanVal);
        Assert.False(ValBool.True.SubValue(ValBool.True).BooleanVal);
        Assert.False(ValBool.False.SubValue(ValBool.True).BooleanVal);
    }
}

public class ConfigIniTests
{
    [Fact]
    public void ClientSettingsAreWrittenToTheIniFileAndReadBack()
    {
        // A fresh temporary folder per run keeps earlier files from being read back.
        var iniFile = Path.Combine(Directory.CreateTempSubdirectory("cfg").FullName, "IxmeFenUsr.AppClient.ini");
        var iniStore = new DxIniFile();
        iniStore.InitStore(iniFile, true);

        var config = new CfgAppClient(iniStore);
        // no file yet: the defaults are written at once
        Assert.False(config.RetrieveSettings());
        Assert.True(File.Exists(iniFile));

        // Changes made after BeginListen mark the config dirty, and PersistSettings clears the
        // mark.
        config.BeginListen(false);
        config.PortWssDiag = 9300;
        config.HasWssDiag = true;
        config.MsgInfo = "Neu";
        var older = new CfgUserInfo { IdentityMail = "alt@example.ch", LastLogin = new DateTime(2024, 1, 2, 8, 0, 0) };
        var newer = new CfgUserInfo { IdentityMail = "neu@example.ch", IdentityPhone = "+41 44 000 00 00", LastLogin = new DateTime(2024, 3, 4, 9, 30, 0) };
        config.ListUser.Add(older);
        config.ListUser.Add(newer);
        config.UpdInfo = "2024";
        Assert.True(config.IsCfgDirty);
        config.PersistSettings();
        Assert.False(config.IsCfgDirty);
        config.EndListen();

        string iniText = File.ReadAllText(iniFile);
        Assert.Contains("[Diagnostics]", iniText);
        Assert.Contains("PortWssDiag=9300", iniText);
        // Users are added older first, but both the file and the reread list put the newer login
        // first.
        Assert.True(iniText.IndexOf("neu@example.ch") < iniText.IndexOf("alt@example.ch"));

        var reread = new DxIniFile();
        reread.InitStore(iniFile, true);
        var copy = new CfgAppClient(reread);
        Assert.True(copy.RetrieveSettings());
        Assert.True(copy.HasWssDiag);
        Assert.Equal(9300, copy.PortWssDiag);
        Assert.Equal(("Neu", "2024"), (copy.MsgInfo, copy.UpdInfo));
        Assert.Equal(["neu@example.ch", "alt@example.ch"], copy.ListUser.Select(x => x.IdentityMail));
        // IdentityId is never set here, yet its value must survive the write and read.
        Assert.Equal(newer.IdentityId, copy.ListUser[0].IdentityId);
        Assert.Equal(newer.LastLogin, copy.ListUser[0].LastLogin);
        Assert.Equal("+41 44 000 00 00", copy.ListUser[0].IdentityPhone);
    }

    [Fact]
    public void BufferSettingsKeepValuesThatStandInNoSection()
    {
        var config = new CfgAppClient(new DxIniFile());
        config.MsgInfo = "vorher";
        // A buffer holding a section returns true; an empty buffer returns false and changes
        // nothing.
        Assert.True(config.InitBufferConfig(Encoding.UTF8.GetBytes("[Diagnostics]\nPortWssDiag=9200\n; Kommentar\n"), true));
        Assert.False(config.InitBufferConfig([], true));

        Assert.Equal(9200, config.PortWssDiag);
        // Keys missing from the buffer keep their values, and the comment line sets nothing.
        Assert.False(config.HasWssDiag);
        Assert.Equal("vorher", config.MsgInfo);
        Assert.Empty(config.ListUser);
    }
}
