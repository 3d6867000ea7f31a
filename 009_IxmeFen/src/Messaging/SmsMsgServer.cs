using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;

using IxmeFen.Defines;
using IxmeFen.Logging;

namespace IxmeFen.Messaging
{
    public class SmsMsgServer
    {
        public SmsMsgServer(string apiEndpoint, byte[] apiKey, byte[] apiPwd)
        {
            if (apiEndpoint.IsUsed())
            {
                m_apiUri = new Uri(apiEndpoint);
                ApiKey = apiKey;
                ApiPwd = apiPwd;
            }
        }

        public byte[] ApiKey { get { return m_apiKey.ToUTF8(); } set { m_apiKey = value.ToSecString(); } }
        public byte[] ApiPwd { get { return m_apiPwd.ToUTF8(); } set { m_apiPwd = value.ToSecString(); } }

        public void SendSmsMessage(string smsNumber, string smsMessage)
        {
            IxmeFenEventLog.Current.WriteLine(ELogEvent.Verbose, "send SMS");
            var httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            string jsonString = $"{{ UserName: \"{ApiKey.FromUTF8()}\", Password: \"{ApiPwd.FromUTF8()}\", Originator: \"dordedor\", Recipients: [\"{smsNumber}\"], MessageText: \"{smsMessage}\", ForceGSM7bit: true }}";
            var taskPost = httpClient.PostAsync(m_apiUri, new StringContent(jsonString));
            try
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Verbose, $"send SMS success = {taskPost.Result.IsSuccessStatusCode}");
            }
            catch (AggregateException ex)
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Verbose, $"send SMS success = False ({ex.InnerException?.Message})");
            }
        }

        private readonly Uri m_apiUri;
        private SecureString m_apiKey;
        private SecureString m_apiPwd;
    }
}
