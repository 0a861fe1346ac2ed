// Replacement of the maker's ISOPTabletLib (stand-in, not the original library): roll animation frames.
using System.Drawing;

namespace ISOPTabletLib
{
    public class ISOPRollV3D
    {
        // steps分のstep番目: 0でfront、stepsでback。frontが縦に巻き取られてbackが現れる。
        public Image Roll(int Step, int Steps, Bitmap Back, Bitmap Front)
        {
            Bitmap bmp = new Bitmap(Front.Width, Front.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(Back, 0, 0, Back.Width, Back.Height);
                int h = Front.Height * (Steps - Step) / Steps;
                if (h > 0) g.DrawImage(Front, new Rectangle(0, 0, Front.Width, h));
            }
            return bmp;
        }
    }

    public class ISOPRollH3D
    {
    }
}
