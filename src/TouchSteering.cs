/*
 * Reports whether a screen point falls inside the wheel's GUITexture rectangle.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchSteering : MonoBehaviour
{
	public GUITexture wheel;
	public bool checkTouch(Vector2 touchPosition)
	{
		return wheel.HitTest(touchPosition);
	}
}
