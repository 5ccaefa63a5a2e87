// Stand-in for CodeStage.AntiCheat.ObscuredTypes.ObscuredString (Anti-Cheat Toolkit): the plain string it stands for, no encryption.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public class ObscuredString
	{
		string m_value;

		ObscuredString(string value) { m_value = value; }

		public override string ToString() { return m_value; }
		public override bool Equals(object obj)
		{
			ObscuredString o = obj as ObscuredString;
			return (object)o != null ? m_value == o.m_value : obj is string && m_value == (string)obj;
		}
		public override int GetHashCode() { return m_value.GetHashCode(); }

		public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString(value); }
		public static implicit operator string(ObscuredString value) { return value == null ? null : value.m_value; }
	}
}
