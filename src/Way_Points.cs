/*
 * Moves an animal along a PathWay's nodes. Each frame, Update plays a movement clip chosen by the
 * object's name. While follow is true, it also turns toward objectToMoveTowards, steps forward,
 * and lets checkAndChangeNextNode advance the target once it is reached. Start sets follow to
 * false, so movement starts only after setCustomStartNode; setNewPath sets it to false again. The
 * wolf script enables or disables this component depending on how close the animal is to the goat.
 */
using UnityEngine;

public class Way_Points : MonoBehaviour {
	
	public Transform objectToMoveTowards;
	public PathWay path;
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex=0;
	private Transform currentNodeTrasform;
	public bool isCustomStart=false;
	bool follow=true;
	
	void Start () 
	{
		follow=false;
		Debug.Log("TrainWayPointFollow starts");
		
		// With isCustomStart set, objectToMoveTowards should share its name with a node, and that
		// call sets follow to true. Otherwise the target stays as assigned in the Inspector and
		// follow stays false.
		if(isCustomStart){
			setCustomStartNode(objectToMoveTowards.gameObject);
		}
		else{
			currentNodeTrasform=path.nodes[currentNodeIndex].transform;
		}
		
	}	
	
	// Update is called once per frame
	void Update () 
	{
		
		if(gameObject.name.Equals("LION"))
		{
			gameObject.animation.Play("walk");
		}
		
		if(gameObject.name.Equals("BEAR")|| gameObject.name.Equals("HIPPOPOTAMUS"))
		{
			gameObject.animation.Play("run");
		}
		
		if(gameObject.name.Equals("Deer new2"))
		{
			gameObject.animation.Play("RunLoop");
		}
		if(gameObject.name.Equals("ZEBRA"))
		{
			gameObject.animation.Play("galop");
		}
		if(gameObject.name.Equals("cheetahh"))
		{
			gameObject.animation.Play("Slow Run");
		}
		if(gameObject.name.Equals("panther"))
		{
			gameObject.animation.Play("Slow Run");
		}
		if(gameObject.name.Equals("ELEPHANT"))
		{
			gameObject.animation.Play("ambleTuskAttack");
		}
		
		if(gameObject.name.Equals("Wolf"))
		{
			gameObject.animation.Play("Run");
		}
		
		if(follow){
			// Clamp01 keeps both the turn blend and the distance moved at or below 1 per frame.
			// For example, speed 30 with a 0.02 s frame moves 0.6 units.
			float step = Mathf.Clamp01(turnSpeed * Time.deltaTime);
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation,Quaternion.LookRotation(objectToMoveTowards.position-transform.position),step);
			
			float moveStep =  Mathf.Clamp01(speed * Time.deltaTime);
			transform.position += transform.forward * moveStep;
			Debug.DrawLine(transform.position, objectToMoveTowards.position,Color.cyan);

			checkAndChangeNextNode();
		}
		
	}
	
	void checkAndChangeNextNode()
	{
		// A node counts as reached within 2 units, and the target then moves to the next index; a
		// route that is not circular keeps its last node.
		if((transform.position-path.nodes[currentNodeIndex].transform.position).magnitude<2 && (path.isCircular || currentNodeIndex<path.nodes.Length-1)){
			
			currentNodeIndex++;

			// On a circular path the index can reach nodes.Length. The modulo wraps it: with 4
			// nodes, index 4 targets node 0, and the block below then resets the index to 0.
			objectToMoveTowards = path.nodes[currentNodeIndex % path.nodes.Length];
		}
		//last node
		if(path.isCircular && path.nodes.Length==currentNodeIndex){
			currentNodeIndex = 0;
			objectToMoveTowards = path.nodes[currentNodeIndex];
			currentNodeTrasform = path.nodes[currentNodeIndex].transform;
		}
	}
	
	public void setNewPath(PathWay path_){
		
		Debug.Log("setting New Path for" +gameObject.name);
		path=path_;
		currentNodeIndex = 0;
		objectToMoveTowards = path.nodes[currentNodeIndex];
		currentNodeTrasform = path.nodes[currentNodeIndex].transform;
		follow=false;
	}
	
	public void setCustomStartNode(GameObject customStartNode){
		Debug.Log("setting new path with custom node");
		// If no node name matches, the index and target stay unchanged, but follow is still set to
		// true.
		for(int i=0;i<path.nodes.Length;i++){
			if(customStartNode.name == path.nodes[i].name){
				Debug.Log("---->customNodeIndex:"+i);
				currentNodeIndex = i;
				objectToMoveTowards = path.nodes[i];
				currentNodeTrasform = objectToMoveTowards.transform;
				break;
			}
		}
		follow=true;
	}
	
}
