using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace IxmeFen.Messaging {
   /// <summary>
   /// A client of a web API that signs in with its client id and secret for the scope (OAuth
   /// client credentials at connect/token) and posts bytes to apiPath + method with that token.
   /// It calls https://apiHost, or the address that ApiUrls holds for its name (a setting).
   /// </summary>
   public abstract class ApiPwdClient {
      public static Dictionary<string, string> ApiUrls { get; } = new();

      private readonly string m_apiName, m_apiHost, m_clientId, m_clientSecret, m_apiScope, m_apiPath;

      protected ApiPwdClient(string apiName, string apiHost, string clientId, string clientSecret, string apiScope, string apiPath) {
         (m_apiName, m_apiHost, m_clientId, m_clientSecret, m_apiScope, m_apiPath) = (apiName, apiHost, clientId, clientSecret, apiScope, apiPath);
      }

      private string ApiUrl => ApiUrls.GetValueOrDefault(m_apiName) ?? "https://" + m_apiHost;

      /// <summary>
      /// Posts the bytes to the method and returns the answer's bytes. A refused sign-in or call
      /// throws HttpRequestException.
      /// </summary>
      protected async Task<byte[]> WebApiAllBinary(string apiMethod, byte[] apiParam) {
         using var httpClient = new HttpClient();
         httpClient.SetAgentHdr();
         var tokenParams = new Dictionary<string, string> { ["grant_type"] = "client_credentials", ["client_id"] = m_clientId, ["client_secret"] = m_clientSecret, ["scope"] = m_apiScope };
         using(var tokenAnswer = await httpClient.PostAsync($"{ApiUrl}/connect/token", new FormUrlEncodedContent(tokenParams))) {
            if(!tokenAnswer.IsSuccessStatusCode)
               throw new HttpRequestException($"cannot sign in to {m_apiName} on {ApiUrl}: {(int)tokenAnswer.StatusCode} {tokenAnswer.ReasonPhrase}");
            httpClient.SetBearerHdr(JsonDocument.Parse(await tokenAnswer.Content.ReadAsStringAsync()).RootElement.GetProperty("access_token").GetString());
         }

         byte[] apiResult = null;
         string apiError = null;
         await httpClient.CallApiAsync($"{ApiUrl}/{m_apiPath}{apiMethod}", apiParam,
            success => apiResult = success,
            error => apiError = $"cannot call {apiMethod} on {ApiUrl}: {error}");
         return apiError == null ? apiResult : throw new HttpRequestException(apiError);
      }
   }
}
