using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhotonPlayer
{
	public int ID { get; }
	public string name { get; set; }
}
