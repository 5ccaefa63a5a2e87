using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FB_APIResult
{
	public bool IsSucceeded { get; }
	public string responce { get; }
}
