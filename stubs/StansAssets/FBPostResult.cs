using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FBPostResult
{
	public bool IsSucceeded { get; }
	public string PostId { get; }
}
