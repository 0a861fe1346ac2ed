/*
 * Creates the full set of bodies and drives their placement. The constructor adds them to the
 * static m_Planets list in a fixed order (Sun, Mercury, Venus, Earth, Moon, Mars, Jupiter, Saturn,
 * Uranus, Neptune), and the Distances table and orbit colours are indexed by that order. CalcOrbit
 * must run first for each time: it computes positions and marks every body as IsOnCelestial. The
 * Draw methods then place bodies for the celestial, solar-system or orbit view. DrawName and
 * DrawOrbitLine paint labels and orbit lines with GDI+ from projected points. The orbit-line
 * geometry is built once by CreateOrbitLines and reprojected by CalcOrbitLines.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using VELDETRO;

namespace VeldeVan
{
	class Planets
	{
		internal Sun sun = null;
		internal Mercury mercury = null;
		internal Venus venus = null;
		internal Earth earth = null;
		internal Mars mars = null;
		internal Jupiter jupiter = null;
		internal Saturn saturn = null;
		internal Uranus uranus = null;
		internal Neptune neptune = null;
		internal Moon moon = null;
		internal Obital Orbital = new Obital();
		internal ObjectItem Orbits = null;
		/// <summary>
		/// Static and replaced by every constructor call, so the most recently built Planets
		/// decides the list that all instances iterate.
		/// </summary>
		internal static List<Planet> m_Planets = null;
		/// <summary>
		/// Static flag read by the ring Draw methods for the IsLight of the ring's light.
		/// </summary>
		internal static bool IsLight = false;

		private GL3D ty;

		/// <summary>
		/// Scene distance passed to GetStarPosition for celestial placement; the constructor
		/// overwrites the default of 40.
		/// </summary>
		private float Distance = 40.0f;
		internal float[] PlanetsSize = new float[]
        { 0.382565f, 0.948887f, 1.0f, 0.532612f, 11.209156f, 9.449357f, 4.007369f, 3.882722f };
        //太陽直径 1392000 km   地球直径 12756 km
        //水星直径 4878 km  金星 12100 km  火星 6794 km
        //木星 142800 km  土星 120000 km  天王星 51120 km  海王星 49500 km  [10]  冥王星 2390 km
        //惑星直径を地球直径=1.0にすると
        //水星 0.383P  金星 0.949P  火星 0.533P
        //木星 11.2P 土星 9.4P 天王星 4.0P 海王星 3.9P 冥王星 0.187P

        private float[] Distances = new float[] {

            0f, 
            3, // 水星
            5.5F, // 金星
            8.5F, // 地球
			2,	// 月
            12,	// 火星
            20,	// 木星
            28,	// 土星
            35,	// 天王星
            40  // 海王星
        };

		/// <summary>
		/// One colour per orbit line, indexed in the order of the bodies with a nonzero period.
		/// Because the Sun is skipped, the first nine of the ten entries are used.
		/// </summary>
		private Color[] OrbitLineColor = new Color[]{
									Color.Red,
									Color.White,
									Color.Green,
									Color.Orange,
									Color.Violet,
									Color.Brown,
									Color.Purple,
									Color.Blue,
									Color.Azure,
									Color.LightGray};

		// 初期化
		// 惑星系のObjectItemの作成
		internal Planets(
			GL3D ty,
			glut glut,
			tyut tyut,
			float Distance,
			LookAt LookAtView,
			bool IsLight,
			PointF ViewPoint,
			float SunSize,
			float EarthSize,
			float MoonSize,
			float MercurySize,
			float VenusSize,
			float MarsSize,
			float JupiterSize,
			float SaturnSize,
			float UranusSize,
			float NeptuneSize)
		{
			// 惑星の3Dデータを作る
			this.ty = ty;

			Planets.m_Planets = new List<Planet>();
			this.Distance = Distance;

			bool BIsLight = IsLight;
			// Sets lighting for the bodies other than Sun, Earth and Moon. Only the sun-system and
			// earth views keep IsLight; the celestial, point and planet views turn it off.
			switch (LookAtView)
			{
				case LookAt.ViewCelestial:	// 天球表示では照明処理を行わない
					BIsLight = false;
					break;
				case LookAt.ViewSunSystem:	// 太陽系では地球と月だけ照明処理を行う
					BIsLight = IsLight;
					break;
				case LookAt.ViewPoint:		// 地点表示は子午線をローカルにするのでfalseとする
					BIsLight = false;
					break;
				case LookAt.ViewPlanet:
					BIsLight = false;
					break;
				case LookAt.ViewEarth:
					break;
			}
			// 太陽
			this.sun = new Sun(ty, glut, tyut, SunSize, 36, 24, false);
			this.sun.PlanetInfo = PlanetInfos.Sun;
			this.sun.OrbitInfo = Orbital.Sun;
			{
				// Initial sun direction, RA 180 and Dec -1, in effect before any CalcOrbit.
				this.Orbital.Sun.SunRA = 180;
				this.Orbital.Sun.SunDec = -1;
			}
			// The order of the list sets each body's index into Distances and OrbitLineColor, so
			// inserting a body shifts both.
			Planets.m_Planets.Add(this.sun);

			// 水星
			this.mercury = new Mercury(ty, glut, tyut, MercurySize, 36, 24, BIsLight);
			this.mercury.PlanetInfo = PlanetInfos.Mercury;
			this.mercury.OrbitInfo = Orbital.Mercury;
			Planets.m_Planets.Add(this.mercury);

			// 金星
			this.venus = new Venus(ty, glut, tyut, VenusSize, 36, 24, BIsLight);
			// NamePos offsets the label from the body's screen point in DrawName.
			this.venus.NamePos = new Point(8, 16);
			this.venus.PlanetInfo = PlanetInfos.Venus;
			this.venus.OrbitInfo = Orbital.Venus;
			Planets.m_Planets.Add(this.venus);

			// 地球
			this.earth = new Earth(ty, glut, tyut, EarthSize, 36, 36, IsLight, 
				new PointF[] { 
					new PointF(0, 90),
					new PointF(0, -90),
					ViewPoint});
			// Earth uses the Earth-Moon barycentre orbit data and, like the Moon, is lit by
			// IsLight whatever the view. Its extra points are (0, 90), (0, -90) and ViewPoint.
			this.earth.PlanetInfo = PlanetInfos.Earth;
			this.earth.OrbitInfo = Orbital.EMBary;
			Planets.m_Planets.Add(this.earth);

			// 月
			this.moon = new Moon(ty, glut, tyut, MoonSize, 36, 24, IsLight);
			this.moon.PlanetInfo = PlanetInfos.Moon;
			this.moon.OrbitInfo = Orbital.Moon;
			Planets.m_Planets.Add(this.moon);
			// 火星
			this.mars = new Mars(ty, glut, tyut, MarsSize, 36, 24, BIsLight);
			this.mars.PlanetInfo = PlanetInfos.Mars;
			this.mars.OrbitInfo = Orbital.Mars;
			Planets.m_Planets.Add(this.mars);
			// 木星
			this.jupiter = new Jupiter(ty, glut, tyut, JupiterSize, 36, 24, BIsLight);
			this.jupiter.PlanetInfo = PlanetInfos.Jupiter;
			this.jupiter.OrbitInfo = Orbital.Jupiter;
			Planets.m_Planets.Add(this.jupiter);
			// 土星
			this.saturn = new Saturn(ty, glut, tyut, SaturnSize, 36, 36, BIsLight);
			this.saturn.PlanetInfo = PlanetInfos.Saturn;
			this.saturn.OrbitInfo = Orbital.Saturn;
			Planets.m_Planets.Add(this.saturn);
			// 天王星
			this.uranus = new Uranus(ty, glut, tyut, UranusSize, 36, 24, BIsLight);
			this.uranus.PlanetInfo = PlanetInfos.Uranus;
			this.uranus.NamePos = new Point(8, 12);
			this.uranus.OrbitInfo = Orbital.Uranus;
			Planets.m_Planets.Add(this.uranus);
			// 海王星
			this.neptune = new Neptune(ty, glut, tyut, NeptuneSize, 36, 24, BIsLight);
			this.neptune.PlanetInfo = PlanetInfos.Neptune;
			this.neptune.OrbitInfo = Orbital.Neptune;
			Planets.m_Planets.Add(this.neptune);

		}
		// 軌道計算を行い惑星の方位を求める
		internal void CalcOrbit(DateTime UTC, LookAt LookAt)
		{
			// 地球基線の方位を更新
			double JED = OrbitInfo.GetJED(UTC);
			// eps is stored on every body below after multiplying by 180/π.
			double eps = OrbitInfo.GetEpsilon(JED);
			// Earth's position is the origin for the other planets in earth coordinates.
			PointD EarthPos = this.earth.OrbitInfo.GetOrbit(JED, new PointD(0, 0, 0), eps);
			LookAt KeyLookAt = LookAt & VeldeVan.LookAt.MaskCoordimate;
			// Only an exact match reprojects the orbit lines here and recomputes Earth with zero
			// tilt; a value with other flag bits set does neither.
			if (LookAt == VeldeVan.LookAt.Orbits)
			{
				this.CalcOrbitLines();
				this.earth.OrbitInfo.GetOrbit(JED, new PointD(0, 0, 0), 0);
			}
			foreach (Planet planet in Planets.m_Planets)
			{
				// Reset for every body on each call. The Draw overrides that run afterwards clear
				// it.
				planet.IsOnCelestial = true;
				if (planet.OrbitInfo != null)
				{
					planet.OrbitInfo.T = JED;
					planet.OrbitInfo.Epsilon = eps * (180.0 / Math.PI);
					// In sun coordinates every body is measured from the origin with no tilt. In
					// earth coordinates Earth is skipped because EarthPos already holds it; the
					// Moon and Sun use the origin with eps, and the rest are measured from
					// EarthPos. Any other coordinate value leaves the positions as they were.
					switch (KeyLookAt)
					{
						//先に惑星の位置を計算する
						case VeldeVan.LookAt.SunCoordimate:
							planet.OrbitInfo.GetOrbit(JED, new PointD(0, 0, 0), 0);
							break;
						//先に地球の位置を計算する
						case VeldeVan.LookAt.EarthCoordimate:
							if (typeof(Earth) != planet.GetType())
							{
								if (typeof(Moon) == planet.GetType()
									|| typeof(Sun) == planet.GetType())
								{
									planet.OrbitInfo.GetOrbit(JED, new PointD(0, 0, 0), eps);
								}
								else
								{
									planet.OrbitInfo.GetOrbit(JED, EarthPos, eps);
								}
							}
							break;
					}

				}
			}
		}
		// 天球モデルを描く
		internal void DrawOnCelestial(
			DateTime UTC,
			Stars stars,
			Planets planets,
			float ViewPointSliceAngle,
			LookAt LookAt,
			int DisplayArea)
		{
			double TheDistance = earth.OrbitInfo.HowFar();
			PointD RelativePos;

			foreach (Planet planet in Planets.m_Planets)
			{
				// Only bodies still marked by CalcOrbit that have orbit data are drawn.
				if (planet.IsOnCelestial)
				{
					if (planet.OrbitInfo != null)
					{
						RelativePos = planet.OrbitInfo.Coordimate;
						double ra = planet.OrbitInfo.RA;
						double rotate = planet.GetRotateAngle(UTC, 0);
						// The Moon's coordinates are relative to Earth, so Earth's are added. Its
						// orbit angle is Earth's RA minus the Moon's RA, turned a further 180
						// degrees in the point view.
						if (typeof(Moon) == planet.GetType())
						{
							RelativePos = RelativePos.Add(this.earth.OrbitInfo.Coordimate);
							ra = -planet.OrbitInfo.RA;
							float raPosition = (float)(planets.earth.OrbitInfo.RA - planets.moon.OrbitInfo.RA);
							if ((LookAt & VeldeVan.LookAt.ViewPoint) == VeldeVan.LookAt.ViewPoint)
								raPosition += 180;

							planet.Draw(
								stars.GetStarPosition((float)planet.OrbitInfo.RA, (float)planet.OrbitInfo.Dec, Distance),
								planets,
								raPosition,
								(float)(planet.OrbitInfo.Dec - earth.OrbitInfo.Dec),
								(float)rotate,// 天球表示とは異なる地軸を用いた赤道面傾斜を使う
								DisplayArea);

						}
						else
						{
							// The orbit angle reduces to the body's RA0 + 360; with Earth RA0 100
							// and body RA0 30, 100 + (30 − 100 + 360) = 390. The Dec passed is 0.
							planet.Draw(stars.GetStarPosition((float)planet.OrbitInfo.RA, (float)planet.OrbitInfo.Dec, Distance),

								planets,
								(float)(this.earth.OrbitInfo.RA0 + (planet.OrbitInfo.RA0 - this.earth.OrbitInfo.RA0 + 360)),
								0,// 天球表示とは異なる地軸を用いた赤道面傾斜を使うのでDecは0にする
								(float)rotate,
								DisplayArea);
						}
					}

				}
			}
		}

		/// <summary>
		/// Straight-line distance from the origin; (3, 4, 0) gives 5.
		/// </summary>
		internal double HowFarFromSun(PointD a)
		{ return HowFar(a, new PointD(0, 0, 0)); }

		private double HowFar(PointD a, PointD b)
		{
			return Math.Sqrt((a.x - b.x) * (a.x - b.x)
				+ (a.y - b.y) * (a.y - b.y)
				+ (a.z - b.z) * (a.z - b.z));
		}

		// 照明の設定
		internal void SetLight(bool IsLight)
		{
			foreach (Planet planet in Planets.m_Planets)
			{
				// An exact type test, so only the Sun keeps its light setting.
				if (typeof(Sun) != planet.GetType())
				{
					planet.SunLight.IsLight = IsLight;
				}
			}
		}
		// 太陽系の表示
		internal void DrawSolar(DateTime UTC)
		{
			// i walks Distances in step with m_Planets, so the two must keep the same order and
			// Distances needs at least as many entries. Index 0 holds 0, so the Sun is never drawn
			// here.
			int i = 0;
			foreach (Planet planet in Planets.m_Planets)
			{
				if (this.Distances[i] > 0)
				{
					if (planet.IsOnCelestial)
					{
						double rotate = planet.GetRotateAngle(UTC, 0);
						// A null light makes the shown overrides fall back to their own SunLight.
						planet.Draw(
							null,
							new Point3D(0, 0, 0),
							this.Distances[i],
							(float)planet.OrbitInfo.RA,
							(float)planet.OrbitInfo.Dec,
							0,
							(float)rotate,
							0);
					}

				}
				i++;
			}
		}
		// 惑星名を表示する
		internal void DrawName(Graphics gr, bool IsFront, int DispIndex)
		{
			// DispIndex 0 hides names, 1 uses the local name, and any other value uses the English
			// name.
			if (DispIndex == 0) return;
			foreach (Planet planet in Planets.m_Planets)
			{
				string PlanetName = DispIndex == 1 ? planet.PlanetInfo.Name : planet.PlanetInfo.EngName;
				Brush b = IsFront ? Brushes.White : Brushes.LightGray;
				// The first vertex of the first face anchors the label. The front pass draws Z ≥ 0
				// and the back pass Z ≤ 0, so a point at Z 0 is drawn in both passes. Y is negated
				// because GDI+ y grows downward.
				if ((IsFront && planet.ThisObject.Faces[0].Verts[0].p3d.Z >= 0)
					|| (!IsFront && planet.ThisObject.Faces[0].Verts[0].p3d.Z <= 0))
					gr.DrawString(PlanetName, this.ty.Font, b,
					planet.ThisObject.Faces[0].Verts[0].p3d.X + planet.NamePos.X,
					-planet.ThisObject.Faces[0].Verts[0].p3d.Y + planet.NamePos.Y);
			}
		}


		// ここから下は軌道線の３Ｄ生成を担当する
		internal void CreateOrbitLines(DateTime dt, double Distance)
		{
			// The lines are built only once; while Orbits is set, a later dt or Distance has no
			// effect.
			if (this.Orbits != null) return;

			this.Orbits = ty.tyNewObject();

			int count = 0;
			foreach (Planet planet in Planets.m_Planets)
			{
				// A body with a zero period, such as the Sun, gets no line, and count advances
				// only for bodies that do get one.
				if (planet.PlanetInfo.OrbitRotateDays != 0)
				{
					planet.OrbitInfo.CalcOrbitPoints(dt, planet.PlanetInfo.OrbitRotateDays);
					// The code below reads ty.CurrentObjectItem as this child, so no other object
					// may be created before CreateSurface.
					this.Orbits.Children.Add(ty.tyNewObject());
					ty.glBegin(GL3D.GL_POINTS);
					foreach (OrbitData od in planet.OrbitInfo.OrbitPoints)
					{
						// The radius scales DistanceRate by the caller's distance and by a0 over
						// AU; 1 × 40 × 5.2 = 208. The point (0, 0, D) is then turned by Dec and
						// RA.
						double D = od.DistanceRate * Distance
							* (planet.OrbitInfo.a0 / OrbitInfo.AU);


						Matrix4x4 m = Object3D.CreateRotationBase((float)(od.Dec), (float)(od.RA), 0);
						od.EquPoint = Object3D.Rotate3D(m, new Point3D(0, 0, (float)D));

						od.Distance = D;

						ty.glColor(this.OrbitLineColor[count]);
						ty.glVertex(od.EquPoint);

					}
					ty.glEnd();
					// Builds surfaces from the points and tags the child with its body so it can
					// be traced back.
					ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
					ty.CurrentObjectItem.Tag = planet;
					count++;
				}
			}

		}
		/// <summary>
		/// 軌道線の座標を計算する
		/// </summary>
		internal void CalcOrbitLines()
		{
			// Reprojects the points of every line; does nothing before CreateOrbitLines has run.
			if (this.Orbits != null)
			{
				foreach (ObjectItem oi in this.Orbits.Children)
				{
					ty.CalcObjectsPoints(oi.Surfaces);
				}
			}
		}
		/// <summary>
		/// 軌道線を描く
		/// </summary>
		/// <param name="gr">グラフィックスオブジェクト</param>
		/// <param name="IsFront">地球正波面を描く</param>
		internal void DrawOrbitLine(Graphics gr, bool IsFront)
		{
			if (this.Orbits != null)
			{
				int count = 0;
				foreach (ObjectItem oi in this.Orbits.Children)
				{
					// Joins consecutive points, so n points give n − 1 segments. Each segment gets
					// a new pen, disposed by using.
					for (int j = 1; j < oi.Surfaces.Items.Count; j++)
					{
						Surface s0 = oi.Surfaces.Items[j - 1];
						Surface s1 = oi.Surfaces.Items[j];
						using (Pen pen = new Pen(this.OrbitLineColor[count]))
						{
							gr.DrawLine(pen,
								s0.Vertexs[0].p3d.X, -s0.Vertexs[0].p3d.Y,
								s1.Vertexs[0].p3d.X, -s1.Vertexs[0].p3d.Y);
						}
					}
					// Child order matches the colour index used in CreateOrbitLines.
					count++;
				}
			}
		}


		/// <summary>
		/// Places bodies for the orbit view at DistanceBase scaled by a0 over AU.
		/// </summary>
		internal void DrawOrbitPlantets(DateTime UTC, double DistanceBase)
		{
			foreach (Planet planet in Planets.m_Planets)
			{
				double rotate = planet.GetRotateAngle(UTC, 0);
				// 月はおおざっぱに調整する
				if (typeof(Moon) == planet.GetType())
				{
					// The Moon is set around Earth's position at a tenth of the scaled distance;
					// the Sun, next, at distance 0.
					planet.Draw(null,
						earth.earth.Position,
						(float)(DistanceBase * 0.1 * (planet.OrbitInfo.a0 / OrbitInfo.AU)),
						(float)(planet.OrbitInfo.RA),
						(float)(planet.OrbitInfo.Dec),
						0,
						(float)rotate,
						0);
				}
				else if (typeof(Sun) == planet.GetType())
				{
					planet.Draw(null,
						earth.earth.Position,
						0,
						(float)(planet.OrbitInfo.RA),
						(float)(planet.OrbitInfo.Dec),
						0,
						(float)rotate,
						0);
				}
				else
				{
					planet.Draw(null,
						new Point3D(0, 0, 0),
						(float)(DistanceBase * (planet.OrbitInfo.a0 / OrbitInfo.AU)),
						(float)(planet.OrbitInfo.RA),
						(float)(planet.OrbitInfo.Dec),
						0,
						(float)rotate,
						0);
				}
			}
		}

	}
}
