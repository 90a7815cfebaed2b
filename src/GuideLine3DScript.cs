/*
 * Stretches a thin box mesh between two 3D points as a colored guide line. MakeCollisionBox turns
 * the endpoints into a center, an orthonormal frame and half-extents in m_pCollBox; CreateLine3D
 * reads that box, builds its eight corners and writes them into the attached MeshFilter's mesh,
 * then recomputes normals and tints the material. Start zeroes the box and draws one line from the
 * origin to itself.
 */
using UnityEngine;

public class GuideLine3DScript : MonoBehaviour
{
	#region profile code
	private COLLISION_BOX m_pCollBox;
	#endregion profile code

	private void Start()
	{
		// collision box init
		m_pCollBox.m_center = Vector3.zero;
		m_pCollBox.m_axis00 = Vector3.zero;
		m_pCollBox.m_axis01 = Vector3.zero;
		m_pCollBox.m_axis02 = Vector3.zero;
		m_pCollBox.m_extent = Vector3.zero;
		
		// create test line
		Vector3 theStart = Vector3.zero;
		Vector3 theEnd = Vector3.zero;
		Color theColor = Color.white;
		CreateLine3D(theStart, theEnd, theColor);
	}

	// create 3d line be range
	public void CreateLine3D(Vector3 vStart, Vector3 vEnd, Color a_SColor)
	{
		// make collision box
		MakeCollisionBox(vStart,vEnd,ref m_pCollBox);
		
		// make new 3dline
		Vector3[] pBoxVertex = new Vector3[8];
		// Corner = center ± each axis × its half-extent; indices 0–3 take −m_axis02, 4–7 take
		// +m_axis02, and within each set the m_axis00/m_axis01 signs run (−,−), (−,+), (+,+),
		// (+,−).
		pBoxVertex[0] = m_pCollBox.m_center + (-m_pCollBox.m_axis00 * m_pCollBox.m_extent[0] + -m_pCollBox.m_axis01 * m_pCollBox.m_extent[1] + -m_pCollBox.m_axis02 * m_pCollBox.m_extent[2]);
		pBoxVertex[1] = m_pCollBox.m_center + (-m_pCollBox.m_axis00 * m_pCollBox.m_extent[0] + m_pCollBox.m_axis01 * m_pCollBox.m_extent[1] + -m_pCollBox.m_axis02 * m_pCollBox.m_extent[2]);
		pBoxVertex[2] = m_pCollBox.m_center + (m_pCollBox.m_axis00 * m_pCollBox.m_extent[0] + m_pCollBox.m_axis01 * m_pCollBox.m_extent[1] + -m_pCollBox.m_axis02 * m_pCollBox.m_extent[2]);
		pBoxVertex[3] = m_pCollBox.m_center + (m_pCollBox.m_axis00 * m_pCollBox.m_extent[0] + -m_pCollBox.m_axis01 * m_pCollBox.m_extent[1] + -m_pCollBox.m_axis02 * m_pCollBox.m_extent[2]);
		pBoxVertex[4] = m_pCollBox.m_center + (-m_pCollBox.m_axis00 * m_pCollBox.m_extent[0] + -m_pCollBox.m_axis01 * m_pCollBox.m_extent[1] + m_pCollBox.m_axis02 * m_pCollBox.m_extent[2]);
		pBoxVertex[5] = m_pCollBox.m_center + (-m_pCollBox.m_axis00 * m_pCollBox.m_extent[0] + m_pCollBox.m_axis01 * m_pCollBox.m_extent[1] + m_pCollBox.m_axis02 * m_pCollBox.m_extent[2]);
		pBoxVertex[6] = m_pCollBox.m_center + (m_pCollBox.m_axis00 * m_pCollBox.m_extent[0] + m_pCollBox.m_axis01 * m_pCollBox.m_extent[1] + m_pCollBox.m_axis02 * m_pCollBox.m_extent[2]);
		pBoxVertex[7] = m_pCollBox.m_center + (m_pCollBox.m_axis00 * m_pCollBox.m_extent[0] + -m_pCollBox.m_axis01 * m_pCollBox.m_extent[1] + m_pCollBox.m_axis02 * m_pCollBox.m_extent[2]);
		
		Mesh tempGameObjectMesh = GetComponent<MeshFilter>().mesh;
		if(tempGameObjectMesh != null)
		{
		    // vertice setting
		    Vector3[] tempGameObjectMeshVertice = tempGameObjectMesh.vertices;
		    // The mesh must already hold at least 24 vertices; each of the eight corners fills
		    // three slots, and triangles stay unchanged.
		    tempGameObjectMeshVertice[ 0] = pBoxVertex[7];
		    tempGameObjectMeshVertice[ 1] = pBoxVertex[4];
		    tempGameObjectMeshVertice[ 2] = pBoxVertex[6];
		    tempGameObjectMeshVertice[ 3] = pBoxVertex[5];
		    tempGameObjectMeshVertice[ 4] = pBoxVertex[2];
		    tempGameObjectMeshVertice[ 5] = pBoxVertex[1];
		    tempGameObjectMeshVertice[ 6] = pBoxVertex[3];
		    tempGameObjectMeshVertice[ 7] = pBoxVertex[0];
		    tempGameObjectMeshVertice[ 8] = pBoxVertex[6];
		    tempGameObjectMeshVertice[ 9] = pBoxVertex[5];
		    tempGameObjectMeshVertice[10] = pBoxVertex[2];
		    tempGameObjectMeshVertice[11] = pBoxVertex[1];
		    tempGameObjectMeshVertice[12] = pBoxVertex[3];
		    tempGameObjectMeshVertice[13] = pBoxVertex[4];
		    tempGameObjectMeshVertice[14] = pBoxVertex[0];
		    tempGameObjectMeshVertice[15] = pBoxVertex[7];
		    tempGameObjectMeshVertice[16] = pBoxVertex[4];
		    tempGameObjectMeshVertice[17] = pBoxVertex[1];
		    tempGameObjectMeshVertice[18] = pBoxVertex[0];
		    tempGameObjectMeshVertice[19] = pBoxVertex[5];
		    tempGameObjectMeshVertice[20] = pBoxVertex[3];
		    tempGameObjectMeshVertice[21] = pBoxVertex[6];
		    tempGameObjectMeshVertice[22] = pBoxVertex[7];
		    tempGameObjectMeshVertice[23] = pBoxVertex[2];
		    // Writing back is required because the vertices property hands out a copy.
		    tempGameObjectMesh.vertices = tempGameObjectMeshVertice;
		    
		    // normal recalculate
		    tempGameObjectMesh.RecalculateNormals();
		    
		    //color setting
		    renderer.material.color = a_SColor;
		}
	}

