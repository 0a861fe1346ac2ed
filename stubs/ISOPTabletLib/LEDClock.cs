// Replacement of the maker's ISOPTabletLib (stand-in, not the original library): a digital clock image.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace ISOPTabletLib
{
    public class LEDClock
    {
        private string ResourceName;
        private Bitmap Back = null;

        public LEDClock(string NameSpace, string ImageName)
        {
            ResourceName = NameSpace + "." + ImageName;
        }

        // 時刻を書式どおりに文字にしてLEDの画像に描く
        public Image GetLEDDateTime(DateTime Time, string Format)
        {
            if (Back == null) Back = LoadBack();
            string Text = Time.ToString(Format);
            Bitmap bmp = new Bitmap(Text.Length * 20, 40);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericMonospace, 22, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.DrawImage(Back, 0, 0, bmp.Width, bmp.Height);
                for (int i = 0; i < Text.Length; i++)
                    g.DrawString(Text.Substring(i, 1), font, Brushes.Lime, i * 20 + 2, 8);
            }
            return bmp;
        }

        // 画像はプログラムの埋め込みリソースから読む
        private Bitmap LoadBack()
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Stream s = asm.IsDynamic ? null : asm.GetManifestResourceStream(ResourceName);
                if (s != null) return new Bitmap(s);
            }
            throw new FileNotFoundException(ResourceName);
        }
    }
}
