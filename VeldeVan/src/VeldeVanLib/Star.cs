/*
 * Builds textured sphere models for the Sun, Moon, Earth and four planets, and supplies static
 * helpers that convert hour/minute and degree/minute values to angles and format RA and Dec as
 * text. Star holds the shared ty, glut and tyut handles and maps latitude/longitude pairs onto
 * sphere points. Planet adds a SunLight light, orbit data and a rotation-angle formula. Each
 * subclass constructor creates its object, tags it with itself, draws a glutSolidSphere and binds
 * a texture image. Each subclass then overrides two Draw overloads: one places the body at
 * Distance scaled by its orbit's DistanceRate, and the other places it at a given DrawPoint and
 * sets IsDraw from the DisplayArea mode.
 */
using System;
using VELDETRO;

namespace VeldeVan {
	class Star {
		/// <summary>
		/// These offsets are added to the slice and track angles before they reach
		/// tyut.CalcSpherePoint. GetMapTrackAngle subtracts or adds the 90 back.
		/// </summary>
		internal const float glutSliceOffset = 180;
		internal const float glutTrackOffset = 90;
        protected GL3D ty;
        protected glut glut;
        protected tyut tyut;
        protected bool Visible = true;

		public Star() {
		}
		public Point3D CalcMapPoint(int MapSliseAngle, float SliceMM, int MapTrackAngle, float TrackMM, float Length) {
			// The int overload first joins whole degrees and arcminutes, for example 35 and 30
			// into 35.5.
			return this.CalcMapPoint(Star.GetAngleMMToAngle(MapSliseAngle, SliceMM), Star.GetAngleMMToAngle(MapTrackAngle, TrackMM), Length);
		}
		public Point3D CalcMapPoint(float MapSliseAngle, float MapTrackAngle, float Length) {
			// The slice angle is shifted by 180 and wrapped with %. For 139.7 it becomes 319.7,
			// while -30 gives 150. The track angle is shifted by 90 with no wrap.
			return this.tyut.CalcSpherePoint((Star.glutSliceOffset + MapSliseAngle) % 360, Star.glutTrackOffset + MapTrackAngle, Length);
		}
		//	RA(時間表記)から角度を求める
		//	24時→360 23h30m - 24h
		internal static float GetHHMMToAngle(int hh24, float mm60) {
			// One hour of RA is 15 degrees. For example, 23 and 30 give 23.5*15 = 352.5.
			return (hh24 + mm60 / 60) * 15;
		}

		internal static float GetAngleMMToAngle(int Angle90, float mm60) {
			// Arcminutes are added as sixtieths of a degree. The minutes carry the degrees' sign
			// only if the caller passes them signed.
			return Angle90 + mm60 / 60;
		}

		internal static float GetMapSliceAngle(float Angle360) {
			return Angle360;
		}

