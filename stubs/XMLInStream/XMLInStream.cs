using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XMLInStream
{
	public XMLInStream(string xml) { }
	public XMLInStream Attribute(string name, out float value) { throw new System.NotImplementedException(); }
	public XMLInStream Attribute(string name, out int value) { throw new System.NotImplementedException(); }
	public XMLInStream Attribute(string name, out string value) { throw new System.NotImplementedException(); }
	public XMLInStream Content(string name, out int value) { throw new System.NotImplementedException(); }
	public XMLInStream Content(string name, out string value) { throw new System.NotImplementedException(); }
	public XMLInStream List(string tag, Action<XMLInStream> callback) { throw new System.NotImplementedException(); }
}
