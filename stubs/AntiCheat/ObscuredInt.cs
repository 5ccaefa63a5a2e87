// Stand-in for CodeStage.AntiCheat.ObscuredTypes.ObscuredInt (Anti-Cheat Toolkit): the plain int it stands for, no encryption.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt : IEquatable<ObscuredInt>
	{
		/// <summary>
		/// Nor is there tamper detection here; the toolkit's type also reports altered values to
		/// its cheating detector.
		/// </summary>
		int m_value;

		ObscuredInt(int value) { m_value = value; }

		public override string ToString() { return m_value.ToString(); }
		public string ToString(string format) { return m_value.ToString(format); }
		public bool Equals(ObscuredInt other) { return m_value == other.m_value; }
		public override bool Equals(object obj) { return obj is ObscuredInt && Equals((ObscuredInt)obj); }
		public override int GetHashCode() { return m_value.GetHashCode(); }

		public static ObscuredInt operator --(ObscuredInt input) { return new ObscuredInt(input.m_value - 1); }
		public static ObscuredInt operator ++(ObscuredInt input) { return new ObscuredInt(input.m_value + 1); }
		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt value) { return value.m_value; }
	}
}
