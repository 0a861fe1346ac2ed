/*
 * Drives the whole frmMain window through App: each test opens a form, reads and sets controls and
 * private fields by name, picks views from their labels, sends mouse events, fires timers and
 * calls handlers by name, then checks pixels, object placement and field values. Views are picked
 * by their Japanese labels as they stand, and several checks count lit or coloured pixels of the
 * returned bitmap instead of comparing exact images. Every test disposes its form at the end. The
 * setup test writes VeldeVan.ini in the working folder and reopens a form to read it back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VELDETRO;
using Xunit;

namespace VeldeVan.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void Start_loads_stars_default_settings_clock_and_closes_the_splash()
        {
            // Refreshing picBody makes the form paint once. The checks then expect the splash
            // closed, the 45 sample stars loaded, and the default time zone 9.0 with view point
            // (135, 35).
            frmMain f = App.Open();
            App.Get<PictureBox>(f, "picBody").Refresh();
            Assert.Null(App.Get<Form>(f, "Splash"));
            Assert.Equal(45, App.Stars(f).StarInfos.Count);
            Assert.Equal(9.0f, App.Get<float>(f, "TimeZone"));
            Assert.Equal(new PointF(135f, 35f), f.ViewPoint);
            Assert.NotNull(App.Get<PictureBox>(f, "picLEDLocal").Image);
            Assert.StartsWith("UTC ", App.Get<Label>(f, "lblUTC").Text);
            Assert.Equal("太陽系", App.Get<ComboBox>(f, "cmbLookAt").Text);
            f.Dispose();
        }

        [Fact]
        public void Solar_system_views_draw_the_sun_planets_and_orbits()
        {
            frmMain f = App.Open();
            // Selecting the 惑星 view sets the LookAt field to Planets. The sun must be drawn,
            // together with at least five of the bodies in Planets.m_Planets.
            App.View(f, "惑星");
            Assert.Equal(LookAt.Planets, App.Get<LookAt>(f, "LookAt"));
            Planets p = App.Planets(f);
            HashSet<ObjectItem> drawn = App.Drawn(f);
            Assert.Contains(p.sun.sun, drawn);
            int bodies = 0;
            foreach (Planet planet in Planets.m_Planets) if (drawn.Contains(planet.ThisObject)) bodies++;
            Assert.True(bodies >= 5, bodies + " bodies drawn");
            // each planet lies at its orbit distance in the direction OrbitInfo gives
            Assert.Equal(12f * (float)p.mars.OrbitInfo.DistanceRate, p.mars.mars.PositionIni.Z, 3);

            Bitmap bmp = App.View(f, "軌道");
            // The 軌道 view keeps nine orbit objects under Orbits and still draws the sun.
            Assert.Equal(9, App.Planets(f).Orbits.Children.Count);
            Assert.Contains(App.Planets(f).sun.sun, App.Drawn(f));
            // Counts exact Color.Green pixels, so anti-aliased or blended edges of the line do not
            // count toward the 20.
            int green = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == Color.Green.ToArgb()) green++;
            Assert.True(green > 20, "the Earth's orbit line is drawn");
            f.Dispose();
        }

        [Fact]
        public void Views_from_the_sun_and_the_moon_show_the_earth()
        {
            frmMain f = App.Open();
            // The Earth must be drawn both from the sun and from the moon. The second view also
            // sets LookAt to FromMoon.
            App.View(f, "太陽から");
            Assert.Contains(App.Planets(f).earth.earth, App.Drawn(f));
            App.View(f, "月から");
            Assert.Equal(LookAt.FromMoon, App.Get<LookAt>(f, "LookAt"));
            Assert.Contains(App.Planets(f).earth.earth, App.Drawn(f));
            f.Dispose();
        }

        [Fact]
        public void Celestial_views_put_the_earth_inside_and_the_planets_on_the_sphere()
        {
            frmMain f = App.Open();
            // Each of the six celestial views must draw the Earth, put the Sun and all seven
            // planets at distance 40 (to 2 decimals), and light more than 500 pixels.
            foreach (string view in new[] { "春分点", "夏至", "秋分点", "冬至", "天の北極", "天の南極" })
            {
                Bitmap bmp = App.View(f, view);
                Planets p = App.Planets(f);
                Assert.Contains(p.earth.earth, App.Drawn(f));
                foreach (Planet planet in new Planet[] { p.sun, p.mercury, p.venus, p.mars, p.jupiter, p.saturn, p.uranus, p.neptune })
                    Assert.Equal(40f, planet.ThisObject.Position.Length, 2);
                Assert.True(App.Lit(bmp) > 500, view);
            }
            // Only the last view in the loop, 天の南極, is checked here: it leaves LookAtAngle.X at
            // -90.
            Assert.Equal(-90f, App.Get<Point3D>(f, "LookAtAngle").X);
            f.Dispose();
        }

        [Fact]
        public void Celestial_views_turn_the_view_point_marker_with_the_earth()
        {
            frmMain f = App.Open();
            foreach (int hour in new[] { 0, 6 })
            {
                // Runs at two hours, 0 and 6, so that a marker fixed in one place would fail at
                // one of them.
                App.Get<HScrollBar>(f, "hsHour").Value = hour;
                App.View(f, "春分点");
                Planets p = App.Planets(f);
                List<VertexItem> v = p.earth.EarthPoint[2].Faces[0].Verts;
                // The marker's direction is the difference of the first two transformed vertices
                // of face 0 of EarthPoint[2].
                Point3D marker = new Point3D(v[1].p3d.X - v[0].p3d.X, v[1].p3d.Y - v[0].p3d.Y, v[1].p3d.Z - v[0].p3d.Z);
                // the Sun's distance from the zenith: the angle from the view point to the sub-solar point
                double due = Math.Acos(App.Horizon(f, p.sun.OrbitInfo.RA, p.sun.OrbitInfo.Dec).Z) * 180 / Math.PI;
                Assert.InRange(Object3D.WhatAngle(marker, p.sun.ThisObject.Position), due - 2, due + 2);
            }
            f.Dispose();
        }

        // a view-space direction in the stars' frame (X = -cos RA cos Dec, Y = -sin RA cos Dec, Z = sin Dec), then north, east, up
        static Point3D Seen(frmMain f, Point3D v)
        {
            // Multiplying by the transposed 3 by 3 part undoes each rotation. The loop applies the
            // look matrix first, then the stars' rotation.
            foreach (Matrix4x4 m in new[] { App.Ty(f).LookMatrix, App.Stars(f).stars.RotateMatrix })
                v = new Point3D(m.m11 * v.X + m.m21 * v.Y + m.m31 * v.Z, m.m12 * v.X + m.m22 * v.Y + m.m32 * v.Z, m.m13 * v.X + m.m23 * v.Y + m.m33 * v.Z);
            // Converts back to right ascension and declination in the frame given above. For
            // example, v = (-1, 0, 0) gives atan2(0, 1) = 0 for the right ascension and asin(0) =
            // 0 for the declination.
            return App.Horizon(f, Math.Atan2(-v.Y, -v.X) * 180 / Math.PI, Math.Asin(v.Z / v.Length) * 180 / Math.PI);
        }

        [Fact]
        public void Observer_views_face_their_own_direction_with_the_sky_unmirrored()
        {
            frmMain f = App.Open();
            // view, its axis (the back centre) and the screen's right, as north, east, up
            Dictionary<string, Point3D[]> views = new Dictionary<string, Point3D[]>
            {
                { "東向", new[] { new Point3D(0, 1, 0), new Point3D(-1, 0, 0) } },
                { "西向", new[] { new Point3D(0, -1, 0), new Point3D(1, 0, 0) } },
                { "南向", new[] { new Point3D(-1, 0, 0), new Point3D(0, -1, 0) } },
                { "北向", new[] { new Point3D(1, 0, 0), new Point3D(0, 1, 0) } },
                { "真上", new[] { new Point3D(0, 0, 1), new Point3D(0, -1, 0) } },
            };
            // Each view is checked at hours 0 and 6, so it must follow the sky as the Earth turns.
            foreach (int hour in new[] { 0, 6 })
            {
                App.Get<HScrollBar>(f, "hsHour").Value = hour;
                foreach (KeyValuePair<string, Point3D[]> view in views)
                {
                    App.View(f, view.Key);
                    // Seen of (0, 0, -1) is the direction at the back centre of the screen, and
                    // Seen of (1, 0, 0) is the screen's right. Both must lie within 5 degrees of
                    // the expected north, east and up vectors.
                    Assert.InRange(Object3D.WhatAngle(Seen(f, new Point3D(0, 0, -1)), view.Value[0]), 0f, 5f);
                    Assert.InRange(Object3D.WhatAngle(Seen(f, new Point3D(1, 0, 0)), view.Value[1]), 0f, 5f);
                }
            }
            Assert.Equal(50, App.Get<VScrollBar>(f, "vsUpDown").Value); // 真上 centres the view
            Earth earth = App.Planets(f).earth;
            DateTime utc = App.Get<DateTime>(f, "UTC");
            // The slice angle at the view point's longitude must equal the Earth's rotation angle
            // at longitude 0 plus that longitude, modulo 360, within 0.01 degrees.
            double slice = earth.GetSliceAngle(utc, f.ViewPoint.X) - earth.GetRotateAngle(utc, 0) - f.ViewPoint.X;
            Assert.InRange((slice % 360 + 540) % 360 - 180, -0.01, 0.01); // the view point's meridian
            f.Dispose();
        }

        [Fact]
        public void From_the_earth_the_view_turns_to_each_body_saturn_and_uranus_with_rings()
        {
            frmMain f = App.Open();
            // Index 2 of cmbDispArea is kept for the whole test.
            App.Get<ComboBox>(f, "cmbDispArea").SelectedIndex = 2;
            App.View(f, "月");
            Assert.Contains(App.Planets(f).moon.moon, App.Drawn(f));
            foreach (string view in new[] { "水星", "金星", "火星", "木星", "土星", "天王星", "海王星" })
            {
                App.View(f, view);
                Planet target = null;
                foreach (Planet p in Planets.m_Planets) if (p.PlanetInfo.Name == view) target = p;
                // the view turns to the planet, which is drawn enlarged near the middle
                Assert.Equal(new Point3D(-(float)target.OrbitInfo.Dec, (float)target.OrbitInfo.RA + 180, 0), App.Get<Point3D>(f, "LookAtAngle"));
                Assert.Equal(8f, target.ThisObject.Scale.X);
                Assert.True(target.ThisObject.IsDraw, view);
                // Scale 8 shows the enlarged body. Its position must lie within 35 degrees of +z.
                Assert.InRange(Object3D.WhatAngle(target.ThisObject.Position, new Point3D(0, 0, 1)), 0f, 35f);
            }
            // The seven planet views leave the engine with transparency off, after 海王星. Switching
            // to 土星 turns it on for the ring.
            Assert.False(App.Ty(f).IsUseTransparent);
            App.View(f, "土星");
            Assert.True(App.Ty(f).IsUseTransparent);
            Assert.True(App.Planets(f).saturn.saturnRing.IsDraw);
            Assert.Equal(8f, App.Planets(f).saturn.saturnRing.Scale.X);
            App.View(f, "天王星");
            Uranus uranus = App.Planets(f).uranus;
            Assert.True(uranus.uranusRing.IsDraw);
            Assert.NotEqual(0f, uranus.uranus.Angle.Z); // the body turns with its ring
            // The Uranus body and its ring must share the same nonzero Z angle.
            Assert.Equal(uranus.uranusRing.Angle.Z, uranus.uranus.Angle.Z);
            Light light = new Light(App.Ty(f));
            // Draw must store the light it is given on the body object itself.
            uranus.Draw(light, new Point3D(0, 0, 0), 0, 0, 0, 0, 0, 0);
            Assert.Same(light, uranus.uranus.Light);
            f.Dispose();
        }

        [Fact]
        public void Date_offsets_move_the_planets_and_reset_brings_them_back()
        {
            frmMain f = App.Open();
            App.View(f, "惑星");
            double ra = App.Planets(f).mars.OrbitInfo.RA;
            App.Get<HScrollBar>(f, "hsMonth").Value = 3;
            App.Draw(f);
            // The precision argument rounds both values to 1 decimal, so Mars must move by more
            // than that rounding over three months.
            Assert.NotEqual(ra, App.Planets(f).mars.OrbitInfo.RA, 1);
            // The month label must show the month three months from today's date.
            Assert.Equal(DateTime.Now.AddMonths(3).Month.ToString(), App.Get<Label>(f, "lblMonth").Text);
            App.Call(f, "btnReset_Click", null, EventArgs.Empty);
            Assert.Equal(0, App.Get<HScrollBar>(f, "hsMonth").Value);
            // The clock keeps running during the test, so the RA after the reset is compared only
            // to 1 decimal.
            Assert.Equal(ra, App.Planets(f).mars.OrbitInfo.RA, 1);
            f.Dispose();
        }

        [Fact]
        public void Display_options_add_and_remove_what_they_name()
        {
            frmMain f = App.Open();
            App.Get<ComboBox>(f, "cmbDispArea").SelectedIndex = 2;
            App.Get<ComboBox>(f, "cmbDispName").SelectedIndex = 1;
            // The same 夏至 view, with the same area and name settings, serves as the baseline for
            // every option. Each option is unchecked again after its check, so no option adds to
            // the next one's count.
            int plain = App.Lit(App.View(f, "夏至"));
            foreach (string option in new[] { "chkConstellation", "chkConstellationLine", "chkBoundary", "chkMilkyway" })
            {
                App.Get<CheckBox>(f, option).Checked = true;
                int with = App.Lit(App.Draw(f));
                Assert.True(with > plain, option + " " + with + " / " + plain);
                App.Get<CheckBox>(f, option).Checked = false;
            }
            // Turning the celestial grid off must lower the lit count below the baseline.
            App.Get<CheckBox>(f, "chkCelestial").Checked = false;
            int noGrid = App.Lit(App.Draw(f));
            Assert.True(noGrid < plain, "no grid " + noGrid + " / " + plain);

            App.Get<ComboBox>(f, "cmbDispStars").SelectedIndex = 1;
            // Index 1 keeps 30 of the sample's stars, and index 7 brings back all 45.
            Assert.Equal(30, App.Stars(f).stars.Surfaces.Count); // the sample's stars brighter than 2nd magnitude
            App.Get<ComboBox>(f, "cmbDispStars").SelectedIndex = 7;
            Assert.Equal(45, App.Stars(f).stars.Surfaces.Count);

            App.Get<ComboBox>(f, "cmbDispName").SelectedIndex = 0;
            int noNames = App.Lit(App.Draw(f));
            App.Get<ComboBox>(f, "cmbDispName").SelectedIndex = 2;
            int names = App.Lit(App.Draw(f));
            Assert.True(names > noNames, "names " + names + " / " + noNames);
            // Index 0 of cmbDispArea is used after the names check and must draw fewer lit pixels
            // than with names on.
            App.Get<ComboBox>(f, "cmbDispArea").SelectedIndex = 0;
            int back = App.Lit(App.Draw(f));
            Assert.True(back < names, "back only " + back + " / " + names);
            // boundaries on the back side take the back pen
            App.Get<CheckBox>(f, "chkBoundary").Checked = true;
            Bitmap bmp = App.Draw(f);
            int front = 0, behind = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                {
                    if (bmp.GetPixel(x, y).ToArgb() == Color.LightSkyBlue.ToArgb()) front++;
                    if (bmp.GetPixel(x, y).ToArgb() == Color.LightBlue.ToArgb()) behind++;
                }
            // With area index 0, every boundary pixel uses the back colour LightBlue. None uses
            // the front colour LightSkyBlue.
            Assert.Equal(0, front);
            Assert.True(behind > 0);

            // The checkbox must turn the sun light of both the Earth and Mars off and on.
            App.Get<CheckBox>(f, "chkLight").Checked = false;
            Assert.False(App.Planets(f).earth.SunLight.IsLight);
            App.Get<CheckBox>(f, "chkLight").Checked = true;
            Assert.True(App.Planets(f).mars.SunLight.IsLight);
            f.Dispose();
        }

        [Fact]
        public void Zoom_position_drag_and_wheel_change_the_view()
        {
            frmMain f = App.Open();
            App.View(f, "春分点");
            GL3D ty = App.Ty(f);
            float scale = ty.Scale.X;
            // The check expects the scale to double. For example, 300 on vsZoom is twice 150, the
            // value lblZoomCenter_Click restores.
            App.Get<VScrollBar>(f, "vsZoom").Value = 300;
            App.Draw(f);
            Assert.Equal(scale * 2, ty.Scale.X, 4);
            App.Call(f, "lblZoomCenter_Click", null, EventArgs.Empty);
            Assert.Equal(150, App.Get<VScrollBar>(f, "vsZoom").Value);

            App.Get<VScrollBar>(f, "vsUpDown").Value = 80;
            App.Get<HScrollBar>(f, "hsLeftRight").Value = 20;
            Bitmap bmp = App.Draw(f);
            // The view centre follows the bars as fractions of the bitmap: 80 on vsUpDown puts
            // Center.Y at 0.8 of the height, and 20 on hsLeftRight puts Center.X at 0.2 of the
            // width.
            Assert.Equal(bmp.Height * 0.8f, ty.Center.Y, 1);
            Assert.Equal(bmp.Width * 0.2f, ty.Center.X, 1);
            App.Call(f, "lblUDCenter_Click", null, EventArgs.Empty);
            App.Call(f, "lblLRCenter_Click", null, EventArgs.Empty);
            Assert.Equal(50, App.Get<VScrollBar>(f, "vsUpDown").Value);
            Assert.Equal(50, App.Get<HScrollBar>(f, "hsLeftRight").Value);

            PictureBox pic = App.Get<PictureBox>(f, "picBody");
            // The form is drawn before the mouse events are sent.
            App.Draw(f);
            App.Mouse(pic, "MouseDown", 5, 5);
            App.Mouse(pic, "MouseMove", 5, 105);
            App.Mouse(pic, "MouseUp", 5, 105);
            Point3D rotated = App.Get<Point3D>(f, "LookRotated");
            // A straight downward drag of 100 pixels must tilt the view by more than 30 degrees
            // about X, while leaving Y below 0.01.
            Assert.True(rotated.X > 30 && Math.Abs(rotated.Y) < 0.01, rotated.ToString());
            App.Draw(f);
            // The tilt from LookRotated reaches the engine only at the next draw.
            Assert.Equal(rotated.X, ty.LookAtX, 2);

            App.Mouse(pic, "MouseWheel", 5, 5, MouseButtons.None, -120);
            // From the centred 150, one wheel notch of -120 moves the zoom to 156.
            Assert.Equal(156, App.Get<VScrollBar>(f, "vsZoom").Value);

            App.Call(f, "btnResetLookAt_Click", null, EventArgs.Empty);
            Assert.Equal(new Point3D(0, 0, 0), App.Get<Point3D>(f, "LookRotated"));
            f.Dispose();
        }

        [Fact]
        public void Tool_tips_name_the_star_or_planet_and_two_planets_give_their_distance()
        {
            frmMain f = App.Open();
            App.Get<ComboBox>(f, "cmbDispArea").SelectedIndex = 2;
            App.View(f, "冬至");
            PictureBox pic = App.Get<PictureBox>(f, "picBody");
            Stars s = App.Stars(f);
            Point at = Point.Empty;
            StarInfo star = null;
            // A cell counts only if its DrawMap value equals DrawCount and it holds a StarInfo
            // with HIP other than 0. The loop conditions stop both loops at the first such star.
            for (int x = 0; x < s.DrawMap.GetLength(0) && star == null; x++)
                for (int y = 0; y < s.DrawMap.GetLength(1) && star == null; y++)
                    if (s.DrawMap[x, y] == s.DrawCount && s.InfoMap[x, y] != null && s.InfoMap[x, y].HIP != 0)
                    {
                        star = s.InfoMap[x, y];
                        // Map cells are MapRate pixels wide, and the + 1 steps inside the cell.
                        // For example, with MapRate 4, cell (10, 7) becomes pixel (41, 29).
                        at = new Point(x * s.MapRate + 1, y * s.MapRate + 1);
                    }
            Assert.NotNull(star);
            App.Mouse(pic, "MouseMove", at.X, at.Y, MouseButtons.None);
            string tip = App.ToolTipText(f);
            Assert.StartsWith(star.ID + " / " + star.Name + "\r\n赤経：" + (int)star.sliceHour + "h ", tip);
            Assert.Contains("赤緯：" + (int)star.stackAngle + "° ", tip);

            App.View(f, "惑星");
            Planets p = App.Planets(f);
            Point sun = App.PixelOf(f, p.sun.sun);
            Planet other = null;
            foreach (ObjectItem o in App.Drawn(f))
                if (o.Tag is Planet && o.Tag != p.sun && o.Tag != p.moon) other = (Planet)o.Tag;
            App.Mouse(pic, "MouseMove", sun.X, sun.Y, MouseButtons.None);
            Assert.Contains("太陽\r\n黄経：", App.ToolTipText(f));
            Point at2 = App.PixelOf(f, other.ThisObject);
            // Clicking the sun and then another planet makes the tool tip show the distance
            // between them.
            App.Mouse(pic, "MouseDown", sun.X, sun.Y);
            App.Mouse(pic, "MouseUp", sun.X, sun.Y);
            App.Mouse(pic, "MouseDown", at2.X, at2.Y);
            App.Mouse(pic, "MouseUp", at2.X, at2.Y);
            tip = App.ToolTipText(f);
            // The square root of the sum of the squared X, Y and Z from OrbitInfo, divided by 1000
            // and formatted with thousands separators and a Km suffix.
            double km = Math.Sqrt(Math.Pow(other.OrbitInfo.X, 2) + Math.Pow(other.OrbitInfo.Y, 2) + Math.Pow(other.OrbitInfo.Z, 2)) / 1000;
            Assert.StartsWith("太陽 <-> " + other.PlanetInfo.Name + "\r\n現在の距離約：" + km.ToString("#,##0Km"), tip);
            Assert.Contains("光速で：", tip);
            Assert.Contains("新幹線で：", tip);
            // seconds rounded up to a whole minute carry over
            Assert.Equal("5h 1m 0s", Star.GetTimeString(15 * (5 + 59.7 / 3600)));
            Assert.Equal("-11° 0' 0.0\"", Star.GetDegString(-(10 + 59 / 60.0 + 59.97 / 3600)));
            f.Dispose();
        }

        [Fact]
        public void Auto_play_advances_the_time_and_turns_the_solar_view()
        {
            frmMain f = App.Open();
            App.View(f, "惑星");
            App.Get<CheckBox>(f, "chkAuto").Checked = true;
            // With chkAuto checked, one timer2 tick must enable timer1.
            App.Tick(f, "timer2");
            Assert.True(App.Get<Timer>(f, "timer1").Enabled);
            App.Get<RadioButton>(f, "rdoD").Checked = true;
            App.Call(f, "timer1_Tick", null, EventArgs.Empty);
            // With rdoD checked, one tick must advance the day bar by 1.
            Assert.Equal(1, App.Get<HScrollBar>(f, "hsDay").Value);
            App.Get<RadioButton>(f, "rdoD").Checked = false;
            for (int i = 0; i < 103; i++) App.Call(f, "timer1_Tick", null, EventArgs.Empty);
            // With rdoD cleared, 103 ticks must give 1030 on hsMinute, which is 10 per tick, and
            // must turn the view about Y.
            Assert.Equal(1030, App.Get<HScrollBar>(f, "hsMinute").Value);
            Assert.NotEqual(0f, App.Get<Point3D>(f, "LookRotated").Y);
            // after a full turn the view also tilts, and turns back at 90°
            App.Get<RadioButton>(f, "rdom").Checked = true;
            float highest = 0;
            for (int i = 0; i < 600; i++)
            {
                App.Call(f, "timer1_Tick", null, EventArgs.Empty);
                highest = Math.Max(highest, Math.Abs(App.Get<Point3D>(f, "LookRotated").X));
            }
            // Over 600 ticks with rdom checked, the largest X tilt must reach exactly 90.
            Assert.Equal(90f, highest);
            App.Get<CheckBox>(f, "chkAuto").Checked = false;
            Assert.False(App.Get<Timer>(f, "timer1").Enabled);
            f.Dispose();
        }

        [Fact]
        public void Control_panel_rolls_away_and_back_and_can_be_dragged()
        {
            frmMain f = App.Open();
            Panel panel = App.Get<Panel>(f, "pnlControl");
            App.Draw(f);
            App.Get<CheckBox>(f, "chkViewPanel").Checked = false;
            // pnlRollBack must show as soon as the box is cleared, while pnlControl stays until
            // the next timer2 tick. Rechecking and ticking must reverse both.
            Assert.True(App.Get<Panel>(f, "pnlRollBack").Visible);
            App.Tick(f, "timer2");
            Assert.False(panel.Visible);
            App.Get<CheckBox>(f, "chkViewPanel").Checked = true;
            App.Tick(f, "timer2");
            Assert.True(panel.Visible);
            Assert.False(App.Get<Panel>(f, "pnlRollBack").Visible);

            int left = panel.Left, top = panel.Top;
            PictureBox move = App.Get<PictureBox>(f, "picMove");
            App.Mouse(move, "MouseDown", 2, 2);
            App.Mouse(move, "MouseMove", 12, 7);
            App.Mouse(move, "MouseUp", 12, 7);
            // Dragging picMove by (10, 5) must move pnlControl by the same amount.
            Assert.Equal(left + 10, panel.Left);
            Assert.Equal(top + 5, panel.Top);
            f.Dispose();
        }

        [Fact]
        public void Setup_saves_checked_numbers_and_refuses_wrong_ones()
        {
            frmMain f = App.Open();
            App.Call(f, "btnSetup_Click", null, EventArgs.Empty);
            // After btnSetup_Click and one timer3 tick, txtTimeZone must show the current zone as
            // 9.0.
            App.Tick(f, "timer3");
            Assert.Equal("9.0", App.Get<TextBox>(f, "txtTimeZone").Text);
            App.Get<TextBox>(f, "txtLookTrack").Text = "abc";
            Assert.Equal("数値入力してください", App.MessageOf(() => App.Call(f, "btnOK_Click", null, EventArgs.Empty)));
            App.Get<TextBox>(f, "txtLookTrack").Text = "95";
            Assert.Equal("値は-90<90の範囲で入力してください", App.MessageOf(() => App.Call(f, "btnOK_Click", null, EventArgs.Empty)));
            // A non-numeric entry and an out-of-range entry must each produce a message. Neither
            // may create VeldeVan.ini.
            Assert.False(File.Exists("VeldeVan.ini"));

            App.Get<ComboBox>(f, "cmbTimeZone").SelectedIndex = 1;
            Assert.Equal("インド(+5.5)", App.Get<ComboBox>(f, "cmbTimeZone").Text);
            App.Get<TextBox>(f, "txtTimeZone").Text = "5.5";
            App.Get<TextBox>(f, "txtLookSlice").Text = "139.7";
            App.Get<TextBox>(f, "txtLookTrack").Text = "35.7";
            App.Get<CheckBox>(f, "chkDefBoundary").Checked = true;
            // A valid OK must show no message, write TimeZone=5.5 to VeldeVan.ini and update the
            // form's TimeZone field.
            Assert.Null(App.MessageOf(() => App.Call(f, "btnOK_Click", null, EventArgs.Empty)));
            Assert.Contains("TimeZone=5.5", File.ReadAllText("VeldeVan.ini"));
            Assert.Equal(5.5f, App.Get<float>(f, "TimeZone"));
            App.Tick(f, "timer3");
            // The next timer3 tick must move pnlSetup past the left edge.
            Assert.True(App.Get<Panel>(f, "pnlSetup").Left < 0);
            f.Dispose();

            // The reopened form must read the saved zone, view point, zone selection and the
            // default boundary setting, which checks chkBoundary.
            f = App.Open(true);
            Assert.Equal(5.5f, App.Get<float>(f, "TimeZone"));
            Assert.Equal(new PointF(139.7f, 35.7f), f.ViewPoint);
            Assert.Equal(1, App.Get<ComboBox>(f, "cmbTimeZone").SelectedIndex);
            Assert.True(App.Get<CheckBox>(f, "chkBoundary").Checked);

            App.Call(f, "btnSetup_Click", null, EventArgs.Empty);
            App.Tick(f, "timer3");
            App.Get<TextBox>(f, "txtTimeZone").Text = "1";
            // Cancel must discard the edited 1 and keep the saved 5.5.
            App.Call(f, "btnCancel_Click", null, EventArgs.Empty);
            App.Tick(f, "timer3");
            Assert.Equal(5.5f, App.Get<float>(f, "TimeZone"));
            f.Dispose();
        }

        [Fact]
        public void Help_opens_the_page_or_says_it_is_missing()
        {
            frmMain f = App.Open();
            // the page beside the running program (the test host here)
            string help = Path.Combine(Application.StartupPath, "help", "VeldeVan.htm");
            // placed records whether the test copied the page itself. Only then does the finally
            // block remove the help folder again.
            bool placed = !File.Exists(help);
            if (placed)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(help));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help", "VeldeVan.htm"), help);
            }
            // found: handed to the system's opener (Mono has none here and answers Win32Exception), no message
            Assert.Null(App.MessageOf(() =>
            {
                try { App.Call(f, "picHelp_Click", null, EventArgs.Empty); }
                catch (System.Reflection.TargetInvocationException e) { Assert.IsType<System.ComponentModel.Win32Exception>(e.InnerException); }
            }));

            // Renaming the page makes the handler's lookup fail. The finally block restores the
            // file even if the assertion throws.
            File.Move(help, help + ".bak");
            try
            {
                Assert.EndsWith("VeldeVan.htmが見つかりません！", App.MessageOf(() => App.Call(f, "picHelp_Click", null, EventArgs.Empty)));
            }
            finally
            {
                File.Move(help + ".bak", help);
                if (placed) Directory.Delete(Path.GetDirectoryName(help), true);
            }
            f.Dispose();
        }

        [Fact]
        public void Exit_slider_closes_only_at_the_end_and_the_window_moves_and_resizes()
        {
            frmMain f = App.Open();
            int left = f.Left, width = f.Width;
            Panel move = App.Get<Panel>(f, "pnlMove");
            App.Mouse(move, "MouseDown", 2, 2);
            App.Mouse(move, "MouseMove", 22, 2);
            App.Mouse(move, "MouseUp", 22, 2);
            // Dragging pnlMove by 20 pixels must move the window by 20.
            Assert.Equal(left + 20, f.Left);
            App.Call(f, "btnSetup_Click", null, EventArgs.Empty); // the picture box now shows the body bitmap
            PictureBox body = App.Get<PictureBox>(f, "picBody");
            Panel size = App.Get<Panel>(f, "pnlSize");
            App.Mouse(size, "MouseDown", 2, 2);
            App.Mouse(size, "MouseMove", 32, 2);
            App.Mouse(size, "MouseUp", 32, 2);
            // Dragging pnlSize by 30 pixels must widen the window by 30, and picBody's image must
            // match the new width.
            Assert.Equal(width + 30, f.Width);
            Assert.Equal(body.Width, body.Image.Width); // the resized one, not the released one


            PictureBox exit = App.Get<PictureBox>(f, "picExit");
            App.Mouse(exit, "MouseDown", 5, 5);
            App.Mouse(exit, "MouseMove", 30, 5);
            App.Mouse(exit, "MouseUp", 30, 5);
            // A drag that stops short of the end must leave the form open.
            Assert.False(f.IsDisposed);
            App.Mouse(exit, "MouseDown", 5, 5);
            App.Mouse(exit, "MouseMove", exit.Width, 5);
            App.Mouse(exit, "MouseUp", exit.Width, 5);
            // DoEvents lets the close requested by the full-width drag run before the disposal
            // check.
            Application.DoEvents();
            Assert.True(f.IsDisposed);
        }
    }
}
