/*
 * A double-precision 3D point; Add returns a new point holding the componentwise sum and leaves
 * both operands unchanged.
 */
namespace VeldeVan {
	//	倍精度の3D座標
	class PointD {
		internal double x;
		internal double y;
		internal double z;
		internal PointD(double x, double y, double z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		internal PointD Add(PointD a) {
			return new PointD(this.x + a.x, this.y + a.y, this.z + a.z);
		}
	}
}
