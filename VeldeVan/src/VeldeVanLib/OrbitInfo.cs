/*
 * Computes planet positions from orbital elements that drift with time. The constructor converts
 * degree inputs to radians and AU inputs to meters, GetJED turns a DateTime into Julian centuries
 * from J2000.0, and GetOrbit moves the elements to that time, solves Kepler's equation and leaves
 * heliocentric x, y, z plus right ascension and declination in the instance fields. GetOrbit
 * overwrites this shared state, so X, Y, Z, RA, Dec and DistanceRate describe only the latest
 * call. CalcOrbitPoints samples one revolution in 5-degree steps and appends a snapshot per step
 * to OrbitPoints.
 */
using System;
using System.Collections.Generic;
using VELDETRO;
using System.Drawing;

namespace VeldeVan {
	class OrbitInfo {
        internal List<OrbitData> OrbitPoints = new List<OrbitData>();
		internal const double AU = 149597870700.0;
		const double K0 = 0.01720209895;
		internal double a0;
		internal double e0;
		internal double I0;
		internal double L0;
		internal double lp;
		internal double ln;
		double a_dot;
		double e_dot;
		double I_dot;
		double L_dot;
		double L_dotT2;
		double lp_dot;
		double ln_dot;
		double lp_dotT2;
		double ln_dotT2;
		internal double T;
		internal double Epsilon;
		internal double SunRA = 0.0;
        internal double SunDec = 1;

		internal double m_x;
		internal double m_y;
		internal double m_z;
		internal double X { get { return this.m_x; } }
		internal double Y { get { return this.m_y; } }
		internal double Z { get { return this.m_z; } }
		internal PointD XYZ { get { return new PointD(this.m_x, this.m_y, this.m_z); } }
		private double m_RA0 = 0.0;
		private double m_Dec0 = 0.0;
		private double m_RA = 0.0;
		private double m_Dec = 0.0;
		private double m_DistanceRate = 0.0;
        private PointD m_Coordimate = new PointD(0.0, 0.0, 0.0);
		/// <summary>
		/// The stored angles are offset by SunRA (RA) or scaled by SunDec (Dec) and then reduced
		/// with %, which keeps the sign, so a negative sum stays negative.
		/// </summary>
		internal double RA0 { get { return (m_RA0 + this.SunRA) % 360; } }
		internal double Dec0 { get { return m_Dec0 * this.SunDec % 360; } }
		internal double RA { get { return (m_RA + this.SunRA) % 360; } }
		internal double Dec { get { return m_Dec * this.SunDec % 360; } }
		internal double DistanceRate { get { return this.m_DistanceRate; } }
		internal PointD Coordimate { get { return m_Coordimate; } }

		/// <summary>
		/// Length of the vector from the last GetOrbit call, in meters, because a0 is stored in
		/// meters.
		/// </summary>
		internal double HowFar() { return Math.Sqrt(this.Coordimate.x * this.Coordimate.x + this.Coordimate.y * this.Coordimate.y + this.Coordimate.z * this.Coordimate.z); }

		internal OrbitInfo(double a, double e, double I, double L,
						   double lp, double ln, double a_dot, double e_dot,
						   double I_dot, double L_dot, double lp_dot, double ln_dot,
						   double L_dotT2, double lp_dotT2, double ln_dotT2) {

			// atan(1) is pi/4, so dividing by 45 gives pi/180. Every angle and angle rate below is
			// stored in radians, and a and a_dot are stored in meters.
			double d2r = Math.Atan(1.0) / 45.0;

			this.a0 = a * AU;
			this.e0 = e;
			this.I0 = I * d2r;
			this.L0 = L * d2r;
			this.lp = lp * d2r;
			this.ln = ln * d2r;
			this.a_dot = a_dot * AU;
			this.e_dot = e_dot;
			this.I_dot = I_dot * d2r;
			this.L_dot = L_dot * d2r;
			this.lp_dot = lp_dot * d2r;
			this.ln_dot = ln_dot * d2r;
			this.L_dotT2 = L_dotT2 * d2r;
			this.lp_dotT2 = lp_dotT2 * d2r;
			this.ln_dotT2 = ln_dotT2 * d2r;
		}

