using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SA_StatusBar
{
	public static string text { get; set; }
}
