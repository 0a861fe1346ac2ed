/*
 * Collects per-glyph shape statistics from contours traced elsewhere. CharInfo owns a bounding box
 * (CharSize) that only widens, plus one CharAttr per contour: the first contour added is the outer
 * outline and every later one counts as a hole. Each CharAttr scans its ordered CharLine segments
 * and groups consecutive diagonal segments into runs. A run closes at an axis-aligned segment or
 * when the sign of VectorY changes. Each closed run of two or more diagonals is measured against
 * the glyph height and counted as a long slanted stroke or as one of four corner curves. The
 * bounding box must be complete before Analyze or DrawLines runs, since both divide by its size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace VELDETRO
{
    /// <summary>
    /// 字母資訊
    /// </summary>
    class CharInfo
    {
        /// <summary>
        /// 大小
        /// </summary>
        internal CharSize CharSize = new CharSize();
        /// <summary>
        /// 孔數
        /// </summary>
        internal int HoleCount = -1;
        /// <summary>
        /// 字母線條清單
        /// </summary>
        internal List<CharAttr> CharAttrs = new List<CharAttr>();
        /// <summary>
        /// 現在字母線條
        /// </summary>
        internal CharAttr CurrentAttr = null;
        /// <summary>
        /// 增加一個字母線條==新增一個孔洞
        /// </summary>
        internal void NewAttr()
        {
            // HoleCount starts at -1, so the first call makes it 0 and yields the outer contour
            // with InHole false. The second call makes it 1 and yields the first hole. CurrentAttr
            // always points at the newest contour, so segments can be appended to it.
            HoleCount++;
            CurrentAttr = new CharAttr();
            CurrentAttr.Parent = this;
            CharAttrs.Add(CurrentAttr);
            CurrentAttr.InHole = HoleCount > 0;
        }
        
        /// <summary>
        /// 分析上下轉折
        /// </summary>
        internal void Analyze()
        {
            // Delegates to every contour, but CharAttr.Analyze does nothing for hole contours, so
            // only the outer contour adds counts here.
            foreach (CharAttr a in CharAttrs)
            {
                a.Analyze();
            }
        }
    }
    /// <summary>
    /// 一個孔洞或是外部曲線
    /// </summary>
    class CharAttr
    {

        /// <summary>
        /// Back-reference set by CharInfo.NewAttr. Analyze reads Parent.HoleCount and
        /// Parent.CharSize through it, so it must be set before analysis.
        /// </summary>
        internal CharInfo Parent;
        internal bool InHole = false;
        internal List<CharPoint> CharPoints = new List<CharPoint>();
        internal List<CharLine> CharLines = new List<CharLine>();
        /// <summary>
        /// These counters are only ever incremented, never reset, so repeated Analyze or DrawLines
        /// calls add to the totals of earlier calls.
        /// </summary>
        internal int VerticalLineCount = 0;
        internal int HorizontalLineCount = 0;
        internal int Line0011Count = 0;
        internal int Line0110Count = 0;
        internal int TopRightRCount = 0;
        internal int RightBottomRCount = 0;
        internal int LeftBottomRCount = 0;
        internal int TopLeftRCount = 0;

        /// <summary>
        /// Walks the segments once, keeping the open run's size in Count and Length and the index
        /// where it began in v. An axis-aligned segment closes the run. If that segment points down
        /// (VectorY &gt;= 0) or left (VectorX &lt;= 0), it seeds Angle with its own component, so
        /// the next diagonal is compared against it. Hole contours are skipped entirely.
        /// </summary>
        internal void Analyze()
        {
            float Angle = 0, Length = 0;
            int Count = 0, v = 0;
            for (int i = 0; i < CharLines.Count; i++)
            {
                CharLine b = CharLines[i];
                if (InHole == false)
                {
                    if (b.VectorX == 0 || b.VectorY == 0)//直線
                    {
                        // The line handed over is the middle of the run: with v = 3 and i = 9 it
                        // is CharLines[6]. ChangeAngle ignores runs with Count below 2, so
                        // flushing an empty run has no effect.
                        ChangeAngle(this, CharLines[(i + v) / 2], Angle, Count, Length);
                        Count = 0; Length = 0; v = i;
                        if (b.VectorX == 0 && b.VectorY >= 0) Angle = b.VectorY;
                        if (b.VectorY == 0 && b.VectorX <= 0) Angle = b.VectorX;
                    }
                    else//斜線
                    {
                        // Diagonals are taken only when they head left (VectorX < 0) or when the
                        // glyph has at least one hole; otherwise they neither extend nor close a
                        // run.
                        if (b.VectorX < 0 || Parent.HoleCount > 0)
                        {
                            if (b.VectorY > 0)
                            {
                                // Both branches behave the same. A sign change between the
                                // previous direction and this segment's VectorY closes the run and
                                // starts a new one with this segment. Angle starts at 0, whose
                                // sign differs from any nonzero VectorY, so the first diagonal
                                // only flushes an empty run.
                                if (Math.Sign(Angle) != Math.Sign(b.VectorY))
                                {
                                    ChangeAngle(this, CharLines[(i + v) / 2], Angle, Count, Length); 
                                    Count = 0; Length = 0; v = i;
                                }
                                Angle = b.VectorY;
                                Count++;
                                Length += b.Length;
                            }
                            else
                            {
                                if (Math.Sign(Angle) != Math.Sign(b.VectorY))
                                {
                                    ChangeAngle(this, CharLines[(i + v) / 2], Angle, Count, Length);
                                    Count = 0; Length = 0; v = i;
                                }
                                Angle = b.VectorY;
                                Count++;
                                Length += b.Length;
                            }
                        }
                    }
                }
            }

            // Flushes the run still open after the last segment, using CharLines.Count as the end
            // index to pick its middle line.
            if (Count > 0)  ChangeAngle(this, CharLines[(CharLines.Count + v) / 2], Angle, Count, Length);
        }

        /// <summary>
        /// Classifies one closed run. Take a glyph height of 40: three diagonals of 8 units total
        /// 24, and 24/40 = 0.6 &gt; 0.5 is a long stroke, sorted by the sign of the middle line's
        /// VectorY. Three diagonals of 5 units total 15 (0.375) and count as a corner. The corner
        /// type depends on the sign of Angle and on whether the middle line's sy lies below half
        /// the height (integer division, 20 here). Angle 0 falls into the TopLeft/RightBottom
        /// branch.
        /// </summary>
        private void ChangeAngle(CharAttr ca, CharLine cl, float Angle, int Count, float Length)
        {
            if (Count >= 2)
            {
                if (Length / ca.Parent.CharSize.Size.Height > 0.5)
                {      
                    if (cl.VectorY < 0) Line0011Count++;
                    else Line0110Count++;
                }
                else
                {
                    if (Angle > 0)
                    {
                        if (cl.sy < ca.Parent.CharSize.Size.Height / 2)
                            TopRightRCount++;
                        else
                            LeftBottomRCount++;
                        
                    }
                    else
                    {
                        if (cl.sy < ca.Parent.CharSize.Size.Height / 2)
                            TopLeftRCount++;
                        else
                            RightBottomRCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the run grouping of Analyze for every contour, holes included, and takes all
        /// diagonals without the leftward or has-holes filter. It also counts downward vertical
        /// segments longer than 40% of the glyph height and leftward horizontal segments longer
        /// than 40% of its width. It then prints HoleCount and the eight counters as one
        /// tab-separated console line.
        /// </summary>
        internal void DrawLines()
        {
            float Angle = 0, Length = 0;
            int Count = 0, v = 0;
            for (int i = 0; i < CharLines.Count; i++)
            {
                CharLine b = CharLines[i];
                if (b.VectorX == 0 || b.VectorY == 0)//直線
                {
                    Draw(this, CharLines[(i + v) / 2], Angle, Count, Length);
                    Count = 0; Length = 0; v = i;
                    if (b.VectorX == 0 && b.VectorY >= 0)//下
                    {
                        if (b.Length / Parent.CharSize.Size.Height > 0.4) VerticalLineCount++;
                        Angle = b.VectorY;
                    }
                    if (b.VectorY == 0 && b.VectorX <= 0)//左
                    {
                        if (b.Length / Parent.CharSize.Size.Width > 0.4) HorizontalLineCount++;
                        Angle = b.VectorX;
                    }
                }
                else
                {
                    if (b.VectorY > 0)
                    {
                        if (Math.Sign(Angle) != Math.Sign(b.VectorY))
                        {
                            Draw(this, CharLines[(i + v) / 2], Angle, Count, Length);
                            Count = 0; Length = 0; v = i;
                        }
                        Angle = b.VectorY;
                        Count++;
                        Length += b.Length;
                    }
                    else
                    {
                        if (Math.Sign(Angle) != Math.Sign(b.VectorY))
                        {
                            Draw(this, CharLines[(i + v) / 2], Angle, Count, Length);
                            Count = 0; Length = 0; v = i;
                        }
                        Angle = b.VectorY;
                        Count++;
                        Length += b.Length;
                    }
                }

            }
            // The trailing run is classified by ChangeAngle, whose rules match Draw.
            if (Count > 0)
                ChangeAngle(this, CharLines[(CharLines.Count + v) / 2], Angle, Count, Length);
            Console.WriteLine("\t" + Parent.HoleCount + "\t" + VerticalLineCount + "\t" + HorizontalLineCount + "\t" + Line0011Count + "\t" + Line0110Count + "\t" + TopRightRCount + "\t" + RightBottomRCount + "\t" + LeftBottomRCount + "\t" + TopLeftRCount);
        }

        /// <summary>
        /// Same classification rules as ChangeAngle, applied to this contour's counters.
        /// </summary>
        private void Draw(CharAttr ca, CharLine cl, float Angle, int Count, float Length)
        {
            if (Count >= 2)
            {
                if (Length / ca.Parent.CharSize.Size.Height > 0.5)
                {
                    if (cl.VectorY < 0) Line0011Count++;
                    else Line0110Count++;
                }
                else
                {
                    if (Angle > 0)
                    {
                        if (cl.sy < ca.Parent.CharSize.Size.Height / 2)
                            TopRightRCount++;
                        else
                            LeftBottomRCount++;
                    }
                    else
                    {
                        if (cl.sy < ca.Parent.CharSize.Size.Height / 2)
                            TopLeftRCount++;
                        else
                            RightBottomRCount++;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Analyze uses VectorX and VectorY to tell axis-aligned segments from diagonals, sums Length
    /// over a run, and compares sy with half the glyph height.
    /// </summary>
    class CharLine
    {
        internal float sx;
        internal float sy;
        internal float ex;
        internal float ey;
        internal float w;
        internal float h;
        internal float VectorX;
        internal float VectorY;
        internal float Length;
    }

    class CharPoint
    {
        internal CharPoint(float x, float y, float Length, bool IsVertex) { this.x = x; this.y = y; this.Length = Length; this.IsVertex = IsVertex; }
        internal float x;
        internal float y;
        internal float Length;
        internal bool IsVertex;
    }

    /// <summary>
    /// 頂角
    /// </summary>
    class Vertex
    {
        /// <summary>
        /// The IsTop argument is stored in the IsVertex field.
        /// </summary>
        internal Vertex(int x, int y, bool IsTop) { this.x = x; this.y = y; this.IsVertex = IsTop; }
        internal int x;
        internal int y;
        internal bool IsVertex;
    }

    /// <summary>
    /// 文字大小
    /// </summary>
    class CharSize
    {
        /// <summary>
        /// Each setter only widens the box. Left and Top keep the smallest value ever assigned,
        /// Right and MaxBottom the largest, so assigning a value inside the current box changes
        /// nothing.
        /// </summary>
        internal int Left
        {
            get
            { return m_MinLeft; }
            set
            { if (m_MinLeft > value) m_MinLeft = value; }
        }

        internal int Top
        {
            get
            { return m_MinTop; }
            set
            { if (m_MinTop > value) m_MinTop = value; }
        }

        internal int Right
        {
            get
            { return m_MaxRight; }
            set
            { if (m_MaxRight < value) m_MaxRight = value; }
        }

        internal int MaxBottom
        {
            get
            { return m_MaxBottom; }
            set
            { if (m_MaxBottom < value) m_MaxBottom = value; }
        }

        /// <summary>
        /// Inclusive pixel extent: points (3,5) and (10,20) give a width of 10-3+1 = 8 and a height
        /// of 20-5+1 = 16. Before any SetPoint, the initial values give a negative size.
        /// </summary>
        internal System.Drawing.Size Size
        {
            get
            {
                return new Size(m_MaxRight - m_MinLeft + 1, m_MaxBottom - m_MinTop + 1);
            }
        }

        /// <summary>
        /// Feeds one pixel into all four bounds at once.
        /// </summary>
        internal void SetPoint(int x, int y)
        {
            Left = x;
            Right = x;
            Top = y;
            MaxBottom = y;
        }

        /// <summary>
        /// The first SetPoint replaces these starting values, as long as its coordinates are below
        /// 99999 and at least -1.
        /// </summary>
        private int m_MinLeft = 99999;
        private int m_MinTop = 99999;
        private int m_MaxRight = -1;
        private int m_MaxBottom = -1;
    }
}
