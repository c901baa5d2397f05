using UnityEngine;
using Xunit;

public class TrianglesTests {
	[Fact]
	public void GetMeshes_BuildsOnePointPerCell_CachesBySize_Cleanup () {
		Triangles.Cleanup();
		Mesh[] meshes = Triangles.GetMeshes(4, 4);
		Assert.Single(meshes);
		Assert.Equal(48, meshes[0].vertices.Length);
		Assert.Equal(new Vector3(0, -0.5f, 1), meshes[0].vertices[6 * 3]);
		Assert.Same(meshes, Triangles.GetMeshes(4, 4));
		Assert.True(Triangles.HasMeshes());

		// Another size with the same number of points gets its own grid, and the old meshes go.
		Mesh[] tall = Triangles.GetMeshes(2, 8);
		Assert.Equal(new Vector3(-1, -0.25f, 1), tall[0].vertices[6 * 3]);
		Assert.True(meshes[0] == null);

		Mesh mesh = tall[0];
		Triangles.Cleanup();
		Assert.False(Triangles.HasMeshes());
		Assert.True(mesh == null);
	}
}
