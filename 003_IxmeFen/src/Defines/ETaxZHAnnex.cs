using System;

namespace IxmeFen.Defines;
public enum ETaxZHAnnex
{
    None = 0,
    /// <summary>
    /// Map Of Assets
    /// </summary>
    edv0100_ = 1000,
    /// <summary>
    /// Map Of Income
    /// </summary>
    edv0101_ = 1010,
    /// <summary>
    /// Map Of Deductions
    /// </summary>
    edv0102_ = 1020,
    /// <summary>
    /// Map Of Tax Calculation
    /// </summary>
    edv0103_ = 1030,
    /// <summary>
    /// Map Of Real Estate
    /// </summary>
    edv0120_ = 1200,
    /// <summary>
    /// Map Of Real Estate in Canton Of Zurich
    /// </summary>
    edv0120a = 1201,
    /// <summary>
    /// Map Of Real Estate in Canton Of Berne
    /// </summary>
    edv0120b = 1202,
    /// <summary>
    /// Map Of Real Estate in Canton Of Lucerne
    /// </summary>
    edv0120c = 1203,
    /// <summary>
    /// Map Of Real Estate in Canton Of Uri
    /// </summary>
    edv0120d = 1204,
    /// <summary>
    /// Map Of Real Estate in Canton Of Schwyz
    /// </summary>
    edv0120e = 1205,
    /// <summary>
    /// Map Of Real Estate in Canton Of Obwalden
    /// </summary>
    edv0120f = 1206,
    /// <summary>
    /// Map Of Real Estate in Canton Of Nidwalden
    /// </summary>
    edv0120g = 1207,
    /// <summary>
    /// Map Of Real Estate in Canton Of Glarus
    /// </summary>
    edv0120h = 1208,
    /// <summary>
    /// Map Of Pays Land
    /// </summary>
    edv0121_ = 1210,
    /// <summary>
    /// Map Of Pays Land in Canton Of Zurich
    /// </summary>
    edv0121a = 1211,
    /// <summary>
    /// Map Of Pays Land in Canton Of Berne
    /// </summary>
    edv0121b = 1212,
    /// <summary>
    /// Map Of Pays Land in Canton Of Lucerne
    /// </summary>
    edv0121c = 1213,
    /// <summary>
    /// Map Of Pays Land in Canton Of Uri
    /// </summary>
    edv0121d = 1214,
    /// <summary>
    /// Map Of Pays Land in Canton Of Schwyz
    /// </summary>
    edv0121e = 1215,
    /// <summary>
    /// Map Of Pays Land in Canton Of Obwalden
    /// </summary>
    edv0121f = 1216,
    /// <summary>
    /// Map Of Pays Land in Canton Of Nidwalden
    /// </summary>
    edv0121g = 1217,
    /// <summary>
    /// Map Of Pays Land in Canton Of Glarus
    /// </summary>
    edv0121h = 1218,
    /// <summary>
    /// Map Of Securities
    /// </summary>
    edv0122_ = 1220,
    /// <summary>
    /// Map Of Securities in Canton Of Zurich
    /// </summary>
    edv0122a = 1221,
    /// <summary>
    /// Map Of Securities in Canton Of Berne
    /// </summary>
    edv0122b = 1222,
    /// <summary>
    /// Map Of Securities in Canton Of Lucerne
    /// </summary>
    edv0122c = 1223,
    /// <summary>
    /// Map Of Securities in Canton Of Uri
    /// </summary>
    edv0122d = 1224,
    /// <summary>
    /// Map Of Real Estate in Canton Of Schwyz
    /// </summary>
    edv0122e = 1225,
    /// <summary>
    /// Map Of Securities in Canton Of Obwalden
    /// </summary>
    edv0122f = 1226,
    /// <summary>
    /// Map Of Securities in Canton Of Nidwalden
    /// </summary>
    edv0122g = 1227,
    /// <summary>
    /// Map Of Securities in Canton Of Glarus
    /// </summary>
    edv0122h = 1228,
    /// <summary>
    /// Map Of Business Assets
    /// </summary>
    edv0123_ = 1230,
    /// <summary>
    /// Map Of Business Assets in Canton Of Zurich
    /// </summary>
    edv0123a = 1231,
    /// <summary>
    /// Map Of Business Assets in Canton Of Berne
    /// </summary>
    edv0123b = 1232,
    /// <summary>
    /// Map Of Business Assets in Canton Of Lucerne
    /// </summary>
    edv0123c = 1233,
    /// <summary>
    /// Map Of Business Assets in Canton Of Uri
    /// </summary>
    edv0123d = 1234,
    /// <summary>
    /// Map Of Business Assets in Canton Of Schwyz
    /// </summary>
    edv0123e = 1235,
    /// <summary>
    /// Map Of Business Assets in Canton Of Obwalden
    /// </summary>
    edv0123f = 1236,
    /// <summary>
    /// Map Of Business Assets in Canton Of Nidwalden
    /// </summary>
    edv0123g = 1237,
    /// <summary>
    /// Map Of Business Assets in Canton Of Glarus
    /// </summary>
    edv0123h = 1238,
    /// <summary>
    /// Map Of Private Pension, Insurances
    /// </summary>
    edv0130_ = 1300,
    /// <summary>
    /// Map Of Benefit Pensions
    /// </summary>
    edv0131_ = 1310,
    /// <summary>
    /// Map Of Liabilities
    /// </summary>
    edv0134_ = 1340,
    /// <summary>
    /// Map Of Liabilities (Zurich)
    /// </summary>
    edv0134a = 1341,
    /// <summary>
    /// Map Of Liabilities (Nidwalden)
    /// </summary>
    edv0134b = 1342,
    /// <summary>
    /// Map Of Liabilities (Schwyz)
    /// </summary>
    edv0134c = 1343,
    /// <summary>
    /// Map Of Liabilities (Uri)
    /// </summary>
    edv0134d = 1344,
    /// <summary>
    /// Map Of Liabilities (Obwalden)
    /// </summary>
    edv0134e = 1345,
    /// <summary>
    /// Map Of Liabilities (Nidwalden)
    /// </summary>
    edv0134f = 1346,
    /// <summary>
    /// Map Of Liabilities (Glarus)
    /// </summary>
    edv0134g = 1347,
    /// <summary>
    /// Map Of Business Debt
    /// </summary>
    edv0136_ = 1360,
    /// <summary>
    /// Map Of Business Debt (Zurich)
    /// </summary>
    edv0136a = 1361,
    /// <summary>
    /// Map Of Business Debt (Nidwalden)
    /// </summary>
    edv0136b = 1362,
    /// <summary>
    /// Map Of Business Debt (Schwyz)
    /// </summary>
    edv0136c = 1363,
    /// <summary>
    /// "Map Of Business Debt (Uri)
    /// </summary>
    edv0136d = 1364,
    /// <summary>
    /// Map Of Business Debt (Obwalden)
    /// </summary>
    edv0136e = 1365,
    /// <summary>
    /// Map Of Business Debt (Nidwalden)
    /// </summary>
    edv0136f = 1366,
    /// <summary>
    /// Map Of Business Debt (Glarus)
    /// </summary>
    edv0136g = 1367,
    /// <summary>
    /// Overview Of Assets And Liabilities
    /// </summary>
    edv0140_ = 1400,
    /// <summary>
    /// List Of Bank Accounts
    /// </summary>
    edv0141_ = 1410,
    /// <summary>
    /// Overview Of Securities
    /// </summary>
    edv0142a = 1421,
    /// <summary>
    /// Overview Of Securities
    /// </summary>
    edv0142b = 1422,
    /// <summary>
    /// Overview Of Securities
    /// </summary>
    edv0142c = 1423,
    /// <summary>
    /// Overview Of Securities
    /// </summary>
    edv0142d = 1424,
    /// <summary>
    /// Overview Of Securities
    /// </summary>
    edv0142e = 1425,
    /// <summary>
    /// Overview Of Debts
    /// </summary>
    edv0143a = 1431,
    /// <summary>
    /// Overview Of Debts
    /// </summary>
    edv0143b = 1432,
    /// <summary>
    /// Overview Of Debts
    /// </summary>
    edv0143c = 1433,
    /// <summary>
    /// Overview Of Debts
    /// </summary>
    edv0143d = 1434,
    /// <summary>
    /// Overview Of Debts
    /// </summary>
    edv0143e = 1435,
    /// <summary>
    /// Private Pension Overview
    /// </summary>
    edv0160a = 1601,
    /// <summary>
    /// Situation Des Insurance
    /// </summary>
    edv0160b = 1602,
    /// <summary>
    /// Annuity List
    /// </summary>
    edv0161a = 1611,
    /// <summary>
    /// Insured Situation
    /// </summary>
    edv0161b = 1612,
    /// <summary>
    /// Cantonal Tax For Pillar 3A
    /// </summary>
    edv0162_ = 1620,
    /// <summary>
    /// Max Allocation For Pillar 3A
    /// </summary>
    edv0163_ = 1630,
    /// <summary>
    /// Benefits Pension
    /// </summary>
    edv0164_ = 1640,
    /// <summary>
    /// Map Of Employer And Pension Fund Contributions
    /// </summary>
    edv0180_ = 1800,
    /// <summary>
    /// Statement Of PrivateTax Deductions In The Event Of Divorce And Information On Change Of Custody
    /// </summary>
    edv0185_ = 1850,
    /// <summary>
    /// Defines A Kind Of Income For Personen Without Wealth (Extended Income)
    /// </summary>
    edv0201_ = 2010,
    /// <summary>
    /// List Of Extraordinary Constant Costs
    /// </summary>
    edv0202_ = 2020,
    /// <summary>
    /// Path Of Owner Real Estate Companies (Zurich)
    /// </summary>
    edv0204a = 2041,
    /// <summary>
    /// Path Of Owner Real Estate Companies (Nidwalden)
    /// </summary>
    edv0204b = 2042,
    /// <summary>
    /// Map Of Tax-Privileged Contributions Into Private Pension
    /// </summary>
    edv0206_ = 2060,
    /// <summary>
    /// List Of Contributions Of Members
    /// </summary>
    edv0208_ = 2080,
    /// <summary>
    /// Allocation Of Mandatory Deductions In Hybrid Net Salary
    /// </summary>
    edv0210_ = 2100,
    /// <summary>
    /// Map Of Extra-Ordinary Unique Deductions In Generally Dependency
    /// </summary>
    edv0213_ = 2130,
    /// <summary>
    /// Map Of Deduction Of Real Estate (Margins)
    /// </summary>
    edv0217_ = 2170,
    /// <summary>
    /// Annex "Net Wealth Tax Nidwalden
    /// </summary>
    edv2860a = 2861,
    /// <summary>
    /// Annex "Net Wealth Tax Schwyz
    /// </summary>
    edv2860b = 2862,
    /// <summary>
    /// (SZ) - Initial Request For Business Valuation"
    /// </summary>
    edv2860c = 2863,
    /// <summary>
    /// Elementary List Of Total Monetary Profits (Zurich)
    /// </summary>
    edv0221_ = 2210,
    /// <summary>
    /// List Of Profits From Self-Employment
    /// </summary>
    edv0222_ = 2220,
    /// <summary>
    /// Notification Of Return On Family Land Utilization (Zurich)
    /// </summary>
    edv0224a = 2241,
    /// <summary>
    /// Notification Of Return On Family Land Utilization (Nidwalden)
    /// </summary>
    edv0224b = 2242,
    /// <summary>
    /// List Of Unique Extraordinary Profits
    /// </summary>
    edv0226_ = 2260,
    /// <summary>
    /// List Of Income From Certain Private Participations
    /// </summary>
    edv0228_ = 2280,
    /// <summary>
    /// Applicationform For Taxabation In The Course Of Succession
    /// </summary>
    edv0230_ = 2300,
    /// <summary>
    /// Comments On Real Estate
    /// </summary>
    edv0233_ = 2330,
    /// <summary>
    /// International Conditions
    /// </summary>
    edv0237_ = 2370,
    /// <summary>
    /// Annex "Staff Expenses(Nidwalden)
    /// </summary>
    edv2861a = 2865,
    /// <summary>
    /// Annex "Staff Expenses(Schwyz)
    /// </summary>
    edv2861b = 2866,
    /// <summary>
    /// Annex "Staff Expenses(Luzern)(SZ)"
    /// </summary>
    edv2861c = 2867,
    /// <summary>
    /// Basic List Of Further Account For Private Investments (Zurich)
    /// </summary>
    edv0250_ = 2500,
    /// <summary>
    /// Calculation Of Self-Employment With Statement Of The Unique Profit
    /// </summary>
    edv0254a = 2541,
    /// <summary>
    /// Calculation Of Self-Employment With Statement Of The Unique Profit
    /// </summary>
    edv0254b = 2542,
    /// <summary>
    /// Information About Operator (Zurich)
    /// </summary>
    edv0255a = 2551,
    /// <summary>
    /// Information About Operator (Nidwalden)
    /// </summary>
    edv0255b = 2552,
    /// <summary>
    /// Information About Donations
    /// </summary>
    edv0256a = 2561,
    /// <summary>
    /// Information About Donations
    /// </summary>
    edv0256b = 2562,
    /// <summary>
    /// Map Of Securities Income (Zurich)
    /// </summary>
    edv0260_ = 2600,
    /// <summary>
    /// Map Of Tax Deductions At Source
    /// </summary>
    edv0261_ = 2610,
    /// <summary>
    /// Map Of Balance Sheet (Zurich/Berne Simplified Cantons)
    /// </summary>
    edv0601_ = 6010,
    /// <summary>
    /// Map Of Balance Sheet (Berne)
    /// </summary>
    edv0602_ = 6020,
    /// <summary>
    /// Map Of Balance Sheet (Lucerne/Uri/Schwyz/Obwalden/Nidwalden/Glarus)
    /// </summary>
    edv0603_ = 6030,
    /// <summary>
    /// Map Of Balance Sheet (Lucerne)
    /// </summary>
    edv0604_ = 6040,
    /// <summary>
    /// Map Of Balance Sheet (Zurich/Berne/Lucerne Non-Simplified)
    /// </summary>
    edv0605_ = 6050,
    /// <summary>
    /// Developing List Of Income And Expenses
    /// </summary>
    edv0999_ = 9999,
    /// <summary>
    /// Entlohnung From Legal Personen (GmbH And AG) (Zurich)
    /// </summary>
    edv0280a = 2801,
    /// <summary>
    /// Entlohnung From Legal Personen (GmbH And AG)(Schwyz)"
    /// </summary>
    edv0280b = 2802,
    /// <summary>
    /// Entlohnung From Legal Personen (GmbH And AG)(Nidwalden)"
    /// </summary>
    edv0280c = 2803,
    /// <summary>
    /// Entlohnung From Legal Personen (GmbH And AG)(Glarus)"
    /// </summary>
    edv0280f = 2806,
    /// <summary>
    /// Entlohnung From Legal Personen (GmbH And AG)(Glarus)"
    /// </summary>
    edv0280g = 2807,
    /// <summary>
    /// Entlohnung From Legal Personen (GmbH And AG)(St. Gallen)"
    /// </summary>
    edv0280h = 2808,
    /// <summary>
    /// Buchudzug Statement (Zurich)
    /// </summary>
    edv0292a = 2921,
    /// <summary>
    /// Buchudzug Statement (Glarus)
    /// </summary>
    edv0292f = 2926,
    /// <summary>
    /// Dividend From Private Participation (The Participating Company Is Entitled To Legal Personalities)
    /// </summary>
    edv0283_ = 2830,
    /// <summary>
    /// Clarification Of Tax-Privileged Income
    /// </summary>
    edv0284_ = 2840,
    /// <summary>
    /// List Of Dividend Income From Controlling Participation (Zurich)
    /// </summary>
    edv0284a = 2841,
    /// <summary>
    /// List Of Dividend Income From Controlling Participation (Nidwalden)
    /// </summary>
    edv0284b = 2842,
    /// <summary>
    /// List Of Dividend Income From Controlling Participation (Schwyz)
    /// </summary>
    edv0284c = 2843,
    /// <summary>
    /// List Of Dividend Income From Controlling Participation (Uri)
    /// </summary>
    edv0284d = 2844,
    /// <summary>
    /// List Of Dividend Income From Controlling Participation (Obwalden)
    /// </summary>
    edv0284e = 2845,
    /// <summary>
    /// List Of Dividend Income From Controlling Participation (Glarus)
    /// </summary>
    edv0284f = 2846,
    /// <summary>
    /// Map Of Balance Sheet (Zurich Simplified)
    /// </summary>
    edv0300_ = 3000,
    /// <summary>
    /// Map Of Balance Sheet (Berne)
    /// </summary>
    edv0301_ = 3010,
    /// <summary>
    /// Map Of Balance Sheet (Lucerne/Uri/Schwyz/Obwalden/Nidwalden/St. Gallen)
    /// </summary>
    edv0302_ = 3020,
    /// <summary>
    /// Map Of Balance Sheet (Lucerne)
    /// </summary>
    edv0303_ = 3030,
    /// <summary>
    /// Map Of Balance Sheet (Zurich/Berne/Lucerne Non-Simplified)
    /// </summary>
    edv0304_ = 3040,
    /// <summary>
    /// Map Of Balance Sheet (Schwyz/Nidwalden/St. Gallen)
    /// </summary>
    edv0305_ = 3050,
    /// <summary>
    /// Liste Of Balance Sheet (Zurich/Glarus)
    /// </summary>
    edv0307_ = 3070,
    /// <summary>
    /// Clarification Of Faulty Income Distribution Of Recognition And Capitalized Subscription(Zurich)
    /// </summary>
    edv0308_ = 3080,
    /// <summary>
    /// List Of Income And Expenses(Nidwalden)
    /// </summary>
    edv0311_ = 3110,
    /// <summary>
    /// List Of Conclusions (Glarus)
    /// </summary>
    edv0312_ = 3120,
    /// <summary>
    /// Overview Of Reserves
    /// </summary>
    edv3100_ = 3100,
    /// <summary>
    /// Distribution Of Taxed Deposits
    /// </summary>
    edv3101_ = 3101,
    /// <summary>
    /// Seperat Inquiry Of Reserves
    /// </summary>
    edv3102_ = 3102,
    /// <summary>
    /// Equity Reconciliation
    /// </summary>
    edv3130_ = 3130,
    /// <summary>
    /// Liquidation
    /// </summary>
    edv3131_ = 3131,
    /// <summary>
    /// Responsibility Statement
    /// </summary>
    edv3132_ = 3132,
    /// <summary>
    /// List Of Financial Statements With Comments (SRVO)
    /// </summary>
    edv3133_ = 3133,
    /// <summary>
    /// List Of Income And Expenses (St. Gallen)
    /// </summary>
    edv0324_ = 3240,
    /// <summary>
    /// Contributions Made Bank Business (MUKEN)
    /// </summary>
    edv0374_ = 3740,
    /// <summary>
    /// Annex To Taxable Rental Conditions, In Separate Households
    /// </summary>
    edv0376_ = 3760,
    /// <summary>
    /// Dividends From Private Participation And Warazendividends (Zurich)
    /// </summary>
    edv2300_ = 2301,
    /// <summary>
    /// Dividends From Private Participation (Zurich) And Warazendiviendends
    /// </summary>
    edv2300a = 2302,
    /// <summary>
    /// Dividends From Private Participation (Nidwalden) And Warazendiviendends
    /// </summary>
    edv2300b = 2303,
    /// <summary>
    /// Dividends From Private Participation (Schwyz) And Warazendiviendends
    /// </summary>
    edv2300c = 2304,
    /// <summary>
    /// Dividends From Private Participation (Uri) And Warazendiviendends
    /// </summary>
    edv2300d = 2305,
    /// <summary>
    /// Dividends From Private Participation (Obwalden) And Warazendiviendends
    /// </summary>
    edv2300e = 2306,
    /// <summary>
    /// Dividends From Private Participation (Glarus) And Warazendiviendends
    /// </summary>
    edv2300f = 2307,
    /// <summary>
    /// Excess Distribution
    /// </summary>
    edv4100_ = 4100,
    /// <summary>
    /// Excess Distribution (ZG And NW)
    /// </summary>
    edv4100a = 4101,
    /// <summary>
    /// Wertschrfitenliste (Glarus)
    /// </summary>
    edv4100b = 4102,
    /// <summary>
    /// Pfandrechteliste (Glarus)
    /// </summary>
    edv4100c = 4103,
    /// <summary>
    /// List Of Personal Withdrawals (Zurich/Lucerne Selbsttragern)
    /// </summary>
    edv0404_ = 4040,
    /// <summary>
    /// List Of Equal Range Of Value (Zurich/Lucerne Selbsttrger)
    /// </summary>
    edv0406_ = 4060,
    /// <summary>
    /// List Of The Silent Partnership (Zurich)
    /// </summary>
    edv0412_ = 4120,
    /// <summary>
    /// Notification Of Private Deductible Expenditure - Member Of The Board And Operator
    /// </summary>
    edv0414a = 4141,
    /// <summary>
    /// Anzeige Of Privater Abzugsberechtigter Aufwand - Member Of The Board And Operator
    /// </summary>
    edv0414b = 4142,
    /// <summary>
    /// Task For The Revision Of Annual Financial Statements (Zugsbescheinigung Anstellung)
    /// </summary>
    edv0416_ = 4160,
    /// <summary>
    /// Map Of Refund Of Capital Contribution Reserves (Zurich)
    /// </summary>
    edv0574_ = 5740,
    /// <summary>
    /// Employer Salary (Zurich) (Gemtigt) And Refund Of Capital Contribution Reserves
    /// </summary>
    edv0430a = 4301,
    /// <summary>
    /// Employer Salary (Glarus) And Refund Of Capital Contribution Reserves
    /// </summary>
    edv0430f = 4306,
    /// <summary>
    /// List Of Decreased Capital And Reserves
    /// </summary>
    edv0510a = 5101,
    /// <summary>
    /// List Of Decreased Capital And Reserves (ZG)
    /// </summary>
    edv0510b = 5102,
    /// <summary>
    /// List Of Decreased Capital And Reserves (UR)
    /// </summary>
    edv0510c = 5103,
    /// <summary>
    /// List Of Decreased Capital And Reserves (SZ)
    /// </summary>
    edv0510d = 5104,
    /// <summary>
    /// List Of Decreased Capital And Reserves (NW)
    /// </summary>
    edv0510e = 5105,
    /// <summary>
    /// List Of Decreased Capital And Reserves (GL)
    /// </summary>
    edv0510f = 5106,
    /// <summary>
    /// Proportionate Determination Of Capital And RerserveGemischtwirtscha vs. Vermgenseinkommen(Zurich)
    /// </summary>
    edv0516a = 5161,
    /// <summary>
    /// Proportionate Determination Of Capital Reserve Mixedced Economy Vs. Asset Income (Nidwalden)
    /// </summary>
    edv0516b = 5162,
    /// <summary>
    /// Proportionate Determination Of Capitaland Reserve ("Mixed Economy Vs. Asset Income(Glarus)
    /// </summary>
    edv0516c = 5163,
    /// <summary>
    /// Proportionate Determination Capital Reserve And Work Performance Vs. Asset Income (Glarus)
    /// </summary>
    edv0516d = 5164,
    /// <summary>
    /// Proportionate Determination Capital Reserve And Work Performance Vs. Asset Income (Zurich)
    /// </summary>
    edv0519a = 5171,
    /// <summary>
    /// Proportionate Determination Of Capital And Reserve Gemischtwirtscha. ("Mixed Income Vs. Mixed Income (Nidwalden)
    /// </summary>
    edv0519b = 5172,
    /// <summary>
    /// Proportionate Determination Of CapitalAnd Winkelried Mixed Mixtures. Mixed Business Vs. Asset Income (GL)
    /// </summary>
    edv0519c = 5173,
    /// <summary>
    /// Proportionate Determination Capital Reserve And Gemischtwirtscha. Assets From Work Performance(Glarus)
    /// </summary>
    edv0519d = 5174,
    // the e-tax documents (eZH/objZH.Send): document ids stored by name, each sent as its document type
    StuTaxZHAnExBeilClass = 10000, StuTaxZHAnExBeilClassVar, StuTaxZHAnExBeilTaste, StuTaxZHAnExBeilTaxan, StuTaxZHAnNatPersAllgAnstell, StuTaxZHAnNatPersAllgAnstell_AZ,
    StuTaxZHAnNatPersAllgAnstellVar, StuTaxZHAnNatPersAllgAnstellBV, StuTaxZHAnNatPersAllgAnstellAlga, StuTaxZHAnNatPersAllgAnstellPruf, StuTaxZHAnNatPersAllgAnstellFrei, StuTaxZHAnNatPersAllgAnstellTaxan,
    StuTaxZHAnNatPersAllgAnstellPh3a, StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4, StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4Var, StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4BV, StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_Alg, StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_Pruf,
    StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_Frei, StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_Taxan, StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_AGU, StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_AZ, StuTaxZHAnVerz, StuTaxZHAnVerzVar,
    StuTaxZHAnVerzBV, StuTaxZHAnVerzAlga, StuTaxZHAnVerzPruf, StuTaxZHAnVerzFrei, StuTaxZHAnVerzTaxan, StuTaxZHAnVerzPh3a,
    StuTaxZHAnVerzAZ, StuTaxZHAnFremdKinderbetr, StuTaxZHAnFremdKinderbetrVar, StuTaxZHAnFremdKinderbetrBV, StuTaxZHAnFremdKinderbetrAlga, StuTaxZHAnFremdKinderbetrPruf,
    StuTaxZHAnFremdKinderbetrFrei, StuTaxZHAnFremdKinderbetrTaxan, StuTaxZHAnFremdKinderbetrPH3A, StuTaxZHAnFremdKinderbetrAZ, StuTaxZHAnPflichtVers, StuTaxZHAnNatPers3a,
    StuTaxZHAnWertPapiea, StuTaxZHAnWertPapieaVar, StuTaxZHAnWertPapiea1, StuTaxZHAnWertPapiea2, StuTaxZHAnWertPapiea2a, StuTaxZHAnWertPapiea2c,
    StuTaxZHAnWertPapiea2c7, StuTaxZHAnWertPapiea4, StuTaxZHAnDiverseFussnoten, StuTaxZHAnDiverseFussnotenVar, StuTaxZHAnDiverseFussnotenAlga, StuTaxZHAnDiverseFussnotenPruf,
    StuTaxZHAnDiverseFussnotenFrei, StuTaxZHAnDiverseFussnotenTaxan, StuTaxZHAnDiverseFussnotenPh3a, StuTaxZHAnDiverseFussnotenAZ, StuTaxZHAnPersLeidung, StuTaxZHAnPersLeidungVar,
    StuTaxZHAnAktienSchulden, StuTaxZHAnAktienSchuldenU, StuTaxZHAnAktienSchuldenInt, StuTaxZHAnAktienSchuldenPruf, StuTaxZHAnAktienSchuldenAZ, StuTaxZHAnAktienSchuldenAGU,
    StuTaxZHAnAktienSchuldenSol, StuTaxZHAnAktienSchuldenUnt, StuTaxZHAnAktienSchuldenSch, StuTaxZHAnAktienSchuldenSol117, StuTaxZHAnAutokost1, StuTaxZHAnAutokostVar,
    StuTaxZHAnAutokost2, StuTaxZHAnAutokost2Var, StuTaxZHAnAutokost2a, StuTaxZHAnAutokost3, StuTaxZHAnAutokost5b, StuTaxZHAnGrundst,
    StuTaxZHAnGrundst2, StuTaxZHAnGrundstBewZH, StuTaxZHAnGrundstSchaetZH, StuTaxZHAnGrundstUebertrBAV1, StuTaxZHAnGrundstUebertrBAB1, StuTaxZHAnGrundstUebertrErsZH,
    StuTaxZHAnGrundstUebrigeBew, StuTaxZHAnGrundstNutzAussBew, StuTaxZHAnGrundstLiegenBew, StuTaxZHAnGrundstEinfamwohn, StuTaxZHAnGrundstUebBAV2, StuTaxZHAnGrundstUebBAB2,
    StuTaxZHAnGrundstUebErsBAV, StuTaxZHAnGrundstBewAG, StuTaxZHAnGrundstSchAG, StuTaxZHAnGrundstUebertrBAV3, StuTaxZHAnGrundstUebertrBaG, StuTaxZHAnGrundstUebertrErsAG,
    StuTaxZHAnGrundstUebrigeBewilligung, StuTaxZHAnGrundstNutzAussBewAG, StuTaxZHAnGrundstLiegenBewAG, StuTaxZHAnGrundstEinfamwohnAG, StuTaxZHAnGrundstUebBAV3, StuTaxZHAnGrundstUebBaG1,
    StuTaxZHAnGrundstUebErsBAV1, StuTaxZHAnGrundstVerm, StuTaxZHAnFormular14, StuTaxZHAnFormular14BalkFestm, StuTaxZHAnFormular24, StuTaxZHAnFormular24BalkFestm,
    StuTaxZHAnProtPensh, StuTaxZHAnProtPenshBalkFestm, StuTaxZHAnGesch, StuTaxZHAnGeschUebertZH, StuTaxZHAnGesuchPart1, StuTaxZHAnGesStpartnerl2,
    StuTaxZHAnGesStpartnerl3, StuTaxZHAnGesStpartnerl4, StuTaxZHAnGesStpartnerlP5, StuTaxZHAnWertBoden1, StuTaxZHAnWertBoden1Boot, StuTaxZHAnWertBoden1Korr,
    StuTaxZHAnWertBoden1Flz, StuTaxZHAnWertBoden1Kanton, StuTaxZHAnWertBoden1Verb, StuTaxZHAnWertBodenAllg, StuTaxZHAnWertBodenAllgFussn, StuTaxZHAnFlaechen,
    StuTaxZHAnLiquidUnbest, StuTaxZHAnLiquid1, StuTaxZHAnLiquidPart, StuTaxZHAnLiquidAktienUnt, StuTaxZHAnLiquidGesch, StuTaxZHAnLiquidFlz,
    StuTaxZHAnLiquidUebfuehrung, StuTaxZHAnKapitalFaellig, StuTaxZHAnKapitalAus3aV, StuTaxZHAnKapitalRente, StuTaxZHAnKapitalKanton, StuTaxZHAnKapitalKapitalabf,
    StuTaxZHAnKapitalKapitalabfKantZH, StuTaxZHAnKapitalKanton2007, StuTaxZHAnKapitalKapip11Ehe, StuTaxZHAnKapitalKapitalabfSob, StuTaxZHAnKapitalKapitalabfEhw, StuTaxZHAnKapitalVerz3,
    StuTaxZHAnKapitalVerz3Sob, StuTaxZHAnKapitalVerz3Ehw, StuTaxZHAnKapitalKapip12Tax1, StuTaxZHAnKapitalKapip12Tax2, StuTaxZHAnKapitalKapip12Tax3, StuTaxZHAnKapitalKapip12Tax4,
    StuTaxZHAnKapitalPolizen, StuTaxZHAnKapitalLeibRente, StuTaxZHAnKapitalWurBedingRecht, StuTaxZHAnLiquid8a, StuTaxZHAnLiquid25a, StuTaxZHAnLiquid25AGU,
    StuTaxZHAnLiquidSolinv25, StuTaxZHAnLiquidUnterpl25, StuTaxZHAnLiquidFssetz25, StuTaxZHAnLiquidWohnbaut25, StuTaxZhAnFrs, StuTaxZhAnFrsLeit,
    StuTaxZhAnFrsNa, StuTaxZhAnFrsNf, StuTaxZHAnGramred1, StuTaxZHAnGramredAbz2, StuTaxZHAnGramred2, StuTaxZHAnGramred2L2,
    StuTaxZHAnGramred2L2Abz, StuTaxZHAnGramred2L2Abz3, StuTaxZHAnSozLei, StuTaxZHAnWertschr1, StuTaxZHAnWertschr6, StuTaxZHAnPess9a1,
    StuTaxZHAnPess9a2, StuTaxZHAnPess9a3, StuTaxZHAnPess9a4, StuTaxZHAnPess9a5, StuTaxZHAnPess9a6, StuTaxZHAnPess9a7,
    StuTaxZHAnPess9a8, StuTaxZHAnPess9a9, StuTaxZHAnPess9a10, StuTaxZHAnPess9a11, StuTaxZHAnPess9a12, StuTaxZHAnPess9a13,
    StuTaxZHAnPess9a14,
    Undefined = None
}
/// <summary>
/// Clear = -1 sits below None, so it can be told apart from an unset filter.
/// </summary>
public enum ETaxZHAnnexFilter
{
    Clear = -1,
    None,
    E,
    A,
    V
}
/// <summary>
/// "None", "Always", "Optional", "NotLastYear", "HasoutVJDiff10", "NoVJ", "NoVJDiff05"
/// </summary>
public enum ETaxZHAnnexRule
{
    None,
    Always,
    Certain,
    Optional,
    IsVJDiff10,
    NoVJ,
    NoVJDiff05
}
