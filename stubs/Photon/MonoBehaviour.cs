using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
	}
}
