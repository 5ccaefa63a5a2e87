// Stand-in for UnityEngine.Texture (Unity engine): an image's size; nothing is drawn.
using System;

namespace UnityEngine
{
	public class Texture : UnityEngine.Object
	{
		protected int m_Width, m_Height;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public Vector2 texelSize { get { return new Vector2(m_Width > 0 ? 1f / m_Width : 0f, m_Height > 0 ? 1f / m_Height : 0f); } }
	}
}
