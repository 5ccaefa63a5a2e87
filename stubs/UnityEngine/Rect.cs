using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
		public bool Contains(Vector3 point) { throw new System.NotImplementedException(); }
		public float height { get; set; }
		public Vector2 position { get; set; }
		public float width { get; set; }
		public float x { get; set; }
		public float y { get; set; }
	}
}
