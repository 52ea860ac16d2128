// Stand-in for Unity's WWW: real HTTP with HttpClient, which takes the standard http_proxy
// setting. LoadImageIntoTexture reads the image's size from its PNG or JPEG header. While Engine.Offline
// is set, every request fails at once, as on a device without network.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        static int pending;
        readonly Task task;
        byte[] _bytes = new byte[0];
        string _error;

        internal static int Pending { get { return pending; } }

        public WWW(string url) : this(new HttpRequestMessage(HttpMethod.Get, url)) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
            : this(Post(url, postData, headers)) { }

        WWW(HttpRequestMessage request)
        {
            Interlocked.Increment(ref pending);
            task = Send(request);
        }

        static HttpRequestMessage Post(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
            foreach (var h in headers)
            {
                if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(h.Value);
                else
                    request.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            return request;
        }

        async Task Send(HttpRequestMessage request)
        {
            try
            {
                if (UnityStandIn.Engine.Offline) throw new HttpRequestException("Cannot connect to destination host");
                using (var response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    _bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            finally
            {
                Interlocked.Decrement(ref pending);
            }
        }

        public bool isDone { get { return task.IsCompleted; } }
        public string error { get { return isDone ? _error : null; } }
        public byte[] bytes { get { return isDone ? _bytes : new byte[0]; } }
        /// <summary>
        /// Always UTF-8; Unity's WWW takes the charset from the response headers.
        /// </summary>
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        // Sets the texture's size from the image header; data that is no image gives Unity's 8x8.
        public void LoadImageIntoTexture(Texture2D tex)
        {
            var b = bytes;
            int w = 8, h = 8;
            if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                w = BigEndian(b, 16);
                h = BigEndian(b, 20);
            }
            else if (b.Length > 4 && b[0] == 0xFF && b[1] == 0xD8)
            {
                for (int i = 2; i + 8 < b.Length && b[i] == 0xFF; i += 2 + (b[i + 2] << 8 | b[i + 3]))
                {
                    int marker = b[i + 1];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = b[i + 5] << 8 | b[i + 6];
                        w = b[i + 7] << 8 | b[i + 8];
                        break;
                    }
                }
            }
            tex.width = w;
            tex.height = h;
        }

        static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
    }
}
