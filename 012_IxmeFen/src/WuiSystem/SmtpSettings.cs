namespace IxmeFen.WuiSystem
{
    /// <summary>
    /// A user's mail settings as SysUsrData.fldSMTPCFG keeps them: Microsoft 365 as
    /// "tenant;app id;mail", SMTP as "host;port;ssl;starttls;mail" (the secrets stand in their own
    /// fields). No value may hold a ';'.
    /// </summary>
    public class SmtpSettings
    {
        public bool IsMS365 { get; set; }
        public string MsTenant { get; set; }
        public string MsAppId { get; set; }
        public string SmtpHost { get; set; }
        public int SmtpPort { get; set; }
        public bool UseSSL { get; set; }
        public bool StartTLS { get; set; }
        public string SmtpMail { get; set; }

        /// <summary>The settings of the text: the entry count tells the format; null for any other count.</summary>
        public static SmtpSettings Parse(string smtpConfig)
        {
            string[] cfg = smtpConfig?.Split(';');
            return cfg?.Length switch
            {
                3 => new SmtpSettings { IsMS365 = true, MsTenant = cfg[0].Trim(), MsAppId = cfg[1].Trim(), SmtpMail = cfg[2].Trim() },
                5 => new SmtpSettings { SmtpHost = cfg[0].Trim(), SmtpPort = cfg[1].ToInteger(), UseSSL = cfg[2].ToBool(), StartTLS = cfg[3].ToBool(), SmtpMail = cfg[4].Trim() },
                _ => null,
            };
        }

        public override string ToString()
        {
            return IsMS365 ? $"{MsTenant};{MsAppId};{SmtpMail}" : $"{SmtpHost};{SmtpPort};{UseSSL};{StartTLS};{SmtpMail}";
        }
    }
}
