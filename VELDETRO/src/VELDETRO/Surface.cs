/*
 * Holds the drawable patches of a scene and rasterizes them in software into a 32-bit bitmap. Add
 * and AddFun turn one to four vertices into a Surface. CreateSurface arranges the vertices into
 * one or two triangles ordered by Texture.VertexPattern and numbers the surface per object; that
 * number then picks a tile rectangle out of the face's texture atlas. Draw sorts the list by
 * FacePoint.Z, locks the target and each distinct texture once, and hands every triangle to
 * TextureMapping. TextureMapping sweeps the triangle in small steps, samples the tile, applies
 * optional vertex lighting and blending, and stamps each written pixel in per-pixel buffers that
 * GetFace reads back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace VELDETRO
{
    /// <summary>
    /// 塊面
    /// </summary>
    public class Surface
    {
        /// <summary>
        /// 對象
        /// </summary>
        public ObjectItem ParentObject;

        /// <summary>
        /// 面
        /// </summary>
        public FaceItem ParentFace;
        /// <summary>
        /// 塊面編號
        /// </summary>
        public int Num;

        /// <summary>
        /// 頂點 一個頂點很自然會有座標跟顏色
        /// </summary>
        public VertexItem[] Vertexs;

        /// <summary>
        /// First entry of the VertexPattern row that built Vertexs31; TopVertex2 does the same for
        /// Vertexs32. TextureMapping uses it to mirror the tile: values 1 and 2 flip it
        /// horizontally, 2 and 3 vertically.
        /// </summary>
        public int TopVertex1;
        public int TopVertex2;
        /// <summary>
        /// 頂點 一個頂點很自然會有座標跟顏色
        /// </summary>
        public VertexItem[] Vertexs31;

        /// <summary>
        /// 頂點 一個頂點很自然會有座標跟顏色
        /// </summary>
        public VertexItem[] Vertexs32;

        /// <summary>
        /// 面的座標
        /// </summary>
        public Point3D FacePoint;
        /// <summary>
        /// Tile of the texture sampled for this surface, set by Add or AddFun. It stays empty when
        /// the face has no texture.
        /// </summary>
        public System.Drawing.Rectangle ImageRect;

        /// <summary>
        /// 顯示方式
        /// </summary>
        public DrawType DrawType;

        /// <summary>
        /// 塊的物件是否是線框
        /// </summary>
        public bool IsWire = false;

        /// <summary>
        /// 疏密度
        /// 0.01f:密 1f:疏
        /// </summary>
        public float DrawUnit = 0.6f;

        /// <summary>
        /// 是否畫這個塊
        /// </summary>
        public bool IsDraw = true;

        /// <summary>
        /// Copied from the face by CreateSurface.
        /// </summary>
        public int DrawFlags = 0;
    }

    /// <summary>
    /// 塊面集合
    /// </summary>
    public class Surfaces
    {
        /// <summary>
        /// 放置塊面
        /// </summary>
        internal List<Surface> m_Items;

        /// <summary>
        /// Consulted only for IsUseTransparent, which picks the sort order and the per-pixel skip
        /// rule in Draw.
        /// </summary>
        private GL3D Parent;
        public int DrawFlags = 0;

        /// <summary>
        /// Per-pixel stamp indexed [column, row]. A pixel whose value equals zBuffCount counts as
        /// already written in this pass, so changing zBuffCount invalidates every pixel without
        /// clearing the array.
        /// </summary>
        private int[,] zBuff;
        /// <summary>
        /// Last object written at each pixel. It is cleared at the start of every transparent-mode
        /// Draw, so each object can write each pixel once per pass.
        /// </summary>
        private ObjectItem[,] zObject;
        private System.Drawing.Size zBuffSize;
        /// <summary>
        /// Surface last written at each pixel, returned by GetFace.
        /// </summary>
        private Surface[,] SurfaceArray;

        internal int zBuffCount = 0;
        /// <summary>
        /// NumCount is the next per-object surface number, and LastObjectItemNum is the object it
        /// belongs to; -1 means none yet.
        /// </summary>
        private int NumCount = 0;

        private int LastObjectItemNum = -1;

        /// <summary>
        /// 建構函式
        /// </summary>
        /// <param name="Parent"></param>
        public Surfaces(GL3D Parent)
        {
            this.Parent = Parent;
            m_Items = new List<Surface>();
        } // New

        /// <summary>
        /// 計數
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        } // Count

        /// <summary>
        /// 傳回塊面集合
        /// </summary>
        public List<Surface> Items
        {
            get
            {
                return m_Items;
            }
        }

        /// <summary>
        /// 清除塊面列表
        /// </summary>
        public void Clear()
        {
            // Resets the numbering, so the next surface added gets Num 0 even if it belongs to the
            // same object as before. The pixel buffers are kept.
            Items.Clear();
            NumCount = 0;
            LastObjectItemNum = -1;
        }

        /// <summary>
        /// 透過XY座標取得z-buff的塊面
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns></returns>
        public Surface GetFace(int X, int Y)
        {
            // X and Y are bitmap pixel coordinates (column, and row counted from the top), as
            // stored by TextureMapping. The result is null before the first Draw, for a position
            // outside the buffer, or for a pixel not stamped with the current zBuffCount.
            if (zBuff != null)
            {
                if (X >= 0 && Y >= 0 && zBuff.GetLength(0) > X && zBuff.GetLength(1) > Y)
                    if (zBuff != null && zBuff[X, Y] == zBuffCount)
                        return SurfaceArray[X, Y];
            }
            return null;
        }

        /// <summary>
        /// 新增塊面
        /// </summary>
        /// <param name="Obj"></param>
        /// <param name="fi"></param>
        /// <param name="VertexPatternNum"></param>
        /// <param name="pi"></param>
        /// <returns></returns>
        internal Surface Add(ObjectItem Obj, FaceItem fi, int VertexPatternNum, params VertexItem[] pi)
        {
            // When the texture runs both right to left and bottom to top, vertex pattern 4 is used
            // instead of the caller's choice.
            int TransNum = VertexPatternNum;
            if (fi.Texture != null && fi.Texture.IsLeftToRight == false && fi.Texture.IsTopToBottom == false)
                TransNum = 4;
            Surface sf = CreateSurface(Obj, fi, TransNum, pi);
            if (fi.Texture != null)
            {
                // Tile lookup example: slices 4, ItemWidth 32, TextureWidth 128 and Num + OffsetX
                // = 6 give column 6 % 4 = 2 and X = 64. When IsLeftToRight is false, X is mirrored
                // to 128 - (64 + 32) = 32. The row is (Num + OffsetY) / 4, so 6 gives row 1 and Y
                // = ItemHeight, mirrored from the bottom when IsTopToBottom is false.
                sf.ImageRect.Width = fi.Texture.ItemWidth;
                sf.ImageRect.Height = fi.Texture.ItemHeight;
                int xx = (sf.Num + fi.Texture.OffsetX);
                int yy = (sf.Num + fi.Texture.OffsetY);
                if (fi.Texture.IsLeftToRight)
                    sf.ImageRect.X = (xx % fi.Texture.slices) * sf.ImageRect.Width % fi.Texture.TextureWidth;
                else
                    sf.ImageRect.X = fi.Texture.TextureWidth - ((xx % fi.Texture.slices) * sf.ImageRect.Width % fi.Texture.TextureWidth + sf.ImageRect.Width);
                if (fi.Texture.IsTopToBottom)
                    sf.ImageRect.Y = ((yy / fi.Texture.slices) * sf.ImageRect.Height % fi.Texture.TextureHeight);
                else
                    sf.ImageRect.Y = fi.Texture.TextureHeight - (((yy / fi.Texture.slices) * sf.ImageRect.Height % fi.Texture.TextureHeight) + sf.ImageRect.Height);
            }
            Items.Add(sf);
            return sf;
        }//Add

        /// <summary>
        /// 新增塊面
        /// </summary>
        /// <param name="Obj"></param>
        /// <param name="fi"></param>
        /// <param name="VertexPatternNum"></param>
        /// <param name="pi"></param>
        /// <returns></returns>
        internal Surface AddFun(ObjectItem Obj, FaceItem fi, int VertexPatternNum, params VertexItem[] pi)
        {
            // Same tile lookup as Add, with three differences. The mirrored branch is taken when
            // IsLeftToRight or IsTopToBottom is true. The vertex pattern is used as given. The
            // offsets are multiplied by slices, so for non-negative values yy / slices equals Num
            // / slices + OffsetY, and OffsetY moves the tile by whole rows.
            Surface sf = CreateSurface(Obj, fi, VertexPatternNum, pi);
            if (fi.Texture != null)
            {
                sf.ImageRect.Width = fi.Texture.ItemWidth;
                sf.ImageRect.Height = fi.Texture.ItemHeight;
                int xx = (sf.Num + fi.Texture.slices * fi.Texture.OffsetX);
                int yy = (sf.Num + fi.Texture.slices * fi.Texture.OffsetY);
                if (fi.Texture.IsLeftToRight == false)
                    sf.ImageRect.X = (xx % fi.Texture.slices) * sf.ImageRect.Width % fi.Texture.TextureWidth;
                else
                    sf.ImageRect.X = fi.Texture.TextureWidth - ((xx % fi.Texture.slices) * sf.ImageRect.Width % fi.Texture.TextureWidth + sf.ImageRect.Width);
                if (fi.Texture.IsTopToBottom == false)
                    sf.ImageRect.Y = ((yy / fi.Texture.slices) * sf.ImageRect.Height % fi.Texture.TextureHeight);
                else
                    sf.ImageRect.Y = fi.Texture.TextureHeight - (((yy / fi.Texture.slices) * sf.ImageRect.Height % fi.Texture.TextureHeight) + sf.ImageRect.Height);
            }
            Items.Add(sf);
            return sf;
        }//Add

        /// <summary>
        /// 新增塊面
        /// </summary>
        /// <param name="Obj"></param>
        /// <param name="fi"></param>
        /// <param name="VertexPatternNum"></param>
        /// <param name="pi"></param>
        /// <returns></returns>
        private Surface CreateSurface(ObjectItem Obj, FaceItem fi, int VertexPatternNum, params VertexItem[] pi)
        {
            // Every vertex gets a back-reference to the new surface, so a vertex passed to two
            // calls ends up pointing at the later surface.
            Surface sf = new Surface();

            sf.Vertexs = new VertexItem[pi.Length];
            int i = 0;
            for (; i < pi.Length; i++)
            {
                sf.Vertexs[i] = pi[i];
                pi[i].Surface = sf;
            }
            sf.Vertexs31 = new VertexItem[3];
            sf.TopVertex1 = 0;
            sf.TopVertex2 = 0;
            // Vertexs31 gets three entries for one to three vertices. A segment repeats its second
            // point and a single point is repeated three times, so TextureMapping can treat every
            // case as a triangle. Any other vertex count leaves the entries null.
            if (pi.Length == 2)//分割線
            {
                sf.Vertexs31[0] = pi[0];
                sf.Vertexs31[1] = pi[1];
                sf.Vertexs31[2] = pi[1];
            }
            else if (pi.Length == 3)//三角形
            {
                sf.TopVertex1 = Texture.VertexPattern[VertexPatternNum][0];
                for (i = 0; i < 3; i++)
                {
                    sf.Vertexs31[i] = pi[Texture.VertexPattern[VertexPatternNum][i]];
                }
            }
            else if (pi.Length == 4)//四邊形
            {
                // A quad is split into two triangles taken from consecutive VertexPattern rows,
                // VertexPatternNum and VertexPatternNum + 1, so the caller's index must leave room
                // for the second row.
                sf.Vertexs32 = new VertexItem[3];
                sf.TopVertex1 = Texture.VertexPattern[VertexPatternNum][0];
                sf.TopVertex2 = Texture.VertexPattern[VertexPatternNum + 1][0];
                for (i = 0; i < 3; i++)
                {
                    sf.Vertexs31[i] = pi[Texture.VertexPattern[VertexPatternNum][i]];
                    sf.Vertexs32[i] = pi[Texture.VertexPattern[VertexPatternNum + 1][i]];
                }
            }
            else if (pi.Length == 1)//垂直
            {
                sf.TopVertex1 = 0;
                sf.Vertexs31[0] = pi[0];
                sf.Vertexs31[1] = pi[0];
                sf.Vertexs31[2] = pi[0];
            }
            sf.ParentObject = Obj;
            sf.IsWire = Obj.m_IsWire;
            sf.ParentFace = fi;
            sf.DrawType = fi.DrawType;
            sf.DrawFlags = fi.DrawFlags;

            // Numbering restarts at 0 whenever the object differs from the previous call's object.
            // Num therefore counts an object's surfaces only while they are added consecutively,
            // and Add and AddFun use it to choose the tile.
            if (Obj.Num != LastObjectItemNum)
            {
                LastObjectItemNum = Obj.Num;
                NumCount = 0;
            }
            sf.Num = NumCount;
            NumCount++;
            sf.ImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            return sf;
        }//CreateSurface

        #region "繪圖方法"
        /// <summary>
        /// 將塊面畫到畫布上
        /// Center 中心位置
        /// </summary>
        public unsafe void Draw(Bitmap bmp, Point3D Center)
        {
            // Buffers are reallocated only when the bitmap size changes; otherwise stamps from
            // earlier draws stay and are judged against zBuffCount.
            if (zBuff == null || zBuffSize != bmp.Size)
            {
                zBuff = new int[bmp.Width, bmp.Height];
                zObject = new ObjectItem[bmp.Width, bmp.Height];
                SurfaceArray = new Surface[bmp.Width, bmp.Height];
                zBuffSize = bmp.Size;
            }
            // Opaque mode sorts with Compare, largest FacePoint.Z first, and because stamped
            // pixels are skipped, earlier surfaces keep overlapping pixels. Transparent mode sorts
            // with CompareDes, smallest Z first, and lets later objects blend over earlier ones.
            if (Parent.IsUseTransparent)
            {
                Array.Clear(zObject, 0, zObject.Length);
                Items.Sort(CompareDes);
            }
            else
            {
                Items.Sort(Compare);
            }
            // The target is locked as 32bpp ARGB, so each pixel is four bytes in blue, green, red,
            // alpha order; TextureMapping relies on that layout.
            BitmapData To = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            Dictionary<Bitmap, BitmapData> Froms = new Dictionary<Bitmap, BitmapData>();
            try
            {
                foreach (Surface sf in Items)
                {
                    // A texture is locked at most once per Draw even when many surfaces share it;
                    // the dictionary keeps each lock. The finally block releases every texture and
                    // the target even if drawing throws. ColorOnly surfaces and faces without a
                    // texture image get a null source and are filled with vertex color.
                    if (!sf.IsDraw || !sf.ParentObject.IsDraw || sf.DrawType == DrawType.Nodraw) continue;
                    Texture tex = sf.ParentFace.Texture;
                    BitmapData From = null;
                    if (tex != null && tex.bmpTexImage2D != null && sf.DrawType != DrawType.ColorOnly && !Froms.TryGetValue(tex.bmpTexImage2D, out From))
                    {
                        From = tex.bmpTexImage2D.LockBits(new Rectangle(0, 0, tex.TextureWidth, tex.TextureHeight), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                        Froms.Add(tex.bmpTexImage2D, From);
                    }
                    byte* FromPtr = From == null ? null : (byte*)From.Scan0;
                    int FromLine = From == null ? 0 : From.Stride;
                    int FromMaxBytes = From == null ? 0 : From.Stride * From.Height;
                    TextureMapping(sf.TopVertex1, sf.Vertexs31, bmp.Width, bmp.Height, (byte*)To.Scan0, To.Stride, sf.ImageRect, FromPtr, FromLine, FromMaxBytes, Center, sf.ParentObject.IsTransparent, sf.ParentObject.BackColor, sf);
                    // A quad draws its second triangle with the same tile and its own orientation.
                    if (sf.Vertexs32 != null)
                        TextureMapping(sf.TopVertex2, sf.Vertexs32, bmp.Width, bmp.Height, (byte*)To.Scan0, To.Stride, sf.ImageRect, FromPtr, FromLine, FromMaxBytes, Center, sf.ParentObject.IsTransparent, sf.ParentObject.BackColor, sf);
                }
            }
            finally
            {
                foreach (KeyValuePair<Bitmap, BitmapData> f in Froms) f.Key.UnlockBits(f.Value);
                bmp.UnlockBits(To);
            }
        }

        /// <summary>
        ///貼上對應的小圖
        /// Top 旋轉方向
        /// gi 對應到小圖的3個頂點
        /// ToWidth 畫布寬度
        /// ToHeight 畫布高度
        /// To 畫布實際位制
        /// ToLine 畫布每行位元組
        /// ImageRect 選取小圖
        /// From 小圖陣列實際位制
        /// FromLine 小圖陣列每行行位元組
        /// Center 中心位置
        /// IsTranseparent 是否透明色處理此處是背景色
        /// BackColor 透明色設定
        /// sf 塊面塊
        /// </summary>
        unsafe void TextureMapping(int Top, VertexItem[] gi, int ToWidth, int ToHeight, byte* To, int ToLine, System.Drawing.Rectangle ImageRect, byte* From, int FromLine, int FromMaxBytes, Point3D Center, bool IsTranseparent, System.Drawing.Color BackColor, Surface sf)
        {
            // Fills triangle gi by sweeping. The outer loop moves w along edge po1→po3. The inner
            // loop moves h along a row parallel to edge po1→po2 that ends on edge po2→po3, since
            // the points po1 + t(po3-po1) and po2 + t(po3-po2) differ by (1-t)(po2-po1). Texture x
            // grows with h across the tile width and texture y with w down its height. Steps are
            // sf.DrawUnit pixels, so the default 0.6 oversamples to avoid gaps, and the step must
            // be positive for the loops to end.
            int ToMaxBytes = 4 * ToWidth * ToHeight;
            float Unit = sf.DrawUnit;//疏密度 0.01f密 1f疏
            // Vertices are placed relative to Center with y pointing up. A vertex at (x, y) lands
            // on column x + Center.X and, after the row flip below, on row Center.Y - y - 1.
            PointF po1 = new PointF(gi[0].p3d.X + Center.X, gi[0].p3d.Y + (ToHeight - Center.Y)); ;
            PointF po2 = new PointF(gi[1].p3d.X + Center.X, gi[1].p3d.Y + (ToHeight - Center.Y)); ;
            PointF po3 = new PointF(gi[2].p3d.X + Center.X, gi[2].p3d.Y + (ToHeight - Center.Y)); ;
            // A vertex without a normal uses a light factor of 1.
            float LightAngleRate1 = 1f;
            float LightAngleRate2 = 1f;
            float LightAngleRate3 = 1f;
            if (gi[0].NormalItem != null) LightAngleRate1 = gi[0].NormalItem.LightAngleRate;
            if (gi[1].NormalItem != null) LightAngleRate2 = gi[1].NormalItem.LightAngleRate;
            if (gi[2].NormalItem != null) LightAngleRate3 = gi[2].NormalItem.LightAngleRate;
            // Variable names are swapped against the Color channels: R holds blue and B holds red.
            // This matches the locked byte order, where R is written to byte 0 (blue) and B to
            // byte 2 (red).
            float B = gi[0].Color.R;
            float G = gi[0].Color.G;
            float R = gi[0].Color.B;
            float B1 = sf.ParentObject.Light.m_LightColor.R;
            float G1 = sf.ParentObject.Light.m_LightColor.G;
            float R1 = sf.ParentObject.Light.m_LightColor.B;
            float LightBack = sf.ParentObject.Light.m_LightBack;//影子遠近
            float Transparency = sf.ParentObject.Transparency;//透明度
            float TransparencyReverse = 1.0f - sf.ParentObject.Transparency;//透明度反向值
            bool IsLight = sf.ParentObject.Light.m_IsLight;
            int gx2 = 0, gy2 = 0;
            float VectorX1 = po2.X - po1.X;
            float VectorY1 = po2.Y - po1.Y;
            float XSize1 = 0f;
            float XSizeX1 = 0f;
            float XSizeY1 = 0f;
            float XLength1 = (float)System.Math.Sqrt(VectorX1 * VectorX1 + VectorY1 * VectorY1);
            // A zero-length edge leaves scale and direction at 0, so every step lands on the same
            // pixel and nothing is divided by zero.
            if (XLength1 > 0)
            {
                XSize1 = (float)(ImageRect.Width - 1) / XLength1;
                XSizeX1 = VectorX1 / XLength1;
                XSizeY1 = VectorY1 / XLength1;
            }
            float VectorX2 = po3.X - po1.X;
            float VectorY2 = po3.Y - po1.Y;
            float YSize1 = 0f;
            float YSizeX1 = 0f;
            float YSizeY1 = 0f;
            float ALSum1 = 0f;
            float YLength1 = (float)System.Math.Sqrt(VectorX2 * VectorX2 + VectorY2 * VectorY2);
            if (YLength1 > 0)
            {
                YSize1 = (float)(ImageRect.Height - 1) / YLength1;
                YSizeX1 = VectorX2 / YLength1;
                YSizeY1 = VectorY2 / YLength1;
                // Change of the light factor per unit of w along edge po1→po3. ALSum2 below does
                // the same along po2→po3, so both ends of each row reach vertex 3's factor
                // together.
                ALSum1 = (LightAngleRate3 - LightAngleRate1) / YLength1;
            }
            float VectorX3 = po3.X - po2.X;
            float VectorY3 = po3.Y - po2.Y;
            float YSizeX2 = 0f;
            float YSizeY2 = 0f;
            float ALSum2 = 0f;
            if (YLength1 > 0f)
            {
                // Divided by the po1→po3 length rather than po2→po3, so at w = YLength1 both row
                // ends arrive at po3 at the same time.
                YSizeX2 = VectorX3 / YLength1;
                YSizeY2 = VectorY3 / YLength1;
                ALSum2 = (LightAngleRate3 - LightAngleRate2) / YLength1;
            }
            // A degenerate po1→po3 edge still runs the outer loop from 0 to 1, drawing along edge
            // po1→po2.
            if (YLength1 == 0f)
            {
                YLength1 = 1f;
            }
            for (float w = 0; w <= YLength1; w += Unit)
            {
                float XX = po1.X + YSizeX1 * w;
                float YY = po1.Y + YSizeY1 * w;
                float VectorX = po2.X + YSizeX2 * w - XX;
                float VectorY = po2.Y + YSizeY2 * w - YY;
                float Length = (float)(System.Math.Sqrt(VectorX * VectorX + VectorY * VectorY));
                if (Length == 0f) Length = 1f;

                // Top 2 or 3 reads the tile from the bottom up. With Top 2, the x switch below
                // also mirrors, so the tile is flipped both ways.
                switch (Top)
                {
                    case 2:
                    case 3: gy2 = (int)(YSize1 * (YLength1 - w) + ImageRect.Y); break; //重點減法
                    default: gy2 = (int)(YSize1 * w + ImageRect.Y); break; //加法
                }
                float AL = LightAngleRate1 + ALSum1 * w;
                // Change of light per unit of h across the row, from AL at its start to the value
                // interpolated on edge po2→po3 at its end.
                float ALSum = (LightAngleRate2 + ALSum2 * w - AL) / Length;

                for (float h = 0; h <= Length; h += Unit)
                {
                    int gx = (int)(XX + XSizeX1 * h);
                    if (gx < 0 || gx >= ToWidth) continue;
                    int gy = (int)(YY + XSizeY1 * h);
                    if (gy < 0 || gy >= ToHeight) continue;
                    int gy1 = ToHeight - gy - 1;
                    // Opaque mode skips pixels already stamped in this pass. Transparent mode
                    // skips only pixels this same object has already written, so distinct objects
                    // can overlap and blend.
                    if ((!Parent.IsUseTransparent && zBuff[gx, gy1] != zBuffCount) || (Parent.IsUseTransparent && zObject[gx, gy1] != sf.ParentObject))
                    {
                        switch (Top)
                        {
                            case 1:
                            case 2: gx2 = (int)(XSize1 * (XLength1 - h) + ImageRect.X); break; //重點減法
                            default: gx2 = (int)(XSize1 * h + ImageRect.X); break; //加法
                        }

                        int ToNum1 = gy1 * ToLine + gx * 4;
                        // Source byte offset in the tile: four bytes per texel, with rows FromLine
                        // bytes apart.
                        int FromNum1 = gy2 * FromLine + gx2 * 4;

                        if (From != null)
                        {
                            try
                            {
                                // An index outside the locked texture ends the rest of this row,
                                // not just this pixel.
                                if (FromMaxBytes < FromNum1 + 2 || FromNum1 < 0) break;
                                B = From[FromNum1 + 2];
                                G = From[FromNum1 + 1];
                                R = From[FromNum1 + 0];
                                // Texels matching BackColor are skipped without stamping, so the
                                // pixel stays open for later surfaces.
                                if (IsTranseparent && BackColor.R == B && BackColor.G == G && BackColor.B == R) continue;
                            }
                            catch (Exception e) { System.Console.WriteLine("TextureMapping " + e.Message); };
                        }
                        // Unlit drawing writes the color directly and ignores Transparency and the
                        // light color.
                        if (IsLight == false)
                        {
                            To[ToNum1 + 0] = (byte)R;
                            To[ToNum1 + 1] = (byte)G;
                            To[ToNum1 + 2] = (byte)B;
                        }
                        else
                        {
                            // Example: light factors of 1 at po1 and LightBack 0.2 give 0.8 at the
                            // start of the w = 0 row. A channel of 200 plus light 100 gives 300 ×
                            // 0.8 = 240; anything over 255 is clamped to 255.
                            float LightRate = AL + ALSum * h - LightBack;
                            if (LightRate < 0) LightRate = 0;
                            float NewB1 = (R + R1) * LightRate;
                            if (NewB1 > 255) NewB1 = 255f;
                            float NewG1 = (G + G1) * LightRate;
                            if (NewG1 > 255) NewG1 = 255f;
                            float NewR1 = (B + B1) * LightRate;
                            if (NewR1 > 255) NewR1 = 255f;
                            // Transparency weights the new color: 1 replaces the pixel, 0 leaves
                            // it unchanged, and 0.25 mixes 75% old with 25% new.
                            To[ToNum1 + 0] = (byte)((To[ToNum1 + 0] * TransparencyReverse) + (NewB1 * Transparency));
                            To[ToNum1 + 1] = (byte)((To[ToNum1 + 1] * TransparencyReverse) + (NewG1 * Transparency));
                            To[ToNum1 + 2] = (byte)((To[ToNum1 + 2] * TransparencyReverse) + (NewR1 * Transparency));
                        }
                        // Stamps are written in both modes, so GetFace and the opaque skip test
                        // see this surface.
                        zBuff[gx, gy1] = zBuffCount;
                        SurfaceArray[gx, gy1] = sf;
                        zObject[gx, gy1] = sf.ParentObject;
                    }
                    // In wire mode, once w passes 1 each row stops after its first in-bounds step.
                    // Past the first unit, only points along edge po1→po3 are plotted, while the
                    // rows within one unit of po1 are filled and trace edge po1→po2.
                    if (sf.IsWire && w > 1)
                    {
                        break; //線框模式
                    }
                }
            }
        }
        #endregion //繪圖方法

        #region "Compare"
        /// <summary>
        /// 面積由列至便利
        /// </summary>
        /// <param name="f1"></param>
        /// <param name="f2"></param>
        /// <returns></returns>
        public virtual int Compare(Surface f2, Surface f1)
        {
            // Parameters are in reversed order, so List.Sort with Compare orders by descending
            // FacePoint.Z and places null entries last.
            if (f1 == null)
            {
                if (f2 == null)
                {
                    // i == null && i1 == null
                    return 0;
                }
                else
                {
                    // i == null && i1 != null
                    return -1;
                }
            }
            else
            {
                if (f2 == null)
                {
                    // i != null && i1 == null
                    return 1;
                }
                else
                {
                    // 測試他們的Z是否相同. 
                    if (f1.FacePoint.Z < f2.FacePoint.Z)
                        return -1;
                    else if (f1.FacePoint.Z > f2.FacePoint.Z)
                        return 1;
                    else
                        return 0;
                }
            }
        } //Compare

        /// <summary>
        /// 面積由後至前
        /// </summary>
        /// <param name="f1"></param>
        /// <param name="f2"></param>
        /// <returns></returns>
        public virtual int CompareDes(Surface f2, Surface f1)
        {
            // Also takes its parameters reversed: List.Sort with CompareDes orders by ascending
            // FacePoint.Z and places null entries first.
            if (f1 == null)
            {
                if (f2 == null)
                {
                    // i == null && i1 == null
                    return 0;
                }
                else
                {
                    // i == null && i1 != null
                    return 1;
                }
            }
            else
            {
                if (f2 == null)
                {
                    // i != null && i1 == null
                    return -1;
                }
                else
                {
                    // 測試他們的Z是否相同. 
                    if (f1.FacePoint.Z > f2.FacePoint.Z)
                        return -1;
                    else if (f1.FacePoint.Z < f2.FacePoint.Z)
                        return 1;
                    else
                        return 0;
                }
            }
        } //Compare
        #endregion //Compare
    }

}
