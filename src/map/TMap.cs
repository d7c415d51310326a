/*
 * Builds a block world from a text grid for Managed Direct3D. initialize reads a width, a row
 * count and that many rows of characters into Vecteur. OnCreateDevice then sizes a vertex buffer
 * at 36 vertices per grid cell and calls Cube_Create, which turns each cell other than '0' into a
 * textured box whose top height depends on its character. OnResetDevice sets render states and
 * reloads the texture. initialize must run before OnCreateDevice, since the buffer size and the
 * geometry both come from tailleX, tailleZ and Vecteur.
 */
namespace map
{
    using Borland.Delphi;
    using Vertex = Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured;

    public class TMap
    {
        /// <summary>
        /// Columns per row; each Vecteur row must hold at least this many characters, because
        /// Triangle and Cube_Create index every row up to tailleX - 1.
        /// </summary>
        public int tailleX;

        /// <summary>
        /// Number of rows read from the file and the length of Vecteur; grid row j becomes the
        /// world slice from z = j to z = j + 1.
        /// </summary>
        public int tailleZ;

        public int Number_triangle;

        /// <summary>
        /// One string per grid row, where character i of row j describes cell (i, j).
        /// </summary>
        public string[] Vecteur;

        public Microsoft.DirectX.Direct3D.VertexBuffer FVertexBuffer;

        public Microsoft.DirectX.Direct3D.Texture Ftexture;

        public TMap()
        {
        }

        /// <summary>
        /// Expects the file under map/ to hold the width on its first line, the row count on the
        /// second, then one line per row. IOTest after each step raises on a failed Delphi I/O
        /// operation, and the finally block closes the file even then.
        /// </summary>
        public void initialize(string Filename)
        {
            int I = 0;

            Text List = default(Text);

            Borland.Delphi.Units.System.AssignFile(ref List, "map/" + Filename);
            Borland.Delphi.Units.System.Reset(List);
            Borland.Delphi.Units.System.IOTest();
            try
            {
                tailleX = List.ReadInteger();
                List.ReadLn();
                Borland.Delphi.Units.System.IOTest();

                tailleZ = List.ReadInteger();
                List.ReadLn();
                Borland.Delphi.Units.System.IOTest();

                //allocating memory for the empty vecteur using a array with the help of the Integer variable tailleZ.

                int length = tailleZ;
                // A negative row count yields an empty array rather than an exception, and the
                // read loop below then runs zero times.
                if (length < 0)
                {
                    length = 0;
                }
                string[] resized = new string[length];
                // Keeps up to tailleZ entries of an earlier Vecteur, as when initialize is called
                // twice; the loop below then overwrites every kept entry.
                if (tailleZ > 0 && Vecteur != null)
                {
                    int count;
                    if ((count = Vecteur.Length) > tailleZ)
                    {
                        count = tailleZ;
                    }
                    if (count > 0)
                    {
                        System.Array.Copy(Vecteur, resized, count);
                    }
                }
                Vecteur = resized;

                for(I = 0;I < tailleZ;I++)
                {
                    //reading the Strings into the string array to form the map.

                    string test = List.ReadWideString();
                    List.ReadLn();
                    Borland.Delphi.Units.System.IOTest();

                    Vecteur[I] = test;
                }
            }
            finally
            {
                //closing the File.

                Borland.Delphi.Units.System.CloseFile(List);
            }
            Borland.Delphi.Units.System.IOTest();
            //After this "Vecteur" is filled with the string that read from the file line by line.
        }

        public void Triangle()
        {
            int j;

            Number_triangle = 0;

            for(j = 0;j < tailleZ;j++)
            {
                for(int i = 0;i < tailleX;i++)
                {
                    if((Vecteur[j][i] > '0') || (Vecteur[j][i] == 'a'))
                    {
                        Number_triangle = Number_triangle + 1;
                    }
                }
            }
            // The stored value depends only on the grid size: 12 triangles per cell, 6 faces of 2
            // each, so a 4 by 3 grid gives 4 * 3 * 6 * 2 = 144.
            Number_triangle = ((tailleX * tailleZ) * 6) * 2;
        }

        /// <summary>
        /// Offset of a cell's first vertex, with 36 vertices per cell in row-major order.
        /// Cube_Create passes the row as i and the column plus one as j, so with tailleX = 4, row 2
        /// column 1 gives 2 * 36 * 4 + (2 - 1) * 36 = 324.
        /// </summary>
        public int NumVerts(int i, int j)
        {
            return ((i * 36 * tailleX) + ((j - 1) * 36));
        }

