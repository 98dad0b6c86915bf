/*
 * Places four walls at the screen edges by casting rays from the bottom-left and top-right screen
 * corners onto colliders on the "Base" layer. The hit points set the wall x and z positions and
 * the size of the background. A ray that misses leaves its corner at the origin.
 */
using UnityEngine;

public class ColliderPlacementPerps : MonoBehaviour {

	public Transform leftWall;
	
	public Transform rightWall;
	
	public Transform topWall;
	
	public Transform bottomWall;
	
	public Transform bg;
	
	void Awake()
	{
		Ray bottomLeft = Camera.main.ScreenPointToRay(Vector3.zero);
		Ray topRight = Camera.main.ScreenPointToRay(new Vector3(Screen.width, Screen.height));

		RaycastHit hit;
		Vector3 minPoint = Vector3.zero;
		Vector3 maxPoint = Vector3.zero;
	
		// The mask has only the bit for the "Base" layer set.
		if (Physics.Raycast(bottomLeft, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Base")))
		{
			minPoint = hit.point;
		}
		
		if (Physics.Raycast(topRight, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Base")))
		{
			maxPoint = hit.point;
		}
		
		leftWall.position = new Vector3(minPoint.x, leftWall.position.y, leftWall.position.z);
		rightWall.position = new Vector3(maxPoint.x, rightWall.position.y, rightWall.position.z);
		
		topWall.position = new Vector3(topWall.position.x, topWall.position.y, maxPoint.z);
		bottomWall.position = new Vector3(bottomWall.position.x, bottomWall.position.y, minPoint.z);
		
		// Draws both corner rays in the Scene view for 200 seconds.
		Debug.DrawRay(bottomLeft.origin, bottomLeft.direction, Color.cyan, 200); 
		Debug.DrawRay(topRight.origin, topRight.direction, Color.red, 200);
		
		// The summed absolute values give the span only when the corners lie on either side of the
		// origin, then scale up by 5%: x from -4 to 4 gives (4 + 4) * 1.05 = 8.4.
		bg.localScale = new Vector3((Mathf.Abs(minPoint.x) + Mathf.Abs(maxPoint.x)) * 1.05F, (Mathf.Abs(minPoint.z) + Mathf.Abs(maxPoint.z)) * 1.05F, 1F);
	}
}
