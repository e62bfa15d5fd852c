using UnityEngine;

/// <summary>
/// A route for Way_Points: its nodes in order; a circular route starts over at the first node.
/// </summary>
public class PathWay : MonoBehaviour {
	public Transform[] nodes;
	public bool isCircular;
}
