/*
 * Builds and caches meshes of one degenerate triangle per cell of a width-by-height grid, split
 * across meshes of at most 21666 triangles. The three vertices of a triangle share the cell's
 * position, scaled to -1 to 1 on x and y at z 1, with a corner UV in the first set and the cell's
 * grid fraction in the second. The static cache lasts until the size changes or a mesh is
 * destroyed.
 */
using UnityEngine;
using System;

[Serializable]
public class Triangles : MonoBehaviour {

	[NonSerialized]
	public static Mesh[] meshes;

	[NonSerialized]
	public static int currentTris;

	[NonSerialized]
	public static int currentWidth;


	// Static Functions
	public static bool HasMeshes () {
		// Uses the engine's == on each mesh, so a destroyed mesh counts as missing; an empty array
		// passes.
		return !(meshes == null || System.Linq.Enumerable.Any(meshes, t => t == null));
	}

	public static void Cleanup () {
		if (meshes == null) return;
		for (int i = 0; i < meshes.Length; i++) {
			if (meshes[i] != null) {
				UnityEngine.Object.DestroyImmediate(meshes[i]);
				meshes[i] = null;
			}
		}
		meshes = null;
	}

	public static Mesh[] GetMeshes (int totalWidth, int totalHeight) {
		// The cache is reused only when every mesh still exists and the width and height match the
		// last call; otherwise the old meshes are destroyed.
		if (HasMeshes() && currentTris == totalWidth * totalHeight && currentWidth == totalWidth) {
			return meshes;
		}
		Cleanup();

		// Three vertices per triangle, so each mesh has at most 64998 vertices.
		int maxTris = 21666;
		int totalTris = totalWidth * totalHeight;
		currentTris = totalTris;
		currentWidth = totalWidth;

		// 200 by 150 gives 30000 triangles, so two meshes: 21666, then 8334. Zero triangles give
		// an empty array.
		int meshCount = Mathf.CeilToInt(1f * totalTris / (1f * maxTris));
		meshes = new Mesh[meshCount];

		int meshIndex = 0;
		for (int triOffset = 0; triOffset < totalTris; triOffset += maxTris) {
			int triCount = Mathf.Clamp(totalTris - triOffset, 0, maxTris);
			meshes[meshIndex] = GetMesh(triCount, triOffset, totalWidth, totalHeight);
			meshIndex++;
		}
		return meshes;
	}

	public static Mesh GetMesh (int triCount, int triOffset, int totalWidth, int totalHeight) {
		Mesh mesh = new Mesh();
		// Keeps the meshes out of saved scenes.
		mesh.hideFlags = HideFlags.DontSave;

		Vector3[] verts = new Vector3[triCount * 3];
		Vector2[] uvs = new Vector2[triCount * 3];
		Vector2[] uvs2 = new Vector2[triCount * 3];
		int[] tris = new int[triCount * 3];

		for (int i = 0; i < triCount; i++) {
			int baseIndex = i * 3;
			int triIndex = triOffset + i;

			// Width 4, height 2, triIndex 5: x = 1/4 = 0.25, y = 1/2 = 0.5, so the position is
			// (-0.5, 0, 1).
			float x = Mathf.Floor((float)(triIndex % totalWidth)) / totalWidth;
			float y = Mathf.Floor((float)(triIndex / totalWidth)) / totalHeight;

			Vector3 position = new Vector3(x * 2 - 1, y * 2 - 1, 1f);
			verts[baseIndex + 0] = position;
			verts[baseIndex + 1] = position;
			verts[baseIndex + 2] = position;

			uvs[baseIndex + 0] = new Vector2(0f, 0f);
			uvs[baseIndex + 1] = new Vector2(1f, 0f);
			uvs[baseIndex + 2] = new Vector2(0f, 1f);

			uvs2[baseIndex + 0] = new Vector2(x, y);
			uvs2[baseIndex + 1] = new Vector2(x, y);
			uvs2[baseIndex + 2] = new Vector2(x, y);

			// Indices are local to this mesh, while triIndex counts across the whole grid.
			tris[baseIndex + 0] = baseIndex + 0;
			tris[baseIndex + 1] = baseIndex + 1;
			tris[baseIndex + 2] = baseIndex + 2;
		}

		// Vertices go first because Unity checks triangle indices against the current vertex
		// count.
		mesh.vertices = verts;
		mesh.triangles = tris;
		mesh.uv = uvs;
		mesh.uv2 = uvs2;
		return mesh;
	}
}
