/*
 * Value types and a 4x4 matrix for the 3D engine. Point3D carries coordinates plus the vector
 * arithmetic the matrix code uses, while Angles and Rates are plain triples and DrawType lists
 * face display modes. Matrix4x4 keeps translation in its fourth column (m14, m24, m34) and builds
 * axis rotations from Object3D.Sin/Cos, passing the degree argument as received. It composes
 * matrices by a row-by-column product and builds a camera view matrix from eye, target and up
 * points. Matrices are mutable reference objects: SetTranslation changes the instance it is called
 * on, so call Clone before altering a shared one.
 */
using System;

namespace VELDETRO
{
    /// <summary>
    /// 3D座標
    /// </summary>
    public struct Point3D
    {
        public float X;
        public float Y;
        public float Z;

        public Point3D(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
        /// <summary>
        /// The double overload casts each component to float, so any precision beyond float is
        /// dropped.
        /// </summary>
        public Point3D(double x, double y, double z) : this((float)x, (float)y, (float)z) { }

        /// <summary>
        /// 原点からの距離
        /// </summary>
        public float Length
        {
            get { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public static Point3D operator +(Point3D a, Point3D b)
        {
            return new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }
        /// <summary>
        /// Divides each component; a zero divisor follows float rules and yields infinities or NaN,
        /// which is why Normalize tests the length first.
        /// </summary>
        public static Point3D operator /(Point3D a, float b)
        {
            return new Point3D(a.X / b, a.Y / b, a.Z / b);
        }
        /// <summary>
        /// Components are joined by commas, each formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            return X + "," + Y + "," + Z;
        }
    }

    /// <summary>
    /// 回転角
    /// </summary>
    public struct Angles
    {
        public float X;
        public float Y;
        public float Z;
        public Angles(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>
    /// 拡大率
    /// </summary>
    public struct Rates
    {
        public float X;
        public float Y;
        public float Z;
        public Rates(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>
    /// 面の表示方法
    /// </summary>
    public enum DrawType
    {
        Normal, ColorOnly, Nodraw
    }

    /// <summary>
    /// 4x4行列 (m14,m24,m34が移動量)
    /// </summary>
    public class Matrix4x4
    {
        public float m11, m12, m13, m14;
        public float m21, m22, m23, m24;
        public float m31, m32, m33, m34;
        public float m41, m42, m43, m44;

        /// <summary>
        /// 単位行列
        /// </summary>
        public static Matrix4x4 Identity()
        {
            // A new instance starts with every field zero, so setting the diagonal is enough.
            return new Matrix4x4() { m11 = 1, m22 = 1, m33 = 1, m44 = 1 };
        }
        /// <summary>
        /// 移動量の設定
        /// </summary>
        public Matrix4x4 SetTranslation(Point3D p)
        {
            // Only the fourth column is overwritten and the rotation entries stay; returning this
            // lets the call be chained after a constructor or a product.
            m14 = p.X;
            m24 = p.Y;
            m34 = p.Z;
            return this;
        }
        /// <summary>
        /// X軸回転 (DirectX形式の行列: 天球の各視点が背面の中央に来る向き)
        /// </summary>
        public static Matrix4x4 SetToRotateX(float deg)
        {
            // Applied to a column vector, 90° sends (0,1,0) to (0,0,-1), which turns the other way
            // from SetToRotateZ's right-handed sense.
            float s = Object3D.Sin(deg), c = Object3D.Cos(deg);
            return new Matrix4x4() { m11 = 1, m22 = c, m23 = s, m32 = -s, m33 = c, m44 = 1 };
        }
        /// <summary>
        /// Y軸回転 (DirectX形式の行列)
        /// </summary>
        public static Matrix4x4 SetToRotateY(float deg)
        {
            // At 90° the column vector (1,0,0) becomes (0,0,1); like the X rotation, this is the
            // opposite hand from SetToRotateZ.
            float s = Object3D.Sin(deg), c = Object3D.Cos(deg);
            return new Matrix4x4() { m11 = c, m13 = -s, m22 = 1, m31 = s, m33 = c, m44 = 1 };
        }
        /// <summary>
        /// Z軸回転 (OpenGL形式の行列: 観測点の空と地球の自転の向き)
        /// </summary>
        public static Matrix4x4 SetToRotateZ(float deg)
        {
            // At 90° the column vector (1,0,0) becomes (0,1,0), a counter-clockwise turn seen from
            // +Z.
            float s = Object3D.Sin(deg), c = Object3D.Cos(deg);
            return new Matrix4x4() { m11 = c, m12 = -s, m21 = s, m22 = c, m33 = 1, m44 = 1 };
        }
        /// <summary>
        /// This is the plain product a·b. Applied to column vectors, b acts first, so swapping the
        /// operands changes the result.
        /// </summary>
        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            float[,] x = a.ToArray(), y = b.ToArray(), r = new float[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i, j] += x[i, k] * y[k, j];
            return new Matrix4x4()
            {
                m11 = r[0, 0], m12 = r[0, 1], m13 = r[0, 2], m14 = r[0, 3],
                m21 = r[1, 0], m22 = r[1, 1], m23 = r[1, 2], m24 = r[1, 3],
                m31 = r[2, 0], m32 = r[2, 1], m33 = r[2, 2], m34 = r[2, 3],
                m41 = r[3, 0], m42 = r[3, 1], m43 = r[3, 2], m44 = r[3, 3]
            };
        }
        /// <summary>
        /// Row-major copy, so m11 is [0,0], m14 is [0,3] and m41 is [3,0], matching the product
        /// loop's [row, column] indexing.
        /// </summary>
        private float[,] ToArray()
        {
            return new float[,] { { m11, m12, m13, m14 }, { m21, m22, m23, m24 }, { m31, m32, m33, m34 }, { m41, m42, m43, m44 } };
        }
        /// <summary>
        /// カメラ視線の行列 (gluLookAt)
        /// </summary>
        public static Matrix4x4 LookAt(Point3D eye, Point3D at, Point3D up)
        {
            // Follows the gluLookAt construction. f points from eye to target, s = f×up is the
            // right axis and u = s×f is the corrected up. Rows s, u and -f turn world axes into
            // camera axes, and the fourth column brings the eye to the origin. With eye (0,0,5),
            // target at the origin and up (0,1,0): f = (0,0,-1), s = (1,0,0), u = (0,1,0), m34 =
            // f·eye = -5, and the eye maps to (0,0,0).
            Point3D f = Normalize(new Point3D(at.X - eye.X, at.Y - eye.Y, at.Z - eye.Z));
            // If up is parallel to the view direction, s is the zero vector and Normalize leaves
            // it so; u and the first two rows then become zero as well.
            Point3D s = Normalize(Cross(f, up));
            // u is already unit length because s and f are unit and perpendicular.
            Point3D u = Cross(s, f);
            return new Matrix4x4()
            {
                m11 = s.X, m12 = s.Y, m13 = s.Z, m14 = -Dot(s, eye),
                m21 = u.X, m22 = u.Y, m23 = u.Z, m24 = -Dot(u, eye),
                m31 = -f.X, m32 = -f.Y, m33 = -f.Z, m34 = Dot(f, eye),
                m44 = 1
            };
        }
        private static Point3D Cross(Point3D a, Point3D b)
        {
            return new Point3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }
        private static float Dot(Point3D a, Point3D b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }
        private static Point3D Normalize(Point3D a)
        {
            // A zero vector comes back unchanged instead of being divided by zero.
            return a.Length == 0 ? a : a / a.Length;
        }
        public Matrix4x4 Clone()
        {
            // A memberwise copy is a full copy here because every field is a float.
            return (Matrix4x4)MemberwiseClone();
        }
    }
}
