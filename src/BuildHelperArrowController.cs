/*
 * Draws a one-unit quad that is stretched and turned to run from a start point to an end point,
 * with its texture scrolling along it. Init must be called first, because CreatePlane gives the
 * MeshFilter the mesh that UpdateArrow then scales and orients.
 */
using UnityEngine;

public class BuildHelperArrowController : MonoBehaviour
{
	#region Public Methods

	public	void	Init(Vector3 startPoint, Vector3 endPoint)
	{
		CreatePlane();
		UpdateArrow(startPoint, endPoint);
	}

	public	void	UpdateArrow(Vector3 startPoint, Vector3 endPoint)
	{
		var distance = Vector3.Distance(startPoint, endPoint);
		// The quad spans local z from 0 to 1, so scaling z by the distance makes it end exactly at
		// endPoint; points 3 units apart give a scale of (1, 1, 3).
		transform.localScale = new Vector3(1, 1, distance);
			
		// The texture repeats once per unit of length instead of stretching with the arrow.
		renderer.material.mainTextureScale = new Vector2(1, distance);
		transform.position = startPoint;
		transform.LookAt(endPoint, Vector3.back);
	}
	#endregion

	#region MonoBehaviour

	// Update is called once per frame
	void Update()
	{
		// The offset runs from 0 toward -1 each second, so the pattern scrolls one tile per
		// second.
		renderer.material.mainTextureOffset = new Vector2(0, -Time.timeSinceLevelLoad % 1);
	}
	
	#endregion	

	#region Private Methods
	
	private	void	CreatePlane()
	{
		var width = 1f;
		var height =1f;
		
		var mf = GetComponent<MeshFilter>();
		var mesh = new Mesh();
        mf.mesh = mesh;

        //add the geometry...
        mesh.vertices = new Vector3[]
		{
			new Vector3(-width * .5f, 0, 0),
			new Vector3(width * .5f, 0, 0),
			new Vector3(-width * .5f, 0, height),
			new Vector3(width * .5f, 0, height)
		};
        // These are two triangles over the four corners. The corners span x from -0.5 to 0.5 and z
        // from 0 to 1, which puts the pivot on the start edge.
        mesh.triangles = new int[]{0, 2, 1, 2, 3, 1};
        mesh.normals = new Vector3[]{-Vector3.forward,-Vector3.forward,-Vector3.forward,-Vector3.forward};
        mesh.uv = new Vector2[]{new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1)};
	}
	
	#endregion
}