	// create collision box : box-position, line-axis01
	public void MakeCollisionBox(Vector3 vEye, Vector3 vLookat, ref COLLISION_BOX pCollBox)
	{
		// center
		Vector3 vCenter = Vector3.zero;
		// Midpoint, e.g. (0,0,0) and (2,4,0) give (1,2,0).
		vCenter.x = (vEye.x + vLookat.x) / 2.0f;
		vCenter.y = (vEye.y + vLookat.y) / 2.0f;
		vCenter.z = (vEye.z + vLookat.z) / 2.0f;
		
		// axis00 : eye - lookat
		Vector3 vAxis00 = Vector3.zero;
		// Length is kept before normalizing; half of it becomes the extent along the line.
		vAxis00 = vEye - vLookat;
		// normal
		float fAxis00Length = vAxis00.magnitude;
		vAxis00.Normalize();

		// axis01 : axis02 x axis00
		Vector3 vAxis01 = Vector3.zero;
		Vector3 vAxis02Temp = new Vector3(0, 1, 0);
		// For a vertical line the cross product with up is zero, so this axis and the next
		// normalize to zero and the box flattens.
		vAxis01 = Vector3.Cross(vAxis02Temp, vAxis00);
		// normal
		vAxis01.Normalize();

		// axis02 : axis00 x axis01
		Vector3 vAxis02 = Vector3.zero;
		vAxis02 = Vector3.Cross(vAxis00, vAxis01);
		// normal
		vAxis02.Normalize();
		
		// setting
		// center
		pCollBox.m_center.x = vCenter.x;
		pCollBox.m_center.y = vCenter.y;
		pCollBox.m_center.z = vCenter.z;
		// axis00
		pCollBox.m_axis00.x = vAxis01.x;
		pCollBox.m_axis00.y = vAxis01.y;
		pCollBox.m_axis00.z = vAxis01.z;
		// axis01
		pCollBox.m_axis01.x = vAxis02.x;
		pCollBox.m_axis01.y = vAxis02.y;
		pCollBox.m_axis01.z = vAxis02.z;
		// axis02
		pCollBox.m_axis02.x = vAxis00.x;
		pCollBox.m_axis02.y = vAxis00.y;
		pCollBox.m_axis02.z = vAxis00.z;
		// extent
		pCollBox.m_extent.x = 0.05f;
		pCollBox.m_extent.y = 0.05f;
		pCollBox.m_extent.z = fAxis00Length / 2.0f;
	}
}
