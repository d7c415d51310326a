/*
 * Checks how a level file becomes grid data and block vertices, and that read errors surface as
 * exceptions.
 */
using System.IO;
using Microsoft.DirectX.Direct3D;
using Xunit;

public class LevelTest
{
	[Fact]
	public void ReadsTheLevelAndBuildsABlockForEachCell()
	{
		map.TMap level = new map.TMap();
		// Game.Level writes the width 3, the depth 2 and both rows, so tailleX is the row length
		// and tailleZ the row count.
		level.initialize(Game.Level("120", "a21"));
		Assert.Equal(3, level.tailleX);
		Assert.Equal(2, level.tailleZ);
		Assert.Equal(new[] { "120", "a21" }, level.Vecteur);
		level.Triangle();
		// Twelve triangles per cell, 3 × 2 × 12 = 72, which counts the cell that gets no block as
		// well.
		Assert.Equal(3 * 2 * 12, level.Number_triangle);

		level.OnCreateDevice(Game.Device(), null);
		CustomVertex.PositionTextured[] vertices = (CustomVertex.PositionTextured[]) level.FVertexBuffer.Stream.Data;
		// Each cell has 36 vertices, 12 triangles of 3 each, so the buffer holds 216.
		Assert.Equal(3 * 2 * 36, vertices.Length);
		Assert.Equal(CustomVertex.PositionTextured.Format, level.FVertexBuffer.Description.VertexFormat);
		// cell (x, z) fills slot (z * 3 + x) * 36; its first vertex is its corner at the top
		float[][] corners = { new float[] { 0, 0, 0 }, new float[] { 1, 5, 0 }, null, new float[] { 0, 0, 1 }, new float[] { 1, 5, 1 }, new float[] { 2, 0, 1 } };
		// The cells marked 2 have their first corner at height 5, those marked 1 or a at 0, and
		// the 0 cell's slot stays all default vertices.
		for (int cell = 0; cell < 6; cell++)
		{
			CustomVertex.PositionTextured first = vertices[cell * 36], bottom = vertices[cell * 36 + 2];
			if (corners[cell] == null)
				Assert.Equal(new CustomVertex.PositionTextured[36], new System.ArraySegment<CustomVertex.PositionTextured>(vertices, cell * 36, 36));
			else
			{
				Assert.Equal(corners[cell], new[] { first.X, first.Y, first.Z });
				// Vertex 2 of each built block lies at height -1.
				Assert.Equal(-1, bottom.Y);
			}
		}
	}

	[Fact]
	public void MissingFileAndBadNumberRaiseThroughIOTest()
	{
		Assert.Throws<FileNotFoundException>(() => new map.TMap().initialize("nothere.txt"));
		string name = Game.Level("11", "11");
		// The file is rewritten so that the width line reads x, and this non-number must raise
		// ERuntimeError.
		File.WriteAllText(Path.Combine("map", name), "x\n2\n11\n11\n");
		Assert.Throws<Borland.Delphi.ERuntimeError>(() => new map.TMap().initialize(name));
	}
}
