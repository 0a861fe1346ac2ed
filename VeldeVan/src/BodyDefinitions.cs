/*
 * Builds the 3D objects for Saturn, Uranus and Neptune, places them for each frame, and holds the
 * static table of rotation and orbit figures for every body. Each constructor makes a new object
 * through ty, fills it with glut geometry and a texture loaded through Resource, then places it at
 * PositionInit. Saturn and Uranus repeat these steps for a second, ring object. Each body has two
 * Draw overrides. One places it by distance and orbit angles for the solar-system and orbit views;
 * the other places it at a given point for the celestial view and decides whether it is visible.
 * PlanetInfo turns the table's periods into angular speeds.
 */
using System.Drawing;

namespace VeldeVan
{
	class Saturn : Planet
	{
		/// <summary>
		/// Returns the base ThisObject, which is the sphere built in the constructor.
		/// </summary>
		internal VELDETRO.ObjectItem saturn
		{
			get
			{
				return this.ThisObject;
			}
		}
		/// <summary>
		/// Ring object with its own geometry, texture, transparency and light.
		/// </summary>
		internal VELDETRO.ObjectItem saturnRing;
		internal Saturn(
				VELDETRO.GL3D ty, 
				VELDETRO.glut glut, 
				VELDETRO.tyut tyut, 
				double radius, 
				int slices, 
				int stacks,
				bool IsLight)
			: base(ty, glut, tyut, IsLight)
		{
			// The glut and ty calls below take no object argument and work on ty's current object,
			// so the object must be created before they run. Tag links it back to this planet.
			this.ThisObject = ty.tyNewObject();
			this.ThisObject.Tag = this;
			glut.glutSolidSphere(radius, slices, stacks);

			this.bmpTexture = Resource.GetRsourceImage("VeldeVan", "saturnmap.jpg");
			ty.glBindTexture(this.bmpTexture, true, false, slices, stacks);
			ty.glTranslateInit(this.PositionInit);

			// Ring texture; the ring object is drawn from both sides and is partly transparent
			// (0.7).
			Bitmap bRing = Resource.GetRsourceImage("VeldeVan", "saturnringcolor2.jpg");
			this.saturnRing = ty.tyNewObject();
			this.saturnRing.IsDrawBackSide = true;
			this.saturnRing.ReflectionRate = 2.0f;
			this.saturnRing.Transparency = 0.7f;

			// Ring sized from the planet radius at 1.8 and 1 times it, with 5 divisions; radius 2
			// gives 3.6 and 2. It starts at the same PositionInit as the sphere.
			glut.glutSolidRing(radius * 1.8f, radius * 1, slices, 5);
			ty.glBindTexture(bRing, true, true, slices, 5);
			ty.glTranslateInit(this.PositionInit);
		}

