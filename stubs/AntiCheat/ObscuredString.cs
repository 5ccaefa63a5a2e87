using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public class ObscuredString
	{
		public static implicit operator ObscuredString(string value) { throw new System.NotImplementedException(); }
		public static implicit operator string(ObscuredString value) { throw new System.NotImplementedException(); }
	}
}
