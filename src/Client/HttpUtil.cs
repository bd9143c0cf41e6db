using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Text;
using UnityEngine;

/// <summary>
/// Web requests to the login and update servers. Each answer's body goes to its callback on the
/// frame loop; a request that fails is logged and gets no answer. HttpClient uses the standard
/// proxy settings (http_proxy).
/// </summary>
public class HttpUtil : SingletonMono<HttpUtil>
{
    private static HttpClient client = new HttpClient();

    private ConcurrentQueue<Action> answers = new ConcurrentQueue<Action>();

    public void sendGet(string url, Action<string> callback)
    {
        Send(new HttpRequestMessage(HttpMethod.Get, url), callback);
    }

    /// <summary>
    /// POSTs the JSON body.
    /// </summary>
    public void sendRequest(string url, string jsonBody, Action<string> callback)
    {
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
        request.Content = new StringContent(jsonBody, Encoding.UTF8, "application/json");
        Send(request, callback);
    }

    private async void Send(HttpRequestMessage request, Action<string> callback)
    {
        string url = request.RequestUri.ToString();
        try
        {
            HttpResponseMessage response = await client.SendAsync(request);
            string text = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
            {
                answers.Enqueue(() => callback(text));
            }
            else
            {
                answers.Enqueue(() => Debug.LogError("http " + url + " answered " + (int)response.StatusCode));
            }
        }
        catch (Exception e)
        {
            answers.Enqueue(() => Debug.LogError("http " + url + " failed: " + e.Message));
        }
    }

    void Update()
    {
        Action answer;
        while (answers.TryDequeue(out answer))
        {
            answer();
        }
    }
}