		/// <summary>
		/// Placement for the solar-system and orbit views. The tilt is 90 plus the table's axis
		/// angle plus AxisAngle, and the spin is -RotateAngle.
		/// </summary>
		internal override void Draw(
			VELDETRO.Light Light,
			VELDETRO.Point3D DrawPoint,
			float Distance,
			float OrbitAngle,
			float GradientAngle,
			float EditAxis,
			float RotateAngle,
			float AxisAngle)
		{
			this.ty.CurrentObjectItem = this.saturn;
			// Planets.CalcOrbit sets this back to true, and DrawSolar draws a body only while it
			// is true.
			this.IsOnCelestial = false;
			this.ty.glRotate(90.0f + (float)PlanetInfos.Saturn.AxisAngle + AxisAngle, 90, -RotateAngle);
			// With a zero distance the object keeps its last position. Otherwise it is pushed out
			// along z, so Distance 28 with DistanceRate 1 gives (0, 0, 28), and is then swung
			// round the origin by the gradient and orbit angles.
			if (Distance != 0)
			{
				this.PositionInit = new VELDETRO.Point3D(0, 0, Distance * this.OrbitInfo.DistanceRate);
				ty.glTranslateInit(this.PositionInit);

				ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
			}

			// The ring uses the opposite 90-degree offset and turns with OrbitAngle + 180 instead
			// of the spin, then takes the same position as the sphere.
			this.ty.CurrentObjectItem = this.saturnRing;
			this.ty.glRotate(-90.0f + (float)PlanetInfos.Saturn.AxisAngle + AxisAngle, 90, OrbitAngle + 180);
			if (Distance != 0)
			{
				this.PositionInit = new VELDETRO.Point3D(0, 0, Distance * this.OrbitInfo.DistanceRate);
				ty.glTranslateInit(this.PositionInit);

				ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
			}

			// A light passed in by the caller is used as is. A null light selects SunLight,
			// rotated by the negated gradient and by the orbit angle plus 180. The ring takes a
			// Clone of it, whose IsLight follows the static Planets.IsLight flag.
			this.saturn.Light = Light;
			this.saturnRing.Light = Light;
			if (Light == null)
			{
				this.SunLight.LightRotate(-GradientAngle, 180.0f + OrbitAngle, 0);
				this.saturn.Light = this.SunLight;
				this.saturnRing.Light = this.SunLight.Clone();
				this.saturnRing.Light.IsLight = Planets.IsLight;
			}
		}
		/// <summary>
		/// Celestial-view placement. P is DrawPoint in view coordinates. DisplayArea 0 shows the
		/// body only when P.Z &lt; 0, 1 only when P.Z &gt; 0, and 2 in both cases; any other value,
		/// or a P.Z of exactly 0, hides it.
		/// </summary>
		internal override void Draw(
			VELDETRO.Point3D DrawPoint,
			Planets planets,
			float OrbitAngle,
			float GradientAngle,
			float RotateAngle,
			int DisplayArea)
		{
			VELDETRO.Point3D P = VELDETRO.Object3D.Rotate3D(this.ty.LookMatrix, DrawPoint);
			this.saturn.IsDraw =
				(DisplayArea == 0 || DisplayArea == 2) && P.Z < 0
				|| (DisplayArea == 1 || DisplayArea == 2) && P.Z > 0;
			// The ring copies the sphere's visibility so the two never separate.
			this.saturnRing.IsDraw = this.saturn.IsDraw;

			this.ty.CurrentObjectItem = this.saturn;
			this.ty.glRotate(90.0f + (float)PlanetInfos.Saturn.AxisAngle, 90, -RotateAngle);
			// Both objects sit exactly at DrawPoint, with no orbit rotation.
			this.PositionInit = DrawPoint;
			this.ty.glTranslateInit(this.PositionInit);
			this.ty.glRotatePosition(0, 0, 0);

			this.saturn.Light = this.SunLight;
			this.SunLight.LightRotate(-GradientAngle, 180.0f + OrbitAngle, 0);

			this.ty.CurrentObjectItem = this.saturnRing;
			this.ty.glRotate(-90.0f + (float)PlanetInfos.Saturn.AxisAngle, 90, OrbitAngle + 180);
			this.PositionInit = DrawPoint;
			this.ty.glTranslateInit(this.PositionInit);
			this.ty.glRotatePosition(0, 0, 0);
			// Unlike the other Draw, this one always uses SunLight and never a light passed in.
			this.saturnRing.Light = this.SunLight.Clone();
			this.saturnRing.Light.IsLight = Planets.IsLight;
		}
	}
	class Uranus : Planet
	{
		internal VELDETRO.ObjectItem uranus
		{
			get
			{
				return this.ThisObject;
			}
		}
		internal VELDETRO.ObjectItem uranusRing;
		/// <summary>
		/// Ring texture built in the constructor and kept for the binding of the ring object.
		/// </summary>
		private Bitmap bmpRing;
		internal Uranus(
				VELDETRO.GL3D ty,
				VELDETRO.glut glut,
				VELDETRO.tyut tyut,
				double radius,
				int slices,
				int stacks,
				bool IsLight)
			: base(ty,glut,tyut, IsLight)
		{
			this.ThisObject = ty.tyNewObject();
			this.ThisObject.Tag = this;
			glut.glutSolidSphere(radius, slices, stacks);

			this.bmpTexture = Resource.GetRsourceImage("VeldeVan", "uranusmap.jpg");
			ty.glBindTexture(this.bmpTexture, true, false, slices, stacks);
			ty.glTranslateInit(this.PositionInit);

			// Redraws the ring image into a square of its own width. The three points are the
			// upper-left, upper-right and lower-left corners of the destination, so the source
			// turns a quarter turn, with its top edge becoming the left edge, and its height
			// stretches to the width.
			Bitmap b = Resource.GetRsourceImage("VeldeVan", "uranusringcolour.jpg");
			this.bmpRing = new Bitmap(b.Width, b.Width);
			Graphics gRing = Graphics.FromImage(this.bmpRing);
			gRing.DrawImage(b, 
				new Point[] {
					new Point(0, this.bmpRing.Height),
					new Point(0, 0),
					new Point(this.bmpRing.Width, this.bmpRing.Height)
				});
			// Only the Graphics and the loaded source are disposed; bmpRing stays alive for
			// glBindTexture below.
			gRing.Dispose();
			b.Dispose();

			this.uranusRing = ty.tyNewObject();
			this.uranusRing.IsDrawBackSide = true;
			this.uranusRing.ReflectionRate = 2.0f;
			// This ring is more transparent than Saturn's. It spans 1.8 to 1.1 times the radius,
			// so radius 2 gives 3.6 and 2.2.
			this.uranusRing.Transparency = 0.4f;

			glut.glutSolidRing(radius * 1.8f, radius * 1.1f, slices, 5);
			ty.glBindTexture(this.bmpRing, true, true, slices, 5);
			ty.glTranslateInit(this.PositionInit);
		}

