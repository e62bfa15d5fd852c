using UnityEngine;

/// <summary>
/// On-screen button of the menus and dialogs. Touching its collider raises TouchDown_Click_Event
/// with the button's own GameObject.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event System.Action<GameObject> TouchDown_Click_Event;

	void OnMouseDown(){
		if (TouchDown_Click_Event != null) {
			TouchDown_Click_Event (gameObject);
		}
	}
}
