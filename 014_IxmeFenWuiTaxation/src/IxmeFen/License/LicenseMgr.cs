using System;
using System.Linq;
using System.Text;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;

namespace IxmeFen.License
{
	/// <summary>
	/// The taxation licence over the licence records (SysLicData) the server holds. A record of the
	/// taxation module is written for the year the returns are made in (the admin path writes the
	/// current year, the checks ask for the tax year before it): it allows as many clients with a
	/// return of the tax year as its quantity, for its valid days from the start of its year.
	/// Several records of a year add up. Without a record the answer is a refusal.
	/// </summary>
	public class LicenseMgr
	{
		public static LicenseMgr Current { get; } = new LicenseMgr();

		/// <summary>
		/// Empty when the clients of the tax year (and a new one, with addClient) stand within the
		/// licence, else the reason for the refusal; with addClient a message holding "bald" warns
		/// that at most a tenth of the licence is left.
		/// </summary>
		public string CheckValidTaxLicense(int taxYear, IObjList sysLicList, IObjList taxPrsList, bool addClient = false)
		{
			int licYear = taxYear + 1;
			var licenses = GetLicenses(sysLicList, licYear);
			if (licenses.Length == 0)
			{
				return $"Keine Lizenz Steuern {licYear} für das Steuerjahr {taxYear}.";
			}
			DateOnly validUntil = GetValidUntil(licenses);
			if (validUntil < Date.CurDateOnly)
			{
				return $"Die Lizenz Steuern {licYear} ist am {validUntil:dd.MM.yyyy} abgelaufen.";
			}
			int quantity = licenses.Sum(lic => lic.fldQUANTITY);
			int needed = CountClients(taxPrsList, taxYear) + (addClient ? 1 : 0);
			if (needed > quantity)
			{
				return $"Die Lizenz Steuern {licYear} ist ausgeschöpft: {quantity} Steuerkunden für das Steuerjahr {taxYear}.";
			}
			if (addClient && (quantity - needed) * 10 < quantity)
			{
				return $"Die Lizenz Steuern {licYear} ist bald ausgeschöpft: {needed} von {quantity} Steuerkunden.";
			}
			return String.Empty;
		}

		/// <summary>The licences of the taxation module by year, with the clients of each year's tax year.</summary>
		public string GetTaxLicenseInfo(IObjList sysLicList, IObjList taxPrsList)
		{
			var licGroups = GetLicenses(sysLicList, 0).GroupBy(lic => lic.fldYEAR).OrderBy(grp => grp.Key).ToArray();
			if (licGroups.Length == 0)
			{
				return "Keine Lizenz Steuern.";
			}
			var info = new StringBuilder();
			foreach (var licGroup in licGroups)
			{
				int licYear = licGroup.Key;
				var licenses = licGroup.ToArray();
				info.AppendLine($"Lizenz {licYear} (Steuerjahr {licYear - 1}):");
				info.AppendLine($"  {CountClients(taxPrsList, licYear - 1)} von {licenses.Sum(lic => lic.fldQUANTITY)} Steuerkunden");
				info.AppendLine($"  gültig bis {GetValidUntil(licenses):dd.MM.yyyy}");
			}
			return info.ToString();
		}

		/// <summary>The taxation module's records of the year (all years for 0).</summary>
		private static SysLicData[] GetLicenses(IObjList sysLicList, int licYear)
		{
			return (sysLicList?.GetObjDataItems<SysLicData>(true) ?? [])
				.Where(lic => lic.fldMODULE == ELicModule.Taxation && (licYear == 0 || lic.fldYEAR == licYear))
				.ToArray();
		}

		private static DateOnly GetValidUntil(SysLicData[] licenses)
		{
			return licenses.Max(lic => lic.ValidUntil);
		}

		/// <summary>Clients that have a return of the tax year.</summary>
		private static int CountClients(IObjList taxPrsList, int taxYear)
		{
			return (taxPrsList?.GetObjDataItems<TaxPrsData>(true) ?? [])
				.Count(prs => prs.fldTAXASSIGNS?.Any(assign => (int)assign.fldTAXYEAR == taxYear) == true);
		}
	}
}
