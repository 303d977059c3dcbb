// Stand-in for XMLInStream (a small XML reader plugin), on System.Xml: List walks the root's children
// with a tag, Content reads a child element's text and Attribute an attribute of the element itself.
// A missing element or attribute gives the type's default (0 or null).
using System;
using System.Globalization;
using System.Xml;

public class XMLInStream
{
    readonly XmlElement element;

    public XMLInStream(string text)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(text);
        element = doc.DocumentElement;
    }

    XMLInStream(XmlElement element) { this.element = element; }

    /// <summary>Calls the action with a stream on each child of this element with that tag, in file order.</summary>
    public XMLInStream List(string tag, Action<XMLInStream> action)
    {
        foreach (XmlNode n in element.ChildNodes)
            if (n is XmlElement && n.Name == tag) action(new XMLInStream((XmlElement)n));
        return this;
    }

    public XMLInStream Content(string tag, out string value)
    {
        XmlElement child = element[tag];
        value = child != null ? child.InnerText : null;
        return this;
    }
    public XMLInStream Content(string tag, out int value) { string s; Content(tag, out s); value = Int(s); return this; }
    public XMLInStream Content(string tag, out float value) { string s; Content(tag, out s); value = Float(s); return this; }

    public XMLInStream Attribute(string name, out string value)
    {
        XmlAttribute a = element.Attributes[name];
        value = a != null ? a.Value : null;
        return this;
    }
    public XMLInStream Attribute(string name, out int value) { string s; Attribute(name, out s); value = Int(s); return this; }
    public XMLInStream Attribute(string name, out float value) { string s; Attribute(name, out s); value = Float(s); return this; }

    static int Int(string s) { return s == null ? 0 : int.Parse(s, CultureInfo.InvariantCulture); }
    static float Float(string s) { return s == null ? 0f : float.Parse(s, CultureInfo.InvariantCulture); }
}
