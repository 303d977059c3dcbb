// Stand-in for the JSONOutStream / JSONInStream pair (a chained writer and reader of JSON objects):
// a small working replacement on System.Text.Json, with the members the game calls.
using System.IO;
using System.Text;
using System.Text.Json;

/// <summary>Writes one flat object: Content(key, value)... End(), then Serialize.</summary>
public class JSONOutStream
{
    readonly MemoryStream stream = new MemoryStream();
    readonly Utf8JsonWriter writer;

    public JSONOutStream()
    {
        writer = new Utf8JsonWriter(stream);
        writer.WriteStartObject();
    }

    public JSONOutStream Content(string key, string value)
    {
        writer.WriteString(key, value);
        return this;
    }

    /// <summary>Closes the object.</summary>
    public JSONOutStream End()
    {
        writer.WriteEndObject();
        return this;
    }

    /// <summary>The JSON text written so far.</summary>
    public string Serialize()
    {
        writer.Flush();
        return Encoding.UTF8.GetString(stream.ToArray());
    }
}

/// <summary>Reads one flat object: Content(key, out value)... End().</summary>
public class JSONInStream
{
    readonly JsonDocument doc;

    public JSONInStream(string text) { doc = JsonDocument.Parse(text); }

    /// <summary>The value under key as text; null when the object has no such key.</summary>
    public JSONInStream Content(string key, out string value)
    {
        JsonElement e;
        if (!doc.RootElement.TryGetProperty(key, out e)) value = null;
        else value = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
        return this;
    }

    /// <summary>Ends the reading.</summary>
    public JSONInStream End()
    {
        doc.Dispose();
        return this;
    }
}