		/// <summary>
		/// Same steps as Saturn's Draw, except that the ring spins with -RotateAngle like the
		/// sphere.
		/// </summary>
		internal override void Draw(
			VELDETRO.Light Light,
			VELDETRO.Point3D DrawPoint,
			float Distance,
			float OrbitAngle,
			float GradientAngle,
			float EditAxis,
			float RotateAngle,
			float AxisAngle)
		{
			this.ty.CurrentObjectItem = this.uranus;
			this.IsOnCelestial = false;
			this.ty.glRotate(90.0f + (float)PlanetInfos.Uranus.AxisAngle + AxisAngle, 90, -RotateAngle);
			if (Distance != 0)
			{
				this.PositionInit = new VELDETRO.Point3D(0, 0, Distance * this.OrbitInfo.DistanceRate);
				ty.glTranslateInit(this.PositionInit);

				ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
			}

			this.ty.CurrentObjectItem = this.uranusRing;
			this.ty.glRotate(-90.0f + (float)PlanetInfos.Uranus.AxisAngle + AxisAngle, 90, -RotateAngle);
			if (Distance != 0)
			{
				this.PositionInit = new VELDETRO.Point3D(0, 0, Distance * this.OrbitInfo.DistanceRate);
				ty.glTranslateInit(this.PositionInit);

				ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
			}

			this.uranus.Light = Light;
			this.uranusRing.Light = Light;
			if (Light == null)
			{
				this.uranus.Light = this.SunLight;
				this.SunLight.LightRotate(-GradientAngle, 180.0f + OrbitAngle, 0);

				this.uranusRing.Light = this.SunLight.Clone();
				this.uranusRing.Light.IsLight = Planets.IsLight;
			}
		}
		/// <summary>
		/// Same visibility rule as Saturn's celestial Draw. Here both objects are placed before
		/// their lights are set.
		/// </summary>
		internal override void Draw(
			VELDETRO.Point3D DrawPoint,
			Planets planets,
			float OrbitAngle,
			float GradientAngle,
			float RotateAngle,
			int DisplayArea)
		{
			VELDETRO.Point3D P = VELDETRO.Object3D.Rotate3D(this.ty.LookMatrix, DrawPoint);
			this.uranus.IsDraw =
				(DisplayArea == 0 || DisplayArea == 2) && P.Z < 0
				|| (DisplayArea == 1 || DisplayArea == 2) && P.Z > 0;
			this.uranusRing.IsDraw = this.uranus.IsDraw;

			this.ty.CurrentObjectItem = this.uranus;
			this.ty.glRotate(90.0f + (float)PlanetInfos.Uranus.AxisAngle, 90, -RotateAngle);
			this.PositionInit = DrawPoint;
			this.ty.glTranslateInit(this.PositionInit);
			this.ty.glRotatePosition(0, 0, 0);

			this.ty.CurrentObjectItem = this.uranusRing;
			this.ty.glRotate(-90.0f + (float)PlanetInfos.Uranus.AxisAngle, 90, -RotateAngle);
			this.PositionInit = DrawPoint;
			this.ty.glTranslateInit(this.PositionInit);
			this.ty.glRotatePosition(0, 0, 0);

			this.uranus.Light = this.SunLight;
			this.SunLight.LightRotate(-GradientAngle, 180.0f + OrbitAngle, 0);

			this.uranusRing.Light = this.SunLight.Clone();
			this.uranusRing.Light.IsLight = Planets.IsLight;
		}

	}
	class Neptune : Planet
	{
		internal VELDETRO.ObjectItem neptune
		{
			get
			{
				return this.ThisObject;
			}
		}
		/// <summary>
		/// Sphere only; Neptune has no ring object.
		/// </summary>
		internal Neptune(
				VELDETRO.GL3D ty,
				VELDETRO.glut glut,
				VELDETRO.tyut tyut,
				double radius,
				int slices,
				int stacks,
				bool IsLight)
			: base(ty, glut, tyut, IsLight)
		{
			this.ThisObject = ty.tyNewObject();
			this.ThisObject.Tag = this;
			glut.glutSolidSphere(radius, slices, stacks);

			this.bmpTexture = Resource.GetRsourceImage("VeldeVan", "neptunemap.jpg");
			ty.glBindTexture(this.bmpTexture, true, false, slices, stacks);
			ty.glTranslateInit(this.PositionInit);
			// Neptune's sun light colour is set to dark grey (32, 32, 32) after the sphere is
			// built.
			this.SunLight.LightColor = Color.FromArgb(32, 32, 32);
		}