		/// <summary>
		/// January and February count as months 13 and 14 of the previous year. For 2000-01-01
		/// 12:00 the steps give a=19, b=730134-19+4+428+1.5=730548.5, plus 1720996.5 is 2451545.0,
		/// so the result is 0.
		/// </summary>
		internal static double GetJED(System.DateTime dt) {
			double year = dt.Year;
			double month = dt.Month;
			if (month < 3) { year--; month += 12; }
			double a = Math.Truncate(year / 100);
			double b = Math.Truncate(year * 365.25) - a + Math.Truncate(a / 4);
			b += Math.Truncate(30.6001 * (month + 1)) + dt.Day + dt.Hour / 24d + dt.Minute / 1440d + dt.Second / 86400d;
			b += 1720996.5;
			double JDE = b - 2451545.0;
			return JDE / 36525.0;
		}
		internal static double GetEpsilon(double T) {
			// The polynomial is in arcseconds. At T=0 it gives 84381.406 arcseconds, about 23.44
			// degrees, and the value is returned in radians.
			double Epsilon = (84381.406 - 46.836769 * T - 0.00059 * T * T + 0.001813 * T * T * T) / 3600;
			return Epsilon * Math.PI / 180;
		}
		internal PointD GetOrbit(double T, PointD r_ecl_earth, double epsilon) {
			// Each element is its base value plus a rate times T in centuries, with an extra T
			// squared term for lp, ln and L.
			double a = this.a0 + this.a_dot * T;
			double I = this.I0 + this.I_dot * T;
			double e = this.e0 + this.e_dot * T;
			double lp = this.lp + this.lp_dot * T + this.lp_dotT2 * T * T;
			double ln = this.ln + this.ln_dot * T + this.ln_dotT2 * T * T;
			double w = lp - ln;
			double cosI = Math.Cos(I);
			double sinI = Math.Sin(I);
			double cosOM = Math.Cos(ln);
			double sinOM = Math.Sin(ln);
			double cosw = Math.Cos(w);
			double sinw = Math.Sin(w);
			double r11 = cosw * cosOM - sinw * sinOM * cosI;
			double r12 = -sinw * cosOM - cosw * sinOM * cosI;
			double r21 = cosw * sinOM + sinw * cosOM * cosI;
			double r22 = -sinw * sinOM + cosw * cosOM * cosI;
			double r31 = sinw * sinI;
			double r32 = cosw * sinI;
			// b1 is the semi-minor axis. M = L - lp is the mean anomaly.
			double b1 = a * Math.Sqrt(1 - e * e);
			double L = this.L0 + this.L_dot * T + this.L_dotT2 * T * T;
			double M = L - lp;
			//	Newton Method
			double E0 = 0;
			double E = M;
			double dE = 1;
			// Newton's method solves E - e sin E = M, starting from E = M, and stops once a step
			// is at most 1e-6 rad. With a small e it settles in a few passes.
			while (Math.Abs(dE) > 0.000001) {
				dE = (M - E + e * Math.Sin(E)) / (1 - e * Math.Cos(E));
				E0 = E + dE;
				E = E0;
			}
			// l1 and l2 are coordinates in the orbit plane with the Sun at the focus. DistanceRate
			// is r/a, which ranges from 1-e at perihelion to 1+e at aphelion.
			double l1 = a * (Math.Cos(E0) - e);
			double l2 = b1 * Math.Sin(E0);
			this.m_DistanceRate = Math.Sqrt(l1 * l1 + l2 * l2) / a;
			this.m_x = r11 * l1 + r12 * l2;
			this.m_y = r21 * l1 + r22 * l2;
			this.m_z = r31 * l1 + r32 * l2;
			this.m_Coordimate = new PointD(this.m_x, this.m_y, this.m_z);
			//	赤道面
			m_RA0 = Math.Atan(this.m_y / this.m_x);
			m_Dec0 = Math.Atan(this.m_z / Math.Sqrt(this.m_x * this.m_x + this.m_y * this.m_y));
			if (this.m_x > 0 && this.m_y < 0) m_RA0 += Math.PI * 2;
			else if (this.m_x < 0) m_RA0 += Math.PI;
			m_RA0 *= Object3D.RadToDeg;
			m_Dec0 *= Object3D.RadToDeg;
			//	地球が視点の黄道座標
			double x = this.m_x - r_ecl_earth.x;
			double y = (this.m_y - r_ecl_earth.y) * Math.Cos(epsilon) - (this.m_z - r_ecl_earth.z) * Math.Sin(epsilon);
			double z = (this.m_y - r_ecl_earth.y) * Math.Sin(epsilon) + (this.m_z - r_ecl_earth.z) * Math.Cos(epsilon);
			m_RA = Math.Atan(y / x);
			m_Dec = Math.Atan(z / Math.Sqrt(x * x + y * y));
			if (x > 0 && y < 0) m_RA += Math.PI * 2;
			else if (x < 0) m_RA += Math.PI;
			m_RA *= Object3D.RadToDeg;
			m_Dec *= Object3D.RadToDeg;
			return this.m_Coordimate;
		}
		//	軌道の算出
		internal void CalcOrbitPoints(DateTime dt, double PlanetsOrbitDays) {
			// AddHour holds a day offset. With AddDays = period/72 and i running from 0 to 360
			// inclusive, 73 points are made, so the last one lands one full period after dt. The
			// list is not cleared, so repeated calls append.
			double AddHour = 0;
			float AddAngle = 5;
			double AddDays = PlanetsOrbitDays / (360 / AddAngle);
			for (float i = 0; i <= 360; i += AddAngle) {
				OrbitData Orbit = new OrbitData();
				DateTime t = dt.AddDays(AddHour);
				Orbit.Date = t;
				// The Earth vector and epsilon are zero, so the RA and Dec read back are the
				// heliocentric ecliptic angles at each sample.
				Orbit.Point = this.GetOrbit(GetJED(t), new PointD(0.0, 0.0, 0.0), 0.0);
				Orbit.RA = this.RA;
				Orbit.Dec = this.Dec;
				Orbit.DistanceRate = this.m_DistanceRate;
				this.OrbitPoints.Add(Orbit);
				AddHour += AddDays;
			}
		}
	}
	//	軌道データ
	class OrbitData {
		internal DateTime Date;
		internal PointD Point = new PointD(0.0, 0.0, 0.0);
		internal double RA = 0.0;
		internal double Dec = 0.0;
		internal double DistanceRate = 0.0;
		internal double Distance = 0.0;
		internal Point3D EquPoint = new Point3D(0, 0, 0);
		public OrbitData() { }
	}
}
