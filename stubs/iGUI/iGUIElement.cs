using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIElement : UnityEngine.MonoBehaviour
	{
		public void fadeTo(float opacity, float time) { }
		public Rect getAbsoluteRect() { throw new System.NotImplementedException(); }
		public iGUITextureAnimation getTextureAnimation(string name) { throw new System.NotImplementedException(); }
		public void moveTo(Rect from, Rect to, float delay, float time) { }
		public void scaleTo(float scale, float time) { }
		public void setColor(Color c) { }
		public void setDynamicFontSize(float size) { }
		public void setEnabled(bool enabled) { }
		public void setHeight(float h) { }
		public void setOpacity(float opacity) { }
		public void setPosition(Vector2 position) { }
		public void setRotation(float angle) { }
		public void setScale(float scale) { }
		public void setWidth(float w) { }
		public Color color { get; set; }
		public GUIContent label { get; set; }
		public Color labelColor { get; set; }
		public int layer { get; set; }
		public float opacity { get; set; }
		public bool passive { get; set; }
		public Rect rect { get; set; }
		public GUIStyle style { get; set; }
		public string variableName { get; set; }
	}
}
