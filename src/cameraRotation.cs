/*
 * Orbits the camera around a target at a set distance, driven by touch drags that do not land on
 * the gas, brake, transmission or steering controls. Start reads the current Euler angles into x
 * and y and places the camera behind the target. Update mirrors horizontal drags when the camera
 * and target up vectors point apart. It then applies each moved touch to x and y and rebuilds the
 * rotation and position. It also eases the distance between 6 and 8 depending on pitch.
 */
using UnityEngine;
using System;
[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class cameraRotation : MonoBehaviour {
	
	public  Transform target;
	public  float    distance = 6.0f;
	public  float    xSpeed = 20.0f;
	public  float    ySpeed = 20.0f;
	
	/// <summary>
	/// Pitch limits in degrees; Update clamps y into this range after every drag.
	/// </summary>
	public  int      yMinLimit = 30;
	public  int      yMaxLimit = 90;
	
	private float    x = 0.0f;
	private float    y = 0.0f;
	
	public int		 xsign = 1;

	public GUITexture gasPedal,brakePedal,transmissionControl;
	public TouchSteering	steeringWheel;
	
	public bool hitGUI;
	public Vector2 touchPosition;
	
	public void Start() {
	    Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
		Quaternion rotation 		= Quaternion.Euler(y, x, 0);
		// Puts the camera distance units back along the rotated forward axis from the target, so
		// it faces the target.
		Vector3    camToTargetPos 	= rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
		
		transform.rotation			= rotation;
		transform.position 			= camToTargetPos;	
	}
	
	//Hack for not knowing if the car is upside down
	public void Update() {
		Vector3 camUp =transform.TransformDirection(Vector3.up);
		Vector3 carUp =target.transform.TransformDirection (Vector3.up);
		// A negative dot product means the up vectors differ by more than 90 degrees, so
		// horizontal drags are reversed.
		if(Vector3.Dot(camUp,carUp)>=0)
			xsign=1;
		else
			xsign=-1;

		foreach (Touch t in Input.touches)
		{
			// guiHit reads this field, so it must be set before the check below.
			touchPosition = t.position;
			if(t.phase == TouchPhase.Moved &&!guiHit())
			{
				Vector2 touchDeltaPosition= FixedTouchDelta(t);
				
				// For example, a 10 pixel drag with xSpeed 20 turns the camera 10 * 20 * 0.02 = 4
				// degrees.
				x += xsign*touchDeltaPosition.x * xSpeed * 0.02f;
				y -= touchDeltaPosition.y * ySpeed * 0.02f;
				y = Mathf.Clamp(y, yMinLimit, yMaxLimit);
				
				Quaternion rotation = Quaternion.Euler(y, x, 0);
				Vector3 camToTargetPos = rotation * new Vector3(0.0F, 0.0F, -distance) + target.position;
				
				transform.rotation = rotation;
				transform.position = camToTargetPos;
			}
		}
		//Zoom out as the user looks down to see the trailer
		if (y>60)
			distance+=0.1f;
		else
			distance-=0.1f;
		
		// At 0.1 per frame, growing from 6 to 8 takes 20 frames.
		distance = Mathf.Clamp(distance,6,8);
		
	}

	public Vector2 FixedTouchDelta(Touch aTouch)
	{
		// Rescales the delta by frame time over the touch's own sample time; a zero, NaN or
		// infinite ratio, as from a zero touch deltaTime, keeps the raw delta.
		float coef = Time.deltaTime / aTouch.deltaTime;
		if (coef == 0 || float.IsNaN(coef) || float.IsInfinity(coef))
			coef = 1;
		return aTouch.deltaPosition * coef;
	}
	
	//Hack to prevent camera moving while on the pedals
	public bool	guiHit()
	{
		// A hit on any of the three textures or the steering wheel blocks camera movement for that
		// touch.
		if(gasPedal.HitTest(touchPosition)||
		   brakePedal.HitTest(touchPosition)||
		   transmissionControl.HitTest(touchPosition)||
		   steeringWheel.checkTouch(touchPosition))
			return true;
		else
			return false;
	}
}
