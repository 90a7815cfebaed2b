/*
 * Draws a fixed 66 by 40 white rectangle as an editor gizmo at height 1, with corners at x ±33 and
 * z ±20.
 */
using UnityEngine;

public class MapEditScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}

	/*
	 * 各業を描いて見分けをつける。20,33,20,-33
	 */ 
	void OnDrawGizmos()
	{		
		// The lines are in world coordinates and ignore this object's transform.
		Gizmos.color = Color.white;

		//垂直に伸ばす
		Vector3 vLineBegin = new Vector3(-33.0f,1.0f,20.0f);
		Vector3 vLineEnd = new Vector3(-33.0f,1.0f,-20.0f);
		Gizmos.DrawLine(vLineBegin, vLineEnd);

		//横軸を伸ばす
		vLineBegin = new Vector3(-33.0f,1.0f,20.0f);
		vLineEnd = new Vector3(33.0f,1.0f,20.0f);
		Gizmos.DrawLine(vLineBegin, vLineEnd);

		//横軸横軸を伸ばす
		vLineBegin = new Vector3(-33.0f,1.0f,-20.0f);
		vLineEnd = new Vector3(33.0f,1.0f,-20.0f);
		Gizmos.DrawLine(vLineBegin, vLineEnd);

		//垂直に伸ばす
		vLineBegin = new Vector3(33.0f,1.0f,20.0f);
		vLineEnd = new Vector3(33.0f,1.0f,-20.0f);
		Gizmos.DrawLine(vLineBegin, vLineEnd);
	}	
}
