/*
 * Turns this object into a draggable stick. On Android and iPhone a touch that begins on its
 * collider drags it; on other platforms the left mouse button does. The stick stays within radius
 * of its start position and snaps back on release. A press records the offset from the pointer's
 * hit on a camera-facing plane through the object. Each drag reprojects onto that plane, adds the
 * offset and clamps, and GetPosition reports the displacement scaled by radius.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour {

	private Vector3 localPosition;
	private Vector3 oldPosition;
	public GameObject cameraObject;
	private Camera _camera;
	public float radius = 3.5f;
	public GameObject joyStickPos;
	
	private float dist;
	
	private Vector3 v3Offset;
	private Plane plane;
	private float distanceOffset;
	private Ray ray;
	private RaycastHit hit;
	
	/// <summary>
	/// -1 means no touch owns the stick, since touch finger ids are never negative.
	/// </summary>
	float fingerId = -1;
	
	
	public bool joystickEnabled = true;
	
	
	void  Awake (){

	}
	
	void  Start (){
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent<Camera>();
		localPosition = transform.localPosition;
	}

	void Update(){
		if (joystickEnabled){
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					ray=_camera.ScreenPointToRay(Input.GetTouch(i).position);
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						if(Physics.Raycast(ray,out hit))
						{
							
							// Only a touch that starts on this object's own collider takes
							// ownership; the mouse path does no raycast.
							if(hit.collider != null && hit.collider.transform == transform)
							{
								fingerId = Input.GetTouch(i).fingerId;
								OnMouseDownEvent(Input.GetTouch(i).position);
							}
						}
						
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
					{							
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseUpEvent(Input.GetTouch(i).position);
							fingerId = -1;
						}
					}
				}
			}
			else
			{
				ray = _camera.ScreenPointToRay(Input.mousePosition);
				if(Input.GetMouseButtonDown(0))
				{
					OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
				
				if(Input.GetMouseButton(0))
				{
					OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
				
				if(Input.GetMouseButtonUp(0))
				{
					OnMouseUpEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
			}
		}
	}
	
	public Vector3 GetPosition(){
		// With radius 3.5 and the stick dragged 1.75 units right, this returns (0.5, 0, 0); the
		// clamp keeps the length at most 1.
		return (transform.position - oldPosition) / radius;
	}
	
	void OnMouseDownEvent(Vector2 touch)
	{
		
		
		// The plane is kept in a field for the drag handler, so a drag only tracks correctly after
		// a press has set it.
		plane.SetNormalAndPosition(_camera.transform.forward,transform.position);
		Ray ray = _camera.ScreenPointToRay(touch);
		float distanceOffset;
		plane.Raycast(ray, out distanceOffset);
		// Keeping this offset holds the grabbed point under the pointer, so the stick does not
		// jump to the pointer's position.
		v3Offset = transform.position - ray.GetPoint(distanceOffset);
	}
	void OnMouseDragEvent(Vector2 touch)
	{
		Ray ray = _camera.ScreenPointToRay(touch);
		float distanceOffset;
		plane.Raycast(ray,out distanceOffset);
		Vector3 v3 = ray.GetPoint(distanceOffset);
		
		Vector3 v3Pos = v3 + v3Offset;
		Vector3 v3DirPos = v3Pos - oldPosition;
		// ClampMagnitude shortens but keeps direction: a 7-unit pull with radius 3.5 puts the
		// stick 3.5 units out.
		transform.position = oldPosition + Vector3.ClampMagnitude(v3DirPos,radius);
	}
	
	void OnMouseUpEvent(Vector2 touch)
	{
		transform.position = oldPosition;
	}
}
