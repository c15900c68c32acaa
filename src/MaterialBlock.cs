/*
 * Draws numberOfObjects copies of one mesh every frame, with per-copy colour and tiling set
 * through one reused property block.
 */
using UnityEngine;

public class MaterialBlock : MonoBehaviour {

	public int numberOfObjects = 1;
	public Mesh mesh;
	public Material mat;
	private MaterialPropertyBlock block;
	private int colorID;
	private int tilingID;
	public Vector3[] positions;
	public Vector3[] rotations;
	public Vector3[] scales;
	public Vector4[] tilings;
	public Color32[] colors;
	private Matrix4x4[] matrixes;

	// Use this for initialization
	void Start () {
		matrixes = new Matrix4x4[numberOfObjects];
		block = new MaterialPropertyBlock ();
		colorID = Shader.PropertyToID("_Color");
		tilingID = Shader.PropertyToID ("_MainTex_ST");
		for (int i = 0; i < numberOfObjects; i++) {
			// Matrices are built once here, so editing positions, rotations or scales after Start
			// has no effect. Every array needs at least numberOfObjects entries.
			matrixes [i] = Matrix4x4.TRS (positions[i], Quaternion.Euler(rotations[i]), scales[i]);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		for (int i = 0; i < numberOfObjects; i++) {
			block.SetColor (colorID, colors[i]);
			block.SetVector (tilingID, tilings [i]);
			Graphics.DrawMesh (mesh, matrixes [i], mat, 0, null, 0, block);
		}
	}
}
