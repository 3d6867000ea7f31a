using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using IxmeFen.Defines;

/// <summary>Extension methods for HttpClient</summary>
public static class HttpClientExt {
    public static void SetAgentHdr(this HttpClient httpClient) {
        httpClient.DefaultRequestHeaders.Remove(WebConstants.cHDRAGENT);
        httpClient.DefaultRequestHeaders.TryAddWithoutValidation(WebConstants.cHDRAGENT, WebConstants.cUSERAGENT);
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
        catch (Exception x0) {
            onError?.Invoke(x0.GetDescription());
        }

        if (fnResult)
            onSuccess?.Invoke("http download succesful");
        else
            onError?.Invoke("http download failed");

        return fnResult;
    }
}