		internal static float GetMapTrackAngle(float Angle180) {
			return Angle180 - Star.glutTrackOffset;
		}
		internal static float GetMapTrackAngle(float Angle90, float mm60) {
			// Unlike the one-argument overload, this one adds the 90-degree offset instead of
			// removing it.
			return Star.glutTrackOffset + Angle90 + mm60 / 60;
		}
		//	RAを時表記する
		internal static string GetTimeString(double RA) {
			// The value is rounded to whole seconds of time before it is split, so 59.6 s cannot
			// print as 60s. For RA=83.6331, 20071.9 rounds to 20072, giving 5h 34m 32s.
			double Seconds = Math.Round(RA / 15 * 3600);	// 秒単位に丸めてから分ける
			double h = Math.Truncate(Seconds / 3600);
			double m = Math.Truncate(Seconds % 3600 / 60);
			double s = Seconds % 60;
			return h.ToString() + "h " + m.ToString() + "m " + s.ToString("#0") + "s";
		}
		//	Decを度分秒表記する
		internal static string GetDegString(double Dec) {
			// The value is rounded to tenths of an arcsecond first. C# % keeps the dividend's
			// sign, so minutes and seconds are printed with Math.Abs. For -5.391, -194076 splits
			// into d=-5, m=-23 and s=-27.6, shown as "-5° 23' 27.6"".
			double Tenths = Math.Round(Dec * 36000);	// 0.1秒単位に丸めてから分ける
			double d = Math.Truncate(Tenths / 36000);
			double m = Math.Truncate(Tenths % 36000 / 600);
			double s = Tenths % 600 / 10;
			return d.ToString() + "° " + Math.Abs(m).ToString() + "' " + Math.Abs(s).ToString("#0.0") + "\"";
		}
		//	RAを時表記する
		internal static string GetRATime(double RAh) {
			//	時
			double h = Math.Truncate(RAh);
			//	分
			double m = Math.Truncate((RAh - h) * 60);
			return h.ToString() + "h " + m.ToString() + "m";
		}
		//	Decを度分秒表記する
		internal static string GetDec(double Dec) {
			// Both parts are truncated toward zero, and the minutes are shown unsigned.
			double d = Math.Truncate(Dec);
			double m = Math.Truncate((Dec - d) * 60);
			return d.ToString() + "° " + Math.Abs(m).ToString() + "'";
		}
	}
	//	惑星
	//	 地球 Earth
	//	 月MOON
	//	 太陽 SUN
	//	 水星 Mercury
	//	 金星 Venus
	//	 火星 Mars
	//	 木星 Jupiter
	class Planet : Star {
		internal System.Drawing.Bitmap bmpTexture;
		internal ObjectItem ThisObject;
		internal PlanetInfo PlanetInfo;
		/// <summary>
		/// TimeDiffOnMap is in hours and is multiplied by 15 in GetRotateAngle, along with the
		/// TimeDiff argument.
		/// </summary>
		internal float TimeDiffOnMap = 0;
		internal Point3D PositionInit = new Point3D(0, 0, 0);
		internal Light SunLight = null;
		internal double OrbitAngle = 0;
		internal double GradientAngle = 0;
		internal double RotateAngle = 0;
		internal OrbitInfo OrbitInfo = null;
		internal bool IsOnCelestial = true;
		internal System.Drawing.Point NamePos = new System.Drawing.Point(4, 4);
		internal static float TimeDiff = 0;
		/// <summary>
		/// The base constructor assigns ty, glut and tyut before the light is created, because the
		/// light and its position use ty. Subclasses build their objects after this runs.
		/// </summary>
		internal Planet(GL3D ty, glut glut, tyut tyut, bool IsLight) {
            this.ty = ty;
            this.glut = glut;
            this.tyut = tyut;
			this.SunLight = new Light(this.ty);
			// This is a dim default color. Moon raises it to 128, and Jupiter sets 32 again.
			SunLight.LightColor = System.Drawing.Color.FromArgb(32, 32, 32);
			SunLight.LightMax = 1f;
			SunLight.LightMin = 0f;
			SunLight.LightBack = 0f;
			SunLight.IsLight = IsLight;
			SunLight.LightPosition = new Point3D(0, 0, this.ty.far);
		}

		internal virtual void Draw(Light Light, Point3D DrawPoint, float Distance, float OrbitAngle, float GradientAngle, float EditAxis, float RotateAngle, float AxisAngle) { }
		internal virtual void Draw(Point3D DrawPoint, Planets planets, float OrbitAngle, float GradientAngle, float RotateAngle, int DisplayArea) { }
		internal virtual double GetRotateAngle(System.DateTime dt, float TimeDiff) {
			double diffD = 0;
			// Spin is measured in hours from 2000-03-20 00:00 times PlanetInfo.AxisAnglePerHour,
			// so PlanetInfo must be set.
			System.TimeSpan ts = dt.Subtract(new System.DateTime(2000, 3, 20, 0, 0, 0));
			diffD = (float)(ts.TotalHours * this.PlanetInfo.AxisAnglePerHour) % 360;
			double tmpRA = 0;
			if (this.OrbitInfo != null) tmpRA = this.OrbitInfo.RA;
			// The hour offsets are turned into degrees by ×15, then the orbit's RA (if any) and a
			// fixed 182 are added. The parameter TimeDiff hides the static field of the same name,
			// and the result may be negative when the sum is negative.
			return ((this.TimeDiffOnMap + TimeDiff) * 15 + diffD + tmpRA + 182) % 360;
		}
	}
	class Earth : Planet {
		internal const float iniAngleX = 90;
		internal const float iniAngleY = 90;
		internal const float iniAngleZ = 00;
		internal ObjectItem earth {
			get { return this.ThisObject; }
		}
		internal ObjectItem[] EarthPoint = null;