        public void Cube_Create(object sender, System.EventArgs e)
        {
            int num;

            int j;

            int i;

            int k;

            // Same length as the buffer made in OnCreateDevice. Slots of cells marked '0' keep
            // default, all-zero vertices, which form triangles with no area.
            int length = tailleX * tailleZ * 36;
            if (length < 0)
            {
                length = 0;
            }
            Vertex[] list1 = new Vertex[length];

            j = 0; FVertexBuffer = sender as Microsoft.DirectX.Direct3D.VertexBuffer;
            // Offset and size 0 lock the whole buffer. sender must be the VertexBuffer, as
            // OnCreateDevice passes it; otherwise the cast yields null and Lock throws.
            Microsoft.DirectX.GraphicsStream gs = FVertexBuffer.Lock(0, 0, Microsoft.DirectX.Direct3D.LockFlags.None);

            while(j < tailleZ)
            {
                i = 0;

                while(i < tailleX)
                {
                    if(Vecteur[j][i] != '0')
                    {
                        // k is the top height: the box runs from y = -1 up to 0 for '1' or 'a',
                        // and up to 5 for any other non-'0' character, making it six units tall.
                        if((Vecteur[j][i] == '1') || (Vecteur[j][i] == 'a'))
                        {
                            k = 0;
                        }
                        else
                        {
                            k = 5;
                        }
                        num = NumVerts(j, i + 1);

                        // Each face takes six vertices forming two triangles that share the edge
                        // between its second and third corners, repeated in slots 3 and 4. The
                        // faces come in this order: z = j, z = j + 1, the bottom at y = -1, the
                        // top at y = k, x = i + 1, then x = i. The v texture coordinate is 1 along
                        // each face's first edge and 0 along the opposite edge.
                        list1[num + 0] = new Vertex(i + 0, k, j + 0, 0.0F, 1.0F);
                        list1[num + 1] = new Vertex(i + 1, k, j + 0, 1.0F, 1.0F);
                        list1[num + 2] = new Vertex(i + 0, -1.0F, j + 0, 0.0F, 0.0F);
                        list1[num + 3] = list1[num + 2];
                        list1[num + 4] = list1[num + 1];
                        list1[num + 5] = new Vertex(i + 1, -1.0F, j + 0, 1.0F, 0.0F);

                        list1[num + 6] = new Vertex(i + 0, k, j + 1, 0.0F, 1.0F);
                        list1[num + 7] = new Vertex(i + 1, k, j + 1, 1.0F, 1.0F);
                        list1[num + 8] = new Vertex(i + 0, -1.0F, j + 1, 0.0F, 0.0F);
                        list1[num + 9] = list1[num + 8];
                        list1[num + 10] = list1[num + 7];
                        list1[num + 11] = new Vertex(i + 1, -1.0F, j + 1, 1.0F, 0.0F);

                        list1[num + 12] = new Vertex(i + 0, -1.0F, j + 0, 0.0F, 1.0F);
                        list1[num + 13] = new Vertex(i + 1, -1.0F, j + 0, 1.0F, 1.0F);
                        list1[num + 14] = new Vertex(i + 0, -1.0F, j + 1, 0.0F, 0.0F);
                        list1[num + 15] = list1[num + 14];
                        list1[num + 16] = list1[num + 13];
                        list1[num + 17] = new Vertex(i + 1, -1.0F, j + 1, 1.0F, 0.0F);

                        list1[num + 18] = new Vertex(i + 0, k, j + 0, 0.0F, 1.0F);
                        list1[num + 19] = new Vertex(i + 1, k, j + 0, 1.0F, 1.0F);
                        list1[num + 20] = new Vertex(i + 0, k, j + 1, 0.0F, 0.0F);
                        list1[num + 21] = list1[num + 20];
                        list1[num + 22] = list1[num + 19];
                        list1[num + 23] = new Vertex(i + 1, k, j + 1, 1.0F, 0.0F);

                        list1[num + 24] = new Vertex(i + 1, k, j + 0, 0.0F, 1.0F);
                        list1[num + 25] = new Vertex(i + 1, -1.0F, j + 0, 1.0F, 1.0F);
                        list1[num + 26] = new Vertex(i + 1, k, j + 1, 0.0F, 0.0F);
                        list1[num + 27] = list1[num + 26];
                        list1[num + 28] = list1[num + 25];
                        list1[num + 29] = new Vertex(i + 1, -1.0F, j + 1, 1.0F, 0.0F);

                        list1[num + 30] = new Vertex(i + 0, k, j + 0, 0.0F, 1.0F);
                        list1[num + 31] = new Vertex(i + 0, -1.0F, j + 0, 1.0F, 1.0F);
                        list1[num + 32] = new Vertex(i + 0, k, j + 1, 0.0F, 0.0F);
                        list1[num + 33] = list1[num + 32];
                        list1[num + 34] = list1[num + 31];
                        list1[num + 35] = new Vertex(i + 0, -1.0F, j + 1, 1.0F, 0.0F);
                    }
                    i = i + 1;
                }
                j = j + 1;
            }
            // The whole array goes in one write while the lock is held, and Unlock must follow
            // before the buffer is drawn.
            gs.Write(list1);
            FVertexBuffer.Unlock();
        }

        public void OnCreateDevice(object sender, System.EventArgs e)
        {
            Microsoft.DirectX.Direct3D.Device device = sender as Microsoft.DirectX.Direct3D.Device;

            // The vertex count of 36 per cell matches the array length in Cube_Create, so its
            // single write fills the buffer exactly.
            FVertexBuffer = new Microsoft.DirectX.Direct3D.VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured)
                                                                                       ,(tailleX * tailleZ) * 36,device,Microsoft.DirectX.Direct3D.Usage.None,
                                                                          Microsoft.DirectX.Direct3D.CustomVertex.PositionTextured.Format
                                                                          ,Microsoft.DirectX.Direct3D.Pool.Default );

            Cube_Create(FVertexBuffer, null);
        }

        public void OnResetDevice(object sender, System.EventArgs e)
        {
            Microsoft.DirectX.Direct3D.Device device = sender as Microsoft.DirectX.Direct3D.Device;
            // With culling off, every box face shows whichever way its corners wind. Lighting is
            // off because PositionTextured vertices carry no normals.
            device.RenderState.CullMode = Microsoft.DirectX.Direct3D.Cull.None;
            device.RenderState.Lighting = false;

            // The path is relative to the working directory. Textures are loaded again on each
            // reset, and the previous one released.
            if (Ftexture != null)
            {
                Ftexture.Dispose();
            }
            Ftexture = Microsoft.DirectX.Direct3D.TextureLoader.FromFile(device, "texture/cube/b.bmp");
        }
    }
}
