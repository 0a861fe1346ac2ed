/*
 * Renders a sample scene off-screen and saves it as a PNG. One GL3D gets the camera, a cube built
 * with a six-colour image that has one layer turned, and a sky-blue sphere added as a second
 * object and shifted along X. The whole scene is drawn onto black.
 */
using System.Drawing;
using System.Drawing.Imaging;
using VELDETRO;

namespace VeldetroExample
{
    // VELDETROの例: ルービックキューブ(1段回転)と球を描いてPNGに保存する
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The output path is the first argument, or veldetro.png in the working directory when
            // none is given.
            string file = args.Length > 0 ? args[0] : "veldetro.png";
            GL3D ty = new GL3D();
            ty.gluLookAt(1, 1, 1, 0, 0, 0, 0, 1, 0);
            ty.gluPerspective(15, 1, 1, 4000);
            ty.SetViewSize(480, 320);
            ty.SetCameraPoition(0.5f, 0.5f, 0.5f);
            ty.gluLookRotate(-25, 35, 0);
            ty.glScale(0.6f);

            // 6面(300x300)を横に並べたキューブの画像
            Bitmap bmpCube = new Bitmap(1800, 300);
            Color[] colors = { Color.White, Color.Red, Color.Yellow, Color.Orange, Color.Blue, Color.Green };
            using (Graphics g = Graphics.FromImage(bmpCube))
                for (int i = 0; i < 6; i++) g.FillRectangle(new SolidBrush(colors[i]), i * 300, 0, 300, 300);

            tyut tyut = new tyut(ty, ".");
            tyut.SolidRubiksCube(3, bmpCube, false, false);
            tyut.RotateY(2, 45, true);

            ty.tyNewObject();
            ty.glColor(Color.SkyBlue);
            new glut(ty).glutSolidSphere(0.8, 24, 12);
            ty.glTranslateInit(2.8f, 0, 0);

            // The bitmap has the same 480x320 size that was given to SetViewSize.
            Bitmap bmp = new Bitmap(480, 320);
            ty.Draw(bmp, Color.Black, false);
            bmp.Save(file, ImageFormat.Png);
        }
    }
}
