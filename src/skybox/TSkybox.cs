/*
 * Builds a textured cube around the scene for Direct3D. OnCreateDevice allocates a 36-vertex
 * buffer and fills it through OnCreateVertexBuffer, and OnResetDevice turns lighting off and loads
 * the texture. Both handlers take the device as sender, so they fit the device's create and reset
 * events. Ftexture is assigned only when a reset has run.
 */
using System;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

namespace skybox
{
	public class TSkybox
	{
		///Buffer du skybox
		public VertexBuffer FVertexBuffer;
		///texture associée
		public Texture Ftexture;
		public TSkybox()
		{
		}
		
		public void OnCreateVertexBuffer(Object sender, EventArgs e)
		{
			// The 36 vertices make six faces of two triangles each, as a plain triangle list, so
			// the two corners each face's triangles share are repeated, for example entries 3 and
			// 4 copy entries 2 and 1. The cube spans −200 to 400 on every axis. Faces come in the
			// order z = 400, x = 400, z = −200, x = −200, y = 400, y = −200, and each maps the
			// whole texture from (0,0) to (1,1).
			CustomVertex.PositionTextured[] vertexData = new CustomVertex.PositionTextured[36];
			FVertexBuffer = sender as VertexBuffer;
			// Lock with offset and size 0 covers the entire buffer, which the single Write below
			// fills.
			GraphicsStream gs = FVertexBuffer.Lock(0, 0, LockFlags.None);
			vertexData[0] = new CustomVertex.PositionTextured( -200, 400, 400, 0, 1);
			vertexData[1] = new CustomVertex.PositionTextured(400, 400, 400, 1, 1);
			vertexData[2] = new CustomVertex.PositionTextured( -200,  -200, 400, 0, 0);
			vertexData[3] = vertexData[2];
			vertexData[4] = vertexData[1];
			vertexData[5] = new CustomVertex.PositionTextured(400,  -200, 400, 1, 0);
			vertexData[6] = new CustomVertex.PositionTextured(400, 400, 400, 0, 1);
			vertexData[7] = new CustomVertex.PositionTextured(400, 400,  -200, 1, 1);
			vertexData[8] = new CustomVertex.PositionTextured(400,  -200, 400, 0, 0);
			vertexData[9] = vertexData[8];
			vertexData[10] = vertexData[7];
			vertexData[11] = new CustomVertex.PositionTextured(400,  -200,  -200, 1, 0);
			vertexData[12] = new CustomVertex.PositionTextured(400, 400,  -200, 0, 1);
			vertexData[13] = new CustomVertex.PositionTextured( -200, 400,  -200, 1, 1);
			vertexData[14] = new CustomVertex.PositionTextured(400,  -200,  -200, 0, 0);
			vertexData[15] = vertexData[14];
			vertexData[16] = vertexData[13];
			vertexData[17] = new CustomVertex.PositionTextured( -200,  -200,  -200, 1, 0);
			vertexData[18] = new CustomVertex.PositionTextured( -200, 400,  -200, 0, 1);
			vertexData[19] = new CustomVertex.PositionTextured( -200, 400, 400, 1, 1);
			vertexData[20] = new CustomVertex.PositionTextured( -200,  -200,  -200, 0, 0);
			vertexData[21] = vertexData[20];
			vertexData[22] = vertexData[19];
			vertexData[23] = new CustomVertex.PositionTextured( -200,  -200, 400, 1, 0);
			vertexData[24] = new CustomVertex.PositionTextured( -200, 400,  -200, 0, 1);
			vertexData[25] = new CustomVertex.PositionTextured(400, 400,  -200, 1, 1);
			vertexData[26] = new CustomVertex.PositionTextured( -200, 400, 400, 0, 0);
			vertexData[27] = vertexData[26];
			vertexData[28] = vertexData[25];
			vertexData[29] = new CustomVertex.PositionTextured(400, 400, 400, 1, 0);
			vertexData[30] = new CustomVertex.PositionTextured( -200,  -200,  -200, 0, 1);
			vertexData[31] = new CustomVertex.PositionTextured(400,  -200,  -200, 1, 1);
			vertexData[32] = new CustomVertex.PositionTextured( -200,  -200, 400, 0, 0);
			vertexData[33] = vertexData[32];
			vertexData[34] = vertexData[31];
			vertexData[35] = new CustomVertex.PositionTextured(400,  -200, 400, 1, 0);
			gs.Write(vertexData);
			FVertexBuffer.Unlock();
		}
		
		/// <summary>  Create de tampon </summary>
		public void OnCreateDevice(Object sender, EventArgs e)
		{
			Device device = sender as Device;
			// The size, 36 PositionTextured vertices, must match the array written in
			// OnCreateVertexBuffer, which receives the new buffer as its sender.
			FVertexBuffer = new VertexBuffer(typeof(CustomVertex.PositionTextured), 36, device, 0, CustomVertex.PositionTextured.Format, Pool.Default);
			OnCreateVertexBuffer(FVertexBuffer, null);
		}
		
		///gestion de la reinitialisation du tampon
		public void OnResetDevice(Object sender, EventArgs e)
		{
			Device device = sender as Device;
			// The sky box uses no lighting, so its texture shows at full brightness whatever the
			// scene lights are. The texture is reloaded on every reset, and the previous one
			// released.
			device.RenderState.Lighting = false;
			if (Ftexture != null)
				Ftexture.Dispose();
			// The path is resolved against the working directory.
			Ftexture = TextureLoader.FromFile(device, "texture/skybox/ciel.bmp");
		}
	}
}
