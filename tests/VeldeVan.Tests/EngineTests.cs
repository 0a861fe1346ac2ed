/*
 * Exercises the VELDETRO 3D engine directly, without any form: point math in Object3D, drawing and
 * picking through GL3D, the primitive, glut and tyut shape builders, the Rubik's cube model, and
 * the sphere and Earth presets. Most tests start from NewScene, so their pixel coordinates depend
 * on its 200 by 200 view and its camera. Objects are built between glBegin and glEnd. Where a test
 * reads an object's Surfaces without drawing first, it calls CreateSurface itself. The assembly
 * attribute turns off parallel runs for every test class in the assembly, including the form tests
 * in MainFormTests.cs.
 */
using System;
using System.Drawing;
using System.IO;
using VELDETRO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VeldeVan.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// Builds the scene every pixel assertion relies on: a 15 degree perspective with aspect 1
        /// and depth range 1 to 4000, a 200 by 200 view, and no extra look rotation, so the origin
        /// projects near the view centre (100, 100).
        /// </summary>
        internal static GL3D NewScene()
        {
            GL3D ty = new GL3D();
            ty.gluLookAt(1, 1, 1, 0, 0, 0, 0, 1, 0);
            ty.gluPerspective(15, 1, 1, 4000);
            ty.SetViewSize(200, 200);
            ty.SetCameraPoition(0.5f, 0.5f, 0.5f);
            ty.gluLookRotate(0, 0, 0);
            return ty;
        }

        /// <summary>
        /// Compares each axis within plus or minus 0.001, which absorbs float rounding from sine
        /// and cosine in the rotation matrices.
        /// </summary>
        static void Close(Point3D a, float x, float y, float z)
        {
            Assert.InRange(a.X, x - 0.001f, x + 0.001f);
            Assert.InRange(a.Y, y - 0.001f, y + 0.001f);
            Assert.InRange(a.Z, z - 0.001f, z + 0.001f);
        }

        [Fact]
        public void Object3D_rotates_translates_and_scales_in_the_OpenGL_order()
        {
            Close(Object3D.Rotate3D(Object3D.CreateRotationBase(90, 0, 0), new Point3D(0, 1, 0)), 0, 0, -1);
            Close(Object3D.Rotate3D(Object3D.CreateRotationBase(0, 90, 0), new Point3D(0, 0, 1)), -1, 0, 0);
            Close(Object3D.Rotate3D(Object3D.CreateRotationBase(0, 0, 90), new Point3D(1, 0, 0)), 0, 1, 0);
            // Z first, then X, then Y: (0,1,0) -Z90-> (-1,0,0) -X90-> (-1,0,0) -Y90-> (0,0,-1)
            Close(Object3D.Rotate3D(Object3D.CreateRotationBase(90, 90, 90), new Point3D(0, 1, 0)), 0, 0, -1);
            // Translate adds the offsets per axis: (1+1, 2-2, 3+0.5) gives (2, 0, 3.5).
            Close(Object3D.Translate(new Point3D(1, 2, 3), 1, -2, 0.5f), 2, 0, 3.5f);
            Close(Object3D.Scale(new Point3D(1, 2, 3), 2), 2, 4, 6);
            // The angle depends only on direction: the length 5 of the second vector does not
            // change the 90 degrees. The second case uses exact opposites, which must give 180
            // with no NaN from rounding at the acos limit.
            Assert.Equal(90f, Object3D.WhatAngle(new Point3D(1, 0, 0), new Point3D(0, 0, 5)), 3);
            Assert.Equal(180f, Object3D.WhatAngle(new Point3D(6.4f, 0.3f, 2.5f), new Point3D(-6.4f, -0.3f, -2.5f)), 3);
        }

        [Fact]
        public void Draw_paints_textures_and_colours_nearer_surface_wins_and_GetFace_picks_it()
        {
            GL3D ty = NewScene();
            // The object current before any tyNewObject call receives the quad, so this reference
            // identifies the quad's owner when faces are picked.
            ObjectItem quad = ty.CurrentObjectItem;
            ty.glBegin(GL3D.GL_QUADS);
            ty.glNormal(0, 0, 1);
            ty.glVertex(-0.5, 0.5, 0); ty.glVertex(0.5, 0.5, 0); ty.glVertex(0.5, -0.5, 0); ty.glVertex(-0.5, -0.5, 0);
            ty.glEnd();
            Bitmap red = new Bitmap(4, 4);
            using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
            // The texture is bound after glEnd and still ends up on the quad, as the red pixel at
            // (60, 60) shows.
            ty.glBindTexture(red, true, true, 1, 1);

            // tyNewObject makes a new current object, so the blue triangle gets its own
            // ObjectItem, separate from the quad.
            ObjectItem tri = ty.tyNewObject();
            ty.glColor(Color.Blue);
            ty.glBegin(GL3D.GL_TRIANGLES);
            ty.glNormal(0, 0, 1);
            // The triangle sits at z = 0.5, nearer the camera than the quad at z = 0, so it must
            // cover the quad where the two overlap.
            ty.glVertex(-0.3, -0.3, 0.5); ty.glVertex(0.3, -0.3, 0.5); ty.glVertex(0, 0.3, 0.5);
            ty.glEnd();

            Bitmap bmp = new Bitmap(200, 200);
            ty.Draw(bmp, Color.Black, false);
            // (100, 105) lies inside both shapes, so blue here proves depth resolution. (60, 60)
            // lies on the quad outside the triangle, and (10, 10) lies outside both.
            Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(100, 105).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(60, 60).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
            Assert.Same(tri, ty.Surfaces.GetFace(100, 105).ParentObject);
            Assert.Same(quad, ty.Surfaces.GetFace(60, 60).ParentObject);
            // GetFace answers null where no surface was painted, so callers must check for null
            // before reading ParentObject.
            Assert.Null(ty.Surfaces.GetFace(10, 10));

            // back to front with transparency: the farther quad does not cover the triangle either
            ty.IsUseTransparent = true;
            ty.Draw(bmp, Color.Black, false);
            Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(100, 105).ToArgb());
            Assert.Same(tri, ty.Surfaces.GetFace(100, 105).ParentObject);

            // the light's colour tints the lit surface in its own channels
            ty.IsLight = true;
            ty.LightColor = Color.FromArgb(200, 0, 0);
            ty.IsUseTransparent = false;
            // Transparency is switched off again so that this check sees only the light's effect
            // on the blue triangle.
            ty.Draw(bmp, Color.Black, false);
            Assert.True(bmp.GetPixel(100, 105).R > 0);
            // With the light at (200, 0, 0), the lit triangle gains red from the light but no
            // green, because each channel of the result follows its own channel of the light.
            Assert.Equal(0, bmp.GetPixel(100, 105).G);

            // the scale shows the light only when asked, and a look-mode camera keeps its Z turn
            ty.Font = SystemFonts.DefaultFont;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                ty.DrawScale(g, new PointF(100, 100), 50, false);
            }
            // Checks every pixel of the 200 by 200 bitmap, so white anywhere in the drawn scale
            // fails the test.
            for (int x = 0; x < 200; x++)
                for (int y = 0; y < 200; y++)
                    Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(x, y).ToArgb());
            ty.IsLookMode = true;
            ty.gluLookRotate(10, 20, 30);
            // In look mode, the third argument of gluLookRotate is kept as LookAtZ.
            Assert.Equal(30f, ty.LookAtZ);
        }

        [Fact]
        public void Primitives_make_their_surfaces_and_a_clone_keeps_its_scale()
        {
            GL3D ty = NewScene();
            ty.glBegin(GL3D.GL_POLYGON);
            ty.glVertex(0, 0, 0); ty.glVertex(1, 0, 0); ty.glVertex(0, 1, 0);
            ty.glEnd();
            // A GL_POLYGON of three vertices becomes a single surface with those three vertices.
            ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
            Assert.Equal(3, ty.CurrentObjectItem.Surfaces.Items[0].Vertexs.Length);

            foreach (int style in new[] { GL3D.GL_LINE_STRIP, GL3D.GL_LINE_LOOP })
            {
                ty.tyNewObject();
                ty.glBegin(style);
                ty.glVertex(0, 0, 0); ty.glVertex(1, 0, 0); ty.glVertex(1, 1, 0);
                ty.glEnd();
                ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
                // Three points give two segments for a line strip. The loop adds a closing segment
                // back to the first point, for three.
                Assert.Equal(style == GL3D.GL_LINE_STRIP ? 2 : 3, ty.CurrentObjectItem.Surfaces.Count);
            }

            ObjectItem o = ty.CurrentObjectItem;
            o.Name = "loop";
            o.SetScale(2, 2, 2);
            ObjectItem c = o.Clone();
            Assert.Equal("loop", c.Name);
            // After ResetScale, the clone's stored vertex is back at the entered coordinate (1, 1,
            // 0), the third glVertex of the loop, not the doubled (2, 2, 0).
            c.ResetScale();
            Close(c.Faces[0].Verts[2].ini, 1, 1, 0);
        }

        [Fact]
        public void Example_writes_a_png_of_the_cube_and_the_sphere()
        {
            // The PNG goes to the temp folder under a fixed name, so each run overwrites the
            // previous one.
            string file = Path.Combine(Path.GetTempPath(), "veldetro-example.png");
            VeldetroExample.Program.Main(new[] { file });
            using (Bitmap bmp = new Bitmap(file))
            {
                // Reads two known pixels of the example's fixed-size image. They are checked by
                // colour only.
                Assert.Equal(Color.SkyBlue.ToArgb(), bmp.GetPixel(408, 160).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(330, 200).ToArgb());
            }
        }

        [Fact]
        public void Glut_sphere_and_ring_make_slices_times_stacks_surfaces_at_their_radius()
        {
            GL3D ty = NewScene();
            glut glut = new glut(ty);
            glut.glutSolidSphere(2, 12, 6);
            ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
            // A sphere with 12 slices and 6 stacks gives 12 times 6, or 72, surfaces, and every
            // vertex lies at radius 2.
            Assert.Equal(12 * 6, ty.CurrentObjectItem.Surfaces.Count);
            foreach (Surface sf in ty.CurrentObjectItem.Surfaces.Items)
                foreach (VertexItem v in sf.Vertexs)
                    Assert.InRange(v.ini.Length, 1.999f, 2.001f);
            // neighbouring quads share their vertices, distinct points stay apart
            int distinct = new System.Collections.Generic.HashSet<VertexItem>(
                System.Linq.Enumerable.SelectMany(ty.CurrentObjectItem.Surfaces.Items, s => s.Vertexs)).Count;
            // The lower bound 62 is the shared grid: 5 inner rings of 12 points plus the 2 poles.
            // The upper bound 144 is 72 surfaces times 2. Below 62, distinct points would have
            // been merged. Near 288 (72 quads times 4), the quads would not share vertices.
            Assert.InRange(distinct, 12 * 5 + 2, 12 * 6 * 2);

            ty.tyNewObject();
            glut.glutSolidRing(3, 2, 10, 4);
            ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
            // A ring of 10 by 4 gives 40 surfaces. It lies flat in z = 0, with every vertex
            // between the radii 2 and 3.
            Assert.Equal(10 * 4, ty.CurrentObjectItem.Surfaces.Count);
            foreach (Surface sf in ty.CurrentObjectItem.Surfaces.Items)
                foreach (VertexItem v in sf.Vertexs)
                {
                    Assert.Equal(0f, v.ini.Z);
                    Assert.InRange(v.ini.Length, 1.999f, 3.001f);
                }
        }

        [Fact]
        public void Tyut_shapes_build_their_faces()
        {
            GL3D ty = NewScene();
            tyut tyut = new tyut(ty, AppDomain.CurrentDomain.BaseDirectory);
            tyut.Capsule(1, 2, 8, 6, 0, 0);
            Assert.NotEmpty(ty.CurrentObjectItem.Faces);

            ty.tyNewObject();
            double[] sint = new double[9], cost = new double[9];
            // Nine entries cover 0 to 2 pi in steps of pi/4. Index 8 repeats index 0, so the
            // builders can step to i + 1 on the last of the 8 divisions without wrapping.
            for (int i = 0; i <= 8; i++) { sint[i] = Math.Sin(i * Math.PI / 4); cost[i] = Math.Cos(i * Math.PI / 4); }
            tyut.ConeCap(sint, cost, 1, 2, 8, 3, 0, 0, true, false);
            tyut.FlatCap(sint, cost, 1, 2, 8, 3, 0, 8, true, true);
            // ConeCap and FlatCap add to the same new object, so this counts both caps together.
            Assert.Equal(2 + 1 + 2, ty.CurrentObjectItem.Faces.Count);

            ty.tyNewObject();
            tyut.WireRectangle(1, 1, 3, 2);
            Assert.Equal(3 * 2, ty.CurrentObjectItem.Faces.Count);
            // Index 5 is the last of the six cells of a 3 by 2 grid, and each cell is a 4-vertex
            // quad.
            Assert.Equal(4, ty.CurrentObjectItem.Faces[5].Verts.Count);
            // SolidRectangle adds to the same object, so its two faces come on top of the six wire
            // cells.
            tyut.SolidRectangle(1, 1, 3, 2);
            Assert.Equal(3 * 2 + 2, ty.CurrentObjectItem.Faces.Count);

            ty.tyNewObject();
            tyut.Dice();
            int textured = 0;
            foreach (FaceItem f in ty.CurrentObjectItem.Faces) if (f.Texture != null) textured++;
            // Counts only faces that carry a texture: the dice has six of them.
            Assert.Equal(6, textured);
        }

        [Fact]
        public void Rubiks_cube_layers_turn_and_faces_are_found()
        {
            GL3D ty = NewScene();
            tyut tyut = new tyut(ty, ".");
            tyut.WireRubiksCube();
            // 26 cubes, the 3 by 3 by 3 block without its hidden centre, times 6 faces each.
            Assert.Equal(26 * 6, ty.CurrentObjectItem.Faces.Count);

            tyut.SolidRubiksCube(3, new Bitmap(1800, 300), false, false);
            Assert.Equal(26, tyut.CubeCount);
            // The first child of RootObject is the first cube built, so its Num tracks one cube
            // through every layer turn below.
            int num = ty.RootObject.Children[0].Num; // cube built at (0, 2, 2)
            Assert.Equal(new Point3D(0, 2, 2), tyut.GetPoint(num));
            Bitmap bmp = new Bitmap(200, 200);
            ty.Draw(bmp, Color.Black, false);
            // The view centre (100, 100) hits the middle cube of the z = 2 face, at (1, 1, 2).
            // GetFaceNum must then map that position back to the same surface number.
            Surface sf = ty.Surfaces.GetFace(100, 100);
            Point3D pos = tyut.GetPoint(sf.ParentObject.Num);
            Assert.Equal(new Point3D(1, 1, 2), pos);
            Assert.Equal(sf.Num, tyut.GetFaceNum(sf, pos));

            // Turning layer x = 0 by 90 degrees moves the cube at (0, 2, 2) to (0, 0, 2). The
            // reversed z = 2 turn brings it back, and the reversed y = 2 turn carries it to (0, 2,
            // 0).
            tyut.RotateX(0, 90, false);
            Assert.Equal(new Point3D(0, 0, 2), tyut.GetPoint(num));
            tyut.RotateZ(2, 90, true);
            Assert.Equal(new Point3D(0, 2, 2), tyut.GetPoint(num));
            tyut.RotateY(2, 90, true);
            Assert.Equal(new Point3D(0, 2, 0), tyut.GetPoint(num));
            tyut.RotateY(2, 45, true); // a half turn of a layer does not move the cubes yet
            Assert.Equal(new Point3D(0, 2, 0), tyut.GetPoint(num));
        }

        [Fact]
        public void Sphere_points_and_presets()
        {
            GL3D ty = NewScene();
            tyut tyut = new tyut(ty, ".");
            // CalcSpherePoint takes two angles and a radius. GetPointAngle must return the same
            // two angles, to 2 decimals, for any point at that radius.
            Point3D p = tyut.CalcSpherePoint(60, 50, 2);
            Assert.InRange(p.Length, 1.999f, 2.001f);
            PointF a = tyut.GetPointAngle(p);
            Assert.Equal(60f, a.X, 2);
            Assert.Equal(50f, a.Y, 2);

            // Sun and Moon each set the colour of the vertices that follow. Each preset is
            // followed by one point, so Faces[0] and Faces[1] record them in order.
            tyut.Sun();
            ty.glBegin(GL3D.GL_POINTS); ty.glVertex(0, 0, 0); ty.glEnd();
            tyut.Moon();
            ty.glBegin(GL3D.GL_POINTS); ty.glVertex(0, 0, 0); ty.glEnd();
            Assert.Equal(Color.White.ToArgb(), ty.CurrentObjectItem.Faces[0].Verts[0].Color.ToArgb());
            Assert.Equal(Color.LightYellow.ToArgb(), ty.CurrentObjectItem.Faces[1].Verts[0].Color.ToArgb());
            // The clock is read before Earth is built, so the two readings can differ by at most a
            // few seconds: well inside the 0.5 degree tolerance, which allows about 2 minutes at
            // 15 degrees an hour.
            DateTime now = DateTime.Now;
            tyut.Earth(1, 8, 4);
            Assert.Equal(500f, ty.Light.LightPosition.Z);
            Assert.Equal(113.4f, ty.CurrentObjectItem.Angle.X, 3);
            // past the Sun's direction the meridian turns with the clock, 15 degrees an hour
            double turned = ty.CurrentObjectItem.Angle.Z - (90 - ty.CurrentObjectItem.Angle.Y) - 180 - (now.Hour - 9 + now.Minute / 60.0) * 15;
            // The expression folds any angle into the range -180 to 180. For example, 359.8
            // becomes (359.8 + 540) % 360 - 180 = -0.2, and -359.8 becomes 0.2, because C#'s %
            // keeps the sign of the left operand.
            Assert.InRange((turned % 360 + 540) % 360 - 180, -0.5, 0.5);
        }
    }
}
