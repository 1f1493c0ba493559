// A stand-in for Unity's UnityEngine.Networking web requests. There is no network here: a local
// path or file:// address is read at once, and anything else is a network error.
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        readonly string uri;
        internal byte[] data;
        public bool isNetworkError { get; private set; }
        public string error { get; private set; }

        public UnityWebRequest(string uri) { this.uri = uri; }

        // Completes before it returns; the result is there to be yielded as Unity's operation is.
        public object SendWebRequest()
        {
            try
            {
                var address = new Uri(uri, UriKind.RelativeOrAbsolute);
                if (address.IsAbsoluteUri && !address.IsFile)
                    throw new IOException("Cannot resolve destination host: " + address.Host);
                data = File.ReadAllBytes(address.IsAbsoluteUri ? address.LocalPath : uri);
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
            return null;
        }

        public void Dispose() { data = null; }

        internal string Name { get { return Path.GetFileNameWithoutExtension(uri); } }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
        {
            return new UnityWebRequest(uri);
        }
    }

    public static class DownloadHandlerAudioClip
    {
        public static AudioClip GetContent(UnityWebRequest www)
        {
            return WavUtility.ToAudioClip(new MemoryStream(www.data), www.Name);
        }
    }
}
