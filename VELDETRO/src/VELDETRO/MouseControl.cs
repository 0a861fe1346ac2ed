/*
 * Tracks mouse drags on any number of PictureBoxes. It subscribes to their mouse events, records
 * the press point and the latest pointer point, and passes each event on through its own event of
 * the same name. FarXY and MoveAngle compare those two points. The points are shared by all
 * attached boxes, so they hold coordinates from whichever box raised the latest event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELDETRO
{
    /// <summary>
    /// マウス制御 (PictureBoxのマウス操作を受けて押下位置からのドラッグ量を保持する)
    /// </summary>
    public class MouseControl
    {
        public delegate void MouseEventArgsHandler(object sender, MouseEventArgs e);
        public event MouseEventArgsHandler MouseDown;
        public event MouseEventArgsHandler MouseMove;
        public event MouseEventArgsHandler MouseUp;
        public event MouseEventArgsHandler MouseWheel;

        /// <summary>
        /// ボタンを押しているか
        /// </summary>
        public bool IsDown = false;

        /// <summary>
        /// Both points stay at (0,0) until the first press; the press sets both to the same spot,
        /// so FarXY starts at 0.
        /// </summary>
        private Point DownPoint;
        private Point MovePoint;

        public MouseControl(params PictureBox[] picBox)
        {
            foreach (PictureBox pic in picBox)
            {
                pic.MouseDown += new MouseEventHandler(pic_MouseDown);
                pic.MouseMove += new MouseEventHandler(pic_MouseMove);
                pic.MouseUp += new MouseEventHandler(pic_MouseUp);
                pic.MouseWheel += new MouseEventHandler(pic_MouseWheel);
            }
        }

        /// <summary>
        /// 押下位置からの距離(ピクセル)
        /// </summary>
        public float FarXY
        {
            get
            {
                // Example: pressed at (10,10) and now at (13,14) gives dx 3, dy 4 and a distance
                // of 5.
                float dx = MovePoint.X - DownPoint.X, dy = MovePoint.Y - DownPoint.Y;
                return (float)Math.Sqrt(dx * dx + dy * dy);
            }
        }

        /// <summary>
        /// 押下位置からのドラッグ方向(度)
        /// </summary>
        public float MoveAngle()
        {
            // Screen y grows downward, so a drag straight down gives a positive angle and a drag
            // straight up a negative one; no movement gives Atan2(0,0) = 0.
            return (float)(Math.Atan2(MovePoint.Y - DownPoint.Y, MovePoint.X - DownPoint.X) * Object3D.RadToDeg);
        }

        private void pic_MouseDown(object sender, MouseEventArgs e)
        {
            IsDown = true;
            DownPoint = e.Location;
            MovePoint = e.Location;
            if (MouseDown != null) MouseDown(sender, e);
        }

        private void pic_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves are recorded even with no button held, so after release the values measure
            // from the last press to wherever the pointer is now.
            MovePoint = e.Location;
            if (MouseMove != null) MouseMove(sender, e);
        }

        private void pic_MouseUp(object sender, MouseEventArgs e)
        {
            // The release point is stored before subscribers run, so a MouseUp handler reads the
            // final drag distance and angle.
            IsDown = false;
            MovePoint = e.Location;
            if (MouseUp != null) MouseUp(sender, e);
        }

        private void pic_MouseWheel(object sender, MouseEventArgs e)
        {
            if (MouseWheel != null) MouseWheel(sender, e);
        }
    }
}
