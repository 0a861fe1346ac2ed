// Replacement of the maker's ISOPTabletLib (stand-in, not the original library): a slide switch painted on a PictureBox.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ISOPTabletLib
{
    public class ISOPSlider
    {
        public event EventHandler CheckedChanged;

        private PictureBox Box;
        private string KnobText;
        private string OffText;
        private string OnText;
        private float KnobRate;
        private int KnobLeft = 0;
        private int DownX = -1;

        public ISOPSlider(PictureBox Box, string KnobText, string OffText, string OnText, float KnobRate)
        {
            this.Box = Box;
            this.KnobText = KnobText;
            this.OffText = OffText;
            this.OnText = OnText;
            this.KnobRate = KnobRate;
            Box.MouseDown += new MouseEventHandler(Box_MouseDown);
            Box.MouseMove += new MouseEventHandler(Box_MouseMove);
            Box.MouseUp += new MouseEventHandler(Box_MouseUp);
        }

        private int KnobWidth { get { return (int)(Box.Width * KnobRate); } }
        private int MaxLeft { get { return Box.Width - KnobWidth; } }

        public void Draw()
        {
            Bitmap bmp = new Bitmap(Math.Max(1, Box.Width), Math.Max(1, Box.Height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.DimGray);
                StringFormat sf = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString(OffText, Box.Font, Brushes.White, new RectangleF(0, 0, Box.Width / 2, Box.Height), sf);
                g.DrawString(OnText, Box.Font, Brushes.White, new RectangleF(Box.Width / 2, 0, Box.Width / 2, Box.Height), sf);
                g.FillRectangle(Brushes.Silver, KnobLeft, 0, KnobWidth, Box.Height - 1);
                g.DrawString(KnobText, Box.Font, Brushes.Black, new RectangleF(KnobLeft, 0, KnobWidth, Box.Height), sf);
            }
            Box.Image = bmp;
        }

        private void Box_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X >= KnobLeft && e.X < KnobLeft + KnobWidth) DownX = e.X - KnobLeft;
        }

        private void Box_MouseMove(object sender, MouseEventArgs e)
        {
            if (DownX < 0) return;
            KnobLeft = Math.Max(0, Math.Min(MaxLeft, e.X - DownX));
            Draw();
        }

        // 端まで滑らせて離すとCheckedChanged、途中なら戻す
        private void Box_MouseUp(object sender, MouseEventArgs e)
        {
            if (DownX < 0) return;
            Box_MouseMove(sender, e);
            DownX = -1;
            bool IsOn = KnobLeft >= MaxLeft;
            KnobLeft = 0;
            Draw();
            if (IsOn && CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
        }
    }
}
