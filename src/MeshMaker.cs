using UnityEngine;

[ExecuteInEditMode]
public class MeshMaker : MonoBehaviour
{
	public Vector2 totalSize;
	public Vector2 planeSize;
	public float fCameraSize;
	
	/// <summary>
	/// Runs in edit mode too, so reloading the scene rebuilds the quad; an existing filter or
	/// renderer is reused.
	/// </summary>
	void Awake()
	{
		// Create a MeshFilter and MeshRenderer
		MeshFilter filter = gameObject.GetComponent<MeshFilter>();
		if( filter == null ) {		// Check if there is already a MeshFilter component
			filter = gameObject.AddComponent<MeshFilter>();
		}
		
		MeshRenderer renderer = gameObject.GetComponent<MeshRenderer>();
		if( renderer == null ) 		// Check if there is already a MeshRenderer component
		{
			renderer =  gameObject.AddComponent<MeshRenderer>();
		}
		
		Mesh mesh = new Mesh();
		
		// 최종 플레인의 y사이즈를 구하고, x사이즈를 계산해 매쉬의 vertices에 넣어준다
		float fY = planeSize.y / totalSize.y * fCameraSize;
		float fX = fY * (planeSize.x / planeSize.y);
		mesh.vertices = new Vector3[]{
			new Vector3( -fX, -fY),
			new Vector3( -fX, fY),
			new Vector3( fX, -fY),
			new Vector3( fX, fY)
		};
		
		// Two triangles over the four corners, ordered to face the camera.
		mesh.triangles = new int[]{0,1,3,0,3,2};
		mesh.uv = new Vector2[]{new Vector2(0f,0f), new Vector2(0f,1f), new Vector2(1f,0f), new Vector2(1f,1f)};
		
		filter.sharedMesh = mesh;
		filter.mesh = mesh;
		
		renderer.castShadows = false;
		renderer.receiveShadows = false;
		
		mesh.Optimize();
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
	}
}
