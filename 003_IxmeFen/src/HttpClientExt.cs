using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using IxmeFen.Defines;

/// <summary>Extension methods for HttpClient</summary>
public static class HttpClientExt {
    public static void SetAgentHdr(this HttpClient httpClient) {
        httpClient.DefaultRequestHeaders.Remove(WebConstants.cHDRAGENT);
        httpClient.DefaultRequestHeaders.TryAddWithoutValidation(WebConstants.cHDRAGENT, WebConstants.cUSERAGENT);
    }

    public static void SetBearerHdr(this HttpClient httpClient, string accessToken) {
        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
    }

    /// <summary>
    /// Posts the bytes to the url and hands the bytes of a successful answer to onSuccess. A
    /// failed request or status goes to onError as text; what onError throws reaches the caller.
    /// </summary>
    public static async Task CallApiAsync(this HttpClient httpClient, string apiUrl, byte[] requestData, Action<byte[]> onSuccess, Action<string> onError) {
        byte[] result = null;
        string error = null;
        try {
            using (var content = new ByteArrayContent(requestData ?? Array.Empty<byte>()))
            using (var response = await httpClient.PostAsync(apiUrl, content).ConfigureAwait(false)) {
                if (response.IsSuccessStatusCode)
                    result = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                else
                    error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
            }
        }
        catch (Exception ex) {
            error = ex.GetDescription();
        }

        if (error == null)
            onSuccess?.Invoke(result);
        else
            onError?.Invoke(error);
    }

    /// <summary>
    /// Saves the resource at the url to the file. Failures are reported to onError, not thrown;
    /// the result tells whether the file was written.
    /// </summary>
    public static async Task<bool> DownloadUrl(this HttpClient httpClient, string sourceUrl, string filePath, Action<string> onSuccess = null, Action<string> onError = null) {
        bool fnResult = false;
        try {
            using (var response = await httpClient.GetAsync(sourceUrl, HttpCompletionOption.ResponseHeadersRead)) {
                response.EnsureSuccessStatusCode();
                using (var httpStream = await response.Content.ReadAsStreamAsync())
                using (var fileStream = File.Create(filePath)) {
                    await httpStream.CopyToAsync(fileStream);
                    fnResult = true;
                }
            }
        }
        catch (Exception ex) {
            onError?.Invoke(ex.GetDescription());
        }

        if (fnResult)
            onSuccess?.Invoke("http download succesful");
        else
            onError?.Invoke("http download failed");

        return fnResult;
    }
}
