// Stand-in for UnityEngine's WWW and WWWForm: requests never touch the network.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        public void AddField(string field, string value) { fields[field] = value; }
        public void AddField(string field, int value) { fields[field] = value.ToString(); }
        public IDictionary<string, string> Fields { get { return fields; } }
    }

    /// <summary>A request answered at once by the host's handler (Server), or with an error when none answers.</summary>
    public class WWW : YieldInstruction, IDisposable
    {
        /// <summary>Answers a URL with the posted form (null for a GET): the text, or null when nothing answers.</summary>
        public static Func<string, WWWForm, string> Server;

        public string url { get; private set; }
        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public float progress { get { return isDone ? 1f : 0f; } }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text ?? ""); } }
        public Texture2D texture { get { return new Texture2D(1, 1); } }

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            string answer = Server != null ? Server(url, form) : null;
            if (answer == null) { error = "couldn't connect to host"; text = ""; }
            else text = answer;
            isDone = true;
        }
        public void LoadImageIntoTexture(Texture2D tex) { }
        public void Dispose() { }
    }
}
