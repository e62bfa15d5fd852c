using UnityEngine;

public class setsortingorder : MonoBehaviour {

	public int sortingOrder;
	// Use this for initialization
	void Start () {
		
		// Applied once at start and needs a MeshRenderer on this object.
		gameObject.GetComponent<MeshRenderer>().sortingOrder=sortingOrder;
		
			}
	
	// Update is called once per frame
	void Update () {
	
	}
}