		/// <summary>
		/// Sphere-only version of Saturn's Draw. With a null light, SunLight is assigned before it
		/// is rotated.
		/// </summary>
		internal override void Draw(
			VELDETRO.Light Light,
			VELDETRO.Point3D DrawPoint,
			float Distance,
			float OrbitAngle,
			float GradientAngle,
			float EditAxis,
			float RotateAngle,
			float AxisAngle)
		{
			this.ty.CurrentObjectItem = this.neptune;
			this.IsOnCelestial = false;
			this.ty.glRotate(90.0f + (float)PlanetInfos.Neptune.AxisAngle + AxisAngle, 90, -RotateAngle);
			if (Distance != 0)
			{
				this.PositionInit = new VELDETRO.Point3D(0, 0, Distance * this.OrbitInfo.DistanceRate);
				ty.glTranslateInit(this.PositionInit);

				ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
			}


			this.neptune.Light = Light;
			if (Light == null)
			{
				this.neptune.Light = this.SunLight;
				this.SunLight.LightRotate(-GradientAngle, 180.0f + OrbitAngle, 0);
			}

		}
		/// <summary>
		/// Celestial placement with the same DisplayArea rule as Saturn, without a ring.
		/// </summary>
		internal override void Draw(
			VELDETRO.Point3D DrawPoint,
			Planets planets,
			float OrbitAngle,
			float GradientAngle,
			float RotateAngle,
			int DisplayArea)
		{
			VELDETRO.Point3D P = VELDETRO.Object3D.Rotate3D(this.ty.LookMatrix, DrawPoint);
			this.neptune.IsDraw =
				(DisplayArea == 0 || DisplayArea == 2) && P.Z < 0
				|| (DisplayArea == 1 || DisplayArea == 2) && P.Z > 0;

			this.ty.CurrentObjectItem = this.neptune;
			this.ty.glRotate(90.0f + (float)PlanetInfos.Neptune.AxisAngle, 90, -RotateAngle);
			this.PositionInit = DrawPoint;
			this.ty.glTranslateInit(this.PositionInit);
			this.ty.glRotatePosition(0, 0, 0);

			this.neptune.Light = this.SunLight;
			this.SunLight.LightRotate(-GradientAngle, 180.0f + OrbitAngle, 0);

		}

	}
	/// <summary>
	/// Static initializers run in text order, so OneYear must stay above the entries that multiply
	/// by it, or they would read 0. The third argument is in hours; for the Sun, 27.275 × 24 =
	/// 654.6. Outer-planet periods are years times OneYear; for Saturn, 29.46 × 365.25 ≈ 10760
	/// days. The Sun's zero period marks it as having no orbit line.
	/// </summary>
	static class PlanetInfos
	{
		// 2000年の年長を使用
		internal static double OneYear = 365.25;
		// 内惑星
		internal static PlanetInfo Sun
			= new PlanetInfo("太陽", "Sun", 27.275 * 24, 0, 0);
		internal static PlanetInfo Mercury
			= new PlanetInfo("水星", "Mercury", 1407.6, 87.97, 0);
		internal static PlanetInfo Venus
            = new PlanetInfo("金星", "Venus", 243d, 224.7, 177.3);// 逆回転
		internal static PlanetInfo Earth
			= new PlanetInfo("地球", "Earth", 24d, OneYear, 23.4393);// 2000分点
		internal static PlanetInfo Mars
			= new PlanetInfo("火星", "Mars", 1.026 * 24, 686.98, 25.00);
        // 外惑星
        internal static PlanetInfo Jupiter
			= new PlanetInfo("木星", "Jupiter", 9.924, 11.86 * OneYear, 3.08);
		internal static PlanetInfo Saturn
			= new PlanetInfo("土星", "Saturn", 10.2336, 29.46 * OneYear, 26.7);
		internal static PlanetInfo Uranus
            = new PlanetInfo("天王星", "Uranus", 17.2344, 84.25301 * OneYear, 97.9);// 逆回転
		internal static PlanetInfo Neptune
			= new PlanetInfo("海王星", "Neptune", 0.6712 * 24, 164.79 * OneYear, 29.6);
		// 月
		internal static PlanetInfo Moon
			= new PlanetInfo("月", "Moon", 1.0, 27.32166155, 1.5);
	}
	/// <summary>
	/// Holds one body's names, periods and axis tilt, together with the angular speeds derived from
	/// them.
	/// </summary>
	class PlanetInfo
	{
		internal string Name;			// ローカル名
		internal string EngName;		// 英語名
		internal double AxisRotateHours;	// 自転周期（恒星時間）
		internal double OrbitRotateDays; // 公転周期
		internal double AxisAnglePerHour;// 1hourあたり自転角速度
		internal double OrbitAnglePerHour;//	"	公転角速度
		internal double OrbitAnglePerDay;//	"	公転角速度
		internal double AxisAngle;		// 自転軸の傾き

