/*
 * Builds and draws a star-map scene: star, name and constellation CSV resources are loaded into
 * StarInfo records and turned into point and line objects on the GL3D context `ty`, and then
 * projected and painted with GDI+. The constructor fills `StarInfos` first, then builds the
 * celestial grid, constellations, constellation lines, boundaries, milky way and star objects.
 * Each frame, DrawPositionIni must run first: it stores the view state, picks rotation angles and
 * sets every object's rotation matrix. DrawPosition, DrawPosition2 and DrawPosition3 then project
 * the enabled objects, and Draw paints them in a back pass and a front pass. While stars are
 * drawn, their screen cells are stamped into DrawMap and InfoMap, so GetStarInfo can map a pixel
 * back to the star drawn there in the latest frame.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using VELDETRO;

namespace VeldeVan
{
    /// <summary>
    /// Holds every sky object for one scene, plus a coarse screen grid that maps pixels back to
    /// stars for hit testing.
    /// </summary>
    class Stars : Star
    {
        /// <summary>
        /// Only Z is set, from the constructor's Position argument, and it is passed as the third
        /// argument of every CalcMapPoint call, so every object is built with the same value.
        /// </summary>
        internal VELDETRO.Point3D PositionInit = new VELDETRO.Point3D(0, 0, 0);

        /// <summary>
        /// The date and planets from the last DrawPositionIni call; the view-based LookAt cases use
        /// them to get Earth's rotation angle.
        /// </summary>
        DateTime dt;
        Planets planets;

        /// <summary>
        /// These ObjectItems are built once in the constructor and rotated again on every
        /// DrawPositionIni call; none of them may be null when that method runs.
        /// </summary>
        public ObjectItem Celestial = null;
        public ObjectItem Constellation = null;
        public ObjectItem ConstellationLine = null;
        public ObjectItem ConstellationBoundary = null;
        public ObjectItem stars = null;

        public ObjectItem milkyway = null;

        /// <summary>
        /// Frame stamp, raised once per DrawPositionIni call; SetMap writes it into DrawMap and
        /// GetStarInfo trusts only cells that hold the current value.
        /// </summary>
        internal int DrawCount;
        /// <summary>
        /// A 48 x 36 grid of celestial points, indexed by half-hour slice (slice * 2) and by track
        /// step (track / 5); filled by LoadCelestial.
        /// </summary>
        internal FaceItem[,] CelestialMap;
        /// <summary>
        /// 48 ecliptic points, one per half hour of slice, joined into a closed ring by Draw.
        /// </summary>
        internal FaceItem[] Ecliptic;
        /// <summary>
        /// Each cell covers MapRate x MapRate pixels and holds the DrawCount of the last frame in
        /// which a star was drawn into it.
        /// </summary>
        internal int[,] DrawMap; // マップ座標系で呼べるマップ、呼ぶ時はマップ座標としてアクセスする
        internal StarInfo[,] InfoMap; // 恒星情報のマップ、マップ座標系で呼べるマップ、呼ぶ時はマップ座標としてアクセスする
        /// <summary>
        /// Width in pixels of one hit-test cell; with 6, pixel x = 130 falls in cell 130 / 6 = 21.
        /// </summary>
        internal int MapRate = 6;
        /// <summary>
        /// Keyed by the HIP number from the first CSV column; every later loader looks stars up
        /// here, so LoadStarData must run before them.
        /// </summary>
        internal Dictionary<int, StarInfo> StarInfos; // 整数プレートに対して恒星情報を持つ
        /// <summary>
        /// Color table indexed from a B-V value in MappingTop100; built by CreateBVColor, which
        /// must run before that method.
        /// </summary>
        internal List<Color> bvColor=null;

        LookAt LookAt;
        StarDataType sdt;
        PointF ViewPoint;

        /// <summary>
        /// Default Euler angles; DrawPositionIni sets them back to these values before applying the
        /// case for the current LookAt.
        /// </summary>
        float AngleX = 90;
        float AngleY = 90;
        float AngleZ = 0;

        /// <summary>
        /// The order of calls matters: the color table and the star dictionary must exist before
        /// name mapping and constellation lines read them. LoadStars(0) matches no magnitude band,
        /// so it creates an empty but non-null star object for DrawPositionIni to rotate.
        /// </summary>
        internal Stars(GL3D ty, glut glut, tyut tyut, float Position, Size MapSize)
        {
            this.ty = ty;
            this.glut = glut;
            this.tyut = tyut;

            // The map must exist before any drawing calls SetMap.
            CreateMap(MapSize);
            CreateBVColor();

            PositionInit.Z = Position;
            StarInfos = new Dictionary<int, StarInfo>();
            LoadStarData("hip_lite_a.csv");
            LoadStarData("hip_lite_b.csv");
            LoadStarNameData("hip_name.csv");
            MappingTop100("hip_100.csv");
            MappingName("hip_proper_name.csv");

            Celestial = LoadCelestial();
            Constellation = LoadConstellation("constellation.csv", "constellation_name_utf-8.csv");
            ConstellationLine = LoadConstellationLine();
            ConstellationBoundary = LoadConstellationBoundary();
            milkyway = LoadMilkyway("milkyway.csv");
            LoadStars(0);
        }

        /// <summary>
        /// Resets the frame stamp and sizes both hit-test maps in MapRate-pixel cells; for example,
        /// 800 x 600 gives a DrawMap of 134 x 101.
        /// </summary>
        internal void CreateMap(Size MapSize)
        {
            DrawCount = 0;

            // タブレット画面サイズを恒星プロットマップ用の配列として生成 
            DrawMap = new int[MapSize.Width / MapRate + 1, MapSize.Height / MapRate + 1];
            InfoMap = new StarInfo[MapSize.Width+1 / MapRate, MapSize.Height / MapRate + 1];
        }

    /// <summary>
    /// 恒星の色の配列を準備する
    /// </summary>
    void CreateBVColor()
        {
            int iRate;
            int Rate;
            int i;

            // The first loop leaves 128 entries from (255,255,255) down to (255,128,128). The
            // second loop puts 56 bluish entries in front of them, ending with (145,145,200) at
            // index 0, for 184 entries in all. Entry k (k < 56) is (145+2k, 145+2k, 200+k); for
            // example, index 23 is (191,191,223).
            bvColor = new List<Color>();
            for (i = 0; i < 1; i++)
            {
                for (iRate = 128; iRate < 256; iRate++)
                {
                    bvColor.Insert(0, Color.FromArgb(255, iRate, iRate));
                }
            }
            // Rate grows by one per step, so red and green fall twice as fast as blue in the
            // bluish band.
            Rate = 0;
            for (iRate = 255; iRate >= 200; iRate--)
            {
                int R, G, B;
                R = iRate - Rate;
                G = iRate - Rate;
                B = iRate;
                if (R < 0) R = 0;
                if (G < 0) G = 0;
                if (B < 0) B = 0;
                bvColor.Insert(0,Color.FromArgb(R, G, B));
                Rate++;
            }
        }

        /// <summary>
        /// Must be called before DrawPosition* and Draw in each frame: it stores the view
        /// parameters that those methods read, chooses Euler angles for the LookAt mode, advances
        /// DrawCount, and rebuilds the rotation matrix of every sky object.
        /// </summary>
        internal void DrawPositionIni(DateTime dt, Planets planets, LookAt LookAt, StarDataType sdt, PointF ViewPoint)
        {
            this.dt = dt;
            this.planets = planets;
            this.LookAt = LookAt;
            this.sdt = sdt;
            this.ViewPoint = ViewPoint;

            AngleX = 90;
            AngleY = 90;
            AngleZ = 0;
            // Planets and Orbits tilt by Earth's obliquity Epsilon so the sky lines up with the
            // ecliptic plane. The VE/VW/VS/VN/VU cases take elevation from ViewPoint.Y and spin Z
            // by Earth's rotation angle plus ViewPoint.X. FromSun and FromMoon turn Y by the right
            // ascension of Earth or the Moon. Moon keeps the defaults.
            switch (LookAt)
            {
                // 惑星、軌道は黄道面から見る
                case LookAt.Planets:
                case LookAt.Orbits:
                    AngleX = 90 + (float)planets.earth.OrbitInfo.Epsilon;
                    AngleY = 270;
                    AngleZ = 180;
                    break;

                case LookAt.VE:
                    AngleX = ViewPoint.Y;
                    AngleY = 90;
                    // Earth's rotation at dt plus the viewer's horizontal offset turns the sky
                    // about Z; for example, a 30 rotation and a ViewPoint.X of 0 give AngleZ = 60.
                    AngleZ = (float)(90- (planets.earth.GetRotateAngle(dt,0) + ViewPoint.X ));
                    break;
                case LookAt.VW:
                    AngleX = ViewPoint.Y;
                    AngleY = 270;
                    AngleZ = (float)(90 - (planets.earth.GetRotateAngle(dt, 0) + ViewPoint.X));
                    break;
                case LookAt.VS:
                    AngleX =  ViewPoint.Y;
                    AngleY = 0;
                    AngleZ = (float)(90 - (planets.earth.GetRotateAngle(dt, 0) + ViewPoint.X));
                    break;
                case LookAt.VN:
                    AngleX = ViewPoint.Y;
                    AngleY = 180;
                    AngleZ = (float)(90 - (planets.earth.GetRotateAngle(dt, 0) + ViewPoint.X));
                    break;
                case LookAt.VU:
                    AngleX = 90- ViewPoint.Y;
                    AngleY = 180;
                    AngleZ = (float)(270- (planets.earth.GetRotateAngle(dt, 0) + ViewPoint.X));
                    break;


                case LookAt.FromSun:
                    AngleX = 90 + (float)planets.earth.OrbitInfo.Epsilon;
                    AngleY = 90 - (float)planets.earth.OrbitInfo.RA;
                    AngleZ = 180;
                    break;

                case LookAt.FromMoon:
                    AngleX = 90 + (float)planets.earth.OrbitInfo.Epsilon;
                    AngleY = 270 - (float)planets.moon.OrbitInfo.RA;
                    AngleZ = 180 + (float)planets.earth.RotateAngle;
                    break;

                case LookAt.Moon:
                    break;
            }


            // Raising the stamp here invalidates every hit-test cell written in earlier frames,
            // even though the arrays are not cleared.
            DrawCount++;

            // LookAt is tested as a bit flag; in sun-system views the celestial grid uses a fixed
            // X angle of 90 while everything else uses AngleX.
            if ((LookAt & LookAt.ViewSunSystem) == LookAt.ViewSunSystem)
                Celestial.RotateMatrix = Object3D.CreateRotationBase(90, AngleY, AngleZ);
            else
                Celestial.RotateMatrix = Object3D.CreateRotationBase(AngleX, AngleY, AngleZ);

            Constellation.RotateMatrix = Object3D.CreateRotationBase(AngleX, AngleY, AngleZ);
            ConstellationLine.RotateMatrix = Object3D.CreateRotationBase(AngleX, AngleY, AngleZ);
            ConstellationBoundary.RotateMatrix = Object3D.CreateRotationBase(AngleX, AngleY, AngleZ);
            stars.RotateMatrix = Object3D.CreateRotationBase(AngleX, AngleY, AngleZ);
            milkyway.RotateMatrix = Object3D.CreateRotationBase(AngleX, AngleY, AngleZ);
        }

        /// <summary>
        /// Projects the grid and constellation objects through ty, using the sdt value stored by
        /// DrawPositionIni rather than the one that Draw later receives.
        /// </summary>
        internal void DrawPosition()
        {
            // 天球面の点を求める
            if ((sdt & StarDataType.SunCelestial) == StarDataType.SunCelestial ||
                (sdt & StarDataType.EarthCelestial) == StarDataType.EarthCelestial)
            {
                ty.CalcObjectsPoints(Celestial.Surfaces, new Point3D(0, 0, 0));
            }
            if ((sdt & StarDataType.Constellation) == StarDataType.Constellation)
            {
                ty.CalcObjectsPoints(Constellation.Surfaces, new Point3D(0, 0, 0));
            }
            if ((sdt & StarDataType.ConstellationLine) == StarDataType.ConstellationLine)
            {
                ty.CalcObjectsPoints(ConstellationLine.Surfaces, new Point3D(0, 0, 0));
            }
            if ((sdt & StarDataType.ConstellationBoundary) == StarDataType.ConstellationBoundary)
            {
                ty.CalcObjectsPoints(ConstellationBoundary.Surfaces, new Point3D(0, 0, 0));
            }
        }

        /// <summary>
        /// Projects only the star points, and only when the Stars flag is set; Draw reads the
        /// projected coordinates that this call produces.
        /// </summary>
        internal void DrawPosition2()
        {
            if ((sdt & StarDataType.Stars) == StarDataType.Stars)
            {
                ty.CalcObjectsPoints(stars.Surfaces, new Point3D(0, 0, 0));
            }
        }

        /// <summary>
        /// Projects the milky way points, and only when the Milkyway flag is set.
        /// </summary>
        internal void DrawPosition3()
        {
            if ((sdt & StarDataType.Milkyway) == StarDataType.Milkyway)
            {
                ty.CalcObjectsPoints(milkyway.Surfaces, new Point3D(0, 0, 0));
            }
        }

        /// <summary>
        /// Paints one depth half of the scene. It is called with IsFront false and then true, so
        /// points with FacePoint.Z &lt;= 0 form the back pass and Z &gt;= 0 the front pass; a point
        /// with Z exactly 0 is painted in both. Screen Y is the negative of projected Y. The layers
        /// go milky way, grid and ecliptic, boundaries, lines, constellation names and then stars,
        /// so stars end on top.
        /// </summary>
        internal void Draw(Graphics gr, bool ReCalc, bool IsFront, LookAt LookAt, StarDataType sdt, int DispName)
        {
            System.Random rdm = new Random();

            // The scale formula below sets the final value: 6 + 10 * Scale.X, capped at 10; for
            // example, a scale of 0.25 gives 8.
            int MaxSize = (LookAt & LookAt.ViewPoint) == LookAt.ViewPoint ? 7 : 10;
            // 文字と星の大きさはスケーリングタイズにする
            MaxSize = 6+(int)(10 * ty.Scale.X);
            if (MaxSize > 10) MaxSize = 10;

            // 銀河を描く
            if ((sdt & StarDataType.Milkyway) == StarDataType.Milkyway)
            {
                foreach (Surface pl in milkyway.Surfaces.Items)
                {
                    if (pl.IsDraw)
                    {
                        // Each milky way point becomes a 4 x 4 square in the gray shade stored on
                        // its vertex when it was loaded.
                        if ((IsFront && pl.FacePoint.Z >= 0) || (!IsFront && pl.FacePoint.Z <= 0))
                            using (SolidBrush b = new SolidBrush(pl.Vertexs[0].Color))
                                gr.FillRectangle(b, new RectangleF(pl.Vertexs[0].p3d.X, -pl.Vertexs[0].p3d.Y, 4, 4));
                    }
                }
            };

            // 天球面を描く
            if ((sdt & StarDataType.SunCelestial) == StarDataType.SunCelestial ||
                (sdt & StarDataType.EarthCelestial) == StarDataType.EarthCelestial)
            {
                // Only 24 columns are visited, one per whole hour, because i steps by 2 over the
                // 48 half-hour slices.
                Pen pp=null;
                Brush br2 = IsFront ? Brushes.LightGray : Brushes.Gray;
                // Each step draws a vertical segment from track j to j+1 and, on every third
                // track, the horizontal segment to the next two half-hour columns.
                for (int i = 0; i < 48; i += 2)
                {
                    // Tracks 3 to 34 are visited; the vertical segment stops before track 33 so
                    // that the segment always ends on track 33 or lower.
                    for (int j = 3; j < 35; j++)
                    {
                        if (CelestialMap[i, j].IsDraw || CelestialMap[i, j + 1].IsDraw)
                        {
                            if ((IsFront && CelestialMap[i, j].FacePoint.Z >= 0) || (!IsFront && CelestialMap[i, j].FacePoint.Z <= 0))
                            {
                                if (j < 33)
                                {
                                    gr.DrawLine(Pens.Gray, CelestialMap[i, j].Verts[0].p3d.X, -CelestialMap[i, j].Verts[0].p3d.Y,
                                        CelestialMap[i, j + 1].Verts[0].p3d.X, -CelestialMap[i, j + 1].Verts[0].p3d.Y);
                                }
                                // Every third track index (15 track units apart) is a full ring;
                                // index 18 is the middle ring at track value 90, drawn orange for
                                // the Earth sphere and yellow for the Sun sphere.
                                if (j % 3 == 0)
                                {
                                    if (j == 18 && (sdt & StarDataType.EarthCelestial) == StarDataType.EarthCelestial)
                                    {
                                        pp = Pens.DarkOrange;
                                    }
                                    else if (j == 18 && (sdt & StarDataType.SunCelestial) == StarDataType.SunCelestial)
                                    {
                                        pp = Pens.Yellow;
                                    }
                                    else
                                    {
                                        pp = Pens.Gray;
                                    }
                            

                                    gr.DrawLine(pp, CelestialMap[i, j].Verts[0].p3d.X, -CelestialMap[i, j].Verts[0].p3d.Y,
                                        CelestialMap[i + 1, j].Verts[0].p3d.X, -CelestialMap[i + 1, j].Verts[0].p3d.Y);

                                    // At i = 46 the ring is closed by joining column 47 back to
                                    // column 0 instead of running past the end of the array.
                                    if (i < 46)
                                        gr.DrawLine(pp, CelestialMap[i + 1, j].Verts[0].p3d.X, -CelestialMap[i + 1, j].Verts[0].p3d.Y,
                                            CelestialMap[i + 2, j].Verts[0].p3d.X, -CelestialMap[i + 2, j].Verts[0].p3d.Y);
                                    else
                                        gr.DrawLine(pp, CelestialMap[47, j].Verts[0].p3d.X, -CelestialMap[47, j].Verts[0].p3d.Y,
                                            CelestialMap[0, j].Verts[0].p3d.X, -CelestialMap[0, j].Verts[0].p3d.Y);
                                }

                                // 座標線の交点にポジションをつける
                                StarInfo si = (StarInfo)CelestialMap[i, j].Tag;

                                // Only grid points at whole hours and on every third track carry a
                                // StarInfo tag, so only ring and hour crossings get labels.
                                if (si != null)
                                {
                                    if ((sdt & StarDataType.EarthCelestial) == StarDataType.EarthCelestial)
                                    {
                                        // When zoomed out (Scale.X <= 0.25), the Earth sphere
                                        // shows Name, which LoadCelestial sets only on the colored
                                        // points and on the 0/6/12/18 hour columns; otherwise it
                                        // shows ID, which every tagged point has.
                                        if (ty.Scale.X <= 0.25)
                                        {
                                            if (!string.IsNullOrEmpty(si.Name))
                                                gr.DrawString(si.Name, ty.Font, br2,
                                                    CelestialMap[i, j].Verts[0].p3d.X + 4,
                                                    -CelestialMap[i, j].Verts[0].p3d.Y + 4);

                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(si.ID))
                                                gr.DrawString(si.ID, ty.Font, br2,
                                                    CelestialMap[i, j].Verts[0].p3d.X + 4,
                                                    -CelestialMap[i, j].Verts[0].p3d.Y + 4);
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(si.ID))
                                        {
                                            string ss;
                                            // The Sun sphere labels each crossing with the slice
                                            // multiplied by 15 and the track value; for example, a
                                            // point whose sliceHour is 6 is labelled "90/"
                                            // followed by its track.
                                            ss = (si.sliceHour * 15).ToString() + "/" + si.stackAngle.ToString();
                                            gr.DrawString(ss, ty.Font, br2,
                                                    CelestialMap[i, j].Verts[0].p3d.X + 4,
                                                    -CelestialMap[i, j].Verts[0].p3d.Y + 4);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }

                // 黄道面を描く
                if ((sdt & StarDataType.EarthCelestial) == StarDataType.EarthCelestial)
                {
                    // Joins each ecliptic point to the next; the segment from 47 back to 0 is
                    // drawn on its own afterwards to close the ring.
                    for (int i = 0; i < 47; i++)
                    {
                        if (Ecliptic[i].IsDraw || Ecliptic[i + 1].IsDraw)
                        {
                            if ((IsFront && Ecliptic[i].FacePoint.Z >= 0) || (!IsFront && Ecliptic[i].FacePoint.Z <= 0))
                            {
                                gr.DrawLine(Pens.Yellow, Ecliptic[i].Verts[0].p3d.X, -Ecliptic[i].Verts[0].p3d.Y,
                                        Ecliptic[i + 1].Verts[0].p3d.X, -Ecliptic[i + 1].Verts[0].p3d.Y);
                            }
                        }

                    }
                    if ((Ecliptic[47].IsDraw || Ecliptic[0].IsDraw))
                    {
                        if ((IsFront && Ecliptic[47].FacePoint.Z >= 0) || (!IsFront && Ecliptic[47].FacePoint.Z <= 0))
                        {
                            gr.DrawLine(Pens.Yellow, Ecliptic[47].Verts[0].p3d.X, -Ecliptic[47].Verts[0].p3d.Y,
                                    Ecliptic[0].Verts[0].p3d.X, -Ecliptic[0].Verts[0].p3d.Y);
                        }
                    }
                }
            }
            // 星座境界線を描く
            if ((sdt & StarDataType.ConstellationBoundary) == StarDataType.ConstellationBoundary)
            {
                // Each boundary surface is a two-vertex line that is only drawn when its first
                // point is in the current depth half.
                for (int i = 0; i < ConstellationBoundary.Surfaces.Items.Count; i++)
                {
                    Surface pl = ConstellationBoundary.Surfaces.Items[i];
                    if (pl.IsDraw)
                    {
                        Pen pn = IsFront ? Pens.LightSkyBlue : Pens.LightBlue;
                        if ((IsFront && pl.FacePoint.Z >= 0) || (!IsFront && pl.FacePoint.Z <= 0))
                            gr.DrawLine(pn, pl.Vertexs[0].p3d.X, -pl.Vertexs[0].p3d.Y, pl.Vertexs[1].p3d.X, -pl.Vertexs[1].p3d.Y);
                    }
                }
            };
            // 星座線を描く
            if ((sdt & StarDataType.ConstellationLine) == StarDataType.ConstellationLine)
            {
                for (int i = 0; i < ConstellationLine.Surfaces.Items.Count; i++)
                {
                    Surface pl = ConstellationLine.Surfaces.Items[i];
                    if (pl.IsDraw)
                    {
                        if ((IsFront && pl.FacePoint.Z >= 0) || (!IsFront && pl.FacePoint.Z <= 0))
                            gr.DrawLine(Pens.Blue, pl.Vertexs[0].p3d.X, -pl.Vertexs[0].p3d.Y, pl.Vertexs[1].p3d.X, -pl.Vertexs[1].p3d.Y);
                    }
                }
            };

            // 星座座標を描く
            if ((sdt & StarDataType.Constellation) == StarDataType.Constellation)
            {
                // Constellation labels go through the same painter as stars, as orange dots with a
                // name.
                foreach (Surface sf in Constellation.Surfaces.Items)
                {
                    if (sf.IsDraw)
                    {
                        if(sf.ParentFace.Tag!=null)
                        {
                            int Size = 1;
                            // About 1 time in 49, Random.Next(1,50) returns 3; Size then becomes 1
                            // or 2, since the upper bound is exclusive, which makes the dot shrink
                            // for one frame and twinkle.
                            if (rdm.Next(1, 50) == 3)
                                Size = rdm.Next(1, 3);
                            DrawStarInfo(gr, sf, DrawCount, IsFront, MaxSize, Size, DispName);
                        }
                    };
                }
            };
            // 星を描く
            if ((sdt & StarDataType.Stars) == StarDataType.Stars)
            {
                foreach (Surface sf in stars.Surfaces.Items)
                {
                    if (sf.IsDraw)
                    {
                        if(sf.ParentFace.Tag!=null)
                        {
                            int Size = 1;
                            if (rdm.Next(1, 50) == 3)
                                Size = rdm.Next(1, 3);
                            DrawStarInfo(gr, sf, DrawCount, IsFront, MaxSize, Size, DispName);
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Dot size is MaxSize minus the truncated magnitude minus the twinkle amount. For example,
        /// 10 - 1 - 1 = 8 for grade 1.5; a negative result becomes 1, while exactly 0 stays 0.
        /// DispName 1 draws Name, 2 draws EngName, and any other value draws no text.
        /// </summary>
        private void DrawStarInfo(Graphics gr, Surface sf, int DrawCount, bool IsFront,int MaxSize, int Size,int DispName)
        {
            Brush br = IsFront ? Brushes.White : Brushes.LightGray;

            if ((IsFront && sf.FacePoint.Z >= 0) || (!IsFront && sf.FacePoint.Z <= 0))
            {
                StarInfo si = (StarInfo)sf.ParentFace.Tag;
                    
                Size = MaxSize-(int)(si.grade)-Size;
                if (Size < 0) Size = 1;
                using (SolidBrush b = new SolidBrush(si.Color))
                    gr.FillEllipse(b, 
                        new RectangleF(sf.Vertexs[0].p3d.X, -sf.Vertexs[0].p3d.Y, Size, Size));

                if (DispName==1)
                    gr.DrawString(si.Name, ty.Font, br,
                        sf.Vertexs[0].p3d.X + 4,
                        -sf.Vertexs[0].p3d.Y + 4);
                else if (DispName==2)
                    gr.DrawString(si.EngName, ty.Font, br,
                        sf.Vertexs[0].p3d.X + 4,
                        -sf.Vertexs[0].p3d.Y + 4);
                // Records the star in the hit-test grid for this frame, so GetStarInfo can find it
                // later.
                SetMap(si, sf.Vertexs[0].p3d.X, sf.Vertexs[0].p3d.Y);
            }
        }

        /// <summary>
        /// Fills an 8 x 8 radial gradient that runs from CenterColor to opaque black at the edge;
        /// x, y give the top-left corner.
        /// </summary>
        private void DrawStar1(Graphics gr, float x, float y, int Size, Color CenterColor)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(x, y, 8, 8);
            PathGradientBrush pathBrush = new PathGradientBrush(path);
            pathBrush.CenterColor = CenterColor;
            Color[] colors = { Color.FromArgb(255, 0, 0, 0) };
            pathBrush.SurroundColors = colors;
            gr.FillEllipse(pathBrush, x, y, 8, 8);
        }

        /// <summary>
        /// Turns a projected point into a grid cell by measuring from ty.Center with Y flipped. For
        /// example, a center of (400,300) and a point of (20,10) give cell (420/6, 290/6) = (70,
        /// 48). Cells off the grid are ignored, and a later star drawn into the same cell replaces
        /// an earlier one.
        /// </summary>
        internal void SetMap(StarInfo si, float xf, float yf)
        {
            int x = (int)(ty.Center.X + xf) / MapRate;
            int y = (int)(ty.Center.Y - yf) / MapRate;
            if (x >= 0 && x < DrawMap.GetLength(0) && y >= 0 && y < DrawMap.GetLength(1))
            {
                DrawMap[x, y] = DrawCount;
                InfoMap[x, y] = si;
            }
        }

        /// <summary>
        /// x and y are pixel coordinates measured the same way as in SetMap. A cell counts only if
        /// its stamp equals the current DrawCount, so stars from older frames are not found.
        /// Indexes outside the array raise an exception that is swallowed, and null is returned.
        /// </summary>
        internal StarInfo GetStarInfo(int x, int y)
        {
            try
            {
                if (DrawMap[x / MapRate, y / MapRate] == DrawCount)
                {
                    return InfoMap[x / MapRate, y / MapRate];
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        // 恒星データCSVを読み込み
        // HIP_ID,時,分,秒,RA方向,度,分,秒,RA方向,Vmag
        private void LoadStarData(string FileName)
        {
            // Columns: HIP, RA hours, minutes, seconds, a sign flag, Dec degrees, minutes,
            // seconds, and magnitude. RA is kept in decimal hours; for example, 5h 30m 0s gives
            // 5.5.
            Stream strm = Resource.GetRsourceCsv("VeldeVan", FileName);
            float ra;
            float dec;

            using (StreamReader sr = new StreamReader(strm, Encoding.UTF8))
            {
                while (!sr.EndOfStream)
                {
                    string stBuffer = sr.ReadLine();
                    string[] star = stBuffer.Split(',');
                    ra = Convert.ToSingle(star[1]) + Convert.ToSingle(star[2]) / 60 + Convert.ToSingle(star[3]) / 3600;

                    dec = Convert.ToSingle(star[5]) + Convert.ToSingle(star[6]) / 60 + Convert.ToSingle(star[7]) / 3600;
                    // A sign flag of 0 makes the declination negative; any other value keeps it
                    // positive.
                    if (Convert.ToInt32(star[4]) == 0)
                        dec *= -1;
                    StarInfo si = new StarInfo("", ra, dec, Convert.ToSingle(star[8]));
                    si.HIP = Convert.ToInt32(star[0]);
                    si.Color = Color.White;
                    // Stars with grade above 6 are dimmed to gray; for example, grade 7 gives 255
                    // - 105 = 150.
                    if (si.grade > 6)
                    {
                        int r = 255 - (int)(si.grade * 15);
                        si.Color = Color.FromArgb(r, r, r);
                    }
                    // Dictionary.Add throws on a duplicate key, so one HIP number may appear only
                    // once across both star files.
                    StarInfos.Add(si.HIP, si);
                }
            }
        }

        // 恒星名CSVを読み込み
        private void LoadStarNameData(string FileName)
        {
            Stream strm = Resource.GetRsourceCsv("VeldeVan", FileName);
            using (StreamReader sr = new StreamReader(strm, Encoding.UTF8))
            {
                while (!sr.EndOfStream)
                {
                    string stBuffer = sr.ReadLine();
                    string[] star = stBuffer.Split(',');
                    // Rows whose HIP number is not loaded are skipped; column 1 becomes Name and
                    // column 2 becomes ID.
                    if (StarInfos.ContainsKey(Convert.ToInt32(star[0])) == true)
                    {
                        StarInfo si = StarInfos[Convert.ToInt32(star[0])];
                        si.Name = star[1];
                        si.ID = star[2];
                    }
                }
            }
        }

        // 明るい順100の恒星にカタカナ、ローマ名を付ける。
        private void MappingTop100(string FileName)
        {
            Stream strm = Resource.GetRsourceCsv("VeldeVan", FileName);
            // This file is read as Shift-JIS, unlike the UTF-8 files around it.
            using (StreamReader sr = new StreamReader(strm, Encoding.GetEncoding("shift-jis")))
            {
                while (!sr.EndOfStream)
                {
                    string stBuffer = sr.ReadLine();
                    string[] star = stBuffer.Split(',');
                    // Overwrites the Name that LoadStarNameData set, and replaces the
                    // magnitude-based color with one taken from B-V.
                    if (StarInfos.ContainsKey(Convert.ToInt32(star[0])) == true)
                    {
                        StarInfo si = StarInfos[Convert.ToInt32(star[0])];
                        si.Name = star[17];
                        si.EngName = star[16];
                        si.EngID = star[14];
                        si.bvColor = Convert.ToSingle(star[12]);
                        si.Top100 = true;
                        // B-V is mapped to an index by (bv * 100 + 30) / 1.3. For example, 0 gives
                        // 23 (bluish), 1.0 gives 100, which is (255,211,211), and -0.3 gives 0.
                        // The value must stay between about -0.3 and 2.08 to fall inside the 184
                        // entries.
                        si.Color = this.bvColor[(int)((si.bvColor * 100 + 30) / 1.3f)];
                    }
                }
            }
        }

        // 上位100を省いた恒星にカタカナ、ローマ名を付ける。
        private void MappingName(string FileName)
        {
            Stream strm = Resource.GetRsourceCsv("VeldeVan", FileName);
            using (StreamReader sr = new StreamReader(strm, Encoding.UTF8))
            {
                while (!sr.EndOfStream)
                {
                    string stBuffer = sr.ReadLine();
                    string[] star = stBuffer.Split(',');
                    if (StarInfos.ContainsKey(Convert.ToInt32(star[0])) == true)
                    {
                        StarInfo si = StarInfos[Convert.ToInt32(star[0])];
                        // Sets only EngName, so the names and colors from the top-100 file stay in
                        // place.
                        si.EngName = star[1];
                    }
                }
            }
        }

        /// <summary>
        /// Builds a grid of 48 half-hour slices by 36 track steps of 5, plus the 48-point ecliptic,
        /// as lighting-free points in one ObjectItem. Each point's face item is saved in
        /// CelestialMap or Ecliptic so Draw can join them by index.
        /// </summary>
        private ObjectItem LoadCelestial()
        {
            CelestialMap = new FaceItem[48, 36];
            Ecliptic = new FaceItem[48];

            ty.ClearCurrent();
            ty.CurrentObjectItem = new ObjectItem(ty);
            ty.CurrentObjectItem.Light = new Light(ty);
            ty.CurrentObjectItem.Light.IsLight = false;

            // 赤道座標系に対応した位置関係にしている
            // 小径円(赤緯)の点を作る方が分かりやすいかと思うが、細かい折れ線描くの面倒なので、
            // 大径円(赤経)の点を作って補正掛ける方法にしたので、別の作り方になっています。
            for (float d_SliceAngle360 = 0; d_SliceAngle360 < 24; d_SliceAngle360 += 0.5f)
            {
                for (int d_TrackAngle90 = 0; d_TrackAngle90 < 180; d_TrackAngle90 += 5)
                {
                    ty.glBegin(GL3D.GL_POINTS);
                    // Only whole hours on tracks that are multiples of 15 get a StarInfo tag,
                    // which marks them as label points for Draw.
                    if (d_SliceAngle360 % 1 == 0 && d_TrackAngle90 % 15 == 0)
                    {
                        StarInfo si = new StarInfo("", d_SliceAngle360, Star.GetMapTrackAngle(d_TrackAngle90), 0);
                        ty.CurrentFaceItem.Tag = si;
                        // On the middle track (90), 0h is red, 12h is white and the other hours
                        // are yellow; everything else is gray.
                        if (d_SliceAngle360 == 0 && d_TrackAngle90 == 90)
                            si.Color = Color.Red;
                        else if (d_SliceAngle360 == 12 && d_TrackAngle90 == 90)
                            si.Color = Color.White;
                        else if (d_TrackAngle90 == 90)
                            si.Color = Color.Yellow;
                        else
                            si.Color = Color.Gray;
                        string ss = "";
                        // Name is set only for colored points and for the 0/6/12/18 hour columns,
                        // with a season label at the four middle-track points. ID is set for every
                        // tagged point, which is why Draw falls back to ID when zoomed in.
                        if (si.Color != Color.Gray || d_SliceAngle360 == 0 || d_SliceAngle360 == 6 || d_SliceAngle360 == 12 || d_SliceAngle360 == 18)
                        {
                            if (d_TrackAngle90 == 90)
                            {
                                if (d_SliceAngle360 == 0)
                                    ss = "春分点 ";
                                else if (d_SliceAngle360 == 6)
                                    ss = "夏至 ";
                                else if (d_SliceAngle360 == 12)
                                    ss = "秋分点 ";
                                else if (d_SliceAngle360 == 18)
                                    ss = "冬至 ";
                            }
                            si.Name = ss + d_SliceAngle360.ToString() + "h/" + Star.GetMapTrackAngle(d_TrackAngle90).ToString() + "°";
                        }
                        si.ID = ss + d_SliceAngle360.ToString() + "h/" + Star.GetMapTrackAngle(d_TrackAngle90).ToString() + "°";
                    }
                    // Slice hours are turned to degrees (x15), and both angles are negated before
                    // placement, as in every other loader.
                    Point3D p3d = CalcMapPoint(-d_SliceAngle360 * 15, -Star.GetMapTrackAngle(d_TrackAngle90), PositionInit.Z);
                    ty.glVertex(p3d);
                    // The indexes come back from the loop values; for example, slice 6.5 and track
                    // 45 give CelestialMap[13, 9].
                    CelestialMap[(int)(d_SliceAngle360 * 2), d_TrackAngle90 / 5] = ty.glEnd();
                }
            }

            // 黄道面
            for (float d_SliceAngle360 = 0; d_SliceAngle360 < 24; d_SliceAngle360 += 0.5f)
            {
                // The ecliptic height follows AxisAngle * sin(slice * 15 degrees): 0 at 0h and
                // 12h, and the full axis angle at 6h.
                float d_TrackAngle90 = (float)((float)PlanetInfos.Earth.AxisAngle * Math.Sin(d_SliceAngle360 * 15 / 180 * Math.PI));

                ty.glBegin(GL3D.GL_POINTS);
                Point3D p3d = CalcMapPoint(-d_SliceAngle360 * 15, -d_TrackAngle90, PositionInit.Z);
                ty.glVertex(p3d);
                Ecliptic[(int)(d_SliceAngle360 * 2)] = ty.glEnd();
            }

            ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
            return ty.CurrentObjectItem;
        }

        // 星座名の位置を読み込む
        private ObjectItem LoadConstellation(string InfoFileName, string NameFileName)
        {
            ty.ClearCurrent();
            ty.CurrentObjectItem = new ObjectItem(ty);

            Stream infos = Resource.GetRsourceCsv("VeldeVan", InfoFileName);
            Stream names = Resource.GetRsourceCsv("VeldeVan", NameFileName);

            // 星座情報CSVの項目
            // offN,ra(h),ra(m),dec_offset,dec(d)
            using (StreamReader sr = new StreamReader(infos, Encoding.UTF8))
            {
                using (StreamReader srn = new StreamReader(names, Encoding.UTF8))
                {
                    while (!sr.EndOfStream)
                    {
                        string stBuffer = sr.ReadLine();
                        string[] constellation = stBuffer.Split(',');

                        // RA is hours plus minutes/60; declination is whole degrees, made negative
                        // when the flag column is 0.
                        float ra = Convert.ToSingle(constellation[1]) + Convert.ToSingle(constellation[2]) / 60;

                        float dec = Convert.ToSingle(constellation[4]);
                        if (Convert.ToInt32(constellation[3]) == 0)
                            dec *= -1;
                        StarInfo si = new StarInfo("", ra, dec, 1);

                        string mes = srn.ReadLine();
                        string[] Names = mes.Split(',');
                        // Name, EngName and EngID come from name-file columns 3, 2 and 1.
                        si.Name = Names[3];
                        si.EngName = Names[2];
                        si.EngID = Names[1];

                        si.Color = Color.Orange;
                        ty.glBegin(GL3D.GL_POINTS);
                        ty.CurrentFaceItem.Tag = si;
                        Point3D p3d = CalcMapPoint(-si.sliceHour * 15, -si.stackAngle, PositionInit.Z);
                        ty.glVertex(p3d);
                        ty.glEnd();
                    }
                }
            }
            ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
            return ty.CurrentObjectItem;
        }

        // 星座中心線情報を元に、星と星の間を線で結ぶ

        private ObjectItem LoadConstellationLine()
        {
            ty.CurrentObjectItem = new ObjectItem(ty);

            Stream strm = Resource.GetRsourceCsv("VeldeVan", "hip_constellation_line.csv");
            // 星座中心線情報CSVはHIPが主なキーです。

            // 恒星が存在しない場合エラーとなるのでチェックする
            using (StreamReader sr = new StreamReader(strm, Encoding.UTF8))
            {
                while (!sr.EndOfStream)
                {
                    string stBuffer = sr.ReadLine();
                    string[] constellation = stBuffer.Split(',');
                    // Rows are skipped unless both stars are in StarInfos, so a missing star
                    // leaves out only that segment.
                    if (StarInfos.ContainsKey(Convert.ToInt32(constellation[1])) == true &&
                        StarInfos.ContainsKey(Convert.ToInt32(constellation[2])) == true)
                    {
                        ty.glBegin(GL3D.GL_LINES);
                        StarInfo si = StarInfos[Convert.ToInt32(constellation[1])];
                        ty.CurrentFaceItem.Tag = si;
                        Point3D fp = CalcMapPoint(-si.sliceHour * 15, -si.stackAngle, PositionInit.Z);
                        ty.glVertex(fp);
                        si = StarInfos[Convert.ToInt32(constellation[2])];
                        fp = CalcMapPoint(-si.sliceHour * 15, -si.stackAngle, PositionInit.Z);
                        ty.glVertex(fp);
                        ty.glEnd();
                    }
                }
            }
            ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
            return ty.CurrentObjectItem;
        }

        // 境界線情報CSVの項目
        // bra1,bdec1,bra2,bdec2,id
        private ObjectItem LoadConstellationBoundary()
        {
            ty.CurrentObjectItem = new ObjectItem(ty);

            Stream strm = Resource.GetRsourceCsv("VeldeVan", "boundary.csv");
            using (StreamReader sr = new StreamReader(strm, Encoding.UTF8))
            {
                while (!sr.EndOfStream)
                {
                    string stBuffer = sr.ReadLine();
                    string[] constellation = stBuffer.Split(',');

                    StarInfo si1 = new StarInfo(constellation[4], Convert.ToSingle(constellation[0]), Convert.ToSingle(constellation[1]), 1);
                    StarInfo si2 = new StarInfo(constellation[4], Convert.ToSingle(constellation[2]), Convert.ToSingle(constellation[3]), 1);

                    ty.glBegin(GL3D.GL_LINES);
                    si1.Color = Color.LightBlue;
                    Point3D fp = CalcMapPoint(-si1.sliceHour * 15, -si1.stackAngle, PositionInit.Z);
                    ty.glVertex(fp);
                    fp = CalcMapPoint(-si2.sliceHour * 15, -si2.stackAngle, PositionInit.Z);
                    ty.glVertex(fp);
                    ty.glEnd();
                    ty.CurrentFaceItem.Tag = si1;
                }
            }
            ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
            return ty.CurrentObjectItem;
        }

        // 銀河系の座標と色の情報
        private ObjectItem LoadMilkyway(string FileName)
        {
            ty.CurrentObjectItem = new ObjectItem(ty);

            Stream strm = Resource.GetRsourceCsv("VeldeVan", FileName);
            using (StreamReader sr = new StreamReader(strm, Encoding.UTF8))
            {
                while (!sr.EndOfStream)
                {
                    string stBuffer = sr.ReadLine();
                    string[] constellation = stBuffer.Split(',');

                    float ra = Convert.ToSingle(constellation[0]);
                    float dec = Convert.ToSingle(constellation[1]);
                    int col = Convert.ToInt32(constellation[2]);
                    // Rows with brightness 15 or less are left out; for example, 10 adds no point
                    // and 40 adds a (40,40,40) point.
                    if (col > 15)
                    {
                        ty.glBegin(GL3D.GL_POINTS);
                        ty.glColor(Color.FromArgb(col, col, col));
                        Point3D fp = CalcMapPoint(-ra * 15, -dec, PositionInit.Z);
                        ty.glVertex(fp);
                        ty.glEnd();
                    }
                }
            }
            ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
            return ty.CurrentObjectItem;
        }

        // 星情報の表示 7:全部表示
        internal ObjectItem LoadStars(int Index)
        {
            ty.ClearCurrent();
            ty.CurrentObjectItem = new ObjectItem(ty);

            foreach (KeyValuePair<int, StarInfo> pn in StarInfos)
            {
                StarInfo si = pn.Value;
                if ((Index >= 1 && Index <= 6 && si.grade < Index + 1) || Index == 7)
                {
                    ty.glBegin(GL3D.GL_POINTS);
                    ty.CurrentFaceItem.Tag = si;
                    Point3D fp = CalcMapPoint(-si.sliceHour * 15, -si.stackAngle, PositionInit.Z);
                    ty.glVertex(fp);
                    ty.glEnd();
                }
            }
            ty.CreateSurface(ty.CurrentObjectItem, ty.CurrentObjectItem.Surfaces, null);
            stars = ty.CurrentObjectItem;

            return ty.CurrentObjectItem;
        }

        /// <summary>
        /// SliceAngle360 is passed in degrees, not hours, and is negated before placement. The
        /// point is then turned by the stars' current rotation matrix, so the result follows the
        /// last DrawPositionIni call.
        /// </summary>
        internal Point3D GetStarPosition(float SliceAngle360, float TrackAngle90, float Far)
        {
            Point3D p = CalcMapPoint(-SliceAngle360, -TrackAngle90, Far);
            return Object3D.Rotate3D(stars.RotateMatrix, p);
        }
    }
}
