/*
 * Turns this object with drag input while the game is not paused: left-button mouse drags on the
 * Windows editor, Windows player and OS X web player, touch drags elsewhere. Only input inside
 * rectRotate, the left 85% of the screen set in Start, counts. Drag deltas accumulate in rotationX
 * and rotationY, are clamped, and are composed with the rotation saved in Start, so rotation is
 * always relative to that starting pose.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MouseLock : MonoBehaviour
{
	/// <summary>
	/// Selects the branch that runs: both axes, yaw only, or pitch only.
	/// </summary>
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 0.5F;
	public float sensitivityY = 0.5F;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -20F;
	public float maximumY = 20F;
	/// <summary>
	/// Accumulated yaw and pitch in degrees.
	/// </summary>
	public float rotationX = 0F;
	public float rotationY = 0F;
	public Quaternion originalRotation;
	public PlayerRotation SPlayerRotation;
	Rect rectRotate;

	public virtual void Update ()
	{	
		if(!PlayerRotation.isPause)
		{
			// Set every frame, so inspector sensitivity values are overwritten; isSnipper slows
			// turning to 0.3.
			if(PlayerRotation.isSnipper)
			{
				sensitivityX = 0.3f;
				sensitivityY = 0.3f;
			}
			else
			{
				sensitivityX = 0.5F;
				sensitivityY = 0.5F;
			}
			
			if(Application.platform == RuntimePlatform.WindowsEditor 
			   || Application.platform == RuntimePlatform.WindowsPlayer 
			   || Application.platform == RuntimePlatform.OSXWebPlayer)
			{	
				if(rectRotate.Contains(Input.mousePosition))
				{
					if(Input.GetMouseButton(0))		
					{
						if (axes == RotationAxes.MouseXAndY) 
						{
							rotationX += Input.GetAxis("Mouse X") * sensitivityX; 
							rotationY += Input.GetAxis("Mouse Y") * sensitivityY; 
							
							rotationX = ClampAngle (rotationX, minimumX, maximumX); 
							rotationY = ClampAngle (rotationY, minimumY, maximumY); 
							
							Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up); 
							// The negative right axis makes this equal to the pitch-only branch's
							// AngleAxis(-rotationY, right), so both turn the same way for the same
							// rotationY.
							Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right); 
							
							// Yaw is applied about the starting pose's up axis, then pitch about
							// the yawed right axis.
							transform.localRotation = originalRotation * xQuaternion * yQuaternion; 
						}
						else if (axes == RotationAxes.MouseX) 
						{
							rotationX += Input.GetAxis("Mouse X") * sensitivityX; 
							Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up); 
							transform.localRotation = originalRotation * xQuaternion; 
						}
						else 
						{
							rotationY += Input.GetAxis("Mouse Y") * sensitivityY; 
							rotationY = ClampAngle (rotationY, minimumY, maximumY); 
							Quaternion yQuaternion = Quaternion.AngleAxis (-rotationY, Vector3.right); 
							transform.localRotation = originalRotation * yQuaternion; 
						}
					}
				}
			}
			else
			{
				for(int i=0; i<Input.touchCount; i++ )
				{	
					if(rectRotate.Contains(Input.GetTouch(i).position))
					{	
						if (axes == RotationAxes.MouseXAndY) 
						{
							// deltaPosition is the touch's movement in pixels since the last
							// frame; several touches inside the area add their movements in the
							// same frame.
							rotationX += Input.GetTouch(i).deltaPosition.x * sensitivityX; 
							rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY; 
							
							rotationX = ClampAngle (rotationX, minimumX, maximumX); 
							rotationY = ClampAngle (rotationY, minimumY, maximumY); 
							
							Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up); 
							Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right); 
							
							transform.localRotation = originalRotation * xQuaternion * yQuaternion;					
						}
						else if (axes == RotationAxes.MouseX) 
						{
							rotationX += Input.GetTouch(i).deltaPosition.x * sensitivityX; 
							rotationX = ClampAngle (rotationX, minimumX, maximumX); 
							Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up); 
							transform.localRotation = originalRotation * xQuaternion; 
						}
						else 
						{
							rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;
							rotationY = ClampAngle (rotationY, minimumY, maximumY); 
							Quaternion yQuaternion = Quaternion.AngleAxis (-rotationY, Vector3.right); 
							transform.localRotation = originalRotation * yQuaternion; 
						}
					}
				}
			}
		}
	}
	
	public virtual void Start()
	{
		// Stops physics from rotating the body, so collisions do not turn it.
		if(rigidbody)
			rigidbody.freezeRotation = true;
		originalRotation = transform.localRotation;
		// Captured once, so a later screen resize is not reflected. On a 1920-pixel-wide screen it
		// spans x 0-1632; it covers the full height, so only x decides.
		rectRotate = new Rect(0,0,Screen.width - (Screen.width * 0.15f),Screen.height);
	}
	
	/// <summary>
	/// Wraps by at most one turn, then clamps: with the pitch range -20 to 20, 25 becomes 20 and
	/// -370 becomes -10.
	/// </summary>
	public virtual float ClampAngle(float angle, float min, float max)
	{ 
		if (angle < -360F) 
			angle += 360F; 
		if (angle > 360F) 
			angle -= 360F; 
		return Mathf.Clamp (angle, min, max); 
	}
}
