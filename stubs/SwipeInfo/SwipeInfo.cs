// Stand-in for SwipeInfo (a swipe-gesture plug-in): one swipe; angle in degrees from the screen's right, counter-clockwise
// (90 = up, 180 = left, 270 = down).
using System;
using UnityEngine;

public class SwipeInfo
{
	public float angle;
}
