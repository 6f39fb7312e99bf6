/*
 * Builds a flat annulus mesh in the Y=0 plane between radius 2 and radius 1, using the same
 * 128-step longitude and the same projection formula as the hemisphere. It fills vertex positions
 * first, then texture coordinates from those positions, then one band of triangles joining the two
 * rings.
 */
using System;
using System.Windows.Media.Media3D;

namespace IxriDex
{
    public class OsdAreaModel
    {
        public static MeshGeometry3D CreateOsdAreaModel(double focus = 1.5, double cutField = 0.0, double magnificationCorrection_width = 1.0, double magnificationCorrection_height = 1.0)
        {
            MeshGeometry3D meshGeometry3d = new MeshGeometry3D();

            System.Windows.Media.Media3D.Point3D[] Points = new System.Windows.Media.Media3D.Point3D[257];
            meshGeometry3d.Positions = new System.Windows.Media.Media3D.Point3DCollection();
            double pitchY = 1.0;

            double sphericalPitchF2 = 2.8125;

            // Ring 0 is the outer circle and ring 1 the inner one. The ring size of 128 matches
            // the hemisphere, so both meshes share longitudes.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 128; j++)
                {
                    System.Windows.Media.Media3D.Point3D point = new System.Windows.Media.Media3D.Point3D();
                    double sphericalX = sphericalPitchF2 * j;
                    // The radius is pitchY*(2-i): 2 for i=0 and 1 for i=1. With a cutField of 0 in
                    // the hemisphere, the inner ring lies on the hemisphere's rim.
                    double y = pitchY * (2 - i);
                    point.X = Convert.ToSingle(y * Math.Cos(sphericalX * 2 * Math.PI / 360));
                    point.Z = Convert.ToSingle(y * Math.Sin(sphericalX * 2 * Math.PI / 360));
                    // Every point has Y=0, so the projection scale below reduces to focus/focus =
                    // 1.
                    point.Y = 0;
                    Points[i * 128 + j] = point;
                }
            }
            for (int i = 0; i < 256; i++)
            {
                meshGeometry3d.Positions.Add(Points[i]);
            }

            meshGeometry3d.TextureCoordinates = new System.Windows.Media.PointCollection();
            System.Windows.Point[] TextureCoordinates = new System.Windows.Point[256];
            for (int i = 0; i < 256; i++)
            {
                // With Y=0 and default corrections, u = 0.5 + X/2. The outer point (2,0,0) maps to
                // u=1.5, outside the 0 to 1 range, and the inner point (1,0,0) maps to u=1.0.
                TextureCoordinates[i] = new System.Windows.Point(0.5 + Points[i].X * focus / (focus - Points[i].Y) / 2.0 * magnificationCorrection_width, 0.5 + Points[i].Z * focus / (focus - Points[i].Y) / 2.0 * magnificationCorrection_height);
            }
            for (int i = 0; i < 256; i++)
            {
                meshGeometry3d.TextureCoordinates.Add(TextureCoordinates[i]);
            }

            meshGeometry3d.TriangleIndices = new System.Windows.Media.Int32Collection();
            // 128 quads × 2 triangles; only ring 0 produces triangles, and they fill all 256
            // slots.
            Triangle[] triangles = new Triangle[256];

            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 128; j++)
                {
                    int No = i * 128 + j;
                    int NoX_1;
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
                    // Ring 1 has no next ring, so it adds no triangles.
                    if (i + 1 != 2)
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

                        // The outer vertex No, the inner vertex NoY_1 and the next outer vertex
                        // NoX_1 form the first triangle. The second triangle shares the
                        // NoX_1–NoY_1 edge with it.
                        triangles[i * 128 * 2 + j * 2] = new Triangle();
                        triangles[i * 128 * 2 + j * 2].vertices[0] = No;
                        triangles[i * 128 * 2 + j * 2].vertices[1] = NoY_1;
                        triangles[i * 128 * 2 + j * 2].vertices[2] = NoX_1;
                        triangles[i * 128 * 2 + j * 2 + 1] = new Triangle();
                        triangles[i * 128 * 2 + j * 2 + 1].vertices[0] = NoX_1;
                        triangles[i * 128 * 2 + j * 2 + 1].vertices[1] = NoY_1;
                        triangles[i * 128 * 2 + j * 2 + 1].vertices[2] = NoY_2;
                    }
                }
            }
            // This produces 256 × 3 = 768 indices.
            for (int i = 0; i < 256; i++)
            {
                meshGeometry3d.TriangleIndices.Add(triangles[i].vertices[0]);
                meshGeometry3d.TriangleIndices.Add(triangles[i].vertices[1]);
                meshGeometry3d.TriangleIndices.Add(triangles[i].vertices[2]);
            }
            return meshGeometry3d;
        }
    }
}
