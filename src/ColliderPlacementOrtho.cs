/*
 * Moves four wall transforms to the edges of the main camera's view when enabled. The viewport
 * corners (0,0,0) and (1,1,1) give the world x bounds for the side walls and z bounds for the top
 * and bottom walls.
 */
using UnityEngine;

public class ColliderPlacementOrtho : MonoBehaviour {

	public Transform leftWall;
	
	public Transform rightWall;
	
	public Transform topWall;
	
	public Transform bottomWall;
	
	private void OnEnable()
	{
		Vector3 minPoint = Camera.main.ViewportToWorldPoint(Vector3.zero);
		Vector3 maxPoint = Camera.main.ViewportToWorldPoint(Vector3.one);
		
		leftWall.position = new Vector3(minPoint.x, leftWall.position.y, leftWall.position.z);
		rightWall.position = new Vector3(maxPoint.x, rightWall.position.y, rightWall.position.z);
		
		topWall.position = new Vector3(topWall.position.x, topWall.position.y, maxPoint.z);
		bottomWall.position = new Vector3(bottomWall.position.x, bottomWall.position.y, minPoint.z);
	}
}
