/*
 * Creates and resets the skybox on the test device, then checks its 36-vertex buffer, its texture
 * and the lighting state. It also loads the player mesh from a file and checks that a missing file
 * throws.
 */
using System.IO;
using Microsoft.DirectX.Direct3D;
using Xunit;

public class SkyboxAndPersoTest
{
	[Fact]
	public void BuffersMeshesAndTexturesLoadFromTheirFilesAndAMissingFileRaises()
	{
		Device device = Game.Device();
		skybox.TSkybox sky = new skybox.TSkybox();
		sky.OnCreateDevice(device, null);
		// Lighting is turned on first, so the check below shows that OnResetDevice turns it off.
		device.RenderState.Lighting = true;
		sky.OnResetDevice(device, null);
		CustomVertex.PositionTextured[] vertices = (CustomVertex.PositionTextured[]) sky.FVertexBuffer.Stream.Data;
		Assert.Equal(36, vertices.Length);
		Assert.Equal(CustomVertex.PositionTextured.Format, sky.FVertexBuffer.Description.VertexFormat);
		Assert.Equal(new[] { -200f, 400, 400 }, new[] { vertices[0].X, vertices[0].Y, vertices[0].Z });
		Assert.NotNull(sky.Ftexture);
		Assert.False(device.RenderState.Lighting);

		perso.TPerso player = new perso.TPerso();
		player.initialize(device, "perso.x");
		Assert.NotNull(player.mesh);
		Assert.Null(player.meshtextures[0]);
		Assert.Throws<FileNotFoundException>(() => new perso.TPerso().initialize(device, "nothere.x"));
	}
}
