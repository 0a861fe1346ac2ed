/*
 * Builds shapes for the GL3D context in ty by issuing immediate-mode calls: capsules, cone and
 * flat caps, rectangle grids, a rounded dice with bitmap faces, an Earth orientation taken from
 * the clock, and an N×N×N puzzle cube. The curved shapes share the scratch sine/cosine tables
 * sint1/cost1/sint2/cost2, which Capsule and Dice fill through fghCircleTable before calling
 * Corner and Pipe and clear afterwards. Dice reads ty.CurrentFaceItem.Num before and after each
 * drawing group, then moves or turns just that run of faces with Translate and Rotate.
 * SolidRubiksCube fills the Cubes and Faces grids, and RotateX/RotateY/RotateZ, GetPoint, GetFaceZ
 * and GetFaceNum then read and rearrange those grids.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VELDETRO {
    /// <summary>
    /// utility for tyOpenGL
    /// </summary>
    public class tyut {
        /// <summary>
        /// Drawing context that receives every glBegin/glVertex call; its CurrentFaceItem,
        /// CurrentObjectItem and RootObject are also read back to find and change geometry after it
        /// has been emitted.
        /// </summary>
        private GL3D ty;

        /// <summary>
        /// tyutコンストラクタ
        /// </summary>
        /// <param name="ty">GL3D</param>
        public tyut(GL3D ty, string Path) {
            this.ty = ty;
            // Folder that Dice joins with "\\dice1.bmp" to load the face strip.
            this.Path = Path;
        }

        /// <summary>
        /// Fills sint/cost with sin and cos at |n| equal steps of 2π/n; the arrays need at least
        /// |n|+1 slots. A negative n gives a negative step, so the points run clockwise. Example n
        /// = -4: the step is -π/2, indices 0..3 hold the angles 0, -90, -180 and -270 degrees, and
        /// index 4 repeats index 0.
        /// </summary>
        internal static void fghCircleTable(double[] sint, double[] cost, int n) {
            int i;

            int size = Math.Abs(n);

            // The n == 0 guard avoids dividing by zero; size is then 0, so only index 0 is
            // written, and it is written twice.
            double angle = 2 * Math.PI / (n == 0 ? 1 : n);
            sint[0] = 0f;
            cost[0] = 1f;

            for (i = 1; i < size; i++) {
                sint[i] = Math.Sin(angle * i);
                cost[i] = Math.Cos(angle * i);
            }

            // The extra closing entry lets loops that run up to index size end exactly where they
            // began, which closes the ring.
            sint[size] = sint[0];
            cost[size] = cost[0];
        }

        // カプセル
        /*
         * slices：球面の縦方向の分割数（slices/4毎に分割ライン表示）
         * stacks：球面の横方向の分割数（stacks/3毎に分割ライン表示）
         */
        public void Capsule(double radius, float height, int slices, int stacks, int StartSlices, int EndSlices) {
            // The slice table is built with -slices, so its points run clockwise around Z; Corner
            // reads these fields directly instead of taking them as parameters, so they must be
            // filled before it runs.
            sint1 = new double[Math.Abs(slices) + 1];
            cost1 = new double[Math.Abs(slices) + 1];
            fghCircleTable(sint1, cost1, -slices);
            sint2 = new double[Math.Abs(stacks * 2) + 1];
            cost2 = new double[Math.Abs(stacks * 2) + 1];
            // The stack table holds 2·stacks steps, so each step is π/stacks and index stacks/2
            // lands on the equator. Example stacks = 12: 15° per ring, and ring 6 is at 90°.
            fghCircleTable(sint2, cost2, stacks * 2);

            int Start = StartSlices;
            // An EndSlices of 0 means the whole circle, so Slices becomes slices.
            int Slices = EndSlices == 0 ? slices : EndSlices;

            // The order of the three parts is: a flat disc at -height/2 (back only), a wall in
            // stacks/3 bands (12 stacks give 4 bands), and then the front half-sphere centred at
            // +height/2.
            FlatCap(sint1, cost1, radius, height, slices, stacks, Start, Slices, false, true);
            Pipe(sint1, cost1, radius, height, slices, stacks / 3, Start, Slices);
            Corner(radius, height, slices, stacks, Start, Slices, true, false);

            // The tables are released so that later calls must build their own before Corner reads
            // them again.
            sint1 = null;
            cost1 = null;
            sint2 = null;
            cost2 = null;

        }

        /// <summary>
        /// Draws a half-sphere of the given radius over the slice range Start..Slices, with the
        /// front half shifted up by height/2 and the back half shifted down by height/2. It relies
        /// on the sint1/cost1 and sint2/cost2 fields filled by the caller. Ring i sits at the polar
        /// angle i·π/stacks. The front half runs from the pole to ring stacks/2, and the back half
        /// runs from ring stacks/2 to the opposite pole. Because IsFront and IsBack are
        /// independent, Dice can draw the two halves in separate calls around a Pipe.
        /// </summary>
        private void Corner(double radius, float height, int slices, int stacks, int StartSlices, int EndSlices, bool IsFront, bool IsBack) {
            int Start = StartSlices;
            int Slices = EndSlices == 0 ? slices : EndSlices;

            double z0 = 1.0;
            // With stacks of 0 or less, index 0 is used, so the first ring lies at the pole
            // itself.
            double z1 = cost2[stacks > 0 ? 1 : 0];
            double zh0 = 0.0;
            double zh1 = sint2[stacks > 0 ? 1 : 0];
            int j, i;

            if (IsFront) {
                ty.glBegin(GL3D.GL_TRIANGLE_FAN);
                ty.glNormal(0f, 0f, 1f);
                ty.glVertex(0.0, 0.0, radius + height / 2f);
                // The front fan walks the slices from high to low, the opposite direction to the
                // back fan, so the two caps get opposite winding.
                for (j = Slices; j >= Start; j--) {
                    ty.glNormal(cost1[j] * zh1, sint1[j] * zh1, z1);
                    ty.glVertex(cost1[j] * zh1 * radius, sint1[j] * zh1 * radius, z1 * radius + height / 2f);
                }
                ty.glEnd();
                // Strips join ring i to ring i+1 up to ring stacks/2. Example stacks = 12: strips
                // 1–2 through 5–6 finish at 90°, the equator.
                for (i = 1; i < stacks / 2; i++) {
                    z0 = z1;
                    z1 = cost2[i + 1];
                    zh0 = zh1;
                    zh1 = sint2[i + 1];
                    ty.glBegin(GL3D.GL_QUAD_STRIP);
                    for (j = Start; j <= Slices; j++) {
                        ty.glNormal(cost1[j] * zh1, sint1[j] * zh1, z1);
                        ty.glVertex(cost1[j] * zh1 * radius, sint1[j] * zh1 * radius, z1 * radius + height / 2f);
                        ty.glNormal(cost1[j] * zh0, sint1[j] * zh0, z0);
                        ty.glVertex(cost1[j] * zh0 * radius, sint1[j] * zh0 * radius, z0 * radius + height / 2f);
                    }
                    ty.glEnd();
                }
            }

            if (IsBack) {
                // Example stacks = 12: strips 6–7 through 10–11 cover 90° to 165°, and the fan
                // below closes the gap to 180°.
                for (i = stacks / 2; i < stacks - 1; i++) {
                    // Ring i is reloaded from the table on every pass, so the back half does not
                    // depend on values left over from the front branch, which may not have run.
                    z1 = cost2[i];
                    zh1 = sint2[i];
                    z0 = z1;
                    z1 = cost2[i + 1];
                    zh0 = zh1;
                    zh1 = sint2[i + 1];
                    ty.glBegin(GL3D.GL_QUAD_STRIP);
                    for (j = Start; j <= Slices; j++) {
                        ty.glNormal(cost1[j] * zh1, sint1[j] * zh1, z1);
                        ty.glVertex(cost1[j] * zh1 * radius, sint1[j] * zh1 * radius, z1 * radius - height / 2f);
                        ty.glNormal(cost1[j] * zh0, sint1[j] * zh0, z0);
                        ty.glVertex(cost1[j] * zh0 * radius, sint1[j] * zh0 * radius, z0 * radius - height / 2f);
                    }
                    ty.glEnd();
                }
                // After the loop, z1/zh1 hold ring stacks-1, the last ring before the pole; it
                // becomes the rim of the closing fan.
                z0 = z1;
                zh0 = zh1;
                ty.glBegin(GL3D.GL_TRIANGLE_FAN);
                ty.glNormal(0f, 0f, -1f);
                ty.glVertex(0.0, 0.0, -radius - height / 2f);
                for (j = Start; j <= Slices; j++) {
                    ty.glNormal(cost1[j] * zh0, sint1[j] * zh0, z0);
                    ty.glVertex(cost1[j] * zh0 * radius, sint1[j] * zh0 * radius, z0 * radius - height / 2f);
                }
                ty.glEnd();
            }
        }

        /// <summary>
        /// Draws flat disc caps, or pie slices when Start..Slices covers only part of the circle.
        /// The back disc sits at -height/2 and faces -Z, and the front disc sits at +height/2 and
        /// faces +Z. The stacks parameter is not read.
        /// </summary>
        public void FlatCap(double[] sint, double[] cost, double radius, float height, int slices, int stacks, int StartSlices, int EndSlices, bool IsFront, bool IsBack) {
            int j;
            int Start = StartSlices;
            int Slices = EndSlices == 0 ? slices : EndSlices;

            if (IsBack) {
                ty.glBegin(GL3D.GL_TRIANGLE_FAN);
                ty.glNormal(0.0, 0.0, -1.0);
                // The centre vertex comes first, so the fan spreads from the axis to each rim
                // point from Start through Slices.
                ty.glVertex(0.0, 0.0, -height / 2);
                for (j = Start; j <= Slices; j++)
                    ty.glVertex(cost[j] * radius, sint[j] * radius, -height / 2);
                ty.glEnd();
            }

            if (IsFront) {
                ty.glBegin(GL3D.GL_TRIANGLE_FAN);
                ty.glNormal(0.0, 0.0, 1.0);
                ty.glVertex(0.0, 0.0, height / 2);
                // The front rim is walked in reverse, which gives it the opposite winding to the
                // back disc.
                for (j = Slices; j >= Start; j--)
                    ty.glVertex(cost[j] * radius, sint[j] * radius, height / 2);
                ty.glEnd();
            }
        }

        /// <summary>
        /// Draws a cone whose base of the given radius lies at z = 0 and whose tip is at z =
        /// height. It uses stacks bands, each narrowing by dr and rising by dz. The normal
        /// (cos·h/L, sin·h/L, r/L), with L = √(h²+r²), is perpendicular to the sloping side.
        /// Example radius 1, height 2, stacks 4: quad bands cover radius 1→0.75→0.5→0.25 over z
        /// 0→1.5, and a triangle ring closes from radius 0.25 at z 1.5 up to the tip.
        /// </summary>
        public void ConeCap(double[] sint, double[] cost, double radius, double height, int slices, int stacks, int StartSlices, int EndSlices, bool IsFront, bool IsBack) {
            double a, b, c, e;
            double dz = height / (stacks > 0 ? stacks : 1);
            double dr = radius / (stacks > 0 ? stacks : 1);
            double aNorm = radius / Math.Sqrt(height * height + radius * radius);
            double zNorm = height / Math.Sqrt(height * height + radius * radius);
            a = 0f;
            b = dz;
            c = radius;
            e = c - dr;
            int i, j;
            // Only stacks-1 bands are quad strips, because the last band narrows to a single point
            // and is drawn as triangles.
            for (i = 0; i < stacks - 1; i++) {
                ty.glBegin(GL3D.GL_QUAD_STRIP);
                for (j = 0; j <= slices; j++) {
                    ty.glNormal(cost[j] * zNorm, sint[j] * zNorm, aNorm);
                    ty.glVertex(cost[j] * c, sint[j] * c, a);
                    ty.glVertex(cost[j] * e, sint[j] * e, b);
                }
                a = b;
                b += dz;
                c = e;
                e -= dr;
                ty.glEnd();
            }
            ty.glBegin(GL3D.GL_TRIANGLES);
            ty.glNormal(cost[0] * zNorm, sint[0] * zNorm, aNorm);
            // Each triangle sets the normal for its far rim edge before that vertex, so the next
            // triangle begins with the normal matching its own first vertex.
            for (j = 0; j < slices; j++) {
                ty.glVertex(cost[j] * c, sint[j] * c, a);
                ty.glVertex(0.0, 0.0, height);
                ty.glNormal(cost[j + 1] * zNorm, sint[j + 1] * zNorm, aNorm);
                ty.glVertex(cost[j + 1] * c, sint[j + 1] * c, a);
            }
            ty.glEnd();
        }

        /// <summary>
        /// Draws the side wall of a cylinder from -height/2 to +height/2, split into stacks bands
        /// along Z, over the slices StartSlices..EndSlices. Unlike the other helpers, it does not
        /// turn an EndSlices of 0 into the full circle, so callers pass the resolved end index.
        /// </summary>
        private void Pipe(double[] sint, double[] cost, double radius, float height, int slices, int stacks, int StartSlices, int EndSlices) {
            double zStep = height / (stacks > 0 ? stacks : 1);
            double a = 0f;
            double b = zStep;
            for (int i = 1; i <= stacks; i++) {
                // The last band is pinned to height, so rounding in the repeated additions of
                // zStep cannot leave a gap or overshoot at the top.
                if (i == stacks) b = height;

                ty.glBegin(GL3D.GL_QUAD_STRIP);
                for (int j = StartSlices; j <= EndSlices; j++) {
                    ty.glNormal(cost[j], sint[j], 0.0);
                    ty.glVertex(cost[j] * radius, sint[j] * radius, a - height / 2);
                    ty.glVertex(cost[j] * radius, sint[j] * radius, b - height / 2);
                }
                ty.glEnd();

                a = b;
                b += zStep;
            }
        }

        /// <summary>
        /// 四角形を作成します
        /// </summary>
        /// <param name="Width">Vertex1とVertex2とのX軸方向の幅</param>
        /// <param name="Height">Vertex1とVertex4とのY軸方向の幅</param>
        /// <param name="WidthTimes">Width方向に何個並べるか</param>
        /// <param name="HeightTimes">Height方向に何個並べるか</param>
        public void WireRectangle(float Width, float Height, int WidthTimes, int HeightTimes) {
            // Each cell (w, h) is a separate closed outline from (Width·w, Height·h) to
            // (Width·(w+1), Height·(h+1)), so the grid begins at the origin and grows toward +X
            // and +Y.
            for (float h = 0; h < HeightTimes; h++) {
                for (float w = 0; w < WidthTimes; w++) {
                    ty.glBegin(GL3D.GL_LINE_LOOP);
                    ty.glVertex(Width * w, Height * h, 0f);
                    ty.glVertex(Width * (w + 1), Height * h, 0f);
                    ty.glVertex(Width * (w + 1), Height * (h + 1), 0f);
                    ty.glVertex(Width * w, Height * (h + 1), 0f);
                    ty.glEnd();
                }
            }
        }

        /// <summary>
        /// Fills a grid centred on the origin in the z = 0 plane, using one quad strip per row that
        /// walks the columns from right to left. Example Width 1, WidthTimes 4: x = -2 + 1 = -1,
        /// the column edges fall at 2, 1, 0 and -1, and the closing pair at x - Width = -2
        /// completes the span from -2 to 2.
        /// </summary>
        public void SolidRectangle(float Width, float Height, int WidthTimes, int HeightTimes) {
            float x = -(Width * WidthTimes / 2f)+Width;
            float y = -(Height * HeightTimes / 2f);

            for (float h = 0; h < HeightTimes; h++) {
                ty.glBegin(GL3D.GL_QUAD_STRIP);
                for (float w = (WidthTimes-1); w >= 0; w--) {
                    ty.glNormal(0f, 0f, 1f);
                    ty.glVertex(x + Width * w, y + Height * h, 0f);
                    ty.glNormal(0f, 0f, 1f);
                    ty.glVertex(x + Width * w, y + Height * (h + 1), 0f);
                }
                // The loop stops at the left edge of the leftmost cell's neighbour; this extra
                // pair supplies the true left edge at x - Width.
                ty.glNormal(0f, 0f, 1f);
                ty.glVertex(x - Width, y + Height * h, 0f);
                ty.glNormal(0f, 0f, 1f);
                ty.glVertex(x - Width, y + Height * (h + 1), 0f);
                ty.glEnd();
            }
        }

        /// <summary>
        /// Builds a dice of edge 1: four vertical rounded edges with corner caps, eight horizontal
        /// edges without caps, and six textured flat faces. Each part is drawn at the origin and
        /// then moved into place. The face numbers seen just before and after a group mark the
        /// faces that Translate and Rotate act on. Edge radius 0.1 leaves a flat length of 1 - 0.2
        /// = 0.8.
        /// </summary>
        public void Dice() {
            int Slices = 12;
            int Stacks = 12;
            sint1 = new double[Math.Abs(Slices) + 1];
            cost1 = new double[Math.Abs(Slices) + 1];
            fghCircleTable(sint1, cost1, -Slices);
            sint2 = new double[Math.Abs(Stacks * 2) + 1];
            cost2 = new double[Math.Abs(Stacks * 2) + 1];
            fghCircleTable(sint2, cost2, Stacks * 2);

            float Radius = 0.1f;
            float Height = 1f - Radius * 2f;
            ty.glColor(1.0, 1.0, 1.0, 1.0);
            int Start = 0;
            int End = 0;
            int Range = 0;
            int EndRange = 0;

            // front(bottom)
            Start = 0;
            // A quarter of the clockwise slice table (0..3 with 12 slices) covers 0° to -90°,
            // where cos ≥ 0 and sin ≤ 0. That is why this group's shift is (+Height/2, -Height/2),
            // which puts the rounded edge at the (+x, -y) corner.
            End = Slices / 4;
            // Num is read before drawing; because Translate and Rotate accept faces with Num
            // strictly greater than this value and at most EndRange, the faces drawn earlier are
            // left alone.
            Range = ty.CurrentFaceItem.Num;
            Corner(Radius, Height, Slices, Stacks, Start, End, true, false);
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            Corner(Radius, Height, Slices, Stacks, Start, End, false, true);
            EndRange = ty.CurrentFaceItem.Num;

            // Move TOP
            Translate(Range, EndRange, Height / 2, -Height / 2, 0f);

            // left
            Start = Slices / 4;
            End = Slices / 2;
            Range = ty.CurrentFaceItem.Num;
            Corner(Radius, Height, Slices, Stacks, Start, End, true, false);
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            Corner(Radius, Height, Slices, Stacks, Start, End, false, true);
            EndRange = ty.CurrentFaceItem.Num;

            // Move TOP
            Translate(Range, EndRange, -Height / 2, -Height / 2, 0f);

            // back
            Start = Slices / 2;
            // The quadrant from 180° to 270° clockwise has cos ≤ 0 and sin ≥ 0, which matches the
            // (-, +) shift that follows.
            End = Slices / 4 * 3;
            Range = ty.CurrentFaceItem.Num;
            Corner(Radius, Height, Slices, Stacks, Start, End, true, false);
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            Corner(Radius, Height, Slices, Stacks, Start, End, false, true);
            EndRange = ty.CurrentFaceItem.Num;

            // Move TOP
            Translate(Range, EndRange, -Height / 2, Height / 2, 0f);

            // right
            Start = Slices / 4 * 3;
            End = Slices;
            Range = ty.CurrentFaceItem.Num;
            Corner(Radius, Height, Slices, Stacks, Start, End, true, false);
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            Corner(Radius, Height, Slices, Stacks, Start, End, false, true);
            EndRange = ty.CurrentFaceItem.Num;

            // Move TOP
            Translate(Range, EndRange, Height / 2, Height / 2, 0f);

            // left
            Start = 0;
            End = Slices / 4;
            Range = ty.CurrentFaceItem.Num;
            // From here on the edges are bare pipes without corner caps, because the eight corner
            // pieces already exist. Each pipe is shifted to a corner line and then turned 90° or
            // 270° about Y, or 90° about X, to lie horizontally.
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            EndRange = ty.CurrentFaceItem.Num;

            // Move
            Translate(Range, EndRange, Height / 2, -Height / 2, 0f);
            // 90°回転
            Rotate(Range, EndRange, 0, 270, 0);

            // right
            Range = ty.CurrentFaceItem.Num;
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            EndRange = ty.CurrentFaceItem.Num;

            // Move
            Translate(Range, EndRange, Height / 2, -Height / 2, 0f);
            Rotate(Range, EndRange, 0, 90, 0);

            // right
            Start = Slices / 4 * 3;
            End = Slices;
            Range = ty.CurrentFaceItem.Num;
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            EndRange = ty.CurrentFaceItem.Num;

            // Move
            Translate(Range, EndRange, Height / 2, Height / 2, 0f);
            // 90°回転
            Rotate(Range, EndRange, 0, 270, 0);

            // right
            Range = ty.CurrentFaceItem.Num;
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            EndRange = ty.CurrentFaceItem.Num;

            // Move
            Translate(Range, EndRange, Height / 2, Height / 2, 0f);
            Rotate(Range, EndRange, 0, 90, 0);

            // front
            Start = 0;
            End = Slices / 4;
            Range = ty.CurrentFaceItem.Num;
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            EndRange = ty.CurrentFaceItem.Num;

            // Move
            Translate(Range, EndRange, Height / 2, -Height / 2, 0f);
            Rotate(Range, EndRange, 90, 0, 0);

            // back
            Start = Slices / 4;
            End = Slices / 2;
            Range = ty.CurrentFaceItem.Num;
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            EndRange = ty.CurrentFaceItem.Num;

            // Move
            Translate(Range, EndRange, -Height / 2, -Height / 2, 0f);
            Rotate(Range, EndRange, 90, 0, 0);

            // left
            Start = Slices / 2;
            End = Slices / 4 * 3;
            Range = ty.CurrentFaceItem.Num;
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            EndRange = ty.CurrentFaceItem.Num;

            // Move
            Translate(Range, EndRange, -Height / 2, Height / 2, 0f);
            Rotate(Range, EndRange, 90, 0, 0);

            // right
            Start = Slices / 4 * 3;
            End = Slices;
            Range = ty.CurrentFaceItem.Num;
            Pipe(sint1, cost1, Radius, Height, Slices, 2, Start, End);
            EndRange = ty.CurrentFaceItem.Num;

            // Move
            Translate(Range, EndRange, Height / 2, Height / 2, 0f);
            Rotate(Range, EndRange, 90, 0, 0);

            /****** FACE ******/

            Stream diceFile = File.OpenRead(Path + "\\dice1.bmp");
            // The bitmap is expected to hold six 100-pixel tiles side by side; tile i is cropped
            // from x = i·100.
            Bitmap dicePicture = new Bitmap(diceFile);
            Bitmap[] dicePictures = new Bitmap[6];
            for (int i = 0; i < 6; i++) {

                // Each face is a 0.8 square in the z = 0 plane facing +Z. It is textured, pushed
                // out to z = Radius + Height/2 = 0.5 (the dice's outer surface), and then turned
                // to its side.
                Range = ty.CurrentFaceItem.Num;
                ty.glBegin(GL3D.GL_QUADS);

                ty.glNormal(0f, 0f, 1f);
                ty.glVertex(-Height / 2, +Height / 2, 0f);
                ty.glVertex(+Height / 2, +Height / 2, 0f);
                ty.glVertex(+Height / 2, -Height / 2, 0f);
                ty.glVertex(-Height / 2, -Height / 2, 0f);

                ty.glEnd();

                EndRange = ty.CurrentFaceItem.Num;


                dicePictures[i] = new Bitmap(100, 100);

                Graphics gra = Graphics.FromImage(dicePictures[i]);
                gra.DrawImage(dicePicture, 0, 0, new Rectangle(i * 100, 0, 100, 100), GraphicsUnit.Pixel);
                gra.Dispose();

                Texture tex = new Texture(dicePictures[i], true, true, 1, 1, 0, 0);
                dicePictures[i].Dispose();
                // The texture is bound by the number of the face just drawn, so it lands on this
                // square only.
                ty.glBindTexture(ty.CurrentFaceItem.Num, tex);

                // Countor moved
                Translate(Range, EndRange, 0, 0, Radius + Height / 2);

                // Tile i, after the push to +Z, is turned into place: no turn, ±90° about X, or
                // 90°, 180° or 270° about Y, which gives the six outward directions.
                switch (i) {
                    case 0: // 1
                        break;
                    case 1: // 2
                        Rotate(Range, EndRange, 90, 0, 0);
                        break;
                    case 2: // 3
                        Rotate(Range, EndRange, -90, 0, 0);
                        break;
                    case 3: // 4
                        Rotate(Range, EndRange, 0, 90, 0);
                        break;
                    case 4: // 5
                        Rotate(Range, EndRange, 0, 180, 0);
                        break;
                    case 5: // 6
                        Rotate(Range, EndRange, 0, 270, 0);
                        break;
                }
            }
            dicePicture.Dispose();
            diceFile.Dispose();

            // The shared tables are cleared, as in Capsule.
            sint1 = null;
            cost1 = null;
            sint2 = null;
            cost2 = null;
        }

        /// <summary>
        /// Turns the stored initial positions (ini) of vertices and normals for faces whose Num
        /// lies in (StartNum, EndNum], using the rotation built from x, y, z. Normals are turned as
        /// well, so lighting follows the moved geometry.
        /// </summary>
        private void Rotate(int StartNum, int EndNum, float x, float y, float z) {
            Matrix4x4 m = Object3D.CreateRotationBase(x, y, z);

            foreach (FaceItem Fi in ty.CurrentObjectItem.Faces) {
                if (Fi.Num > StartNum && Fi.Num <= EndNum) {
                    foreach (VertexItem Vi in Fi.Verts) {
                        Vi.ini = Object3D.Rotate3D(m, Vi.ini);

                    }
                    foreach (NormalItem NI in Fi.Norms) {
                        NI.ini = Object3D.Rotate3D(m, NI.ini);
                    }
                }
            }
        }

        /// <summary>
        /// Shifts the stored vertex positions of faces in (StartNum, EndNum]. Normals are not
        /// touched, because a shift does not change directions.
        /// </summary>
        private void Translate(int StartNum, int EndNum, float x, float y, float z) {

            foreach (FaceItem Fi in ty.CurrentObjectItem.Faces) {
                if (Fi.Num > StartNum && Fi.Num <= EndNum) {
                    foreach (VertexItem Vi in Fi.Verts) {
                        Vi.ini = Object3D.Translate(Vi.ini, x, y, z);
                    }
                }
            }
        }

        /// <summary>
        /// Aims the sphere so that the lit side and the meridian follow the clock. angle is the
        /// accumulated orbital angle: whole elapsed days times RevAnglePDay, plus the elapsed hours
        /// and minutes, corrected by TimeDiff, times RevAnglePHour. TimeSpan.Hours and
        /// TimeSpan.Minutes are the components within the day, not totals, so the days and the time
        /// of day are not counted twice.
        /// </summary>
        public void Earth(double radius, int slices, int stacks) {
            // 2000年3月20日0時0分を起点とする
            DateTime Sample = new DateTime(2000, 3, 20, 0, 0, 0);
            DateTime Real = DateTime.Now;
            TimeSpan sp = Real.Subtract(Sample);

            // 直射日光が地球上に当たる角度を計算
            double angle = (sp.Days * RevAnglePDay + (((sp.Minutes / 60.0 + sp.Hours) - TimeDiff) * RevAnglePHour)) % 360;
            // C# % keeps the sign of the dividend, so the tilt can come out negative. For example,
            // an angle of 200 gives 90 - 200 = -110.
            float Angle = (float)(90 - angle) % 360;

            // 中央子午線が昼の時刻にあたる角度を計算
            double ltn = ((Real.Minute * RovPM) + ((Real.Hour - TimeDiff) * RovPH)) % 360;
            // Landscape combines the map offset, the time-of-day spin ltn, the orbital angle and a
            // half turn, reduced modulo 360; the same sign rule for % applies.
            float Landscape = (float)((TimeDiffOnMap * 15) + ltn + angle + 180) % 360;

            ty.Light.LightPosition = new Point3D(0f, 0f, 500f);
            // The light is fixed on +Z, and the globe, not the light, is turned: iniAngleX about
            // X, the tilt about Y, and the spin about Z.
            ty.glRotate(iniAngleX, Angle, Landscape);
        }

        public void Moon() {
            // Only sets the drawing colour for the following geometry; no vertices are emitted.
            ty.glColor(Color.LightYellow);
        }

        public void Sun() {
            ty.glColor(Color.White);

        }

        // RubiksCube
        public void WireRubiksCube() {
            // Outlines 26 unit cubes on a 3×3×3 grid, skipping the hidden centre. Each cube's
            // corners are offset by -1, so the grid is centred on the origin.
            for (int z = 0; z < 3; z++) {
                for (int y = 0; y < 3; y++) {
                    for (int x = 0; x < 3; x++) {
                        if (x == 1 && y == 1 && z == 1) continue;

                        for (int i = 0; i < 6; i++) {
                            ty.glBegin(GL3D.GL_LINE_LOOP);
                            // The colour and normal are chosen per side s from CubeData, so all 26
                            // cubes share the same side colouring.
                            ty.glColor(CubeData.color[i]);
                            ty.glNormal(CubeData.normalf[i]);
                            for (int j = 0; j < 4; j++) {
                                float[] f = CubeData.vertexf[CubeData.face[i][j]];
                                float XX = f[0] + x - 1.0f;
                                float YY = f[1] + y - 1.0f;
                                float ZZ = f[2] + z - 1.0f;
                                ty.glVertex(XX, YY, ZZ);
                            }
                            ty.glEnd();
                        }
                    }
                }
            }
        }

        // RubiksCube
        public int CubeCount {
            // Number of cube objects made by the last SolidRubiksCube call. Those objects come
            // before the face-marker objects, which is why GetFaceNum starts its search at this
            // index.
            get { return m_CubeCount; }
        }

        /// <summary>
        /// Rebuilds the scene as a CubeSize³ cube made only of its outer pieces. Each piece becomes
        /// one object with six quads and one texture strip, and is stored in Cubes[i, j, k]. Then,
        /// in two passes, it makes point-only objects that mark the six face centres: the first
        /// pass goes into Faces and turns with its piece; the second pass is named "Face"+x+y+z and
        /// stays unrotated as a reference. bmpCube is read as six square panels side by side, each
        /// divided into CubeSize × CubeSize tiles.
        /// </summary>
        public void SolidRubiksCube(int CubeSize, Bitmap bmpCube, bool ImageEachFace, bool IsNumber) {
            this.CubeSize = CubeSize;
            // The offset (1 + Scale) centres the grid. Example CubeSize 4: Scale 0.5, so indices
            // 0..3 map to -1.5, -0.5, 0.5 and 1.5; with CubeSize 3, Scale is 0, as in
            // WireRubiksCube.
            Scale = 0.5f * (CubeSize - 3);
            m_CubeCount = 0;
            Console.WriteLine("glClear");
            // Both grids are indexed [x, y, z], and their inner cells stay null because inner
            // pieces are skipped; later lookups depend on that.
            Cubes = new ObjectItem[CubeSize, CubeSize, CubeSize];
            Faces = new ObjectItem[CubeSize, CubeSize, CubeSize];

            ty.glClear();

            // 配置画像の生成
            Bitmap bmp = new Bitmap(bmpCube.Height, bmpCube.Height);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.FromArgb(32, 32, 32));
            Font font = new Font("Century", 32, FontStyle.Bold);
            StringFormat sform = new StringFormat();
            sform.Alignment = StringAlignment.Center;
            sform.LineAlignment = StringAlignment.Center;
            Font font2 = new Font("Century", 16, FontStyle.Bold);
            StringFormat sform2 = new StringFormat();
            sform2.Alignment = StringAlignment.Center;
            sform2.LineAlignment = StringAlignment.Far;

            Bitmap bmpDraw2 = new Bitmap(bmpCube);
            Graphics g2 = Graphics.FromImage(bmpDraw2);

            // Tile size in source pixels. Example: a 1800×300 strip with CubeSize 3 gives
            // 100-pixel tiles.
            int CubeImageSize = bmpCube.Height / CubeSize;
            DrawType DT = DrawType.ColorOnly;

            /* FACE */
            float[] f;
            float XX, YY, ZZ;
            Texture textureCube;
            // z and y run from high to low and x from low to high. The Faces passes below use the
            // same order, so the i-th piece object and the i-th marker object refer to the same
            // cell.
            for (int k = CubeSize - 1; k >= 0; k--) {
                for (int j = CubeSize - 1; j >= 0; j--) {
                    for (int i = 0; i < CubeSize; i++) {
                        //スーパーキューブ専用
                        if (i > 0 && i < CubeSize - 1 && j > 0 && j < CubeSize - 1 && k > 0 && k < CubeSize - 1) continue;

                        // For each side s, a side that does not lie on the outer surface is shown
                        // as colour only, and it is hidden completely when the piece sits inside
                        // the other two axes. Such a side faces the inside of the big cube. A side
                        // on the outer surface copies its tile into panel s of bmpDraw2, unless
                        // every face takes the whole image.
                        for (int s = 0; s < 6; s++) {
                            ty.glBegin(GL3D.GL_QUADS);

                            ty.glColor(0.2f, 0.2f, 0.2f, 0.2f);
                            ty.glNormal(CubeData.normalf[s]);

                            switch (s) {
                                case 0: // 裏
                                    // Side 0 is outer only at k = CubeSize-1, side 1 at i =
                                    // CubeSize-1, side 2 at k = 0, side 3 at i = 0, side 4 at j =
                                    // CubeSize-1 and side 5 at j = 0.
                                    if (k != CubeSize - 1) {
                                        ty.CurrentFaceItem.DrawType = DT;
                                        ty.CurrentFaceItem.DrawFlags = 1;
                                        //スーパーキューブ専用
                                        if (i > 0 && i < CubeSize - 1 && j > 0 && j < CubeSize - 1) {
                                            // Example CubeSize 4, piece (1, 2, 0): side 0 is not
                                            // at k = 3, and i and j are both inner, so this side
                                            // faces the hollow middle and gets Nodraw.
                                            ty.CurrentFaceItem.DrawType = DrawType.Nodraw;
                                        }
                                    } else if (!ImageEachFace) {
                                        // The source row is CubeSize-j-1 because bitmap rows grow
                                        // downward while j grows upward. Example CubeSize 3, i =
                                        // 2, j = 0: source (200, 200) in panel 0, the bottom-right
                                        // tile. The destination panel is always 300 pixels wide,
                                        // whatever the tile size.
                                        g2.DrawImage(bmpCube,
                                            new Rectangle(s * 300, 0, 300, 300),
                                            new Rectangle(s * 300 + i * CubeImageSize, (CubeSize - j - 1) * CubeImageSize, CubeImageSize, CubeImageSize), GraphicsUnit.Pixel);
                                    }
                                    break;
                                case 1: // 右
                                    if (i != CubeSize - 1) {
                                        ty.CurrentFaceItem.DrawType = DT;
                                        ty.CurrentFaceItem.DrawFlags = 1;
                                        //スーパーキューブ専用
                                        if (k > 0 && k < CubeSize - 1 && j > 0 && j < CubeSize - 1) {
                                            ty.CurrentFaceItem.DrawType = DrawType.Nodraw;
                                        }
                                    } else if (!ImageEachFace) {
                                        g2.DrawImage(bmpCube,
                                            new Rectangle(s * 300, 0, 300, 300),
                                            new Rectangle(s * 300 + (CubeSize - k - 1) * CubeImageSize, (CubeSize - j - 1) * CubeImageSize, CubeImageSize, CubeImageSize), GraphicsUnit.Pixel);
                                    }
                                    break;
                                case 2: // 左
                                    if (k != 0) {
                                        ty.CurrentFaceItem.DrawType = DT;
                                        ty.CurrentFaceItem.DrawFlags = 1;
                                        //スーパーキューブ専用
                                        if (i > 0 && i < CubeSize - 1 && j > 0 && j < CubeSize - 1) {
                                            ty.CurrentFaceItem.DrawType = DrawType.Nodraw;
                                        }
                                    } else if (!ImageEachFace) {
                                        g2.DrawImage(bmpCube,
                                            new Rectangle(s * 300, 0, 300, 300),
                                            new Rectangle(s * 300 + (CubeSize - i - 1) * CubeImageSize, (CubeSize - j - 1) * CubeImageSize, CubeImageSize, CubeImageSize), GraphicsUnit.Pixel);
                                    }
                                    break;
                                case 3: // 正
                                    if (i != 0) {
                                        ty.CurrentFaceItem.DrawType = DT;
                                        ty.CurrentFaceItem.DrawFlags = 1;
                                        //スーパーキューブ専用
                                        if (k > 0 && k < CubeSize - 1 && j > 0 && j < CubeSize - 1) {
                                            ty.CurrentFaceItem.DrawType = DrawType.Nodraw;
                                        }
                                    } else if (!ImageEachFace) {
                                        g2.DrawImage(bmpCube,
                                            new Rectangle(s * 300, 0, 300, 300),
                                            new Rectangle(s * 300 + k * CubeImageSize, (CubeSize - j - 1) * CubeImageSize, CubeImageSize, CubeImageSize), GraphicsUnit.Pixel);
                                    }
                                    break;
                                case 4: // 青
                                    if (j != CubeSize - 1) {
                                        ty.CurrentFaceItem.DrawType = DT;
                                        ty.CurrentFaceItem.DrawFlags = 1;
                                        //スーパーキューブ専用
                                        if (k > 0 && k < CubeSize - 1 && i > 0 && i < CubeSize - 1) {
                                            ty.CurrentFaceItem.DrawType = DrawType.Nodraw;
                                        }
                                    } else if (!ImageEachFace) {
                                        g2.DrawImage(bmpCube,
                                            new Rectangle(s * 300, 0, 300, 300),
                                            new Rectangle(s * 300 + i * CubeImageSize, k * CubeImageSize, CubeImageSize, CubeImageSize), GraphicsUnit.Pixel);
                                    }
                                    break;
                                case 5: // 黒
                                    if (j != 0) {
                                        ty.CurrentFaceItem.DrawType = DT;
                                        ty.CurrentFaceItem.DrawFlags = 1;
                                        //スーパーキューブ専用
                                        if (k > 0 && k < CubeSize - 1 && i > 0 && i < CubeSize - 1) {
                                            ty.CurrentFaceItem.DrawType = DrawType.Nodraw;
                                        }
                                    } else if (!ImageEachFace) {
                                        g2.DrawImage(bmpCube,
                                            new Rectangle(s * 300, 0, 300, 300),
                                            new Rectangle(s * 300 + i * CubeImageSize, (CubeSize - k - 1) * CubeImageSize, CubeImageSize, CubeImageSize), GraphicsUnit.Pixel);
                                    }
                                    break;
                            }

                            // The quad's corners come from the shared unit-cube table, shifted by
                            // the cell index and the centring offset.
                            for (int q = 0; q < 4; q++) {
                                f = CubeData.vertexf[CubeData.face[s][q]];

                                XX = f[0] + i - (1.0f + Scale);
                                YY = f[1] + j - (1.0f + Scale);
                                ZZ = f[2] + k - (1.0f + Scale);
                                ty.glVertex(XX, YY, ZZ);
                            }
                            ty.glEnd();
                        }

                        // 一面に数字を付ける場合
                        if (IsNumber && ImageEachFace) {
                            // Numbered mode starts each piece from a fresh copy of bmpCube and
                            // writes the object's number into every panel whose face is still
                            // Normal, that is, every side not set to ColorOnly or Nodraw above.
                            g2.Dispose();
                            bmpDraw2.Dispose();
                            bmpDraw2 = new Bitmap(bmpCube);
                            g2 = Graphics.FromImage(bmpDraw2);
                            for (int z = 0; z < ty.CurrentObjectItem.Faces.Count; z++) {
                                if (ty.CurrentObjectItem.Faces[z].DrawType == DrawType.Normal) {
                                    g2.DrawString(ty.CurrentObjectItem.Num.ToString(), font, Brushes.Black,
                                        new RectangleF(z * bmpDraw2.Height, 0, bmpDraw2.Height, bmpDraw2.Height), sform);
                                }
                            }
                        }

                        // In image mode, bmpDraw2 is not reset between pieces, so panels that were
                        // not drawn keep what the previous piece left there; only the outer sides
                        // copy new tiles.
                        textureCube = new Texture(bmpDraw2, true, true, 6, 1, 0, 0);
                        ty.glBindTexture(-1, textureCube);
                        // The object is recorded before tyNewObject starts the next one, so
                        // Cubes[i, j, k] keeps this piece.
                        Cubes[i, j, k] = ty.CurrentObjectItem;
                        ty.glSetCurrentVertexInit();
                        m_CubeCount++;

                        ty.tyNewObject();
                    }
                }
            }
            g.Dispose();
            bmp.Dispose();
            g2.Dispose();
            bmpDraw2.Dispose();
            font.Dispose();
            font2.Dispose();
            sform.Dispose();
            sform2.Dispose();

            /* Create Face */
            float[] f2;
            float dx, dy, dz;


            // Pass 0 stores the markers in Faces, where they turn with the pieces. Pass 1 only
            // names its markers; this class never turns them, so they keep the starting layout
            // that GetFaceNum compares against.
            for (int f2set = 0; f2set < 2; f2set++) {
                for (int a = CubeSize - 1; a >= 0; a--) {
                    for (int b = CubeSize - 1; b >= 0; b--) {
                        for (int c = 0; c < CubeSize; c++) {
                            // The same skip of inner cells as above keeps the marker count and
                            // order equal to those of the pieces.
                            if (c > 0 && c < CubeSize - 1 && b > 0 && b < CubeSize - 1 && a > 0 && a < CubeSize - 1) continue;

                            ty.glBegin(GL3D.GL_POINTS);
                            for (int i = 0; i < 6; i++) {
                                ty.glColor(0f, 0f, 0f);
                                ty.glNormal(0f, 0f, 0f);
                                f2 = CubeData.centerf[i];
                                dx = f2[0] + c - (1.0f + Scale);
                                dy = f2[1] + b - (1.0f + Scale);
                                dz = f2[2] + a - (1.0f + Scale);
                                ty.glVertex(dx, dy, dz);
                            }
                            ty.glEnd();

                            if (f2set > 0) {
                                ty.CurrentObjectItem.Name = "Face" + c + b + a;
                            } else {
                                Faces[c, b, a] = ty.CurrentObjectItem;
                            }
                            ty.glSetCurrentVertexInit();
                            ty.CurrentObjectItem.IsDrawPoints = false;
                            ty.tyNewObject();
                        }
                    }
                }
            }

            Console.WriteLine("END");
        }


        /// <summary>
        /// swap front and up
        /// </summary>
        /// <param name="IsTopdown"></param>
        public void RotateX(int Pos, float angle, bool IsTopdown) {
            // Turns layer x = Pos by angle, rotating each piece and its face marker. When the
            // marker's Angle.X reaches a whole multiple of 90 (iniAngleY), the positions are fixed
            // in place and the layer's grid cells are renumbered; between those points only the
            // drawing changes. A Pos outside 0..CubeSize-1 changes nothing.
            bool MatrixChanged = false;
            for (int v = 0; v < CubeSize; v++) {
                if (Pos == v) {
                    for (int i = 0; i < CubeSize; i++) {
                        for (int j = 0; j < CubeSize; j++) {
                            // Inner cells are null and are skipped, so Faces is read only where a
                            // piece exists.
                            if (Cubes[v, i, j] != null) {
                                ty.CurrentObjectItem = Cubes[v, i, j];
                                ty.glRotateX(angle);
                                ty.CurrentObjectItem = Faces[v, i, j];
                                ty.glRotateX(angle);
                                // Only the marker's angle is tested, after both objects have been
                                // turned by the same amount.
                                if (ty.CurrentObjectItem.Angle.X % iniAngleY == 0) {
                                    MatrixChanged = true;
                                    ty.glSetCurrentVertexInit();
                                }
                            }
                        }
                    }
                }
            }
            if (MatrixChanged) {
                ObjectItem[,,] sCubes = new ObjectItem[CubeSize, CubeSize, CubeSize];
                ObjectItem[,,] sFaces = new ObjectItem[CubeSize, CubeSize, CubeSize];
                for (int j = 0; j < CubeSize; j++) {
                    for (int v = 0; v < CubeSize; v++) {
                        for (int i = 0; i < CubeSize; i++) {
                            // Only the turned layer is remapped; every other layer is copied
                            // across unchanged. Example CubeSize 3, cell (Pos, 0, 2): it moves to
                            // (Pos, 0, 0) when IsTopdown is false and to (Pos, 2, 2) when it is
                            // true.
                            int TransX = i, TransY = j;
                            if (Pos == v && !IsTopdown) {
                                TransX = (CubeSize - j - 1); TransY = i;
                            } else if (Pos == v) {
                                TransX = (j); TransY = (CubeSize - i - 1);
                            }
                            sCubes[v, TransX, TransY] = Cubes[v, i, j];
                            sFaces[v, TransX, TransY] = Faces[v, i, j];
                        }

                    }
                }
                // New arrays are filled and then swapped in, so no cell is overwritten while it is
                // still being read.
                Cubes = sCubes;
                Faces = sFaces;
            }
        }

        /// <summary>
        /// swap front and right
        /// </summary>
        /// <param name="IsClockwise"></param>
        public void RotateY(int Pos, float angle, bool IsClockwise) {
            // Same scheme as RotateX, but for layer y = Pos about Y, with the remap done in the
            // (x, z) plane.
            bool MatrixChanged = false;
            for (int v = 0; v < CubeSize; v++) {
                if (Pos == v) {
                    for (int i = 0; i < CubeSize; i++) {
                        for (int j = 0; j < CubeSize; j++) {
                            if (Cubes[i, v, j] != null) {
                                ty.CurrentObjectItem = Cubes[i, v, j];
                                ty.glRotateY(angle);
                                ty.CurrentObjectItem = Faces[i, v, j];
                                ty.glRotateY(angle);
                                // The check runs on the marker object, which is current after the
                                // second glRotateY.
                                if (ty.CurrentObjectItem.Angle.Y % iniAngleY == 0) {
                                    MatrixChanged = true;
                                    ty.glSetCurrentVertexInit();
                                }
                            }
                        }
                    }
                }
            }
            if (MatrixChanged) {
                ObjectItem[,,] sCubes = new ObjectItem[CubeSize, CubeSize, CubeSize];
                ObjectItem[,,] sFaces = new ObjectItem[CubeSize, CubeSize, CubeSize];
                for (int v = 0; v < CubeSize; v++) {
                    for (int i = 0; i < CubeSize; i++) {
                        for (int j = 0; j < CubeSize; j++) {
                            int TransX = i, TransY = j;
                            // Example CubeSize 3, cell (0, Pos, 2): it moves to (2, Pos, 2)
                            // counter-clockwise and to (0, Pos, 0) clockwise.
                            if (Pos == v && !IsClockwise) {
                                TransX = (j); TransY = (CubeSize - i - 1);
                            } else if (Pos == v) {
                                TransX = (CubeSize - j - 1); TransY = (i);
                            }
                            sCubes[TransX, v, TransY] = Cubes[i, v, j];
                            sFaces[TransX, v, TransY] = Faces[i, v, j];
                        }

                    }
                }
                Cubes = sCubes;
                Faces = sFaces;
            }
        }

        public void RotateZ(int Pos, float angle, bool IsClockwise) {
            // Same scheme as RotateX, but for layer z = Pos about Z, with the remap done in the
            // (x, y) plane.
            bool MatrixChanged = false;
            for (int v = 0; v < CubeSize; v++) {
                if (Pos == v) {
                    for (int i = 0; i < CubeSize; i++) {
                        for (int j = 0; j < CubeSize; j++) {
                            if (Cubes[i, j, v] != null) {
                                ty.CurrentObjectItem = Cubes[i, j, v];
                                ty.glRotateZ(angle);
                                ty.CurrentObjectItem = Faces[i, j, v];
                                ty.glRotateZ(angle);
                                if (ty.CurrentObjectItem.Angle.Z % iniAngleY == 0) {
                                    MatrixChanged = true;
                                    ty.glSetCurrentVertexInit();
                                }
                            }
                        }
                    }
                }
            }
            if (MatrixChanged) {
                ObjectItem[,,] sCubes = new ObjectItem[CubeSize, CubeSize, CubeSize];
                ObjectItem[,,] sFaces = new ObjectItem[CubeSize, CubeSize, CubeSize];
                for (int v = 0; v < CubeSize; v++) {
                    for (int i = 0; i < CubeSize; i++) {
                        for (int j = 0; j < CubeSize; j++) {
                            int TransX = i, TransY = j;
                            // Example CubeSize 3, cell (2, 0, Pos): it moves to (2, 2, Pos)
                            // counter-clockwise and to (0, 0, Pos) clockwise.
                            if (Pos == v && !IsClockwise) {
                                TransX = (CubeSize - j - 1); TransY = (i);
                            } else if (Pos == v) {
                                TransX = (j); TransY = (CubeSize - i - 1);
                            }
                            sCubes[TransX, TransY, v] = Cubes[i, j, v];
                            sFaces[TransX, TransY, v] = Faces[i, j, v];
                        }

                    }
                }
                Cubes = sCubes;
                Faces = sFaces;
            }
        }

        public Point3D GetPoint(int Num) {
            // (-1, -1, -1) is returned when no outer piece has the given object number.
            Point3D Res = new Point3D(-1f, -1f, -1f);
            for (int z = 0; z < CubeSize; z++) {
                for (int y = 0; y < CubeSize; y++) {
                    for (int x = 0; x < CubeSize; x++) {
                        //スーパーキューブ専用
                        if (x > 0 && x < CubeSize - 1 && y > 0 && y < CubeSize - 1 && z > 0 && z < CubeSize - 1) continue;

                        if (Cubes[x, y, z].Num == Num) {
                            return new Point3D(x, y, z);
                        }
                    }
                }
            }
            return Res;
        }

        public ObjectItem GetFaceZ(Point3D xyz) {
            // The point's coordinates are cut to whole numbers and used as grid indices, so a
            // position outside 0..CubeSize-1 makes the array access throw.
            return Faces[(int)xyz.X, (int)xyz.Y, (int)xyz.Z];
        }

        public int GetFaceNum(Surface fs, Point3D Pos) {
            // Whole-number floats print without decimals, so (1, 2, 0) gives "Face120", the name
            // given to the pass-1 markers.
            string Name = "Face" + Pos.X + Pos.Y + Pos.Z;
            // Marker objects come after the CubeCount piece objects in Children, so the search
            // starts there.
            for (int t = CubeCount; t < ty.RootObject.Children.Count; t++) {
                if (ty.RootObject.Children[t].Name == Name) {
                    ObjectItem Item = GetFaceZ(Pos);
                    // The point is taken from the turned marker in Faces; it is then matched
                    // against the unturned reference marker for the same cell.
                    Point3D Point = Item.Faces[0].Verts[fs.Num].p3d;

                    for (int f = 0; f < 6; f++) {
                        // The result is the index of the reference point that now coincides with
                        // the turned marker's point fs.Num, which tells which starting side has
                        // moved there.
                        if (object.Equals(ty.RootObject.Children[t].Faces[0].Verts[f].p3d, Point)) {
                            return f;
                        }
                    }
                }
            }
            // -1 means that no reference marker with the name matched or that no vertex coincided.
            return -1;
        }

        public Point3D CalcSpherePoint(float sliseAngle, float trackAngle, float Length) {
            // Converts spherical to Cartesian coordinates: trackAngle is measured from +Z and
            // sliseAngle around Z, both in degrees. sin(180+a) equals -sin(a), so Y comes out
            // negated. Example slice 90, track 90, length 1: (0, -1, 0).
            Point3D Res = new Point3D(0f, 0f, 0f);
            double b = Math.Sin(trackAngle * Object3D.DegToRad);
            Res.X = (float)(Math.Cos(sliseAngle * Object3D.DegToRad) * b * Length);
            Res.Y = (float)(Math.Sin(((180 + sliseAngle) % 360) * Object3D.DegToRad) * b * Length);
            Res.Z = (float)(Math.Cos(trackAngle * Object3D.DegToRad) * Length);
            return Res;
        }

        public System.Drawing.PointF GetPointAngle(Point3D p3d) {
            float length = p3d.Length;
            // For a zero-length point, the division by length gives NaN.
            float trackAngle = (float)(Math.Acos(p3d.Z / length) * Object3D.RadToDeg);
            float Len2 = (float)Math.Sin(trackAngle * Object3D.DegToRad);
            // Acos returns only 0–180°, so the sign of Y is lost, and this does not exactly undo
            // CalcSpherePoint's negated Y. On the Z axis, Len2 is 0 and the division follows IEEE
            // rules, giving infinity or NaN.
            float sliseAngle = (float)(Math.Acos(p3d.X / (Len2 * p3d.Length)) * Object3D.RadToDeg);
            return new PointF(sliseAngle, trackAngle);
        }

        #region 整形用

        private const double DOY = 365.256363004;
        private const double HOD = 23.9345;
        /// <summary>
        /// Degrees of orbit per day: 360 spread over DOY days.
        /// </summary>
        private static double RevAnglePDay = 360.0 / DOY;
        /// <summary>
        /// That daily orbit step spread over HOD hours.
        /// </summary>
        private static double RevAnglePHour = RevAnglePDay / HOD;
        /// <summary>
        /// Spin per hour: a full turn less the day's orbit step, spread over HOD hours; RovPM is
        /// the same value per minute.
        /// </summary>
        private static double RovPH = (360.0 - RevAnglePDay) / HOD;
        private static double RovPM = RovPH / 60;

        /// <summary>
        /// Grids indexed [x, y, z] and filled by SolidRubiksCube; RotateX/Y/Z replace them with
        /// remapped copies.
        /// </summary>
        private ObjectItem[,,] Cubes;//ルービックのオブジェクト
        private ObjectItem[,,] Faces;

        /// <summary>
        /// Replaced on each SolidRubiksCube call and read by every later grid operation.
        /// </summary>
        private int CubeSize = 4;
        private float Scale = 0.5f;//Cube外側配置の相対位置補正（配置を微妙にズレさせて写りやすくする）
        private int m_CubeCount = 0;//Cube数

        private string Path = "";

        /// <summary>
        /// Scratch circle tables shared by Capsule, Dice and Corner. Index 1 tables hold slice
        /// points around Z, and index 2 tables hold half-angle steps for the rings; they are null
        /// between calls.
        /// </summary>
        private double[] sint1 = null;
        private double[] cost1 = null;
        private double[] sint2 = null;
        private double[] cost2 = null;
        // 時間補正(大阪の場合)
        private float TimeDiff = 9f;
        // 東西の経度補正
        private float TimeDiffOnMap = 0f;

        /// <summary>
        /// The fixed X rotation that Earth applies to the globe.
        /// </summary>
        private const float iniAngleX = 113.4f;
        /// <summary>
        /// The angle step at which RotateX/Y/Z count a turn as complete and renumber the grid
        /// cells.
        /// </summary>
        private const float iniAngleY = 90.0f;
        #endregion
    }
}