		/// <param name="Name">ローカル名</param>
		/// <param name="EngName">英語名</param>
		/// <param name="AxisRotateHours">自転周期（恒星時間）</param>
		/// <param name="OrbitRotateDays">公転時間</param>
		/// <param name="AxisAngle">地軸の傾き</param>
		internal PlanetInfo(
			string Name, 
			string EngName,
			double AxisRotateHours, 
			double OrbitRotateDays, 
			double AxisAngle)
		{
			// 恒星日
			this.Name = Name;
			this.EngName = EngName;
			this.AxisRotateHours = AxisRotateHours;
			this.OrbitRotateDays = OrbitRotateDays;
			// Degrees per hour; for Earth, 360 / 24 = 15. A zero period gives positive infinity in
			// double arithmetic rather than an exception, as happens with the Sun's orbit rate.
			this.AxisAnglePerHour = (360.0 / AxisRotateHours);
			this.OrbitAnglePerDay = (360.0 / OrbitRotateDays);
			// The daily orbit rate divided by 23.934. For Earth, 360 / 365.25 ≈ 0.98563 per day,
			// which becomes ≈ 0.04118 per hour.
			this.OrbitAnglePerHour = (this.OrbitAnglePerDay / 23.934);// 公転周期は恒星日で刷られているので恒星時間に補正する
			this.AxisAngle = AxisAngle;
		}
	}
}
