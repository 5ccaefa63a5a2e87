// Stand-in for UnityEngine.Material (Unity engine): holds its shader, colour and textures by property name; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : UnityEngine.Object
	{
		Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

		/// <summary>
		/// Unity has no parameterless Material constructor; here one gives a white material without
		/// a shader.
		/// </summary>
		public Material() { color = Color.white; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			m_Textures = new Dictionary<string, Texture>(source.m_Textures);
		}
		public Shader shader { get; set; }
		public Color color { get; set; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Texture GetTexture(string propertyName) { Texture t; return m_Textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetTexture(string propertyName, Texture texture) { m_Textures[propertyName] = texture; }
	}
}
