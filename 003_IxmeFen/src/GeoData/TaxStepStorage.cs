using System.Globalization;

namespace IxmeFen.GeoData
{
    /// <summary>
    /// The tariffs of the simple tax (income and wealth) by tax object (canton or "CH"), year and
    /// tariff, read from the table TaxStep.txt that ships in this assembly
    /// (Object;Year;Tariff;Kind;From;Base;Rate). A table holds from its year until the next one.
    /// </summary>
    public class TaxStepStorage
    {
        public static TaxStepStorage Current => s_current ??= new TaxStepStorage();
        private static TaxStepStorage s_current;

        private readonly List<(string Table, int Year, double From, double Base, double Rate)> m_steps;

        private TaxStepStorage()
        {
            m_steps = TaxRateStorage.ReadTable("TaxStep.txt")
                .Select(f => ($"{f[0]};{f[2]};{f[3]}", int.Parse(f[1]), Parse(f[4]), Parse(f[5]), Parse(f[6])))
                .ToList();
        }

        private static double Parse(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        /// <summary>The rate in percent of the income (or, where income is 0, of the wealth): the tax over
        /// the amount, or with nextRate the rate of the step the amount lies in; 0 without a tariff.</summary>
        public double GetTariffStep(string taxObject, int taxYear, string tariff, int income, int wealth, bool nextRate = false)
        {
            var amount = income > 0 ? income : wealth;
            var step = FindStep(taxObject, taxYear, tariff, income > 0, amount);
            if (step is null || amount <= 0)
            {
                return 0.0D;
            }
            return nextRate ? step.Value.Rate : Tax(step.Value, amount) * 100.0D / amount;
        }

        /// <summary>The simple tax of the income (or, where income is 0, of the wealth); 0 without a tariff.</summary>
        public double GetTaxAmount(string taxObject, int taxYear, string tariff, int income, int wealth)
        {
            var amount = income > 0 ? income : wealth;
            var step = FindStep(taxObject, taxYear, tariff, income > 0, amount);
            return step is null ? 0.0D : Tax(step.Value, amount);
        }

        private static double Tax((string, int, double From, double Base, double Rate) step, int amount)
            => Math.Round(step.Base + (amount - step.From) * step.Rate / 100.0D, 2);

        private (string, int, double From, double Base, double Rate)? FindStep(string taxObject, int taxYear, string tariff, bool isIncome, int amount)
        {
            var table = $"{taxObject};{tariff};{(isIncome ? "I" : "W")}";
            var steps = m_steps.Where(s => s.Table == table && s.Year <= taxYear).ToList();
            var year = steps.Count > 0 ? steps.Max(s => s.Year) : 0;
            var found = steps.LastOrDefault(s => s.Year == year && s.From <= amount);
            return found.Table is null ? null : found;
        }
    }
}
