// Stand-in for the Unity 4 engine, which is not rebuilt here: WWW. "file://" and a path (relative to
// the working folder, or absolute) is read from disk, http and https go through HttpClient; either is
// done at once. A texture has the size that a PNG's header gives; its pixels stay blank.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public WWW(string url)
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    bytes = File.ReadAllBytes(url.Substring("file://".Length));
                }
                else
                {
                    HttpResponseMessage reply = http.GetAsync(url).GetAwaiter().GetResult();
                    if (!reply.IsSuccessStatusCode)
                    {
                        error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
                        return;
                    }
                    bytes = reply.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public bool isDone { get { return true; } }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }

        /// <summary>Not a PNG gives Unity's 8 x 8 stand-in image.</summary>
        public Texture2D texture
        {
            get
            {
                bool png = bytes != null && bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
                return png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(8, 8);
            }
        }

        int BigEndian(int at)
        {
            return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
        }
    }
}
