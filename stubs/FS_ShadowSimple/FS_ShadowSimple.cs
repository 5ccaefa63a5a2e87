// Stand-in for FS_ShadowSimple (Fast Shadows asset): a simple shadow as state (enabled); nothing is drawn.
using System;
using UnityEngine;

public class FS_ShadowSimple : UnityEngine.MonoBehaviour
{
}
