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

    /// <summary>A request answered at once by the host's handler (Server), or with no text when none answers.</summary>
    public class WWW : YieldInstruction
    {
        /// <summary>Answers a URL with the posted form (null for a GET): the text, or null when nothing answers.</summary>
        public static Func<string, WWWForm, string> Server;

        public string text { get; private set; }
        public bool isDone { get; private set; }

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            string answer = Server != null ? Server(url, form) : null;
            text = answer ?? "";
            isDone = true;
        }
        public void LoadImageIntoTexture(Texture2D tex) { }
        public void Dispose() { }
    }
}
