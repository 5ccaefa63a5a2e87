using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomInfo
{
	public byte maxPlayers { get; }
	public string name { get; }
	public int playerCount { get; }
}
