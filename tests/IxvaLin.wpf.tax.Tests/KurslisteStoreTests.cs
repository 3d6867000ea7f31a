/*
 * Tests that Kursliste securities, issuers, rates and legends survive a commit and reopen of a
 * Perst storage file. Each test opens a new temporary file, has TaxValorSchema create its indexes,
 * stores records, commits and closes. It then reopens the file, reads back through the indexes and
 * deletes the file at the end. The last test checks that ObjectWriter refuses an item array longer
 * than its one-byte count can hold.
 */
using IxmeFen.ICT;
using IxmeFen.WpfTax;
using Perst;

public class KurslisteStoreTests
{
    // the store as TaxValorAccess.InitStore opens it: a TaxValorSchema root with its indexes, committed and closed
    static Storage Open(string file, out TaxValorSchema schema)
    {
        var storage = StorageFactory.Instance.CreateStorage();
        // The second argument is Perst's page pool size, 32 MB here.
        storage.Open(file, 32L * 1024 * 1024);
        // A new file has no root yet, so a fresh schema is made; after reopening, the stored root
        // is returned.
        schema = storage.Root as TaxValorSchema ?? new TaxValorSchema();
        return storage;
    }

    [Fact]
    public void KurslisteKeepsSecuritiesIssuersAndRatesAcrossReopen()
    {
        var file = Path.Combine(Path.GetTempPath(), $"TaxValor{Guid.NewGuid():N}.xmldb");
        try
        {
            var storage = Open(file, out var schema);
            // On a new file InitSchema creates the indexes and returns true. The schema then
            // becomes the root, so the commit persists it.
            Assert.True(schema.InitSchema(storage));
            storage.Root = schema;
            var bond = new bond
            {
                valorNumber = "1234567", securityName = "Eidgenossenschaft", securityType = securityTypeType.BONDBOND,
                institutionId = 7, currency = "CHF", nominalValue = 5000m, interestRate = 1.25m,
                redemptionDate = new DateTime(2031, 6, 30), yearend = new yearend { percent = 101.5m, taxValueCHF = 5075m },
            };
            schema.IdxValor.Put(1234567, bond);
            schema.IdxItems.Put(7, bond);
            // IdxItems takes a second bond under issuer 7. This bond is not put in IdxValor, so
            // looking it up by its number later gives null.
            schema.IdxItems.Put(7, new bond { valorNumber = "7654321", institutionId = 7, yearend = new yearend() });
            schema.IdxIssuer.Put(7, new institution { id = 7, institutionName = "Bund", country = "CH" });
            schema.IdxDA1Rate.Put("US", new da1Rate { country = "US", value = 15m });
            // A second rate under "US" is kept beside the first, not replaced.
            schema.IdxDA1Rate.Put("US", new da1Rate { country = "US", value = 30m });
            storage.Commit();
            storage.Close();

            storage = Open(file, out schema);
            // an existing file keeps its indexes: InitSchema creates none
            Assert.False(schema.InitSchema(storage));
            var back = Assert.IsType<bond>(schema.IdxValor.Get(1234567));
            // ValorNumber and InstitutionId come back as numbers, and RedemptionDate is read as a
            // DateOnly.
            Assert.Equal((1234567, 7, "CHF", 5000m, 1.25m), (back.ValorNumber, back.InstitutionId, back.currency, back.nominalValue, back.interestRate));
            Assert.Equal(new DateOnly(2031, 6, 30), back.RedemptionDate);
            Assert.Equal((101.5m, 5075m), (back.YearEndPercent, back.YearEndValue));
            Assert.Equal(securityTypeType.BONDBOND, back.InstrumentType);
            Assert.Null(schema.IdxValor.Get(7654321));
            // Both bonds put under issuer 7 are found by the range from 7 to 7.
            Assert.Equal(new[] { 1234567, 7654321 }, schema.IdxItems.Get(7, 7).Select(itm => itm.ValorNumber));
            Assert.Equal(7, schema.IdxIssuer.Get(7).RecId);
            Assert.Equal("Bund", schema.IdxIssuer.Single().institutionName);
            Assert.Equal(new[] { 15m, 30m }, schema.IdxDA1Rate.Where(itm => itm.country == "US").Select(itm => itm.value));
            storage.Close();
        }
        finally
        {
            // Runs even when an assertion fails, so no temporary file is left behind.
            File.Delete(file);
        }
    }

    [Fact]
    public void KurslisteKeepsTheLegendsOfASecurity()
    {
        var file = Path.Combine(Path.GetTempPath(), $"TaxValor{Guid.NewGuid():N}.xmldb");
        try
        {
            var storage = Open(file, out var schema);
            schema.InitSchema(storage);
            storage.Root = schema;
            // a share as the Kursliste's XML gives it: the legend carries its German text
            var share = new share
            {
                valorNumber = "1222171", securityName = "Nestle", institutionId = 9, currency = "CHF", yearend = new yearendGrossNet(),
                legend = [new legend { text = [new langTextMixed { lang = langISO2.de, Text = ["Kapitalrueckzahlung"] }] }],
            };
            schema.IdxValor.Put(1222171, share);
            storage.Commit();
            storage.Close();

            storage = Open(file, out schema);
            var back = Assert.IsType<share>(schema.IdxValor.Get(1222171));
            // The legend's German text comes back through RemarkText.
            Assert.Equal("Kapitalrueckzahlung", Assert.Single(back.LegendList).RemarkText);
            storage.Close();
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void MoreThan255ItemsAreRefusedNotWrittenBehindAWrappedCount()
    {
        // the count is one byte, as the stores read it: 256 legends would be written as 0 and desync the reader
        var legends = Enumerable.Range(0, 256).Select(_ => new legend { RemarkText = "x" }).ToArray();
        var writer = new ObjectWriter(new MemoryStream());
        Assert.Throws<OverflowException>(() => writer.WriteItemArray(legends));
        // The overload that takes a filter is refused for the same count.
        Assert.Throws<OverflowException>(() => writer.WriteItemArray(legends, itm => itm.HasText));
    }
}
