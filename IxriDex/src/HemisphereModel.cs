/*
 * Builds a WPF mesh of a downward-facing unit hemisphere and gives each vertex a texture
 * coordinate by projecting it from a point above, so a round image is laid over the dome. Vertices
 * are built first as 16 latitude rings of 128 points plus one pole point, and then triangles are
 * made from their indices. Each ring connects to the next ring, and the last ring fans into the
 * pole. The points array is read again when the texture coordinates are computed.
 */
using System;
using System.Windows.Media.Media3D;

namespace IxriDex
{
    class Triangle
    {
        /// <summary>
        /// Three indices into the mesh Positions, written to TriangleIndices in this order, so the
        /// order sets the winding.
        /// </summary>
        public int[] vertices = new int[3];

        public Triangle()
        {
        }
    }

    public class HemisphereModel
    {
        /// <summary>
        /// focus is the height of the projection point above the origin, cutField is the latitude
        /// in degrees used for the top ring, and the two corrections scale the texture u and v
        /// offsets from the image centre.
        /// </summary>
        public static MeshGeometry3D CreateHemisphereModel(double focus = 1.5, double cutField=0,double magnificationCorrection_width = 1.0, double magnificationCorrection_height = 1.0)
        {
            MeshGeometry3D meshGeometry3d = new MeshGeometry3D();

            System.Windows.Media.Media3D.Point3D[] Points = new System.Windows.Media.Media3D.Point3D[2049];
            meshGeometry3d.Positions = new System.Windows.Media.Media3D.Point3DCollection();
            // 128 steps of 2.8125 degrees make exactly 360, so the longitude closes. Latitude
            // rings are 5.625 degrees apart, and ring 15 sits at 84.375.
            double sphericalPitchF1 = 5.625;
            double sphericalPitchF2 = 2.8125;

            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 128; j++)
                {
                    System.Windows.Media.Media3D.Point3D point = new System.Windows.Media.Media3D.Point3D();
                    double sphericalX = sphericalPitchF2 * j;
                    double sphericalY;
                    if (i != 0)
                    {
                        sphericalY = sphericalPitchF1 * i;
                    }
                    else
                    {
                        // Ring 0 takes cutField degrees instead of 0, which moves the rim of the
                        // dome down (or up, if the value is negative) without changing the other
                        // rings.
                        sphericalY = cutField;
                    }

                    double heightSize = 1.0 * Math.Cos(sphericalY * 2 * Math.PI / 360);
                    point.X = Convert.ToSingle(heightSize * Math.Cos(sphericalX * 2 * Math.PI / 360));
                    point.Z = Convert.ToSingle(heightSize * Math.Sin(sphericalX * 2 * Math.PI / 360));
                    // Latitude grows downward as Y = -sin(lat). For example, i=1 and j=32 give lat
                    // 5.625 and lon 90, so X≈0, Z≈0.995 and Y≈-0.098.
                    point.Y = Convert.ToSingle(-1.0 * Math.Sin(sphericalY * 2 * Math.PI / 360));
                    Points[i * 128 + j] = point;
                }
            }
            // Slot 2048 holds the bottom pole, which closes the dome below ring 15.
            Points[2048] = new System.Windows.Media.Media3D.Point3D(0, -1.0, 0);
            for (int i = 0; i < 2049; i++)
            {
                meshGeometry3d.Positions.Add(Points[i]);
            }

            meshGeometry3d.TextureCoordinates = new System.Windows.Media.PointCollection();
            System.Windows.Point[] TextureCoordinates = new System.Windows.Point[2049];
            for (int i = 0; i < 2049; i++)
            {
                // The scale is focus/(focus-Y), so if focus equals a point's Y the division is by
                // zero. With defaults, the rim point (1,0,0) maps to (1.0, 0.5) and the pole maps
                // to the centre (0.5, 0.5).
                TextureCoordinates[i] = new System.Windows.Point(0.5 + Points[i].X * focus / (focus - Points[i].Y) / 2.0 * magnificationCorrection_width, 0.5 + Points[i].Z * focus / (focus - Points[i].Y) / 2.0 * magnificationCorrection_height);
            }
            for (int i = 0; i < 2049; i++)
            {
                meshGeometry3d.TextureCoordinates.Add(TextureCoordinates[i]);
            }

            meshGeometry3d.TriangleIndices = new System.Windows.Media.Int32Collection();
            // 15 ring gaps × 128 quads × 2 triangles, plus 128 pole triangles, make 3968.
            Triangle[] triangles = new Triangle[3968];

            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 128; j++)
                {
                    int No = i * 128 + j;
                    int NoX_1;
                    // The last longitude wraps back to j=0 of the same ring, which closes the
                    // seam.
                    if (j + 1 != 128)
                    {
                        NoX_1 = i * 128 + (j + 1);
                    }
                    else
                    {
                        NoX_1 = i * 128;
                    }
                    int NoY_1;
                    int NoY_2;
                    if (i + 1 != 16)
                    {
                        NoY_1 = (i + 1) * 128 + j;
                        if (j + 1 != 128)
                        {
                            NoY_2 = (i + 1) * 128 + (j + 1);
                        }
                        else
                        {
                            NoY_2 = (i + 1) * 128;
                        }

                        // Each quad between ring i and ring i+1 fills slots i*256+2j and
                        // i*256+2j+1.
                        triangles[i * 128 * 2 + j * 2] = new Triangle();
                        triangles[i * 128 * 2 + j * 2].vertices[0] = No;
                        triangles[i * 128 * 2 + j * 2].vertices[1] = NoY_1;
                        triangles[i * 128 * 2 + j * 2].vertices[2] = NoX_1;
                        triangles[i * 128 * 2 + j * 2 + 1] = new Triangle();
                        triangles[i * 128 * 2 + j * 2 + 1].vertices[0] = NoX_1;
                        triangles[i * 128 * 2 + j * 2 + 1].vertices[1] = NoY_1;
                        triangles[i * 128 * 2 + j * 2 + 1].vertices[2] = NoY_2;
                    }
                    else
                    {
                        // Ring 15 has no next ring, so each of its edges makes one triangle to the
                        // pole, in slots 3840+j (3840 to 3967).
                        NoY_1 = 2048;
                        NoY_2 = 2048;
                        triangles[i * 128 * 2 + j] = new Triangle();
                        triangles[i * 128 * 2 + j].vertices[0] = No;
                        triangles[i * 128 * 2 + j].vertices[1] = NoY_1;
                        triangles[i * 128 * 2 + j].vertices[2] = NoX_1;
                    }
                }
            }
            // This produces 3968 × 3 = 11904 indices.
            for (int i = 0; i < 3968; i++)
            {
                meshGeometry3d.TriangleIndices.Add(triangles[i].vertices[0]);
                meshGeometry3d.TriangleIndices.Add(triangles[i].vertices[1]);
                meshGeometry3d.TriangleIndices.Add(triangles[i].vertices[2]);
            }
            return meshGeometry3d;
        }
    }
}
