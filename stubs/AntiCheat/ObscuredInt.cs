using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		public override string ToString() { throw new System.NotImplementedException(); }
		public string ToString(string format) { throw new System.NotImplementedException(); }
		public static ObscuredInt operator --(ObscuredInt input) { throw new System.NotImplementedException(); }
		public static ObscuredInt operator ++(ObscuredInt input) { throw new System.NotImplementedException(); }
		public static implicit operator ObscuredInt(int value) { throw new System.NotImplementedException(); }
		public static implicit operator int(ObscuredInt value) { throw new System.NotImplementedException(); }
	}
}
