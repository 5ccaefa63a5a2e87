// Stand-in for JSONOutStream (a small JSON-writer script): Content adds "key":"value" to one flat object,
// End ends it, Serialize gives the text.
using System;
using System.Text;
using System.Text.Json;

public class JSONOutStream
{
	StringBuilder m_text = new StringBuilder("{");

	public JSONOutStream() { }

	public JSONOutStream Content(string key, string value)
	{
		if (m_text.Length > 1) m_text.Append(',');
		m_text.Append(JsonSerializer.Serialize(key)).Append(':').Append(JsonSerializer.Serialize(value));
		return this;
	}

	public JSONOutStream End()
	{
		return this;
	}

	public string Serialize() { return m_text.ToString() + "}"; }
}
