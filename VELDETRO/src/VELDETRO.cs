/*
 * Geometry helpers, texture slicing and a tree of scene objects for a small 3D renderer. Object3D
 * supplies static point transforms through 4x4 matrices, plus angle, distance and triangle math in
 * degrees. ObjectItem objects form a tree through ObjectItems, which stamps each added child with
 * its owner. Each object holds FaceItem lists whose VertexItem and NormalItem records carry the
 * coordinates. Scaling rewrites vertex coordinates recursively, and cloning copies faces and
 * children deeply while sharing surfaces, textures, light and tags. Light keeps a base position
 * and a derived one that LightRotate rebuilds from the base on every call, so rotations do not
 * accumulate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;

namespace VELDETRO
{
    /// <summary>
    /// Every method here is static and reads only its arguments and the two conversion constants;
    /// Sin, Cos and the angle and triangle helpers take or return degrees.
    /// </summary>
    public class Object3D
    {
        /// <summary>
        /// DegToRad is pi/180 and RadToDeg is its inverse, 180/pi; for example, 90 * DegToRad gives
        /// about 1.5708.
        /// </summary>
        public static double DegToRad = 0.017453292519943295;
        public static double RadToDeg = 57.29577951308232;
        /// <summary>
        /// General 3D Point Multiplication
        /// </summary>
        public static Point3D MultiplyMatrix4x1(Matrix4x4 a, Point3D b)
        {
            // Only the first three rows are used. The point is treated as having w = 1, so m14,
            // m24 and m34 add a translation, and the fourth row is ignored, so no perspective
            // divide happens here.
            float nx = a.m11 * b.X + a.m12 * b.Y + a.m13 * b.Z + a.m14;
            float ny = a.m21 * b.X + a.m22 * b.Y + a.m23 * b.Z + a.m24;
            float nz = a.m31 * b.X + a.m32 * b.Y + a.m33 * b.Z + a.m34;

            return new Point3D(nx, ny, nz);
        }
        /// <summary>
        /// Point Moving
        /// </summary>
        public static Point3D Translate(Point3D start, Point3D p3d)
        {
            return Translate(start, p3d.X, p3d.Y, p3d.Z);
        }
        /// <summary>
        /// Point Moving
        /// </summary>
        public static Point3D Translate(Point3D start, float dx, float dy, float dz)
        {
            Matrix4x4 MoveMatrix = Matrix4x4.Identity();
            MoveMatrix = MoveMatrix.SetTranslation(new Point3D(dx, dy, dz));
            return MultiplyMatrix4x1(MoveMatrix, start);
        }
        /// <summary>
        /// Point Rating
        /// </summary>
        public static Point3D Scale(Point3D start, float Rate)
        {
            return Scale(start, Rate, Rate, Rate);
        }
        /// <summary>
        /// Point Rating
        /// </summary>
        public static Point3D Scale(Point3D start, float dx, float dy, float dz)
        {
            // The X, Y and Z factors go on the diagonal with m44 = 1, so the w term stays one; the
            // one-rate overload above passes the same rate to all three axes.
            return MultiplyMatrix4x1(new Matrix4x4() { m11 = dx, m22 = dy, m33 = dz, m44 = 1f }, start);
        }
        /// <summary>
        /// Poin Rotation X->Y->Z
        /// </summary>
        public static Matrix4x4 CreateRotationBase(Angles deg)
        {
            return CreateRotationBase(deg.X, deg.Y, deg.Z);
        }
        /// <summary>
        /// Poin Rotation X->Y->Z
        /// </summary>
        public static Matrix4x4 CreateRotationBase(float dx, float dy, float dz)
        {
            Matrix4x4 rx = Matrix4x4.SetToRotateX(dx);
            Matrix4x4 ry = Matrix4x4.SetToRotateY(dy);
            Matrix4x4 rz = Matrix4x4.SetToRotateZ(dz);
            // The product order fixes which axis rotation is applied first. Matrix products do not
            // commute, so reordering the factors changes the resulting orientation whenever more
            // than one angle is nonzero.
            return ry * rx * rz;//Z → X → Y. for OpenGL!
        }
        /// <summary>
        /// Point 3D Rotation
        /// </summary>
        public static Point3D Rotate3D(Matrix4x4 RotateXYZ, Point3D verte)
        {
            // Rotation is just the general multiply, so any translation part in the passed matrix
            // would also move the point.
            return MultiplyMatrix4x1(RotateXYZ, verte);
        }
        /// <summary>
        /// Calc Deg Angle of Point
        /// </summary>
        public static float WhatAngle(Point3D p1, Point3D p2)
        {
            // Lengths come from the points themselves. The overloads below let a caller pass
            // lengths it already has; those are used as given, without checking that they match
            // the vectors.
            return WhatAngle(p1, p1.Length, p2, p2.Length);
        }
        /// <summary>
        /// Calc Deg Angle of Point
        /// </summary>
        public static float WhatAngle(Point3D p1, Point3D p2, float p2Vect)
        {
            return WhatAngle(p1, p1.Length, p2, p2Vect);
        }
        /// <summary>
        /// Calc Deg Angle of Point
        /// </summary>
        public static float WhatAngle(Point3D p1, float p1Vect, Point3D p2, float p2Vect)
        {
            // a is the dot product, and dividing by the two lengths gives the cosine of the angle.
            // Example: p1 = (1,0,0) and p2 = (0,1,0) with lengths 1 give a = 0, b = 0, and Acos(0)
            // * RadToDeg = 90.
            float a = p1.X * p2.X + p1.Y * p2.Y + p1.Z * p2.Z;
            float b = a / (p1Vect * p2Vect);
            // Rounding can push the ratio just past ±1, where Math.Acos returns NaN, so it is
            // clamped. A zero length with a nonzero a makes b infinite, which clamps to 0 or 180
            // degrees. When a is also zero, 0/0 is NaN, which passes both checks and yields NaN.
            if (b > 1) b = 1;
            if (b < -1) b = -1;
            return (float)(Math.Acos(b) * RadToDeg);
        }
        /// <summary>
        /// Distance between two Point
        /// </summary>
        public static float HowFar(Point3D a, Point3D b)
        {
            // Straight-line distance; for example, (0,0,0) to (3,4,0) gives sqrt(9 + 16) = 5.
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y) + (a.Z - b.Z) * (a.Z - b.Z));
        }
        /// <summary>
        /// Sin (Deg)
        /// </summary>
        public static float Sin(float deg)
        {
            // Takes degrees, not radians: Sin(90) converts to pi/2 and returns 1, with the double
            // result narrowed to float.
            return (float)(Math.Sin((deg * DegToRad)));
        }
        /// <summary>
        /// Cos (Deg)
        /// </summary>
        public static float Cos(float deg)
        {
            return (float)(Math.Cos((deg * DegToRad)));
        }
        /// <summary>
        /// Calc Length
        /// </summary>
        public static double GetLengthA(double b, double c, double DegA)
        {
            // Law of cosines for the side opposite angle A. Example: b = 3, c = 4 and DegA = 90
            // give a cosine near 0, so the result is sqrt(9 + 16) = 5.
            return Math.Sqrt(b * b + c * c - 2.0 * b * c * Math.Cos(DegA * DegToRad));
        }

        /// <summary>
        /// Calc constituents angle A, Length a,b,c
        /// a*a=b*b+c*c-2bc*cosA
        /// </summary>
        public static double GetAngleDegA(double a, double b, double c)
        {
            // Inverse of GetLengthA. Example: a = 5, b = 3, c = 4 gives (9 + 16 - 25) / 24 = 0,
            // which is 90 degrees. Unlike WhatAngle there is no clamping, so lengths that cannot
            // form a triangle give NaN, and b or c of zero divides by zero.
            return Math.Acos((b * b + c * c - a * a) / (2.0 * b * c)) * RadToDeg;
        }
        /// <summary>
        /// Calc constituents angle A
        /// </summary>
        public static double GetAngleDegB(double b, double a, double c)
        {
            // Passing the side opposite the wanted angle first reuses the same formula; for B that
            // side is b, with a and c as the enclosing sides.
            return GetAngleDegA(b, a, c);
        }
        /// <summary>
        /// Calc constituents angle A
        /// </summary>
        public static double GetAngleDegC(double c, double a, double b)
        {
            return GetAngleDegA(c, a, b);
        }
    }

    public class Texture
    {
        /// <summary>
        /// Holds the resized copy made by TextureMapping, sized to a whole number of cells; it
        /// stays null if TextureMapping was only given a null bitmap.
        /// </summary>
        internal System.Drawing.Bitmap bmpTexImage2D;
        #region Internal Variables
        /// <summary>
        /// ロードするビットマップ画像全体のサイズ
        /// </summary>
        internal int TextureWidth;
        /// <summary>
        /// ロードするビットマップ画像全体のサイズ
        /// </summary>
        internal int TextureHeight;
        /// <summary>
        /// 各テクスチャサイズ
        /// </summary>
        internal int ItemWidth;
        /// <summary>
        /// 各テクスチャサイズ
        /// </summary>
        internal int ItemHeight;
        /// <summary>
        /// テクスチャの列、行数
        /// </summary>
        internal int slices;
        /// <summary>
        /// テクスチャの列、行数
        /// </summary>
        internal int tracks;
        /// <summary>
        /// 開始位置
        /// </summary>
        internal int OffsetX;
        /// <summary>
        /// 開始位置
        /// </summary>
        internal int OffsetY;
        /// <summary>
        /// 左から右
        /// </summary>
        internal bool IsLeftToRight;
        /// <summary>
        /// 上から下
        /// </summary>
        internal bool IsTopToBottom;
        #endregion
        static Texture()
        {
            // The static constructor fills this table once, before any Texture member is first
            // used; each of the 16 entries is a triple of distinct indices from 0 to 3.
            VertexPattern = new int[16][];

            VertexPattern[0] = new int[3] { 0, 1, 3 };
            VertexPattern[1] = new int[3] { 2, 3, 1 };
            VertexPattern[2] = new int[3] { 3, 2, 0 };
            VertexPattern[3] = new int[3] { 1, 0, 2 };
            VertexPattern[4] = new int[3] { 3, 0, 2 };
            VertexPattern[5] = new int[3] { 1, 2, 0 };
            VertexPattern[6] = new int[3] { 0, 3, 1 };
            VertexPattern[7] = new int[3] { 2, 1, 3 };
            VertexPattern[8] = new int[3] { 0, 1, 2 };
            VertexPattern[9] = new int[3] { 1, 2, 3 };
            VertexPattern[10] = new int[3] { 2, 3, 0 };
            VertexPattern[11] = new int[3] { 3, 0, 1 };
            VertexPattern[12] = new int[3] { 1, 0, 3 };
            VertexPattern[13] = new int[3] { 0, 3, 2 };
            VertexPattern[14] = new int[3] { 3, 2, 1 };
            VertexPattern[15] = new int[3] { 2, 1, 0 };
        }
        /// <summary>
        /// ビットマップファイル名、列、行数の設定
        /// </summary>
        public Texture(string TexturePath, bool IsLeftToRight, bool IsTopToBottom, int slices, int tracks) : this(TexturePath, IsLeftToRight, IsTopToBottom, slices, tracks, 0, 0) {}
        /// <summary>
        /// ビットマップファイル名、列、行数の設定
        /// </summary>
        public Texture(string TexturePath, bool IsLeftToRight, bool IsTopToBottom, int slices, int tracks, int OffsetX, int OffsetY)
        {
            // The file bitmap can be disposed right after mapping because TextureMapping draws it
            // into a new bitmap and keeps no reference to it.
            Bitmap bmp = new Bitmap(TexturePath);
            TextureMapping(bmp, IsLeftToRight, IsTopToBottom, slices, tracks, OffsetX, OffsetY);
            bmp.Dispose();
        }

        /// <summary>
        /// ビットマップファイル名、列、行数の設定
        /// </summary>
        public Texture(System.Drawing.Bitmap bmp, bool IsLeftToRight, bool IsTopToBottom, int slices, int tracks, int OffsetX, int OffsetY)
        {
            // Unlike the path constructor, this one does not dispose the passed bitmap; it stays
            // owned by the caller.
            TextureMapping(bmp, IsLeftToRight, IsTopToBottom, slices, tracks, OffsetX, OffsetY);
        }

        /// <summary>
        /// ビットマップ準備
        /// </summary>
        public void TextureMapping(System.Drawing.Bitmap bmp, bool IsLeftToRight, bool IsTopToBottom, int slices, int tracks, int OffsetX, int OffsetY)
        {
            if (bmp == null) return;
            // Integer division drops any remainder: a 130-pixel-wide image with 4 slices gives
            // ItemWidth 32 and a 128-pixel-wide copy. Zero slices or tracks throws
            // DivideByZeroException. An image smaller than the cell count gives a zero size, which
            // the Bitmap constructor rejects.
            ItemWidth = bmp.Width / slices;
            ItemHeight = bmp.Height / tracks;
            bmpTexImage2D = new System.Drawing.Bitmap(ItemWidth * slices, ItemHeight  * tracks);

            Graphics bgr = Graphics.FromImage(bmpTexImage2D);
            // The whole source is stretched into the trimmed size rather than cropped. In the
            // 130-pixel example every column is squeezed slightly, and cells then line up exactly
            // at multiples of ItemWidth.
            bgr.DrawImage(bmp, 0, 0, bmpTexImage2D.Width, bmpTexImage2D.Height);
            bgr.Dispose();

            TextureWidth = bmpTexImage2D.Width;
            TextureHeight = bmpTexImage2D.Height;
            this.slices = slices;
            this.tracks = tracks;
            this.IsLeftToRight = IsLeftToRight;
            this.IsTopToBottom = IsTopToBottom;
            // The offsets and direction flags are only stored here; nothing in this method uses
            // them.
            this.OffsetX = OffsetX;
            this.OffsetY = OffsetY;
        }

        /// <summary>
        /// 次順変換
        /// </summary>
        public static int[][] VertexPattern;

    }

    public class ObjectItems : IEnumerable
    {
        /// <summary>
        /// The ObjectItem that owns this list; Add copies it into each child so that the child's
        /// Parent property can walk upward.
        /// </summary>
        internal ObjectItem m_Parent;
        private List<ObjectItem> Items = new List<ObjectItem>();
        public ObjectItems(ObjectItem Parent)
        {
            m_Parent = Parent;
        }
        public void Add(ObjectItem item)
        {
            // Adding an item that another list already holds re-points its parent here but leaves
            // it in the old list too. RemoveAt and Clear do not reset the parent of removed items.
            item.m_Parent = m_Parent;
            Items.Add(item);
        }
        /// <summary>
        /// Only the non-generic enumerator is exposed, so foreach loops over this list receive
        /// object and cast each element to ObjectItem.
        /// </summary>
        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return Items.GetEnumerator();
        }
        /// <summary>
        /// Object Index
        /// </summary>
        public ObjectItem this[int Index]
        {
            get
            {
                return Items[Index];
            }
        }
        /// <summary>
        /// Count of the Objects
        /// </summary>
        public int Count
        {
            get
            {
                return Items.Count;
            }
        }
        public void RemoveAt(int Index){
            Items.RemoveAt(Index);
        }
        public void Clear()
        {
            Items.Clear();
        }
    }

    public class ObjectItem
    {
        internal int m_Num;
        internal GL3D m_GL;
        internal ObjectItem m_Parent = null;
        public string Name = "";
        internal Surfaces m_Surfaces;
        internal Point3D Center = new Point3D(0, 0, 0);
        internal float ScaleFar = 1;
        public Angles Angle = new Angles(0, 0, 0);
        public Matrix4x4 RotateMatrix;
        public Point3D PositionIni;
        public Point3D Position;
        public Angles PositionAngle = new Angles(0, 0, 0);
        public Matrix4x4 PositionMatrix;
        public Rates ScaleRate = new Rates(100F, 100F, 100F);
        public Rates Scale = new Rates(1, 1, 1);
        public System.Collections.Generic.List<FaceItem> Faces = new System.Collections.Generic.List<FaceItem>();
        public ObjectItems Children = null;
        internal System.Drawing.Color BackColor;
        internal bool IsTransparent;
        internal bool m_IsWire = false;
        private Light m_Light = null;
        public bool IsDraw = true;
        public bool IsDrawBackSide = false;
        public bool IsDrawPoints = true;
        public float ReflectionRate = 1;
        public float FarRate = 1.5F;
        public float Transparency = 1;
        public object Tag = null;
        internal int CalcCount = 0;
        
        public ObjectItem(GL3D GL)
        {
            m_GL = GL;
            // Every object gets its own child list owned by this object, so children added later
            // point back here.
            Children=new ObjectItems(this);
        }

        public int Num
        {
            get
            {
                return m_Num;
            }
        }
        public ObjectItem Parent
        {
            get
            {
                // An object with no explicit parent reports the GL root object, so walking upward
                // never returns null here.
                if (m_Parent == null) 
                    return m_GL.RootObject;
                else 
                    return m_Parent;
            }
        }
        public GL3D GL
        {
            get
            {
                return m_GL;
            }
        }
        /// <summary>
        /// Surfaces in Object
        /// </summary>
        public Surfaces Surfaces
        {
            get
            {
                // Created on first access using this object's GL3D; a clone made by Copy shares
                // the same instance.
                if (m_Surfaces == null)
                {
                    m_Surfaces = new Surfaces(m_GL);
                }
                return m_Surfaces;
            }
        }
        /// <summary>
        /// Object Light
        /// </summary>
        public Light Light
        {
            get
            {
                // Falls back to the GL-wide light, and assigning null restores that fallback.
                if (m_Light == null) return m_GL.Light;
                else return m_Light;
            }
            set
            {
                m_Light = value;
            }
        }
        /// <summary>
        /// Scale
        /// </summary>
        public void SetScale(float x, float y, float z)
        {
            // Vertices hold values already multiplied by the current Scale, so dividing by it
            // first and then multiplying by the new factors sets an absolute scale. Example: with
            // Scale 2, a vertex at (4,0,0) and SetScale(3,3,3), the vertex becomes (2,0,0) and
            // then (6,0,0). Scale must be assigned after the call because the reciprocals are read
            // from the old value. A zero factor leaves an infinite reciprocal for the next call,
            // turning the coordinates into NaN.
            _SetScale(this, 1 / Scale.X, 1 / Scale.Y, 1 / Scale.Z, x, y, z);
            Scale = new Rates(x, y, z);
        }
        /// <summary>
        /// ResetScale
        /// </summary>
        public void ResetScale()
        {
            // Same as SetScale(1, 1, 1): divides out the current factors and leaves the vertices
            // at their unscaled values.
            _SetScale(this, 1 / Scale.X, 1 / Scale.Y, 1 / Scale.Z, 1f, 1f, 1f);
            Scale = new Rates(1f, 1f, 1f);
        }
        /// <summary>
        /// inner
        /// </summary>
        private void _SetScale(ObjectItem oi, float rx, float ry, float rz, float x, float y, float z)
        {
            //先に子を再帰してスケール
            foreach (ObjectItem coi in oi.Children)
            {
                // Children are scaled by this object's old and new factors, not by their own, and
                // their Scale fields are left unchanged.
                _SetScale(coi, rx, ry, rz, x, y, z); 
            }

            foreach (FaceItem fi in oi.Faces)
            {
                foreach (VertexItem vi in fi.Verts)
                {
                    // Only ini is rewritten here; p3d and the normals are not touched.
                    vi.ini = Object3D.Scale(vi.ini, rx, ry, rz);
                    vi.ini = Object3D.Scale(vi.ini, x, y, z);
                }
            }
        }
        /// <summary>
        /// Clone Current Object
        /// </summary>
        public ObjectItem Clone()
        {
            // The clone is built on the same GL3D and starts with no parent; Copy then fills it.
            ObjectItem oi = new ObjectItem(m_GL);
            ObjectItem.Copy(this, oi);
            return oi;
        }
        /// <summary>
        /// Copy from ObjectItem
        /// </summary>
        internal static void Copy(ObjectItem f, ObjectItem t)
        {
            t.m_Num = f.m_Num;
            t.Name = f.Name;
            // Surfaces, light and tag are shared by reference with the source, while faces and
            // children are copied below. Fields not listed, such as FarRate, CalcCount and the
            // parent, keep the target's own values.
            t.m_Surfaces = f.m_Surfaces;
            t.Center = f.Center;
            t.ScaleFar = f.ScaleFar;
            t.m_IsWire = f.m_IsWire;
            t.BackColor = f.BackColor;
            t.IsTransparent = f.IsTransparent;

            t.Angle = f.Angle;
            t.RotateMatrix = f.RotateMatrix;
            t.PositionIni = f.PositionIni;
            t.Position = f.Position;
            t.PositionAngle = f.PositionAngle;
            t.PositionMatrix = f.PositionMatrix;
            t.ScaleRate = f.ScaleRate;
            t.Scale = f.Scale;
            t.IsDraw = f.IsDraw;
            t.IsDrawBackSide = f.IsDrawBackSide;
            t.IsDrawPoints = f.IsDrawPoints;
            t.ReflectionRate = f.ReflectionRate;
            t.Transparency = f.Transparency;

            // Faces are replaced with deep copies. Children are instead appended to the target's
            // existing list, which is empty for a fresh Clone, and each cloned child gets the
            // target as its parent through Add.
            t.Faces = new List<FaceItem>();
            foreach (FaceItem ffi in f.Faces)
            {
                t.Faces.Add(ffi.Clone());
            }
            foreach (ObjectItem coi in f.Children)
            {
                t.Children.Add(coi.Clone());
            }
            t.m_Light = f.m_Light;
            t.Tag = f.Tag;
        }
    }

    public class FaceItem
    {
        internal ObjectItem Parent;
        public int LineStyle;
        public object Tag;
        /// <summary>
        /// Returns a copy with new vertex and normal lists. The texture and tag are shared with the
        /// source, and the Parent field is not copied.
        /// </summary>
        public FaceItem Clone()
        {
            FaceItem fi = new FaceItem();
            FaceItem.Copy(this, fi);
            return fi;
        }

        /// <summary>
        /// Copy from FaceItem
        /// </summary>
        public static void Copy(FaceItem f, FaceItem t)
        {
            t.Num = f.Num;
            t.LineStyle = f.LineStyle;
            t.Texture = f.Texture;
            t.DrawType = f.DrawType;
            t.DrawFlags = f.DrawFlags;
            t.IsDraw = f.IsDraw;
            t.IsWire = f.IsWire;
            t.Tag = f.Tag;
            t.Verts = new List<VertexItem>();
            VertexItem VertexItem;
            foreach (VertexItem oldVi in f.Verts)
            {
                VertexItem = new VertexItem();
                VertexItem.Num = oldVi.Num;
                // ini, p3d, colour and surface are copied by assignment; NormalItem first points
                // at the source's normal and is rebound to a copied normal below.
                VertexItem.ini = oldVi.ini;
                VertexItem.p3d = oldVi.p3d;
                VertexItem.Color = oldVi.Color;
                VertexItem.NormalItem = oldVi.NormalItem;

                VertexItem.Surface = oldVi.Surface;
                t.Verts.Add(VertexItem);
            }

            t.Norms = new List<NormalItem>();
            NormalItem NormalItem;
            foreach (NormalItem vi in f.Norms)
            {
                NormalItem = new NormalItem();
                NormalItem.ini = vi.ini;
                NormalItem.p3d = vi.p3d;
                NormalItem.LightAngleRate = vi.LightAngleRate;
                t.Norms.Add(NormalItem);
            }

            // Rebinding keeps the copy from referring to the source's normals: vertex k gets
            // copied normal k, and when there are fewer normals the rest share normal 0. Example:
            // 4 vertices with 1 normal all point at the new normal 0. With no normals, each vertex
            // keeps the source's normal.
            for (int k = 0; k < t.Verts.Count; k++)
            {
                if (t.Norms.Count > k) {
                    t.Verts[k].NormalItem = t.Norms[k];
                }
                else if (t.Norms.Count > 0)
                { 
                    t.Verts[k].NormalItem = t.Norms[0];
                }

            }
        }

        public int Num = 0;
        public Texture Texture = null;
        public DrawType DrawType = DrawType.Normal;
        public int DrawFlags = 0;
        public bool IsDraw = true;
        public bool IsWire = false;
        /// <summary>
        /// FaceItem.Copy does not carry IsOptimze or FacePoint, so a clone starts with false and
        /// the origin.
        /// </summary>
        public bool IsOptimze = false;
        public Point3D FacePoint = new Point3D(0,0,0);
        public System.Collections.Generic.List<VertexItem> Verts = new System.Collections.Generic.List<VertexItem>();
        public System.Collections.Generic.List<NormalItem> Norms = new System.Collections.Generic.List<NormalItem>();
    }

    public class VertexItem
    {
        public int Num;
        /// <summary>
        /// IsDraw, bzw and CalcCount are not carried over by FaceItem.Copy, so a copied vertex
        /// starts with false, unset and zero.
        /// </summary>
        internal bool IsDraw = false;
        public Point3D ini;
        public Point3D p3d;
        internal Point3D bzw;
        internal int CalcCount=0;
        public System.Drawing.Color Color;
        public NormalItem NormalItem;
        public Surface Surface;
    }

    public class NormalItem
    {
        public Point3D ini;
        public Point3D p3d;
        public float LightAngleRate;
    }

    public class Light
    {
        internal GL3D ty;
        internal System.Drawing.Color m_LightColor;
        /// <summary>
        /// The base position set through LightPosition or glLightPosition; LightRotate never
        /// changes it, only m_LightPos.
        /// </summary>
        internal Point3D m_LightPosition = new Point3D(0, 0, 5000);
        /// <summary>
        /// Derived position produced by LightRotate; both setters reset it to the base, so the two
        /// match until the next rotation.
        /// </summary>
        internal Point3D m_LightPos = new Point3D(0, 0, 5000);
        internal bool m_IsFixedPosition = false;
        internal float m_LightMax = 1;
        internal float m_LightMin = 0;
        internal float m_LightBack =0;
        internal bool m_IsLight = false;
        internal float m_ReflectRate = 1;
        public Light(GL3D tygl){
            ty = tygl;
        }

        /// <summary>
        /// LightValue
        /// </summary>
        public float LightMax
        {
            get 
            {
                return m_LightMax;
            }
            set
            {
                m_LightMax = value;
            }
        }

        /// <summary>
        /// LightValue
        /// </summary>
        public float LightMin
        {
            get
            {
                return m_LightMin;
            }
            set
            {
                m_LightMin = value;
            }
        }

        /// <summary>
        /// Light back value of mount
        /// </summary>
        public float LightBack
        {
            get
            {
                return m_LightBack;
            }
            set
            {
                m_LightBack = value;
            }
        }

        /// <summary>
        /// Position of Posintion
        /// </summary>
        public Point3D LightPosition
        {
            get
            {
                return m_LightPosition;
            }
            set
            {
                m_LightPosition = value;
                m_LightPos = value;
            }
        }

        /// <summary>
        /// IsLightEnabled
        /// </summary>
        public bool IsLight
        {
            get
            {
                return m_IsLight;
            }
            set
            {
                m_IsLight = value;
            }
        }

        /// <summary>
        /// LightColor
        /// </summary>
        public System.Drawing.Color LightColor
        {
            get
            {
                return m_LightColor;
            }
            set
            {
                m_LightColor = value;
            }
        }

        /// <summary>
        /// IsFixedPosition
        /// </summary>
        public bool IsFixedPosition
        {
            get
            {
                return m_IsFixedPosition;
            }
            set
            {
                m_IsFixedPosition = value;
            }
        }

        /// <summary>
        /// Obtain the rate of reflected light on the rotation angle of the light source
        /// </summary>
        public float ReflectRate
        {
            get
            {
                return m_ReflectRate;
            }
            set
            {
                m_ReflectRate = value;
            }
        }

        /// <summary>
        /// Clone of Light
        /// </summary>
        public Light Clone()
        {
            // The clone is constructed on the same GL3D, because Copy does not copy ty.
            Light lt = new Light(ty);
            Light.Copy(this, lt);
            return lt;
        }

        /// <summary>
        /// Set Light
        /// </summary>
        public void glLightPosition(float x, float y, float z)
        {
            m_LightPosition = new Point3D(x, y, z);
            m_LightPos = m_LightPosition;
        }

        public void LightRotate(float dx, float dy, float dz)
        {
            // A fixed light ignores the angles and just resets the derived position to the base.
            if (m_IsFixedPosition)
                m_LightPos = m_LightPosition;
            else
            {
                // Each call starts from the base position, so rotations replace rather than
                // accumulate: calling with 30 and then 40 degrees about one axis leaves the light
                // at 40, not 70. The result then passes through the GL look matrix, and the order
                // of the two steps matters.
                Matrix4x4 Rotate = Object3D.CreateRotationBase(dx, dy, dz);
                Point3D lp = Object3D.Rotate3D(Rotate, m_LightPosition);
                m_LightPos = Object3D.Rotate3D(ty.LookMatrix, lp);
            }
        }

        public static void Copy(Light f, Light t)
        {
            t.m_LightPosition = f.m_LightPosition;
            t.m_LightPos = f.m_LightPos;
            t.m_IsFixedPosition = f.m_IsFixedPosition;
            t.m_LightMax = f.m_LightMax;
            t.m_IsLight = f.m_IsLight;
            t.m_LightMin = f.m_LightMin;
            t.m_LightBack = f.m_LightBack;
            t.m_LightColor = f.m_LightColor;
            t.m_IsLight = f.m_IsLight;
            t.m_ReflectRate = f.m_ReflectRate;
        }

    }

    public class Current
    {
        /// <summary>
        /// The fields start at index 0, with no object, face or normal, and black as the colour.
        /// </summary>
        internal int ObjectItemIndex = 0;
        internal ObjectItem ObjectItem = null;
        internal FaceItem FaceItem =null;
        internal NormalItem NormalItem = null;
        internal Color Color = System.Drawing.Color.Black;
    }

    public class Scales
    {
        /// <summary>
        /// Defaults to 96 on each axis, whereas ObjectItem.ScaleRate defaults to 100.
        /// </summary>
        public Rates ScaleRate = new Rates(96F, 96F, 96F);
    }


}
