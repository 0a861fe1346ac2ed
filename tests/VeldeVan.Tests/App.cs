/*
 * Helpers for tests that drive the real main form. Open starts frmMain in a temporary working
 * folder, and Get and Call reach private fields and methods by reflection, searching up through
 * base classes. Drawing helpers run DrawObjects and read the form's bitmap, or ask the engine's
 * surface map which object covers each pixel. Horizon computes expected sky directions to compare
 * with what is drawn. MessageOf and Tick run UI code that would otherwise wait on a message box or
 * a timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VELDETRO;

namespace VeldeVan.Tests
{
    // Drives frmMain as Program.Main starts it; private controls are reached by reflection.
    static class App
    {
        /// <summary>
        /// Includes private and static members, so non-public controls and handlers can be found.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// One fixed folder is shared by every test, so files one test leaves there are seen by the
        /// next.
        /// </summary>
        internal static string Folder = Path.Combine(Path.GetTempPath(), "veldevan-tests");

        internal static frmMain Open(bool keepIni = false)
        {
            Directory.CreateDirectory(Folder);
            // The ini file is deleted by relative name, so the working directory must be switched
            // first; keepIni lets a test reopen with the file left from before.
            Environment.CurrentDirectory = Folder;
            if (!keepIni) File.Delete("VeldeVan.ini");
            frmMain f = new frmMain();
            f.Show();
            // Handles the window messages queued by Show before the test goes on.
            Application.DoEvents();
            return f;
        }

        internal static T Get<T>(object o, string name)
        {
            Type t = o.GetType();
            while (t.GetField(name, All) == null) t = t.BaseType;
            return (T)t.GetField(name, All).GetValue(o);
        }

        internal static object Call(object o, string name, params object[] args)
        {
            Type t = o.GetType();
            while (t.GetMethod(name, All) == null) t = t.BaseType;
            // GetMethod by name alone throws AmbiguousMatchException when a type has overloads of
            // that name.
            return t.GetMethod(name, All).Invoke(o, args);
        }

        // chooses a cmbLookAt item by its shown name and draws the view
        internal static Bitmap View(frmMain f, string name)
        {
            ComboBox cmb = Get<ComboBox>(f, "cmbLookAt");
            for (int i = 0; i < cmb.Items.Count; i++)
                if (cmb.Items[i].ToString().Trim().Trim('　') == name) cmb.SelectedIndex = i;
            return Draw(f);
        }

        internal static Bitmap Draw(frmMain f)
        {
            Call(f, "DrawObjects");
            // The bitmap returned is the form's own field object, not a copy.
            return Get<Bitmap>(f, "bmpBody");
        }

        internal static Planets Planets(frmMain f) { return Get<Planets>(f, "planets"); }
        internal static Stars Stars(frmMain f) { return Get<Stars>(f, "stars"); }
        internal static GL3D Ty(frmMain f) { return Get<GL3D>(f, "ty"); }

        // the objects whose surfaces are drawn at some pixel of picBody
        internal static HashSet<ObjectItem> Drawn(frmMain f)
        {
            HashSet<ObjectItem> set = new HashSet<ObjectItem>();
            Bitmap bmp = Get<Bitmap>(f, "bmpBody");
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                {
                    // Every pixel is looked up, so each object with at least one covered pixel is
                    // included, at a cost of width times height lookups.
                    Surface sf = Ty(f).Surfaces.GetFace(x, y);
                    if (sf != null) set.Add(sf.ParentObject);
                }
            return set;
        }

        internal static Point PixelOf(frmMain f, ObjectItem o)
        {
            Bitmap bmp = Get<Bitmap>(f, "bmpBody");
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                {
                    Surface sf = Ty(f).Surfaces.GetFace(x, y);
                    // The scan runs column by column, so it returns the object's leftmost pixel,
                    // topmost within that column, and throws when the object covers no pixel.
                    if (sf != null && sf.ParentObject == o) return new Point(x, y);
                }
            throw new Exception("not drawn: " + o.Name);
        }

        // north, east and up of RA/Dec (degrees) at frmMain's UTC and view point; GMST by the IAU 1982 expression
        internal static Point3D Horizon(frmMain f, double ra, double dec)
        {
            // days counts from the epoch the constants belong to. The first two terms give GMST in
            // degrees; adding ViewPoint.X as east longitude gives local sidereal time, and
            // subtracting RA gives the hour angle h.
            double days = (Get<DateTime>(f, "UTC") - new DateTime(2000, 1, 1, 12, 0, 0)).TotalDays;
            double h = (280.46061837 + 360.98564736629 * days + f.ViewPoint.X - ra) * Math.PI / 180;
            double d = dec * Math.PI / 180, p = f.ViewPoint.Y * Math.PI / 180;
            // Rotates equatorial to horizontal, with ViewPoint.Y as latitude; the three components
            // are direction cosines, so the result has length 1. Example: dec equal to the
            // latitude with h = 0 gives (0,0,1), the zenith; a positive h (west of the meridian)
            // makes the east component negative.
            return new Point3D(Math.Cos(p) * Math.Sin(d) - Math.Sin(p) * Math.Cos(d) * Math.Cos(h), -Math.Cos(d) * Math.Sin(h),
                Math.Sin(p) * Math.Sin(d) + Math.Cos(p) * Math.Cos(d) * Math.Cos(h));
        }

        internal static int Lit(Bitmap bmp)
        {
            int n = 0;
            // Only every second pixel in both directions is sampled, so the count is about a
            // quarter of the lit pixels; only opaque black counts as unlit.
            for (int x = 0; x < bmp.Width; x += 2)
                for (int y = 0; y < bmp.Height; y += 2)
                    if (bmp.GetPixel(x, y).ToArgb() != Color.Black.ToArgb()) n++;
            return n;
        }

        internal static void Mouse(Control c, string evt, int x, int y, MouseButtons b = MouseButtons.Left, int delta = 0)
        {
            // Invokes the control's protected On<evt> method, e.g. "MouseDown" calls OnMouseDown,
            // which raises the event as if the user had clicked once.
            Call(c, "On" + evt, new MouseEventArgs(b, 1, x, y, delta));
        }

        internal static string ToolTipText(frmMain f)
        {
            // Reads the ToolTip's private tooltip_window control and returns that window's text.
            return Get<Control>(Get<ToolTip>(f, "toolTip1"), "tooltip_window").Text;
        }

        // runs action and answers the text of the MessageBox it shows (closed at once), or null
        internal static string MessageOf(Action action)
        {
            string text = null;
            // A MessageBox blocks action until closed, but this Windows Forms timer still ticks
            // inside the box's message loop. Every 100 ms it looks for the box form by type name,
            // copies its text and closes it.
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        text = Get<string>(form, "msgbox_text");
                        form.Close();
                        timer.Stop();
                        return;
                    }
            };
            timer.Start();
            action();
            // Stopping here also covers the case where no box appeared, so the timer cannot fire
            // into later code.
            timer.Stop();
            return text;
        }

        internal static void Tick(frmMain f, string timer)
        {
            // Calls the tick handler directly until the form disables that timer, so an animation
            // runs to its end without waiting; after 100 calls it gives up even if the timer is
            // still enabled.
            for (int i = 0; i < 100 && Get<Timer>(f, timer).Enabled; i++)
                Call(f, timer + "_Tick", null, EventArgs.Empty);
        }
    }
}
