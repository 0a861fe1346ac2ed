/*
 * Sends solid shapes to a GL3D in the GLUT manner: each band is one GL_QUAD_STRIP between glBegin
 * and glEnd, with a normal given before every vertex. The circle points come from sine and cosine
 * tables filled by tyut.fghCircleTable.
 */
using System;

namespace VELDETRO {
    /// <summary>
    /// GLUT風の立体 (tyOpenGL)
    /// </summary>
    public class glut {
        private GL3D ty;

        /// <summary>
        /// glutコンストラクタ
        /// </summary>
        /// <param name="ty">GL3D</param>
        public glut(GL3D ty) {
            this.ty = ty;
        }

        // 球
        /*
         * slices：経度方向の分割数
         * stacks：緯度方向の分割数（+Z極から-Z極へ、1段を1つのGL_QUAD_STRIPで作る）
         * slices×stacks枚の面を作るので、glBindTexture(…, slices, stacks)の画像分割と1対1になる
         */
        public void glutSolidSphere(double radius, int slices, int stacks) {
            // The tables hold |slices|+1 entries because the strip loop reads index slices to
            // close each band; the longitude table is requested with -slices.
            double[] sint1 = new double[Math.Abs(slices) + 1];
            double[] cost1 = new double[Math.Abs(slices) + 1];
            tyut.fghCircleTable(sint1, cost1, -slices);
            double[] sint2 = new double[Math.Abs(stacks * 2) + 1];
            double[] cost2 = new double[Math.Abs(stacks * 2) + 1];
            tyut.fghCircleTable(sint2, cost2, stacks * 2);

            for (int i = 0; i < stacks; i++) {
                // Only entries 0..stacks of the 2*stacks-entry table are read, the first half,
                // giving the z and ring radius of each latitude; strip i joins rows i and i+1.
                double z0 = cost2[i], r0 = sint2[i];
                double z1 = cost2[i + 1], r1 = sint2[i + 1];
                ty.glBegin(GL3D.GL_QUAD_STRIP);
                for (int j = 0; j <= slices; j++) {
                    // Each pair sends the row i+1 vertex and then the row i vertex. Each normal
                    // equals its vertex divided by radius, so it points away from the centre.
                    ty.glNormal(cost1[j] * r1, sint1[j] * r1, z1);
                    ty.glVertex(cost1[j] * r1 * radius, sint1[j] * r1 * radius, z1 * radius);
                    ty.glNormal(cost1[j] * r0, sint1[j] * r0, z0);
                    ty.glVertex(cost1[j] * r0 * radius, sint1[j] * r0 * radius, z0 * radius);
                }
                ty.glEnd();
            }
        }

        // 輪（土星の環）
        /*
         * XY平面の内径から外径までの平らな輪
         * slices：周方向の分割数
         * stacks：半径方向の分割数（内側から外側へ）
         */
        public void glutSolidRing(double outerRadius, double innerRadius, int slices, int stacks) {
            double[] sint = new double[Math.Abs(slices) + 1];
            double[] cost = new double[Math.Abs(slices) + 1];
            tyut.fghCircleTable(sint, cost, -slices);
            // This is the width of one radial band; for example, outer 2, inner 1 and stacks 4
            // give 0.25. With stacks 0 no band is drawn.
            double dr = (outerRadius - innerRadius) / stacks;

            for (int i = 0; i < stacks; i++) {
                double r0 = innerRadius + dr * i;
                double r1 = r0 + dr;
                ty.glBegin(GL3D.GL_QUAD_STRIP);
                for (int j = 0; j <= slices; j++) {
                    // Every vertex gets the +Z normal because the ring lies flat in XY; the outer
                    // vertex comes before the inner one in each pair.
                    ty.glNormal(0.0, 0.0, 1.0);
                    ty.glVertex(cost[j] * r1, sint[j] * r1, 0.0);
                    ty.glNormal(0.0, 0.0, 1.0);
                    ty.glVertex(cost[j] * r0, sint[j] * r0, 0.0);
                }
                ty.glEnd();
            }
        }
    }
}
