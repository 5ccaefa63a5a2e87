// Stand-in for XMLInStream (a small XML-reader script): reads an XML string through System.Xml. The stream stands on one
// element (at first the document's root element); List visits its child elements of a tag, Attribute and Content read values.
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class XMLInStream
{
	XmlElement m_node;

	public XMLInStream(string xml)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xml);
		m_node = doc.DocumentElement;
	}

	XMLInStream(XmlElement node) { m_node = node; }

	public XMLInStream List(string tag, Action<XMLInStream> callback)
	{
		foreach (XmlNode child in m_node.ChildNodes)
		{
			XmlElement e = child as XmlElement;
			if (e != null && e.Name == tag) callback(new XMLInStream(e));
		}
		return this;
	}

	public XMLInStream Attribute(string name, out string value)
	{
		XmlAttribute a = m_node.Attributes[name];
		value = a == null ? null : a.Value;
		return this;
	}

	public XMLInStream Attribute(string name, out int value)
	{
		string text;
		Attribute(name, out text);
		value = text == null ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
		return this;
	}

	public XMLInStream Attribute(string name, out float value)
	{
		string text;
		Attribute(name, out text);
		value = text == null ? 0f : float.Parse(text, CultureInfo.InvariantCulture);
		return this;
	}

	public XMLInStream Content(string name, out string value)
	{
		XmlElement e = m_node[name];
		value = e == null ? null : e.InnerText;
		return this;
	}

	public XMLInStream Content(string name, out int value)
	{
		string text;
		Content(name, out text);
		value = text == null ? 0 : int.Parse(text.Trim(), CultureInfo.InvariantCulture);
		return this;
	}
}
