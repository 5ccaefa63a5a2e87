using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spline : UnityEngine.MonoBehaviour
{
	public float GetClosestPointParam(Vector3 point, int iterations) { throw new System.NotImplementedException(); }
	public Quaternion GetOrientationOnSpline(float param) { throw new System.NotImplementedException(); }
	public Vector3 GetPositionOnSpline(float param) { throw new System.NotImplementedException(); }
}