		internal Earth(GL3D ty, glut glut, tyut tyut, double radius, int slices, int stacks, bool IsLight, System.Drawing.PointF[] places)
            : base(ty, glut, tyut, IsLight) {
			//	地球本体
			this.ThisObject = ty.tyNewObject();
			// Tag points back to the Earth instance, so code holding only the object can reach it.
			this.ThisObject.Tag = this;
			// There is one marker object per entry in places. An empty array leaves the globe with
			// no markers.
			this.EarthPoint = new ObjectItem[places.Length];
			//	地球儀の表示の為の球体
			glut.glutSolidSphere(radius, slices, stacks);
			//	地球の画像を貼り付ける
			this.bmpTexture = Resource.GetRsourceImage("VeldeVan", "earthmap1k.jpg");
			// The texture is bound with the same slices and stacks used for the sphere.
			ty.glBindTexture(this.bmpTexture, true, false, slices, stacks);
			//	位置の初期化
			ty.glTranslateInit(PositionInit);
			//	各拠点の位置情報
			for (int i = 0; i < places.Length; i++) {
				// X becomes the slice angle and Y the track angle. The marker is a red segment
				// from the surface out to 1.2 times the radius.
				Point3D xyz1 = this.CalcMapPoint(places[i].X, places[i].Y, (float)radius);
				Point3D xyz2 = this.CalcMapPoint(places[i].X, places[i].Y, (float)radius * 1.2f);
				//	地球の拠点
				this.EarthPoint[i] = ty.tyNewObject();
				// IsDrawBackSide is set on every marker object.
				this.EarthPoint[i].IsDrawBackSide = true;
				ty.glBegin(GL3D.GL_LINES);
				ty.glColor(System.Drawing.Color.Red);
				ty.glVertex(xyz1);
				ty.glVertex(xyz2);
				ty.glEnd();
				//	位置の初期化
				ty.glTranslateInit(PositionInit);
			}
		}
		internal override void Draw(Light Light, Point3D DrawPoint, float Distance, float OrbitAngle, float GradientAngle, float EditAxis, float RotateAngle, float AxisAngle) {
			this.IsOnCelestial = false;
			// Starting at -1 makes the first pass handle the globe and the rest handle each
			// marker. Every object gets the same rotation and translation, so the markers move
			// with the globe. OrbitInfo must be non-null here.
			for (int i = -1; i < EarthPoint.Length; i++) {
				//	描画オブジェクトの設定
				if (i < 0) ty.CurrentObjectItem = earth;
				else ty.CurrentObjectItem = EarthPoint[i];
				ty.glRotate(iniAngleX + (float)(this.OrbitInfo.Epsilon) + EditAxis, iniAngleY + AxisAngle, iniAngleZ - RotateAngle);
				if (Distance != 0) {
					// With Distance 0 the body stays at the origin. Otherwise it is pushed out by
					// Distance scaled by r/a from the last GetOrbit call.
					ty.glTranslateInit(0, 0, (float)(Distance * this.OrbitInfo.DistanceRate));
					ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
				}
			}
			earth.Light = Light;
			// When no light is given, SunLight is used. It is turned an extra 180 degrees only
			// when the Earth is away from the center.
			if (Light == null) {
				this.earth.Light = SunLight;
				this.SunLight.LightRotate(0, (Distance != 0 ? 180 : 0) + OrbitAngle, 0);
			}
		}
		internal override void Draw(Point3D DrawPoint, Planets planets, float OrbitAngle, float GradientAngle, float RotateAngle, int DisplayArea) {
			System.Console.WriteLine("Earth");
		}
		internal float GetSliceAngle(System.DateTime dt, float Slice180) {
			// Slice180 is divided by 15 to become hours, and GetRotateAngle multiplies by 15
			// again. A Slice180 of 30 therefore adds 30 degrees to the rotation.
			return ((float)this.GetRotateAngle(dt, Slice180 / 15)) % 360;
		}
	}
	//	月
	class Moon : Planet {
		internal ObjectItem moon {
			get { return this.ThisObject; }
		}
		internal Moon(GL3D ty, glut glut, tyut tyut, double radius, int slices, int stacks, bool IsLight)
            : base(ty, glut, tyut, IsLight) {
			//	月の表示の為の球体
			this.ThisObject = ty.tyNewObject();
			this.ThisObject.Tag = this;
			ty.glColor(System.Drawing.Color.LightYellow);
			glut.glutSolidSphere(radius, slices, stacks);
			//	月の画像を貼り付ける
			this.bmpTexture = Resource.GetRsourceImage("VeldeVan", "moonmap1k.jpg");
			ty.glBindTexture(this.bmpTexture, true, false, slices, stacks);
			//	位置の初期化
			ty.glTranslateInit(PositionInit);
			//	月の明るさ
			SunLight.LightColor = System.Drawing.Color.FromArgb(128, 128, 128);
		}
		internal override void Draw(Light Light, Point3D DrawPoint, float Distance, float OrbitAngle, float GradientAngle, float EditAxis, float RotateAngle, float AxisAngle) {
			this.IsOnCelestial = false;
			ty.CurrentObjectItem = moon;
			ty.glRotate(Earth.iniAngleX, Earth.iniAngleY + 180, RotateAngle);
			ty.glTranslateInit(0, 0, (float)(Distance * this.OrbitInfo.DistanceRate));
			ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
			// The result is offset by DrawPoint and added to the object's current position.
			moon.Position = DrawPoint + moon.Position;
			moon.Light = Light;
			if (Light != null) {
				// A clone is used so that dimming the moon's light leaves the passed-in light
				// unchanged for other bodies.
				moon.Light = Light.Clone();
				moon.Light.LightColor = System.Drawing.Color.FromArgb(64, 64, 60);
			}
		}
		internal override void Draw(Point3D DrawPoint, Planets planets, float OrbitAngle, float GradientAngle, float RotateAngle, int DisplayArea) {
			ty.CurrentObjectItem = moon;
			Point3D aPos = Object3D.Rotate3D(ty.LookMatrix, DrawPoint);
			// DisplayArea 0 keeps bodies with Z<0 after the look rotation, 1 keeps Z>0 and 2 keeps
			// either. Any other mode, or Z exactly 0, sets IsDraw to false.
			moon.IsDraw = ((DisplayArea == 0 || DisplayArea == 2) && aPos.Z < 0) || ((DisplayArea == 1 || DisplayArea == 2) && aPos.Z > 0);
			ty.glRotate(Earth.iniAngleX, Earth.iniAngleY, -OrbitAngle);
			ty.glTranslateInit(DrawPoint);
			ty.glRotatePosition(0, 0, 0);
			moon.Light = SunLight;
			// The light's tilt is offset by 23.5 degrees from GradientAngle.
			SunLight.LightRotate(GradientAngle - 23.5f, 180 + OrbitAngle, 0);	//	地軸の+23.5°
		}
	}
	//	太陽
	class Sun : Planet {
		internal ObjectItem sun {
			get { return this.ThisObject; }
		}
		/// <summary>
		/// The base receives false for IsLight, and the caller's flag is copied to SunLight at the
		/// end of the constructor.
		/// </summary>
		internal Sun(GL3D ty, glut glut, tyut tyut, double radius, int slices, int stacks, bool IsLight) : base(ty, glut, tyut, false) {
			//	太陽本体
			this.ThisObject = ty.tyNewObject();
			this.ThisObject.Tag = this;
			ty.glColor(System.Drawing.Color.White);
			//	太陽の表示の為の球体
			glut.glutSolidSphere(radius, slices, stacks);

			//	太陽の画像を貼り付ける
			this.bmpTexture = Resource.GetRsourceImage("VeldeVan", "sunmap.jpg");
			ty.glBindTexture(this.bmpTexture, true, false, slices, stacks);
			//	位置の初期化
			ty.glLightPosition(PositionInit);
			ty.glLightRotate(0, 0, 0);
			sun.Light = SunLight;
			SunLight.IsLight = IsLight;
		}
		internal override void Draw(Light Light, Point3D DrawPoint, float Distance, float OrbitAngle, float GradientAngle, float EditAxis, float RotateAngle, float AxisAngle) {
			this.IsOnCelestial = false;
			ty.CurrentObjectItem = sun;
			ty.glRotate(Earth.iniAngleX, Earth.iniAngleY, -RotateAngle);
			//	真ん中に相当する太陽は処置しないように
			if (Distance != 0) {
				PositionInit = new Point3D(0, 0, Distance);
				ty.glTranslateInit(PositionInit);
				ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
				ty.glLightPosition(PositionInit);
				ty.glLightRotate(GradientAngle, OrbitAngle , 0);
			}
		}
		internal override void Draw(Point3D DrawPoint, Planets planets, float OrbitAngle, float GradientAngle, float RotateAngle, int DisplayArea) {
			Point3D aPos = Object3D.Rotate3D(ty.LookMatrix, DrawPoint);
			sun.IsDraw = (DisplayArea == 0 || DisplayArea == 2) && aPos.Z < 0 || (DisplayArea == 1 || DisplayArea == 2) && aPos.Z > 0;
			ty.CurrentObjectItem = sun;
			ty.glRotate(Earth.iniAngleX, Earth.iniAngleY, -RotateAngle);
			PositionInit = DrawPoint;
			ty.glTranslateInit(PositionInit);
			ty.glRotatePosition(0, 0, 0);
			// The light is placed at the look-rotated point aPos, while the object itself is
			// placed at DrawPoint.
			ty.glLightPosition(aPos);
		}
	}
	//	水星
	class Mercury : Planet {
		internal ObjectItem mercury {
			get { return this.ThisObject; }
		}
		internal Mercury(GL3D ty, glut glut, tyut tyut, double radius, int slices, int stacks, bool IsLight)
            : base(ty, glut, tyut, IsLight) {
			//	水星本体
			this.ThisObject = ty.tyNewObject();
			this.ThisObject.Tag = this;
			ty.glColor(System.Drawing.Color.White);
			//	水星の表示の為の球体
			glut.glutSolidSphere(radius, slices, stacks);

			//	水星の画像を貼り付ける
			this.bmpTexture = Resource.GetRsourceImage("VeldeVan", "mercurymap.jpg");
			ty.glBindTexture(this.bmpTexture, true, false, slices, stacks);
			//	位置の初期化
			ty.glTranslateInit(PositionInit);
		}
		internal override void Draw(Light Light, Point3D DrawPoint, float Distance, float OrbitAngle, float GradientAngle, float EditAxis, float RotateAngle, float AxisAngle) {
			this.ty.CurrentObjectItem = this.mercury;
			this.IsOnCelestial = false;
			// The tilt is the base 90 plus Mercury's AxisAngle plus the caller's AxisAngle.
			ty.glRotate(Earth.iniAngleX + (float)PlanetInfos.Mercury.AxisAngle + AxisAngle, Earth.iniAngleY, -RotateAngle);
			if (Distance != 0) {
				PositionInit = new Point3D(0, 0, Distance * this.OrbitInfo.DistanceRate);
				ty.glTranslateInit(PositionInit);
				ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
			}
			this.mercury.Light = Light;
			if (Light == null) {
				this.mercury.Light = this.SunLight;
				this.SunLight.LightRotate(0, 180 + OrbitAngle, 0);
			}
		}
		internal override void Draw(Point3D DrawPoint, Planets planets, float OrbitAngle, float GradientAngle, float RotateAngle, int DisplayArea) {
			Point3D aPos = Object3D.Rotate3D(ty.LookMatrix, DrawPoint);
			mercury.IsDraw = ((DisplayArea == 0 || DisplayArea == 2) && aPos.Z < 0) || ((DisplayArea == 1 || DisplayArea == 2) && aPos.Z > 0);
			ty.CurrentObjectItem = mercury;
			// In this overload the tilt comes from GradientAngle, and the light is turned by
			// -GradientAngle to match.
			ty.glRotate(Earth.iniAngleX + GradientAngle, Earth.iniAngleY, -RotateAngle);
			PositionInit = DrawPoint;
			ty.glTranslateInit(PositionInit);
			ty.glRotatePosition(0, 0, 0);
			mercury.Light = SunLight;
			SunLight.LightRotate(-GradientAngle, 180 + OrbitAngle, 0);
		}
	}
	//	金星
	class Venus : Planet {
		internal ObjectItem venus {
			get { return this.ThisObject; }
		}
		internal Venus(GL3D ty, glut glut, tyut tyut, double radius, int slices, int stacks, bool IsLight)
            : base(ty, glut, tyut, IsLight) {
			//	金星本体
			this.ThisObject = ty.tyNewObject();
			this.ThisObject.Tag = this;
			ty.glColor(System.Drawing.Color.White);
			//	金星の表示の為の球体
			glut.glutSolidSphere(radius, slices, stacks);

			//	金星の画像を貼り付ける
			this.bmpTexture = Resource.GetRsourceImage("VeldeVan", "venusmap.jpg");
			ty.glBindTexture(this.bmpTexture, true, false, slices, stacks);
			//	位置の初期化
			ty.glTranslateInit(PositionInit);
		}
		internal override void Draw(Light Light, Point3D DrawPoint, float Distance, float OrbitAngle, float GradientAngle, float EditAxis, float RotateAngle, float AxisAngle) {
			this.ty.CurrentObjectItem = this.venus;
			this.IsOnCelestial = false;
			// The pattern is the same as Mercury's, with Venus's own AxisAngle. Without a light,
			// SunLight is also tilted by -GradientAngle.
			ty.glRotate(Earth.iniAngleX + (float)PlanetInfos.Venus.AxisAngle + AxisAngle, Earth.iniAngleY, -RotateAngle);
			if (Distance != 0) {
				PositionInit = new Point3D(0, 0, Distance * this.OrbitInfo.DistanceRate);
				ty.glTranslateInit(PositionInit);
				ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
			}
			this.venus.Light = Light;
			if (Light == null) {
				this.venus.Light = this.SunLight;
				this.SunLight.LightRotate(-GradientAngle, 180 + OrbitAngle, 0);
			}
		}
		internal override void Draw(Point3D DrawPoint, Planets planets, float OrbitAngle, float GradientAngle, float RotateAngle, int DisplayArea) {
			Point3D aPos = Object3D.Rotate3D(ty.LookMatrix, DrawPoint);
			venus.IsDraw = ((DisplayArea == 0 || DisplayArea == 2) && aPos.Z < 0) || ((DisplayArea == 1 || DisplayArea == 2) && aPos.Z > 0);
			ty.CurrentObjectItem = venus;
			// Here the tilt uses only Venus's AxisAngle, not GradientAngle. GradientAngle affects
			// only the light.
			ty.glRotate(Earth.iniAngleX + (float)PlanetInfos.Venus.AxisAngle, Earth.iniAngleY, -RotateAngle);
			PositionInit = DrawPoint;
			ty.glTranslateInit(PositionInit);
			ty.glRotatePosition(0, 0, 0);
			SunLight.LightRotate(-GradientAngle, 180 + OrbitAngle, 0);
			venus.Light = SunLight;
		}
	}
	//	火星
	class Mars : Planet {
		internal ObjectItem mars {
			get { return this.ThisObject; }
		}
		internal Mars(GL3D ty, glut glut, tyut tyut, double radius, int slices, int stacks, bool IsLight)
            : base(ty, glut, tyut, IsLight) {
			//	火星本体
			this.ThisObject = ty.tyNewObject();
			this.ThisObject.Tag = this;
			ty.glColor(System.Drawing.Color.White);
			//	火星の表示の為の球体
			glut.glutSolidSphere(radius, slices, stacks);

			//	火星の画像を貼り付ける
			this.bmpTexture = Resource.GetRsourceImage("VeldeVan", "mars_1k_color.jpg");
			ty.glBindTexture(this.bmpTexture, true, false, slices, stacks);
			//	位置の初期化
			ty.glTranslateInit(PositionInit);
		}
		internal override void Draw(Light Light, Point3D DrawPoint, float Distance, float OrbitAngle, float GradientAngle, float EditAxis, float RotateAngle, float AxisAngle) {
			this.ty.CurrentObjectItem = this.mars;
			this.IsOnCelestial = false;
			// Without a passed light, SunLight is turned about one axis only, as for Mercury.
			ty.glRotate(Earth.iniAngleX + (float)PlanetInfos.Mars.AxisAngle + AxisAngle, Earth.iniAngleY, -RotateAngle);
			if (Distance != 0) {
				PositionInit = new Point3D(0, 0, Distance * this.OrbitInfo.DistanceRate);
				ty.glTranslateInit(PositionInit);
				ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
			}
			this.mars.Light = Light;
			if (Light == null) {
				this.mars.Light = this.SunLight;
				this.SunLight.LightRotate(0, 180 + OrbitAngle, 0);
			}
		}
		internal override void Draw(Point3D DrawPoint, Planets planets, float OrbitAngle, float GradientAngle, float RotateAngle, int DisplayArea) {
			Point3D aPos = Object3D.Rotate3D(ty.LookMatrix, DrawPoint);
			mars.IsDraw = ((DisplayArea == 0 || DisplayArea == 2) && aPos.Z < 0) || ((DisplayArea == 1 || DisplayArea == 2) && aPos.Z > 0);
			ty.CurrentObjectItem = mars;
			// As for Venus, the body tilt comes from PlanetInfos and GradientAngle only moves the
			// light.
			ty.glRotate(Earth.iniAngleX + (float)PlanetInfos.Mars.AxisAngle, Earth.iniAngleY, -RotateAngle);
			PositionInit = DrawPoint;
			ty.glTranslateInit(PositionInit);
			ty.glRotatePosition(0, 0, 0);
			mars.Light = SunLight;
			SunLight.LightRotate(-GradientAngle, 180 + OrbitAngle, 0);
		}
	}
	//	木星
	class Jupiter : Planet {
		internal ObjectItem jupiter {
			get { return this.ThisObject; }
		}
		internal Jupiter(GL3D ty, glut glut, tyut tyut, double radius, int slices, int stacks, bool IsLight)
            : base(ty, glut, tyut, IsLight) {
			//	本体
			this.ThisObject = ty.tyNewObject();
			this.ThisObject.Tag = this;
			ty.glColor(System.Drawing.Color.White);
			//	の表示の為の球体
			glut.glutSolidSphere(radius, slices, stacks);

			//	の画像を貼り付ける
			this.bmpTexture = Resource.GetRsourceImage("VeldeVan", "jupitermap.jpg");
			ty.glBindTexture(this.bmpTexture, true, false, slices, stacks);
			//	位置の初期化
			ty.glTranslateInit(PositionInit);
			//	明るさ
			SunLight.LightColor = System.Drawing.Color.FromArgb(32, 32, 32);
		}
		internal override void Draw(Light Light, Point3D DrawPoint, float Distance, float OrbitAngle, float GradientAngle, float EditAxis, float RotateAngle, float AxisAngle) {
			this.ty.CurrentObjectItem = this.jupiter;
			this.IsOnCelestial = false;
			// Jupiter follows the same steps as Venus, with its own AxisAngle from PlanetInfos.
			ty.glRotate(Earth.iniAngleX + (float)PlanetInfos.Jupiter.AxisAngle + AxisAngle, Earth.iniAngleY, -RotateAngle);
			if (Distance != 0) {
				PositionInit = new Point3D(0, 0, Distance * this.OrbitInfo.DistanceRate);
				ty.glTranslateInit(PositionInit);
				ty.glRotatePosition(GradientAngle, OrbitAngle, 0);
			}
			this.jupiter.Light = Light;
			if (Light == null) {
				this.jupiter.Light = this.SunLight;
				this.SunLight.LightRotate(-GradientAngle, 180 + OrbitAngle, 0);
			}
		}
		internal override void Draw(Point3D DrawPoint, Planets planets, float OrbitAngle, float GradientAngle, float RotateAngle, int DisplayArea) {
			Point3D aPos = Object3D.Rotate3D(ty.LookMatrix, DrawPoint);
			jupiter.IsDraw = ((DisplayArea == 0 || DisplayArea == 2) && aPos.Z < 0) || ((DisplayArea == 1 || DisplayArea == 2) && aPos.Z > 0);
			ty.CurrentObjectItem = jupiter;
			// Visibility, position and light follow the same steps as the other planets, with
			// Jupiter's AxisAngle as the tilt.
			ty.glRotate(Earth.iniAngleX + (float)PlanetInfos.Jupiter.AxisAngle, Earth.iniAngleY, -RotateAngle);
			PositionInit = DrawPoint;
			ty.glTranslateInit(PositionInit);
			ty.glRotatePosition(0, 0, 0);
			SunLight.LightRotate(-GradientAngle, 180 + OrbitAngle, 0);
			jupiter.Light = SunLight;
		}
	}
}
