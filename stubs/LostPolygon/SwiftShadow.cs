// Stand-in for SwiftShadow (Lost Polygon Swift Shadows asset): a blob shadow as state (enabled); nothing is drawn.
using System;
using UnityEngine;

public class SwiftShadow : UnityEngine.MonoBehaviour
{
}
