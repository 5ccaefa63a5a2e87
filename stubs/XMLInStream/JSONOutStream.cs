using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JSONOutStream
{
	public JSONOutStream() { }
	public JSONOutStream Content(string key, string value) { throw new System.NotImplementedException(); }
	public JSONOutStream End() { throw new System.NotImplementedException(); }
	public string Serialize() { throw new System.NotImplementedException(); }
}
