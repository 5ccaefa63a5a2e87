using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwipeInfo
{
	public float angle;
}
