// Stand-in of the Unity engine (not Unity itself): WWW, a download through HttpClient, which
// follows the http_proxy setting.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> request;

        public WWW(string url)
        {
            request = Fetch(url);
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string error { get { return isDone && request.IsFaulted ? request.Exception.GetBaseException().Message : null; } }
        public byte[] bytes { get { return isDone && !request.IsFaulted ? request.Result : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        static async Task<byte[]> Fetch(string url)
        {
            using (HttpResponseMessage response = await client.GetAsync(url))
            {
                if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
                return await response.Content.ReadAsByteArrayAsync();
            }
        }

        /// <summary>A coroutine that yields this waits for the download; the frame waits with it.</summary>
        internal void WaitDone()
        {
            try { request.Wait(); } catch (AggregateException) { }
        }
    }
}
