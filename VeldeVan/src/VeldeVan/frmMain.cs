/*
 * Runs a borderless, maximized Windows Forms viewer that renders the sun, moon, planets and star
 * field for a chosen date, viewing mode and observation point. Load registers the ini parameters,
 * builds the renderer and the star set, and selecting an entry in cmbLookAt builds a new Planets
 * set for that mode. Every repaint of picBody calls DrawObjects, which turns the time scroll bars
 * into a UTC instant, computes orbits, applies zoom and rotation, has DrawStars place the bodies
 * for the mode, and draws everything into bmpBody. Mouse handlers add to the view rotation or the
 * object rotation, and LastRotate is reset whenever star positions must be recomputed. Three
 * timers drive the auto time-lapse, the control panel roll animation and the setup panel slide.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using VELDETRO;
using ISOPTabletLib;

namespace VeldeVan
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Settings store filled from VeldeVan.ini in Load and written back by btnOK_Click. Each
        /// IniParam below carries a key and its default text, and each is registered with this
        /// store in Load.
        /// </summary>
        ParamFile Param = new ParamFile("");
        /// <summary>
        /// Index into cmbTimeZone. The hour offset itself is kept in param_TimeZone, and the two
        /// are saved independently of each other.
        /// </summary>
        IniParam param_TimeZoneIndex = new IniParam("TimeZoneIndex", "0", "");
        IniParam param_TimeZone = new IniParam("TimeZone", "9.0", "");
        /// <summary>
        /// Longitude of the observation point (east positive, limited to -180..180 by the setup
        /// panel). The next line holds its latitude (-90..90). SetParamValues copies both into
        /// places[2].
        /// </summary>
        IniParam param_ViewPointSlice = new IniParam("ViewPointSlice", "135.0", "");
        IniParam param_ViewPointTrack = new IniParam("ViewPointTrack", "35.0", "");
        IniParam param_PolerMark = new IniParam("PolerMark", "True", "");
        IniParam param_ViewPointMark = new IniParam("ViewPointMark", "True", "");
        IniParam param_SunLight = new IniParam("SunLight", "True", "");
        IniParam param_Celestial = new IniParam("Celestial", "True", "");
        IniParam param_Constellation = new IniParam("Constellation", "False", "");
        IniParam param_ConstellationLine = new IniParam("ConstellationLine", "False", "");
        IniParam param_Boundary = new IniParam("Boundary", "False", "");
        /// <summary>
        /// Default index 6 selects the "up to 6th magnitude" entry of the star combo boxes. Index 0
        /// hides stars and index 7 shows all of them.
        /// </summary>
        IniParam param_DispStarsIndex = new IniParam("DispStarsIndex", "6", "");
        /// <summary>
        /// Area index 0 is "back only" and name index 0 is "no names". SetParamValues applies both
        /// over the values Load sets first.
        /// </summary>
        IniParam param_DispAreaIndex = new IniParam("DispAreaIndex", "0", "");
        IniParam param_DispNameIndex = new IniParam("DispNameIndex", "0", "");

        /// <summary>
        /// Frame counter and direction for the control panel roll run by timer2. Hiding counts 0 up
        /// to 10 with step +1, showing counts 10 down to 0 with step -1, and leaving the 0..10
        /// range ends the roll.
        /// </summary>
        int RollCount = 0;
        int RollStep = 0;
        /// <summary>
        /// Produces each frame of the panel roll from bmpPanelBack and bmpPanel.
        /// </summary>
        ISOPRollV3D vRoll = new ISOPRollV3D();
        ISOPRollH3D hRoll = new ISOPRollH3D();
        /// <summary>
        /// Loaded from resources in Load, with black made transparent.
        /// </summary>
        Bitmap bmpGround = null;
        /// <summary>
        /// Screen capture of pnlControl, taken at the moment the panel is hidden.
        /// </summary>
        Bitmap bmpPanel;
        /// <summary>
        /// Image of what lies behind the panel, which the roll covers or reveals. It is first
        /// created on a hide, and chkViewPanel starts checked, so a hide always comes before a show
        /// reuses it.
        /// </summary>
        Bitmap bmpPanelBack;

        /// <summary>
        /// Created in Load from the renderer, and passed to every Stars and Planets instance built
        /// later.
        /// </summary>
        internal glut glut;
        internal tyut tyut;
   
        /// <summary>
        /// Off-screen frame the scene is drawn into. It is recreated at the picture box size
        /// whenever picBody is resized.
        /// </summary>
        Bitmap bmpBody;
        /// <summary>
        /// Instant being displayed, in UTC. DrawObjects recomputes it on every draw from the clock,
        /// TimeZone and the five offset bars.
        /// </summary>
        DateTime UTC;
        /// <summary>
        /// Last local time for which the LED image was produced. The image is regenerated only when
        /// the local time differs from it.
        /// </summary>
        DateTime LastTime;
        /// <summary>
        /// Created in Load on picBody and null before that, so no handler that uses it may run
        /// earlier.
        /// </summary>
        GL3D ty = null;
        LEDClock LEDClock = new LEDClock("VeldeVan", "LEDOnOff.jpg");
        /// <summary>
        /// When one of these flags is false, the matching component of a drag-driven view rotation
        /// is set to zero, which locks that axis.
        /// </summary>
        public bool AllowLookAtRotateY = true;
        public bool AllowLookAtRotateX = true;
        public bool AllowLookAtRotateZ = true;
        /// <summary>
        /// Committed rotation of an object grabbed by a drag. RotateMove holds the in-progress part
        /// until Mouse_MouseUp adds it in.
        /// </summary>
        Point3D Rotate = new Point3D(0, 0, 0);
        /// <summary>
        /// Preset view angle for the current mode. Examples are Y = 90 for the summer solstice
        /// entry, or the angle tracking the target's RA and Dec in the Earth-based planet views.
        /// </summary>
        Point3D LookAtAngle = new Point3D(0, 0, 0);
        Point3D RotateMove = new Point3D(0, 0, 0);
        /// <summary>
        /// Committed view rotation from drags and from auto rotation. LookAtMove holds the current
        /// drag plus the Ctrl+wheel roll on Z.
        /// </summary>
        Point3D LookRotated = new Point3D(0, 0, 0);
        Point3D LookAtMove = new Point3D(0, 0, 0);
        /// <summary>
        /// Sum of the three rotation parts applied at the last draw. LastRotate keeps the previous
        /// sum so star positions are recalculated only when it changes. Assigning (-1,-1,-1) is
        /// used throughout as a marker: the next comparison then differs (unless the rotation is
        /// exactly that value), which forces recalculation.
        /// </summary>
        Point3D CurrRotate = new Point3D(0, 0, 0);
        Point3D LastRotate = new Point3D(-1, -1, -1);
        /// <summary>
        /// Multiplier on the zoom bar. It is 1 by default, 1.5 for orbits, 0.3 or 0.2 for the
        /// observation-point views, and 1/DistanceRate of the moon in the moon views.
        /// </summary>
        double ZoomRate = 1;
        /// <summary>
        /// Current viewing mode. MaskView and MaskCoordimate extract the view family and the
        /// coordinate system from it.
        /// </summary>
        LookAt LookAt = LookAt.FromSun;
        /// <summary>
        /// Hours east of UTC. DrawObjects subtracts it from the machine clock to obtain UTC.
        /// </summary>
        float TimeZone = 9.0F;
        Boolean PolerMark = true;
        Boolean ViewPointMark = true;
        /// <summary>
        /// planets is replaced by a new instance on every mode change, while stars lives for the
        /// whole life of the form.
        /// </summary>
        Light Light = null;
        Stars stars = null;
        Planets planets = null;
        /// <summary>
        /// The two most recently clicked bodies, whose distance ToolTipPlanetInfos reports. A mode
        /// change clears both.
        /// </summary>
        Planet LastSelectPlanet1 = null;
        Planet LastSelectPlanet2 = null;
        /// <summary>
        /// Fixed north and south pole positions, followed by the observation point as (longitude,
        /// latitude). ViewPoint exposes the third entry, and SetParamValues overwrites it from the
        /// ini file.
        /// </summary>
        System.Drawing.PointF[] places = { new System.Drawing.PointF(0.0000f, 90.0000f),//North Poler
                                           new System.Drawing.PointF(0.0000f, -90.0000f),//South Poler
                                           new System.Drawing.PointF( 135.7580f, 35.0184f)};

        internal System.Drawing.PointF ViewPoint
        {
            set { places[2] = value; }
            get { return places[2]; }
        }
        /// <summary>
        /// Star whose tooltip is showing, so hovering over the same star does not show it again.
        /// </summary>
        StarInfo CurrentStar = null;
        /// <summary>
        /// Surface hit at mouse-down. It decides whether a drag turns the whole view (null) or that
        /// object.
        /// </summary>
        Surface SelectedFace = null;
        Planet CurrentPlanet = null;
        /// <summary>
        /// Draw count and summed milliseconds, used for the average that DrawObjects prints.
        /// </summary>
        int DrawCount = 0;
        long DrawTime = 0;
        /// <summary>
        /// Shown during Load and closed on the first paint of picBody.
        /// </summary>
        frmSplash Splash = null;

        /// <summary>
        /// Auto-mode state for timer1. WaitTime counts ticks between rotation bursts, AutoAngle
        /// counts degrees within a burst (up to 45), AutoAngleX and AutoAngleXStep sweep the X tilt
        /// between -90 and 90, and IsRotate enables that sweep on alternate full turns.
        /// </summary>
        int WaitTime = 0;
        float AutoAngle = 0;
        float AutoAngleX = 0;
        float AutoAngleXStep = 1;
        bool IsRotate = false;
        bool IsNoStop = false;
        /// <summary>
        /// IsMd tracks a drag on the control panel grip, IsDisp the direction of the setup panel
        /// slide, and IsMDSize a drag on either window grip. sx, sy and dpx, dpy hold the press
        /// points of those drags.
        /// </summary>
        bool IsMd = false;
        bool IsDisp = false;
        bool IsMDSize = false;
        int sx = 0;
        int sy = 0;
        int dpx;
        int dpy;
        #region Constractor

        /// <summary>
        /// Parks the control panel, the setup panel and the focus box just past the left edge. Load
        /// later brings the control panel into view, the setup panel slides in on demand, and
        /// txtFocus stays focusable while off screen.
        /// </summary>
        public frmMain()
            : base()
        {
            this.InitializeComponent();
            pnlControl.Left = -pnlControl.Width;
            pnlSetup.Left = -pnlSetup.Width;
            txtFocus.Left = -txtFocus.Width;
        }

        #endregion

        #region frmMain Events

        /// <summary>
        /// Order matters here. stars must exist before cmbDispStars.SelectedIndex fires LoadStars.
        /// cmbLookAt.SelectedIndex = 0 fires the handler that builds planets, and only after that
        /// may SetParamValues set chkLight, whose handler uses planets. The Paint handler is
        /// attached last, so no draw runs before planets exists.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            Splash = new frmSplash();
            Splash.BringToFront();
            Splash.Show();
            // Lets the splash paint before the long setup below blocks the UI thread.
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;
            // The exit control is a slider drawn on picExit. Slid_CheckedChanged closes the form
            // when it changes.
            Slid = new ISOPTabletLib.ISOPSlider(picExit, "⇒", "", "Exit", 0.4f);
            Slid.CheckedChanged += new EventHandler(Slid_CheckedChanged);
            Slid.Draw();
            // Each group header reuses the mode of its first child, so choosing a header acts like
            // choosing that child. For example, the sun-and-moon header gives FromSun.
            cmbLookAt.Items.Add(new LookAtItem("太陽系", LookAt.Planets));
            cmbLookAt.Items.Add(new LookAtItem("  惑星", LookAt.Planets));
            cmbLookAt.Items.Add(new LookAtItem("  軌道", LookAt.Orbits));
            cmbLookAt.Items.Add(new LookAtItem("太陽と月", LookAt.FromSun));
            cmbLookAt.Items.Add(new LookAtItem("　　太陽から", LookAt.FromSun));
            cmbLookAt.Items.Add(new LookAtItem("　　月から", LookAt.FromMoon));
            cmbLookAt.Items.Add(new LookAtItem("天球", LookAt.H0));
            cmbLookAt.Items.Add(new LookAtItem("　　春分点", LookAt.H0));
            cmbLookAt.Items.Add(new LookAtItem("　　夏至", LookAt.H6));
            cmbLookAt.Items.Add(new LookAtItem("　　秋分点", LookAt.H12));
            cmbLookAt.Items.Add(new LookAtItem("　　冬至", LookAt.H18));
            cmbLookAt.Items.Add(new LookAtItem("　　天の北極", LookAt.DEC0));
            cmbLookAt.Items.Add(new LookAtItem("　　天の南極", LookAt.DEC180));
            cmbLookAt.Items.Add(new LookAtItem("観測点の空", LookAt.VS));
            cmbLookAt.Items.Add(new LookAtItem("　　東向", LookAt.VE));
            cmbLookAt.Items.Add(new LookAtItem("　　西向", LookAt.VW));
            cmbLookAt.Items.Add(new LookAtItem("　　南向", LookAt.VS));
            cmbLookAt.Items.Add(new LookAtItem("　　北向", LookAt.VN));
            cmbLookAt.Items.Add(new LookAtItem("　　真上", LookAt.VU));
            cmbLookAt.Items.Add(new LookAtItem("地球から各惑星と月", LookAt.Moon));
            cmbLookAt.Items.Add(new LookAtItem("　　月", LookAt.Moon));
            cmbLookAt.Items.Add(new LookAtItem("　　水星", LookAt.Mercury));
            cmbLookAt.Items.Add(new LookAtItem("　　金星", LookAt.Venus));
            cmbLookAt.Items.Add(new LookAtItem("　　火星", LookAt.Mars));
            cmbLookAt.Items.Add(new LookAtItem("　　木星", LookAt.Jupiter));
            cmbLookAt.Items.Add(new LookAtItem("　　土星", LookAt.Saturn));
            cmbLookAt.Items.Add(new LookAtItem("　　天王星", LookAt.Uranus));
            cmbLookAt.Items.Add(new LookAtItem("　　海王星", LookAt.Neptune));
            // Every parameter must be added before ReadParamFile so that the stored values are
            // read into it.
            this.Param.Add(this.param_TimeZoneIndex);
            this.Param.Add(this.param_TimeZone);
            this.Param.Add(this.param_ViewPointSlice);
            this.Param.Add(this.param_ViewPointTrack);
            this.Param.Add(this.param_PolerMark);
            this.Param.Add(this.param_ViewPointMark);
            this.Param.Add(this.param_SunLight);
            this.Param.Add(this.param_Celestial);
            this.Param.Add(this.param_Constellation);
            this.Param.Add(this.param_ConstellationLine);
            this.Param.Add(this.param_Boundary);
            this.Param.Add(this.param_DispStarsIndex);
            this.Param.Add(this.param_DispAreaIndex);
            this.Param.Add(this.param_DispNameIndex);
            this.Param.ReadParamFile("VeldeVan.ini");
            this.bmpGround = Resource.GetRsourceImage("VeldeVan", "Ground.bmp");
            this.bmpGround.MakeTransparent(Color.Black);
            TimeZones.SetComboList(cmbTimeZone);
            bmpBody = new Bitmap(picBody.Width, picBody.Height);
            ty = new GL3D(picBody);
            ty.Font = this.Font;
            // Initial view size, look-at, perspective and camera for the renderer. DrawObjects
            // sets the camera position again from the scroll bars on every draw.
            ty.SetViewSize(bmpBody.Width, bmpBody.Height);
            ty.gluLookAt( 1.0F,1.0F,1.0F, 0.0F,0.0F,0.0F,0.0F,1.0F,0.0F);
            ty.gluPerspective(15.0F, 1.0F, 1.0F, 4000.0f);
            ty.SetCameraPoition(0.5F, 0.5F, 0.5F);
            // The light starts off, with its source on the Z axis. chkLight_CheckedChanged
            // switches it on when SetParamValues applies the SunLight setting.
            Light = new Light(ty);
            Light.LightPosition = new Point3D(0, 0, 4000);
            Light.LightColor = Color.FromArgb(32, 32, 32);
            this.Light.LightMin = 0;
            this.Light.IsLight = false;
            this.glut = new glut(ty);
            this.tyut = new tyut(ty, Application.StartupPath);
            stars = new Stars(ty, this.glut, this.tyut, 40f, new Size(bmpBody.Width, bmpBody.Height));
            // Index 0 (the solar-system header, mode Planets) fires
            // cmbLookAt_SelectedIndexChanged, which creates planets.
            cmbLookAt.SelectedIndex = 0;
            cmbDispArea.SelectedIndex = 0;
            // SetParamValues below replaces these starting indexes with the stored ones.
            cmbDispName.SelectedIndex = 1;
            cmbDispStars.SelectedIndex = 0;
            SetParamValues();
            // Brings the control panel into view.
            pnlControl.Left = 170;
            ty.Mouse.MouseDown += new MouseControl.MouseEventArgsHandler(Mouse_MouseDown);
            ty.Mouse.MouseMove += new MouseControl.MouseEventArgsHandler(Mouse_MouseMove);
            ty.Mouse.MouseUp += new MouseControl.MouseEventArgsHandler(Mouse_MouseUp);
            ty.Mouse.MouseWheel += new MouseControl.MouseEventArgsHandler(Mouse_MouseWheel);
            picBody.Paint += new PaintEventHandler(picBody_Paint);
            lblUTC.Visible = true;
            chkAuto.Visible = true;
            chkViewPanel.Visible = true;
            this.Cursor = Cursors.Default;
            // Starting point for the LED time comparison in DrawObjects.
            LastTime = DateTime.Now;
        }
        #region ISOPSlider
        /// <summary>
        /// Created in Load on picExit.
        /// </summary>
        ISOPTabletLib.ISOPSlider Slid;
        #endregion ISPSlider

        #endregion frmMain Events

        #region Object Controls Events

        /// <summary>
        /// Moves focus to the off-screen txtFocus, then remembers the surface under the pointer.
        /// Clicking a planet shows the distance between the last two selected bodies.
        /// </summary>
        void Mouse_MouseDown(object sender, MouseEventArgs e)
        {
            this.txtFocus.Focus();
            this.SelectedFace = ty.Surfaces.GetFace(e.X, e.Y);
            if (this.SelectedFace != null && this.SelectedFace.ParentObject.Tag != null)
            {
                // Only types whose direct base type is Planet pass this test; Planet itself and
                // deeper subclasses do not.
                if (this.SelectedFace.ParentObject.Tag.GetType().BaseType == typeof(Planet))
                {
                    Planet plt = (Planet)this.SelectedFace.ParentObject.Tag;
                    this.ToolTipPlanetInfos(plt, e);
                }

            }
        }

        /// <summary>
        /// While a button is held and no modifier key is down, the drag becomes an angle: dist =
        /// 360 × FarXY / (2π·r), which converts an arc length to degrees on a circle of radius r.
        /// Without a button held, the method only updates tooltips.
        /// </summary>
        void Mouse_MouseMove(object sender, MouseEventArgs e)
        {
            if (ty.Mouse.IsDown)
            {
                if (!ty.KeyShift && !ty.KeyCtrl && !ty.KeyAlt)
                {
                    // The drag direction is split between the axes. The X share is Sin(angle) and
                    // the Y share is Sin(angle + 90), which equals Cos(angle).
                    float angle = ty.Mouse.MoveAngle();
                    float cos = (float)Math.Sin(Math.PI * angle / 180);
                    float sin = (float)Math.Sin(Math.PI * (angle + 90) / 180);
                    float len;
                    float dist;
                    if (this.SelectedFace == null)
                    {
                        // With no surface grabbed, r is 150, so a FarXY of 100 gives about 38.2
                        // degrees of view rotation.
                        len = (float)Math.PI * 2 * 150;
                        dist = 360 * ty.Mouse.FarXY / len;
                        LookAtMove.X = dist * cos;
                        LookAtMove.Y = dist * sin;
                        // Locked axes are zeroed after the split.
                        if (!AllowLookAtRotateX) LookAtMove.X = 0;
                        if (!AllowLookAtRotateY) LookAtMove.Y = 0;
                        if (!AllowLookAtRotateZ) LookAtMove.Z = 0;
                    }
                    else
                    {
                        // With a surface grabbed, r is the length of that face's FacePoint, so
                        // objects with a larger radius turn less for the same drag.
                        len = (float)(this.SelectedFace.FacePoint.Length * 2 * Math.PI);
                        dist = 360 * ty.Mouse.FarXY / len;
                        RotateMove.X = -dist * cos;
                        RotateMove.Y = dist * sin;
                        // Rotates the grabbed object at once to the committed Rotate plus this
                        // drag. Rotate itself changes only on mouse-up.
                        ty.glRotate(Rotate.X + RotateMove.X, Rotate.Y + RotateMove.Y, Rotate.Z);
                    }
                    picBody.Invalidate();
                }
            }
            else
            {
                // Hover path: look up the star and the surface under the pointer for tooltips.
                StarInfo si = stars.GetStarInfo(e.X, e.Y);
                this.SelectedFace = ty.Surfaces.GetFace(e.X, e.Y);
                if (this.SelectedFace != null && this.SelectedFace.ParentObject.Tag != null)
                {
                    if (this.SelectedFace.ParentObject.Tag.GetType().BaseType == typeof(Planet))
                    {
                        Planet plt = (Planet)this.SelectedFace.ParentObject.Tag;
                        // Shows a tooltip only when a different planet comes under the pointer.
                        if (plt != this.CurrentPlanet)
                            this.ToolTipPlanetInfo(plt, e);
                    }
                }
                else this.CurrentPlanet = null;
                // A star tooltip appears only for a different star. Moving off all stars clears
                // CurrentStar, so the same star shows again on re-entry.
                if (si != null && si != this.CurrentStar)
                {
                    ToolTipStarInfo(si, e);
                }
                else
                {
                    CurrentStar = null;
                }
            }

        }

        /// <summary>
        /// Commits the finished drag into LookRotated if no surface was grabbed, otherwise into
        /// Rotate. LookAtMove keeps its Z because the Ctrl+wheel roll is stored only there and
        /// would otherwise be lost.
        /// </summary>
        void Mouse_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.SelectedFace == null)
            {
                LookRotated.X += LookAtMove.X;
                LookRotated.Y += LookAtMove.Y;
            }
            else
            {
                Rotate.X += RotateMove.X;
                Rotate.Y += RotateMove.Y;
            }
            LookAtMove = new Point3D(0, 0, LookAtMove.Z);
            RotateMove = new Point3D(0, 0, 0);
            this.SelectedFace = null;
        }

        /// <summary>
        /// Over empty sky, a plain wheel step changes vsZoom by -Delta/20, so one 120 notch
        /// subtracts 6. The strict bounds keep the value strictly between 15 and 300; a step that
        /// would reach or pass a bound is dropped. With Ctrl held, one notch adds -2 degrees to the
        /// Z roll (integer division 120 / -60).
        /// </summary>
        void Mouse_MouseWheel(object sender, MouseEventArgs e)
        {
            if (ty.Surfaces.GetFace(e.X, e.Y) == null && ModifierKeys == Keys.None)
            {
                if (this.vsZoom.Value + (e.Delta / -20) < this.vsZoom.Maximum
                && this.vsZoom.Value + (e.Delta / -20) > this.vsZoom.Minimum)
                    this.vsZoom.Value += (e.Delta / -20);
            }
            else if (ty.Surfaces.GetFace(e.X, e.Y) == null && ModifierKeys == Keys.Control)
            {
                LookAtMove.Z += (e.Delta / -60);
                // Applies the new roll immediately; the full rotation is recomputed again on the
                // next draw.
                ty.gluLookRotate(LookRotated.X + LookAtAngle.X, LookRotated.Y + LookAtAngle.Y, LookRotated.Z + LookAtAngle.Z + LookAtMove.Z);
            }
            picBody.Invalidate();
        }

        /// <summary>
        /// Builds "ID / Name" followed by right ascension and declination lines. A star without an
        /// ID starts with its name. The balloon stays for 3 seconds.
        /// </summary>
        void ToolTipStarInfo(StarInfo si, MouseEventArgs e)
        {
            this.CurrentStar = si;
            this.toolTip1.IsBalloon = true;
            string s = si.ID;
            if (!String.IsNullOrEmpty(s)) s += " / ";
            if (!String.IsNullOrEmpty(si.Name)) s = s + si.Name + "\r\n";
            s = s + "赤経：" + Star.GetRATime(si.sliceHour) + "\r\n";
            s = s + "赤緯：" + Star.GetDec(si.stackAngle);
            this.toolTip1.Show(s, picBody, new Point(e.X, e.Y), 3000);
        }

        //This procedure shows the Tooltip. 
        void ToolTipPlanetInfo(Planet plt, MouseEventArgs e)
        {
            // In the solar-system views the tooltip shows ecliptic longitude and latitude from RA0
            // and Dec0. In every other mode it shows right ascension as time, and declination,
            // from RA and Dec.
            this.CurrentPlanet = plt;
            this.toolTip1.IsBalloon = true;
            string s = "";
            s = plt.PlanetInfo.Name+ "\r\n";
            if ((LookAt & LookAt.ViewSunSystem) == LookAt.ViewSunSystem)
            {
                s = s + "黄経：" + Star.GetDegString(plt.OrbitInfo.RA0) + "\r\n";
                s = s + "黄緯：" + Star.GetDegString(plt.OrbitInfo.Dec0);
            }
            else
            {
                s = s + "赤経：" + Star.GetTimeString(plt.OrbitInfo.RA) + "\r\n";
                s = s + "赤緯：" + Star.GetDegString(plt.OrbitInfo.Dec);
            }
            this.toolTip1.Show(s, picBody, new Point(e.X, e.Y), 3000);
        }
        //This procedure shows the Tooltip. 
        void ToolTipPlanetInfos(Planet plt, MouseEventArgs e)
        {
            // Keeps the last two clicked bodies as a pair. Clicking a new body moves the previous
            // one into LastSelectPlanet1; clicking the same body again keeps its partner. With no
            // partner yet, Earth pairs with the Sun and any other body pairs with Earth.
            string s = "";
            bool IsSameSelect = false;
            IsSameSelect = (LastSelectPlanet2 == plt);
            if (!IsSameSelect) LastSelectPlanet1 = LastSelectPlanet2;
            LastSelectPlanet2 = plt;
            if (LastSelectPlanet1 == null)
            {
                if (plt.GetType() == typeof(Earth))
                    LastSelectPlanet1 = planets.sun;
                else LastSelectPlanet1 = planets.earth;
            }
            // The Sun is placed at the origin and the Moon's XYZ is added to Earth's, so both ends
            // are in one frame before the distance is taken.
            PointD source = LastSelectPlanet1.OrbitInfo.XYZ;
            PointD target = LastSelectPlanet2.OrbitInfo.XYZ;
            if (LastSelectPlanet1.GetType() == typeof(Sun))
                source = new PointD(0, 0, 0);
            if (LastSelectPlanet1.GetType() == typeof(Moon))
                source = source.Add(planets.earth.OrbitInfo.XYZ);
            if (LastSelectPlanet2.GetType() == typeof(Sun))
                target = new PointD(0, 0, 0);
            if (LastSelectPlanet2.GetType() == typeof(Moon))
                target = target.Add(planets.earth.OrbitInfo.XYZ);
            double dist = this.HowFar(source, target);
            // Light time: the distance, in metres as the Km label implies, divided by 299,792,458
            // gives seconds, and multiplying by 10,000,000 gives ticks. For the Moon at
            // 384,400,000 m this is about 1.282 s, shown as 1秒282; the hour and minute parts
            // appear only when non-zero.
            TimeSpan ts = new TimeSpan((long)((dist / 299792458) * 10000000));
            s = LastSelectPlanet1.PlanetInfo.Name + " <-> " + LastSelectPlanet2.PlanetInfo.Name + "\r\n";
            s = s + "現在の距離約：" + (dist / 1000).ToString("#,##0Km\r\n");
            s += "　光速で：";
            if (ts.Hours > 0) s = s + ts.Hours.ToString("#0") + "時間";
            if (ts.Minutes > 0) s = s + ts.Minutes.ToString("#0") + "分";
            s = s + ts.Seconds.ToString("#0") + "秒";
            s += ts.Milliseconds.ToString("000");
            // Travel time at 300,000/3600 ≈ 83.3 per second, i.e. 300 km/h with distances in
            // metres. The Moon example gives 4,612,800 s, about 53 days 9 hours. Whole years of
            // 365.25 days are split out first.
            ts = new TimeSpan((long)(dist / (300000.0 / 3600) * 10000000));
            s += "\r\n新幹線で：";
            double years = Math.Truncate(ts.Days / 365.25);
            if (years > 0) s = s + years.ToString("#0") + "年";
                s = s + (ts.Days - (years * 365.25)).ToString("#0") + "日";
            s = s + ts.Hours.ToString("#0") + "時間";

            // Unlike the hover tooltips, this one is not a balloon.
            this.toolTip1.IsBalloon = false;
            this.toolTip1.Show(s, picBody, new Point(e.X, e.Y), 3000);
        }

        /// <summary>
        /// Straight-line distance between two points, in the units of OrbitInfo.XYZ.
        /// </summary>
        double HowFar(PointD a, PointD b)
        {
            return Math.Sqrt(((a.x - b.x) * (a.x - b.x)) + ((a.y - b.y) * (a.y - b.y)) + ((a.z - b.z) * (a.z - b.z)));
        }
        /// <summary>
        /// Drawing is skipped while timer3 slides the setup panel. The first paint also closes the
        /// splash that Load showed.
        /// </summary>
        private void picBody_Paint(object sender, PaintEventArgs e)
        {
            if (bmpBody != null && !timer3.Enabled)
            {
                DrawObjects();
                e.Graphics.DrawImage(bmpBody, 0, 0);
            }
            if (Splash != null) Splash.Close();
            Splash = null;
        }

        /// <summary>
        /// A zero width or height (for example when minimized) is skipped because a Bitmap cannot
        /// have a zero dimension. The star map is rebuilt for the new size, and LastRotate is reset
        /// so star positions are recalculated.
        /// </summary>
        private void picBody_Resize(object sender, EventArgs e)
        {
            if (ty != null && bmpBody != null)
            {
                if (picBody.Width > 0 && picBody.Height > 0)
                {
                    bmpBody.Dispose();
                    bmpBody = new Bitmap(picBody.Width, picBody.Height);
                    picBody.Image = bmpBody;
                    ty.SetViewSize(bmpBody.Width, bmpBody.Height);
                    if (this.stars != null)
                        stars.CreateMap(new Size(bmpBody.Width, bmpBody.Height));
                    LastRotate = new Point3D(-1, -1, -1);
                    picBody.Invalidate();
                }
            }
        }
        #endregion Control Events

        #region Process

        /// <summary>
        /// Renders one frame into bmpBody. It builds UTC and the date labels, sets camera, scale
        /// and rotation, computes orbits, and has DrawStars place the bodies for the mode. It then
        /// recomputes star positions if the view moved, and paints the back-side labels and stars,
        /// the 3D surfaces, the front-side labels and stars, and finally the orientation gauge.
        /// </summary>
        void DrawObjects()
        {
            DateTime dt = DateTime.Now;
            #region Date Time and Time Line Calc

            try
            {
                // The machine clock is taken as local time TimeZone hours east of UTC; for
                // example, 21:00 with TimeZone 9 gives 12:00 UTC. The year, month, day, hour and
                // minute offsets from the bars are then added in that order.
                UTC = DateTime.Now.AddHours(-TimeZone);
                UTC = UTC.AddYears(this.hsYear.Value);
                UTC = UTC.AddMonths(this.hsMonth.Value);
                UTC = UTC.AddDays(this.hsDay.Value);
                UTC = UTC.AddHours(this.hsHour.Value);
                UTC = UTC.AddMinutes(this.hsMinute.Value);
            }
            catch (Exception)
            {
                // AddYears and the other Add calls throw when the result leaves the DateTime
                // range. In that case every offset except the year is cleared and the current time
                // is used.
                this.hsMonth.Value = 0;
                this.hsDay.Value = 0;
                this.hsHour.Value = 0;
                this.hsMinute.Value = 0;
                UTC = DateTime.Now.AddHours(-TimeZone);
            }

            DateTime LocalTime = UTC.AddHours(TimeZone);
            lblYear.Text = LocalTime.Year.ToString();
            lblMonth.Text = LocalTime.Month.ToString();
            lblDay.Text = LocalTime.Day.ToString();
            lblHour.Text = LocalTime.Hour.ToString();
            lblMinute.Text = LocalTime.Minute.ToString();
            // Regenerates the LED image and the UTC label only when the local time differs from
            // the last one drawn.
            if (LastTime != LocalTime)
            {
                picLEDLocal.Image = this.LEDClock.GetLEDDateTime(LocalTime, "yyyy/MM/dd HH:mm:ss");
                lblUTC.Text = "UTC "+UTC.ToString();
                LastTime = LocalTime;
            }

            #endregion
            #region View Zoom and Angle Calc
            // Converts longitude to hours at 15 degrees per hour, so 135 east gives 9.
            Planet.TimeDiff = this.ViewPoint.X / 15.0F;
            // The camera comes from the left/right and up/down bars on every draw, each 0..100
            // mapped to 0..1 with 50 as the centre. This overrides whatever the mode handler set.
            ty.SetCameraPoition(hsLeftRight.Value / 100f, vsUpDown.Value / 100f, 0.5F);
            ty.SetViewSize(bmpBody.Width, bmpBody.Height);
            this.planets.CalcOrbit(this.UTC, this.LookAt);
            // In the moon views the zoom factor is set to 1/DistanceRate of the moon, recomputed
            // on every draw.
            if (this.LookAt == LookAt.Moon ||
                this.LookAt == LookAt.FromMoon) this.ZoomRate = 1.0 / this.planets.moon.OrbitInfo.DistanceRate;
            // Scale = zoom bar / 300 × ZoomRate. The default 150 with ZoomRate 1 gives 0.5; in
            // Orbits mode (ZoomRate 1.5) it gives 0.75.
            float scale = (float)(((double)vsZoom.Value / 300) * ZoomRate);
            ty.glScale(scale, scale, scale);

            // Total view rotation is the committed rotation plus the mode's preset angle plus the
            // drag in progress.
            CurrRotate = new Point3D(LookRotated.X + LookAtAngle.X + LookAtMove.X,
                                     LookRotated.Y + LookAtAngle.Y + LookAtMove.Y,
                                     LookRotated.Z + LookAtAngle.Z + LookAtMove.Z);
            ty.gluLookRotate(CurrRotate.X, CurrRotate.Y, CurrRotate.Z);
            #endregion
            Light.LightRotate(0, 0, 0);
            // Star layers are collected as flags from the display controls. The celestial grid
            // flag depends on whether the mode uses Earth or Sun coordinates, and stars are
            // included unless the first entry (no stars) is chosen.
            StarDataType StarType = 0;
            if ((this.LookAt & LookAt.MaskCoordimate) == LookAt.EarthCoordimate)
            {
                if (this.chkCelestial.Checked) StarType |= StarDataType.EarthCelestial;
            }
            else
            {
                if (this.chkCelestial.Checked) StarType |= StarDataType.SunCelestial;

            }

            if (this.chkConstellation.Checked) StarType |= StarDataType.Constellation;
            if (this.chkConstellationLine.Checked) StarType |= StarDataType.ConstellationLine;
            if (this.chkBoundary.Checked) StarType |= StarDataType.ConstellationBoundary;
            if (this.chkMilkyway.Checked) StarType |= StarDataType.Milkyway;
            if (this.cmbDispStars.SelectedIndex != 0) StarType |= StarDataType.Stars;
            this.stars.DrawPositionIni(this.UTC, this.planets, this.LookAt, StarType, this.ViewPoint);
            // Star positions are recomputed when the rotation changed since the last draw, and on
            // every draw in the observation-point and single-planet view families.
            bool IsMove = !(CurrRotate.Equals(LastRotate) && (LookAt & LookAt.MaskView) != LookAt.ViewPoint) || (LookAt & LookAt.MaskView) == LookAt.ViewPlanet;
            // Star Position 計算
            if (IsMove)
            {
                this.stars.DrawPosition();
                this.stars.DrawPosition2();
                this.stars.DrawPosition3();
            }
            DrawStars(this.UTC, this.cmbDispArea.SelectedIndex);
            Graphics g = Graphics.FromImage(bmpBody);
            Matrix4x4 base_matrix;
            try
            {
                g.Clear(Color.Black);
                g.TranslateTransform(ty.Center.X, ty.Center.Y);
                // The surface list is built from the root object only when it is empty, so it is
                // reused across frames.
                if (ty.Surfaces.Count == 0)
                {
                    ty.Surfaces.Clear();
                    ty.CreateSurface(ty.RootObject, ty.RootObject.Surfaces, g);
                }

                ty.CalcObjectsPoints(ty.Surfaces);
                // Area index 0 (back only) and 2 (all) draw names and stars before the surfaces,
                // so bodies cover them. Indexes 1 and 2 draw the front-side pass after the
                // surfaces, so with index 2 names are drawn twice.
                if (this.cmbDispArea.SelectedIndex == 0 ||
                    this.cmbDispArea.SelectedIndex == 2)
                {
                    this.planets.DrawName(g, false, this.cmbDispName.SelectedIndex);
                    this.stars.Draw(g, IsMove, false, this.LookAt, StarType, this.cmbDispName.SelectedIndex);
                }
                // Orbit lines are drawn only in Orbits mode, and before the surfaces.
                if (this.LookAt == LookAt.Orbits)
                    this.planets.DrawOrbitLine(g, false);
                ty.Surfaces.Draw(bmpBody, ty.Center);
                if (this.cmbDispArea.SelectedIndex == 1 ||
                    this.cmbDispArea.SelectedIndex == 2)
                {
                    this.planets.DrawName(g, false, this.cmbDispName.SelectedIndex);
                    this.stars.Draw(g, IsMove, true, this.LookAt, StarType, this.cmbDispName.SelectedIndex);
                }
                // The orientation gauge uses only the user rotation, without the mode's preset
                // LookAtAngle. It is placed at (70, 70) in bitmap pixels, since g is already
                // translated to the centre.
                base_matrix = Object3D.CreateRotationBase(LookRotated.X + LookAtMove.X,LookRotated.Y + LookAtMove.Y,LookRotated.Z + LookAtMove.Z);
                ty.DrawScale(g,base_matrix,new Angles(LookRotated.X + LookAtMove.X, LookRotated.Y + LookAtMove.Y, LookRotated.Z + LookAtMove.Z),
                    new System.Drawing.PointF(70 - ty.Center.X,70 - ty.Center.Y), 50, false);
            }
            finally
            {
                if (g != null) g.Dispose();
            }

            // Remembered so the next draw can skip recomputing star positions if nothing moved.
            LastRotate = CurrRotate;

            // Elapsed time since the start of the method. Its millisecond part is added to the
            // running total, and the average is written to the console.
            long lms = DateTime.Now.ToBinary() - dt.ToBinary();
            TimeSpan ts = new TimeSpan(lms);

            DrawCount++;
            DrawTime += ts.Milliseconds;

            Console.WriteLine("Draw ms:" + ts.Milliseconds.ToString() + " ave:" + (DrawTime / DrawCount).ToString());
        }

        /// <summary>
        /// Drow Stars
        /// </summary>
        /// <param name="UTC"></param>
        /// <param name="DispArea"></param>
        private void DrawStars(DateTime UTC, int DispArea)
        {

            #region var param
            // Places the bodies for the current view family, then planets.DrawOnCelestial projects
            // them onto the sky. It reads OrbitInfo, so CalcOrbit for this UTC must have run
            // first; DrawObjects and the ViewEarth setup both call it beforehand.
            double earthRA = planets.earth.OrbitInfo.RA;
            double earthDEC = planets.earth.OrbitInfo.Dec;
            double earthAngle = planets.earth.GetRotateAngle(UTC, 0);
            double moonRA = planets.moon.OrbitInfo.RA;
            double moonDEC = planets.moon.OrbitInfo.Dec;
            double sunRA = this.planets.sun.OrbitInfo.RA;
            double sunDEC = planets.sun.OrbitInfo.Dec;
            double sunAngle = planets.sun.GetRotateAngle(UTC, 0);
            LookAt View = this.LookAt & LookAt.MaskView;
            #endregion
            switch (View)
            {
                #region ViewCelestial
                case LookAt.ViewCelestial:
                    // Celestial view: the light follows the sun's declination and Earth's RA.
                    // Earth sits at the centre, tilted by its axis angle and turned by its
                    // rotation angle, and the moon is placed by its RA and Dec.
                    Light.LightRotate((float)sunDEC, (float)(180 + earthRA), 0);
                    planets.earth.Draw(this.Light, new Point3D(0, 0, 0), 0, (float)earthRA, 0,-(float)PlanetInfos.Earth.AxisAngle,(float)earthAngle -180,0);
                    planets.moon.Draw(this.Light, new Point3D(0, 0, 0), 8, (float)moonRA, (float)moonDEC, 0, -(float)moonRA, 0);
                    this.planets.DrawOnCelestial(UTC, this.stars, planets, 0, this.LookAt, DispArea);
                    break;
                #endregion ViewCelestial
                #region ViewSunSystem
                case LookAt.ViewSunSystem:
                    // Planets view: the sun, Earth and moon models are drawn, with the moon at the
                    // Earth model's position, and DrawSolar draws the rest. In Orbits mode only
                    // the orbiting planets are drawn.
                    if (this.LookAt == LookAt.Planets)
                    {
                        Light.LightRotate((float)(sunDEC - moonDEC), (float)(180 + earthRA), 0);
                        planets.sun.Draw(null, new Point3D(0, 0, 0), 0, 0, 0,0, (float)sunAngle, 0);
                        planets.earth.Draw(null, new Point3D(0, 0, 0), 8, (float)earthRA, 0,0, (float)earthAngle+180, 0);;
                        planets.moon.Draw(this.Light, planets.earth.earth.Position, 1.5F, (float)moonRA, (float)moonDEC, 0, -(float)moonRA, 0);
                        planets.DrawSolar(UTC);
                    }
                    if (this.LookAt == LookAt.Orbits)
                    {
                        planets.DrawOrbitPlantets(UTC, 1);
                    }
                    break;
                #endregion ViewSunSystem
                #region ViewPlanet
                case LookAt.ViewPlanet:
                    this.LastRotate = new Point3D(-1, -1, -1);
                    // View from the sun: Earth at the origin turned by its rotation angle, the
                    // moon offset by its RA relative to the sun's, and the sun drawn at its
                    // position on the radius-40 star sphere.
                    if (this.LookAt == LookAt.FromSun)
                    {
                        planets.earth.Draw(this.Light, new Point3D(0, 0, 0), 0, 0, 0,0, (float)(earthAngle + 180), (float)(180 - earthRA));
                        planets.moon.Draw(this.Light, new Point3D(0, 0, 0), 8, (float)(moonRA - sunRA), (float)moonDEC, 0, -(float)(moonRA + 180), 0);
                        planets.sun.Draw(this.stars.GetStarPosition((float)sunRA, (float)sunDEC, 40), null, 0, 0, 0, DispArea);
                        this.planets.DrawOnCelestial(UTC, this.stars, planets, 0, this.LookAt, DispArea);
                    }
                    if (this.LookAt == LookAt.FromMoon)
                    {
                        // View from the moon: the light follows the sun-moon difference in RA and
                        // Dec, and the moon model sits at the Earth model's position.
                        Light.LightRotate((float)(sunDEC - moonDEC), (float)(sunRA - moonRA), 0);
                        planets.earth.Draw(Light, new Point3D(0, 0, 0), 0, (float)earthRA, 0,0, (float)(earthAngle - 180), -(float)moonRA);
                        planets.moon.Draw(null, planets.earth.earth.Position, ty.far, 0, 0, 0, (float)moonRA, 0);
                        this.planets.DrawOnCelestial(UTC, this.stars, planets, 0, this.LookAt, DispArea);
                        this.ZoomRate = 1.0 / this.planets.moon.OrbitInfo.DistanceRate;
                    }
                    break;
                #endregion ViewPlanet
                #region ViewPoint
                case LookAt.ViewPoint:
                    this.LastRotate = new Point3D(-1, -1, -1);
                    // Slice angle from GetSliceAngle for the observer's longitude at this UTC,
                    // passed to DrawOnCelestial to turn the sky for the local view.
                    double Slice = planets.earth.GetSliceAngle(UTC,this.ViewPoint.X);

                    planets.earth.Draw(null, new Point3D(0, 0, 0), ty.far, 0, 0, 0, 0, 0);
                    planets.DrawOnCelestial(UTC, this.stars, planets, (float)Slice, this.LookAt, DispArea);
                    break;
                #endregion ViewPoint
                #region ViewEarth
                case LookAt.ViewEarth:

                    #region LookAtAngle calc
                    // Orbit info of the target body chosen by mode. Any mode not listed leaves it
                    // null, and the view angle is then left unchanged.
                    OrbitInfo info=null;
                    switch (this.LookAt)
                    {
                        case LookAt.Moon:
                            info = planets.moon.OrbitInfo;
                            break;
                        case LookAt.Mercury:
                            info = planets.mercury.OrbitInfo;
                            break;
                        case LookAt.Venus:
                            info = planets.venus.OrbitInfo;
                            break;
                        case LookAt.Mars:
                            info = planets.mars.OrbitInfo;
                            break;
                        case LookAt.Jupiter:
                            info = planets.jupiter.OrbitInfo;
                            break;
                        case LookAt.Saturn:
                            info = planets.saturn.OrbitInfo;
                            break;
                        case LookAt.Uranus:
                            info = planets.uranus.OrbitInfo;
                            break;
                        case LookAt.Neptune: 
                            info = planets.neptune.OrbitInfo;
                            break;
                    }
                    if (info != null)
                    {
                        // Aims the view at the target with X = -Dec and Y = RA + 180. For RA 90
                        // and Dec 20 this gives X = -20 and Y = 270.
                        LookAtAngle.X = - (float)(info.Dec);
                        LookAtAngle.Y =  (float)info.RA + 180;
                        ty.gluLookRotate(LookRotated.X + LookAtAngle.X + LookAtMove.X, LookRotated.Y + LookAtAngle.Y + LookAtMove.Y, LookRotated.Z + LookAtAngle.Z + LookAtMove.Z);
                    }
                    #endregion LookAtAngle calc

                    // Moon view: the zoom follows the moon's distance and the light follows the
                    // moon-Earth declination difference.
                    if (this.LookAt == LookAt.Moon)
                    {
                        this.ZoomRate = 1.0 / this.planets.moon.OrbitInfo.DistanceRate;
                        Light.LightRotate((float)(moonDEC - earthDEC), (float)earthRA + 180, 0);
                        this.planets.moon.Draw(this.Light, new Point3D(0, 0, 0), 0, 0, 0, 0, -(float)moonRA, 0);
                    }

                     planets.earth.Draw(null, new Point3D(0, 0, 0), ty.far, 0, 0,0, 0, 0);

                    this.planets.DrawOnCelestial(UTC, this.stars, planets, 0, this.LookAt, DispArea);
                    break;
                #endregion ViewEarth
            }

        }
        void PlanetCalcs()
        {
        }
        #endregion Process

        #region Contos Events

        /// <summary>
        /// Builds the scene for the newly chosen mode. The first switch runs on the mode being
        /// left, before LookAt is replaced, and undoes the enlarged scale of that planet's object.
        /// The rest resets angles, zoom and the selected pair, and creates a new Planets instance
        /// sized for the new view family.
        /// </summary>
        private void cmbLookAt_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtFocus.Focus();
            switch (this.LookAt)
            {
                case LookAt.Planets:
                    break;
                case LookAt.Orbits:
                    break;
                case LookAt.H0:
                    break;
                case LookAt.H6:
                    break;
                case LookAt.H12:
                    break;
                case LookAt.H18:
                    break;
                case LookAt.DEC0:
                    break;
                case LookAt.DEC180:
                    break;
                case LookAt.FromSun:
                    break;
                case LookAt.FromMoon:
                    break;
                case LookAt.VE:
                    break;
                case LookAt.VW:
                    break;
                case LookAt.VS:
                    break;
                case LookAt.VN:
                    break;
                case LookAt.VU:
                    break;
                case LookAt.Moon:
                    break;
                case LookAt.Mercury:
                    this.planets.mercury.mercury.ResetScale();
                    break;
                case LookAt.Venus:
                    this.planets.venus.venus.ResetScale();
                    break;
                case LookAt.Mars:
                    this.planets.mars.mars.ResetScale();
                    break;
                case LookAt.Jupiter:
                    this.planets.jupiter.jupiter.ResetScale();
                    break;
                case LookAt.Saturn:
                    this.planets.saturn.saturn.ResetScale();
                    break;
                case LookAt.Uranus:
                    this.planets.uranus.uranus.ResetScale();
                    break;
                case LookAt.Neptune:
                    this.planets.neptune.neptune.ResetScale();
                    break;
            }
            // Forces star positions to be recomputed for the new mode.
            this.LastRotate = new Point3D(-1, -1, -1);
            this.LookAt = ((LookAtItem)cmbLookAt.SelectedItem).LookAt;
            this.Cursor = Cursors.WaitCursor;
            ty.SetCameraPoition(0.5F, 0.5F, 0.5F);
            this.ty.glClear();
            Light.LightPosition = new Point3D(0, 0, ty.far);
            Light.LightRotate(0, 0, 0);
            // ResetAngles also returns the three bars to their centres; each bar change resets
            // LastRotate and invalidates.
            this.ResetAngles();
            ZoomRate = 1;
            LastSelectPlanet1 = null;
            LastSelectPlanet2 = null;
            this.LookAtAngle = new Point3D(0, 0, 0);
            LookAt Look = this.LookAt & LookAt.MaskView;
            // Transparency stays off unless the solar-system family or the Saturn and Uranus views
            // turn it on below.
            this.ty.IsUseTransparent = false;
            switch (Look)
            {
                #region ViewCelestial
                case LookAt.ViewCelestial:
                    planets = new Planets(ty,
                                     this.glut,
                                     this.tyut,
                                     40f,
                                     Look,
                                     chkLight.Checked,
                                     this.ViewPoint,
                                     0.2f,
                                     1.2f,
                                     0.4f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f);
                    #region Set View Angle
                    // Preset angles for the celestial sphere entries. The equinox and solstice
                    // entries turn Y by 0, 90, 180 or 270 degrees, and the two celestial poles
                    // tilt X by +90 or -90.
                    switch (this.LookAt)
                    {
                        case LookAt.H0:
                            LookAtAngle.Y = 0;
                            break;
                        case LookAt.H6:
                            LookAtAngle.Y = 90;
                            break;
                        case LookAt.H12:
                            LookAtAngle.Y = 180;
                            break;
                        case LookAt.H18:
                            LookAtAngle.Y = 270;
                            break;
                        case LookAt.DEC0:
                            LookAtAngle.X = 90;
                            break;
                        case LookAt.DEC180:
                            LookAtAngle.X = -90;
                            break;
                    }
                    #endregion Set View Angle
                    break;
                #endregion ViewCelestial
                #region ViewSunSystem
                case LookAt.ViewSunSystem:
                    this.ty.IsUseTransparent = true;
                    switch (this.LookAt)
                    {
                        case LookAt.Planets:
                            float sun_scale = 0.5f;
                            planets = new Planets(ty,
                                this.glut,
                                this.tyut,
                                40f,
                                Look,
                                this.chkLight.Checked,
                                this.ViewPoint,
                                1.0f,
                                sun_scale,
                                0.15f,
                                sun_scale * 0.38f,
                                sun_scale * 0.95f,
                                sun_scale * 0.53f,
                                sun_scale * 5f,
                                sun_scale * 4.5f,
                                sun_scale * 3f,
                                sun_scale * 2.9f);
                            break;
                        case LookAt.Orbits:
                            float scale = 0.1f;
                            planets = new Planets(ty,
                                this.glut,
                                this.tyut,
                                40f,
                                Look,
                                this.chkLight.Checked,
                                this.ViewPoint,
                                1 * scale,
                                scale,
                                0.05f,
                                scale * 0.38f,
                                scale * 0.95f,
                                scale * 0.53f,
                                scale * 2f,
                                scale * 1.8f,
                                scale * 1f,
                                scale * 0.9f);
                            // Orbit lines are built once here from the UTC of the last draw; later
                            // draws only draw them.
                            this.planets.CreateOrbitLines(this.UTC,1);
                            LookAtAngle.X = 20;
                            this.ZoomRate = 1.5;
                            break;
                    }
                    break;
                #endregion ViewSunSystem
                #region ViewPoint
                case LookAt.ViewPoint:
                    planets = new Planets(ty,
                                     this.glut,
                                     this.tyut,
                                     40f,
                                     Look,
                                     chkLight.Checked,
                                     this.ViewPoint,
                                     1f,
                                     1.2f,
                                     1f,
                                     0.30f,
                                     0.30f,
                                     0.30f,
                                     0.30f,
                                     0.30f,
                                     0.30f,
                                     0.30f);
                    // Raises the view for the observation-point modes. Because DrawObjects sets
                    // the camera from the bars, vsUpDown = 75 (0.75) is what applies from the next
                    // draw on. Looking straight up (VU) keeps the bar at 50 and uses ZoomRate 0.2
                    // instead of 0.3.
                    this.ty.SetCameraPoition(0.5f,0.9f,0.5f);
                    vsUpDown.Value = 75;
                    this.ZoomRate = 0.3;
                    switch (this.LookAt)
                    {                        
                        case LookAt.VU:
                            vsUpDown.Value = 50;
                            this.ZoomRate = 0.2;
                            break;
                    }

                    break;
                #endregion ViewPoint
                #region ViewPlanet
                case LookAt.ViewPlanet:
                    planets = new Planets(ty,
                                     this.glut,
                                     this.tyut,
                                     40f,
                                     Look,
                                     chkLight.Checked,
                                     this.ViewPoint,
                                     0.2f,
                                     1.2f,
                                     0.4f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f);
                    break;
                #endregion ViewPoint
                #region ViewEarth
                case LookAt.ViewEarth:
                    OrbitInfo info =null;
                    ObjectItem plt = null; 
                    planets  = new Planets(ty,
                                     this.glut,
                                     this.tyut,
                                     40f,
                                     Look,
                                     chkLight.Checked,
                                     this.ViewPoint,
                                     0.2f,
                                     1.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f,
                                     0.2f);
                    // Orbits must be computed before DrawStars below reads RA and Dec, because
                    // planets is a new instance.
                    planets.CalcOrbit(UTC, this.LookAt);
                    // The target body is enlarged 8 times. Saturn and Uranus also scale their
                    // rings and turn transparency on, the moon is scaled directly, and the other
                    // planets are scaled through plt after the switch.
                    switch (this.LookAt)
                    {
                        case LookAt.Moon:
                            planets.moon.moon.SetScale(8, 8, 8);
                            break;
                        case LookAt.Mercury:
                            plt = planets.mercury.mercury;
                            info = planets.mercury.OrbitInfo;
                            break;
                        case LookAt.Venus:
                            plt = planets.venus.venus;
                            info = planets.venus.OrbitInfo;
                            break;
                        case LookAt.Mars:
                            plt = planets.mars.mars;
                            info = planets.mars.OrbitInfo;
                            break;
                        case LookAt.Jupiter:
                            plt = planets.jupiter.jupiter;
                            info = planets.jupiter.OrbitInfo;
                            break;
                        case LookAt.Saturn:
                            planets.saturn.saturn.SetScale(8, 8, 8);
                            planets.saturn.saturnRing.SetScale(8, 8, 8);
                            info = planets.saturn.OrbitInfo;
                            this.ty.IsUseTransparent = true;
                            break;
                        case LookAt.Uranus:
                            planets.uranus.uranus.SetScale(8, 8, 8);
                            planets.uranus.uranusRing.SetScale(8, 8, 8);
                            info = planets.uranus.OrbitInfo;
                            this.ty.IsUseTransparent = true;
                            break;
                        case LookAt.Neptune:
                            plt = planets.neptune.neptune;
                            info = planets.neptune.OrbitInfo;
                            break;
                    }

                    if (plt != null)
                    {
                        plt.SetScale(8, 8, 8);
                    }
                    // Drawing here sets LookAtAngle toward the target, so the first frame is
                    // already aimed.
                    DrawStars(UTC, this.cmbDispArea.SelectedIndex);
                    break;
                #endregion ViewEarth
            }
            // The left/right bar follows the Enabled state of lblSliceHour.
            this.hsLeftRight.Enabled = this.lblSliceHour.Enabled;
            picBody.Invalidate();
            this.Cursor = Cursors.Default;
            picBody.Invalidate();
        }
        /// <summary>
        /// Clears every time offset so the display returns to the present, then redraws.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            RestDateTime();
            this.DrawObjects();
            picBody.Invalidate();
        }
        /// <summary>
        /// Each assignment fires that bar's ValueChanged handler, which invalidates picBody.
        /// </summary>
        private void RestDateTime()
        {
            this.hsMinute.Value = 0;
            this.hsMonth.Value = 0;
            this.hsDay.Value = 0;
            this.hsHour.Value = 0;
            this.hsYear.Value = 0;
            LastRotate = new Point3D(-1, -1, -1);
        }
        /// <summary>
        /// Resets angles and bars, then reruns the mode setup. The handler uses neither of its
        /// arguments, so passing nulls is harmless, and the mode's preset view is restored.
        /// </summary>
        private void btnResetLookAt_Click(object sender, EventArgs e)
        {
            this.ResetAngles();
            this.cmbLookAt_SelectedIndexChanged(null, null);
            picBody.Invalidate();
        }
        /// <summary>
        /// Clears every rotation part and returns the position and zoom bars to their centres (50,
        /// 50, 150).
        /// </summary>
        private void ResetAngles()
        {
            LastRotate = new Point3D(-1, -1, -1);
            LookAtAngle = new Point3D(0, 0, 0);
            LookAtMove = new Point3D(0, 0, 0);
            LookRotated = new Point3D(0, 0, 0);
            ty.gluLookRotate(0, 0, 0);
            this.hsLeftRight.Value = 50;
            this.vsUpDown.Value = 50;
            this.vsZoom.Value = 150;

        }
        /// <summary>
        /// The time bars only request a repaint; DrawObjects recomputes UTC from all five bars.
        /// </summary>
        private void hsMinute_ValueChanged(object sender, EventArgs e)
        {
            picBody.Invalidate();
        }

        private void hsHour_ValueChanged(object sender, EventArgs e)
        {
            picBody.Invalidate();
        }

        private void hsDay_ValueChanged(object sender, EventArgs e)
        {
            picBody.Invalidate();
        }

        private void hsMonth_ValueChanged(object sender, EventArgs e)
        {
            picBody.Invalidate();
        }

        private void hsYear_ValueChanged(object sender, EventArgs e)
        {
            picBody.Invalidate();
        }

        /// <summary>
        /// A zoom change resets LastRotate so star positions are recomputed at the new scale.
        /// </summary>
        private void vsZoom_ValueChanged(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            picBody.Invalidate();
        }

        private void hsStars_ValueChanged(object sender, EventArgs e)
        {
            picBody.Invalidate();
        }

        /// <summary>
        /// Also handles chkConstellation and chkBoundary.
        /// </summary>
        private void chkCelestial_CheckedChanged(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            picBody.Invalidate();
        }

        /// <summary>
        /// Handles cmbDispArea.
        /// </summary>
        private void cmbCelestial_SelectedIndexChanged(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            picBody.Invalidate();
        }

        private void cmbDispName_SelectedIndexChanged(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            picBody.Invalidate();
        }

        private void chkConstellationLine_CheckedChanged(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            picBody.Invalidate();
        }

        /// <summary>
        /// Also handles hsLeftRight.
        /// </summary>
        private void vsUpDown_ValueChanged(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            picBody.Invalidate();
        }

        private void chkMilkyway_CheckedChanged(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            picBody.Invalidate();
        }

        /// <summary>
        /// Pushes the light setting to the renderer, the Light, the static Planets flag, the Earth
        /// and moon sun lights and the planet set. planets must already exist, which Load
        /// guarantees by selecting a mode before SetParamValues sets this box.
        /// </summary>
        private void chkLight_CheckedChanged(object sender, EventArgs e)
        {
            ty.IsLight = chkLight.Checked;
            Light.IsLight = chkLight.Checked;
            Planets.IsLight = chkLight.Checked;
            if (this.planets.earth != null)
                this.planets.earth.SunLight.IsLight = chkLight.Checked;
            if (this.planets.moon != null)
                this.planets.moon.SunLight.IsLight = chkLight.Checked;
            this.planets.SetLight(chkLight.Checked);
            picBody.Invalidate();
        }
        /// <summary>
        /// Passes the chosen index, 0 to 7, to LoadStars and forces star positions to be
        /// recomputed.
        /// </summary>
        private void cmbDispStars_SelectedIndexChanged(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            this.stars.LoadStars(this.cmbDispStars.SelectedIndex);
            picBody.Invalidate();
        }
        /// <summary>
        /// Starts the roll animation. Hiding captures the panel from the screen into bmpPanel and
        /// the part of bmpBody behind it into bmpPanelBack, then counts up. Showing recaptures the
        /// screen area the panel left into bmpPanelBack and counts down. pnlRollBack takes the
        /// panel's place during the roll.
        /// </summary>
        private void chkViewPanel_CheckedChanged(object sender, EventArgs e)
        {
            Graphics g;
            if (chkViewPanel.Checked)
            {
                RollStep = -1;
                RollCount = 10;
                // Reuses bmpPanelBack, which exists because the box starts checked, so a hide
                // always precedes any show.
                g = Graphics.FromImage(this.bmpPanelBack);
                g.CopyFromScreen(pnlControl.PointToScreen(new Point(0, 0)), new Point(0, 0), pnlControl.Size);
                g.Dispose();
                picRollBack.Image = bmpPanelBack;
            }
            else
            {
                bmpPanel = new Bitmap(pnlControl.Size.Width, pnlControl.Size.Height);
                g = Graphics.FromImage(bmpPanel);
                g.CopyFromScreen(pnlControl.PointToScreen(new Point(0, 0)), new Point(0, 0), pnlControl.Size);
                g.Dispose();
                bmpPanelBack = new Bitmap(pnlControl.Size.Width, pnlControl.Size.Height);
                g = Graphics.FromImage(bmpPanelBack);
                g.DrawImage(this.bmpBody, 0, 0, new Rectangle(pnlControl.Location,pnlControl.Size), GraphicsUnit.Pixel);
                g.Dispose();
                RollStep = 1;
                RollCount = 0;
                picRollBack.Image = bmpPanel;
            }
            pnlRollBack.Size = pnlControl.Size;
            pnlRollBack.Location = pnlControl.Location;
            pnlRollBack.Visible = true;
            pnlControl.Visible = false;
            timer2.Start();
        }
        /// <summary>
        /// Clicking the centre marks next to the bars sets zoom to 150 or position to 50 and forces
        /// recomputation.
        /// </summary>
        private void lblZoomCenter_Click(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            this.vsZoom.Value = 150;
            picBody.Invalidate();
        }

        private void lblUDCenter_Click(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            this.vsUpDown.Value = 50;
            picBody.Invalidate();
        }

        private void lblLRCenter_Click(object sender, EventArgs e)
        {
            LastRotate = new Point3D(-1, -1, -1);
            this.hsLeftRight.Value = 50;
            picBody.Invalidate();
        }
        /// <summary>
        /// Turning auto on hides the control panel, and timer2 starts timer1 when that roll ends.
        /// Turning it off stops timer1, clears the step radio buttons and brings the panel back.
        /// </summary>
        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAuto.Checked)
            {
                chkViewPanel.Checked = false;
                chkViewPanel.Visible = false;
            }
            else
            {
                timer1.Stop();
                radM.Checked = false;
                rdoD.Checked = false;
                rdoH.Checked = false;
                rdom.Checked = false;
                chkViewPanel.Checked = true;
                chkViewPanel.Visible = true;
            }
        }
        /// <summary>
        /// Each tick steps by one unit each time bar whose radio button is checked. A bar pushed
        /// past its Maximum throws and is set back to 0 instead.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (radM.Checked) hsMonth.Value += 1;
            }
            catch (Exception)
            {
                this.hsMonth.Value = 0;
            }
            try
            {
                if (rdoD.Checked) hsDay.Value += 1;
            }
            catch (Exception)
            {
                this.hsDay.Value = 0;
            }
            try
            {
                if (rdoH.Checked) hsHour.Value += 1;
            }
            catch (Exception)
            {
                this.hsHour.Value = 0;
            }
            try
            {
                if (rdom.Checked) hsMinute.Value += 1;
            }
            catch (Exception)
            {
                this.hsMinute.Value = 0;
            }

            // In Planets and Orbits modes, with no month, day or hour stepping, time advances 10
            // minutes per tick. The view then turns in bursts: after more than 100 ticks, or at
            // once when minute stepping is on, it turns 45 degrees at one degree per tick, then
            // waits again.
            if ((this.LookAt == LookAt.Planets || this.LookAt == LookAt.Orbits) && !radM.Checked && !rdoD.Checked && !rdoH.Checked)
            {
                try
                {
                    hsMinute.Value += 10;
                }
                catch (Exception)
                {
                    this.hsMinute.Value = 0;
                }

                if (this.WaitTime > 100 || rdom.Checked)
                {
                    if (AutoAngle < 45)
                    {
                        AutoAngle++;
                        // Y runs 0, -1, ..., -359 and back to 0, because C# % keeps the sign of
                        // the left operand (-360 % 360 is 0). Each full turn toggles IsRotate;
                        // during turns where it is set, X sweeps between -90 and 90.
                        LookRotated.Y -= 1;
                        LookRotated.Y = LookRotated.Y % 360;
                        if (LookRotated.Y == 0)
                        {
                            this.IsRotate = !this.IsRotate;
                            LookRotated.X = 0;
                            this.IsNoStop = !this.IsNoStop;
                        }
                        if (LookRotated.Y != 0 && IsRotate)
                        {
                            AutoAngleX += AutoAngleXStep;
                            LookRotated.X += AutoAngleXStep;
                            if (LookRotated.X >= 90) AutoAngleXStep = -1;
                            if (LookRotated.X <= -90) AutoAngleXStep = 1;
                        }
                    }
                    else
                    {
                        AutoAngle = 0;
                        WaitTime = 0;
                    }
                }
            }
            // Counts ticks toward the next rotation burst.
            WaitTime++;
            picBody.Invalidate(true);
        }

        /// <summary>
        /// Draws one frame per 50 ms tick: frame RollCount of 10, made from bmpPanelBack and
        /// bmpPanel. When the count leaves 0..10 the roll ends, and the panel is shown only if the
        /// count went below 0 (a show). Hiding runs frames 0 to 10 and stops at 11, about 0.55 s.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (RollCount < 0 || RollCount > 10)
            {
                pnlRollBack.Visible = false;
                pnlControl.Visible = (RollCount < 0);
                timer2.Stop();
                if (chkAuto.Checked)
                {
                    // The auto time-lapse starts only after the panel is out of the way, at 10 ms
                    // per tick.
                    timer1.Interval = 10;
                    timer1.Start();
                    if (this.LookAt == LookAt.Orbits)
                        LookRotated.X = 0;
                }
            }
            else
            {
                this.picRollBack.Image = vRoll.Roll(RollCount, 10, this.bmpPanelBack, this.bmpPanel);

                RollCount = RollCount + RollStep;
            }
        }
        #region Setting panel

        /// <summary>
        /// Dragging picMove moves the control panel. The mouse coordinates are relative to picMove,
        /// which moves with the panel, so e.X - dpx is the movement since the press.
        /// </summary>
        private void picMove_MouseDown(object sender, MouseEventArgs e)
        {
            IsMd = true;
            dpx = e.X;
            dpy = e.Y;
        }

        private void picMove_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsMd)
            {
                this.pnlControl.Left += (e.X - dpx);
                this.pnlControl.Top += (e.Y - dpy);
            }
            this.picMove.Cursor = Cursors.SizeAll;
        }

        private void picMove_MouseUp(object sender, MouseEventArgs e)
        {
            IsMd = false;
            this.picMove.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Toggles the setup panel: it slides out when Left is at least 100; otherwise it is filled
        /// from the stored params and slides in.
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            if(pnlSetup.Left>=100)
            {
                IsDisp=false;
                timer3.Start();
            }
            else
            {
                DisplayParams();
                IsDisp = true;
                timer3.Start();
            }
            this.picBody.Image = bmpBody;
        }

        /// <summary>
        /// Copies the stored parameters into the setup controls, so edits start from the saved
        /// values rather than from the live display state.
        /// </summary>
        private void DisplayParams()
        {
            this.cmbTimeZone.SelectedIndex = this.param_TimeZoneIndex.Integer;
            this.txtTimeZone.Text = this.param_TimeZone.Value;
            this.txtLookSlice.Text = this.param_ViewPointSlice.Value;
            this.txtLookTrack.Text = this.param_ViewPointTrack.Value;
            this.chkSunrays.Checked = this.param_SunLight.Bool;
            this.chkDefCelestial.Checked = this.param_Celestial.Bool;
            this.chkDefConstellation.Checked = this.param_Constellation.Bool;
            this.chkDefConstellationLine.Checked = this.param_ConstellationLine.Bool;
            this.chkDefBoundary.Checked = this.param_Boundary.Bool;
            this.cmbDefDispStars.SelectedIndex = this.param_DispStarsIndex.Integer;
            this.cmbDefDispArea.SelectedIndex = this.param_DispAreaIndex.Integer;
            this.cmbDefDispName.SelectedIndex = this.param_DispNameIndex.Integer;
        }
        /// <summary>
        /// Validates the three text fields and copies every setup control into the params. The
        /// check boxes and combo indexes are copied even when a text field fails; a failed field
        /// keeps its old param value and the method returns false.
        /// </summary>
        private Boolean SetSetupParams()
        {
            bool ret = true;
            this.param_TimeZoneIndex.Integer = this.cmbTimeZone.SelectedIndex;
            if (InputNumCheck(this.txtTimeZone, -180, 180))
            {
                this.param_TimeZone.Value = this.txtTimeZone.Text;
            }
            else
            {
                ret = false;
            }
            if (InputNumCheck(this.txtLookSlice, -180, 180))
            {
                this.param_ViewPointSlice.Value = this.txtLookSlice.Text;
            }
            else
            {
                ret = false;
            }
            if (InputNumCheck(this.txtLookTrack, -90, 90))
            {
                this.param_ViewPointTrack.Value = this.txtLookTrack.Text;
            }
            else
            {
                ret = false;
            }
            this.param_SunLight.Bool = this.chkSunrays.Checked;
            this.param_Celestial.Bool = this.chkDefCelestial.Checked;
            this.param_Constellation.Bool = this.chkDefConstellation.Checked;
            this.param_ConstellationLine.Bool = this.chkDefConstellationLine.Checked;
            this.param_Boundary.Bool = this.chkDefBoundary.Checked;
            this.param_DispStarsIndex.Integer = this.cmbDefDispStars.SelectedIndex;
            this.param_DispAreaIndex.Integer = this.cmbDefDispArea.SelectedIndex;
            this.param_DispNameIndex.Integer = this.cmbDefDispName.SelectedIndex;

            return ret;
        }
        /// <summary>
        /// Returns true only for numeric text inside the range as judged by IniParam.IsRange.
        /// Otherwise it shows a message, focuses the box and returns false.
        /// </summary>
        private Boolean InputNumCheck(TextBox box, double min, double max)
        {
            if (IniParam.IsNumeric(box.Text))
            {
                if (!IniParam.IsRange(box.Text, min, max))
                {
                    MessageBox.Show("値は" + min.ToString() + "<" + max.ToString() + "の範囲で入力してください");
                    box.Focus();
                    return false;
                }
            }
            else
            {
                MessageBox.Show("数値入力してください");
                box.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Applies the stored params to the live state. Setting the check boxes and combos fires
        /// their handlers, so chkLight updates the lighting and cmbDispStars reloads the stars.
        /// TimeZone and the observation point take effect on the next draw.
        /// </summary>
        private void SetParamValues()
        {
            this.cmbTimeZone.SelectedIndex = param_TimeZoneIndex.Integer;
            this.TimeZone = param_TimeZone.Float;
            this.places[2].X = param_ViewPointSlice.Float;
            this.places[2].Y = param_ViewPointTrack.Float;
            this.PolerMark = param_PolerMark.Bool;
            this.ViewPointMark = param_ViewPointMark.Bool;
            this.chkLight.Checked = param_SunLight.Bool;
            this.chkCelestial.Checked = param_Celestial.Bool;
            this.chkConstellation.Checked = param_Constellation.Bool;
            this.chkConstellationLine.Checked = param_ConstellationLine.Bool;
            this.chkBoundary.Checked = param_Boundary.Bool;
            this.cmbDispStars.SelectedIndex = param_DispStarsIndex.Integer;
            this.cmbDispArea.SelectedIndex = param_DispAreaIndex.Integer;
            this.cmbDispName.SelectedIndex = param_DispNameIndex.Integer;
        }
        /// <summary>
        /// The values are applied, written to the file and the panel slid out only when every field
        /// is valid. On failure the panel stays open with focus on the rejected field.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.SetSetupParams())
            {
                this.SetParamValues();
                this.Param.PutParamFile();
                IsDisp = false;
                timer3.Start();
            }
            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            IsDisp = false;
            timer3.Start();
        }

        /// <summary>
        /// Moves the setup panel 20 px per 10 ms tick. The stop test runs before the move, so one
        /// more step follows it. With the designer width 295, showing from -295 stops at 105 and
        /// ends at 125; hiding from 125 stops once Left is below -295 and ends at -335.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            if (IsDisp)
            {
                if (pnlSetup.Left >= 100) timer3.Stop();
                pnlSetup.Left += 20;
            }
            else
            {
                if (pnlSetup.Left < -pnlSetup.Width) timer3.Stop();
                pnlSetup.Left -= 20;
            }
        }
        /// <summary>
        /// The exit slider changing state closes the form.
        /// </summary>
        private void Slid_CheckedChanged(object sender, EventArgs e)
        {
            this.Close();
        }


        #endregion Setting panel

        private void pnlTop_Resize(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Double-clicking the sky switches between maximized and normal; a minimized window goes
        /// to normal.
        /// </summary>
        private void picBody_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
        }
        /// <summary>
        /// Shows the move cursor only when the window is in its Normal state.
        /// </summary>
        private void picTop_MouseHover(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal) this.Cursor = Cursors.SizeAll;
        }

        /// <summary>
        /// Double-clicking the panel snaps it to the top edge.
        /// </summary>
        private void pnlControl_DoubleClick(object sender, EventArgs e)
        {
            pnlControl.Top = 0;
        }

        /// <summary>
        /// Opens help\VeldeVan.htm under the startup folder with Process.Start, or reports that the
        /// file is missing.
        /// </summary>
        private void picHelp_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process p;
            String strHelpPath;

            strHelpPath = Application.StartupPath + @"\help\" + "VeldeVan.htm";
            if (File.Exists(strHelpPath))
            {
                p = new Process();
                p.StartInfo.FileName = strHelpPath;
                p.Start();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(strHelpPath + "が見つかりません！", "VeldeVan");
            }
        }

        #region Resize Move Trap

        #region pnlSizeEvent

        /// <summary>
        /// The bottom-right grip resizes the borderless form. pnlSize is anchored to that corner
        /// and moves with it, so each move adds only the pointer's new offset from the press point.
        /// </summary>
        private void pnlSize_MouseDown(object sender, MouseEventArgs e)
        {
            this.IsMDSize = true;
            sx = e.X;
            sy = e.Y;
        }

        private void pnlSize_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.IsMDSize)
            {
                this.Width += (e.X - sx);
                this.Height += (e.Y - sy);
            }
        }

        private void pnlSize_MouseUp(object sender, MouseEventArgs e)
        {
            this.IsMDSize = false;
        }
        #endregion pnlSizeEvent

        #region pnlMove
        /// <summary>
        /// Same pattern for moving the form, sharing IsMDSize and sx, sy with the size grip. The
        /// grip moves with the form, so each event adds only the offset since the press.
        /// </summary>
        private void pnlMove_MouseDown(object sender, MouseEventArgs e)
        {
            this.IsMDSize = true;
            sx = e.X;
            sy = e.Y;
        }

        private void pnlMove_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.IsMDSize)
            {
                this.Left += (e.X - sx);
                this.Top += (e.Y - sy);
            }
        }

        private void pnlMove_MouseUp(object sender, MouseEventArgs e)
        {
            this.IsMDSize = false;
        }
        #endregion pnlMove
        #endregion Resize Move Trap

        /// <summary>
        /// The move and size grips are shown only when the window is not maximized.
        /// </summary>
        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.pnlMove.Visible = false;
                this.pnlSize.Visible = false;
            }
            else
            {
                this.pnlMove.Visible = true;
                this.pnlSize.Visible = true;
            }
        }
        #endregion frmMain Events

    }
}
