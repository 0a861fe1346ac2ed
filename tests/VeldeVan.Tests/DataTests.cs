/*
 * Checks the data side of the sky model against known values. Sun, planet and Moon positions are
 * computed for a fixed instant, and distances from the Sun for two instants. The star catalogue is
 * checked for names, coordinates and colour, together with the constellation figures, lines,
 * boundaries and Milky Way that Stars loads. Scenes come from EngineTests.NewScene.
 */
using System;
using System.Drawing;
using VELDETRO;
using Xunit;

namespace VeldeVan.Tests
{
    public class DataTests
    {
        static Planets NewPlanets(GL3D ty)
        {
            return new Planets(ty, new glut(ty), new tyut(ty, "."), 40, LookAt.ViewEarth, false, new PointF(135, 35),
                0.2f, 1.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f);
        }

        [Fact]
        public void Orbits_give_the_positions_of_2000_01_01()
        {
            Planets p = NewPlanets(EngineTests.NewScene());
            DateTime dt = new DateTime(2000, 1, 1, 12, 0, 0);
            // RA is checked in degrees, not hours; for example, the Sun is expected near 281°.
            // Each window is about 3° wide.
            p.CalcOrbit(dt, LookAt.Moon); // seen from the Earth
            Assert.InRange(p.sun.OrbitInfo.RA, 279.5, 282.5);
            Assert.InRange(p.sun.OrbitInfo.Dec, -24, -22);
            Assert.InRange(p.mars.OrbitInfo.RA, 327, 333);
            Assert.InRange(p.mars.OrbitInfo.Dec, -14.5, -11.5);
            Assert.InRange(p.jupiter.OrbitInfo.RA, 22, 26);
            Assert.InRange(p.jupiter.OrbitInfo.Dec, 7.5, 10.5);
            Assert.InRange(p.saturn.OrbitInfo.RA, 37, 41);
            Assert.InRange(p.saturn.OrbitInfo.Dec, 11.5, 14.5);
            // the Moon that day: RA about 222°, Dec about -11° (mean elements, a few degrees off)
            Assert.InRange(p.moon.OrbitInfo.RA, 210, 235);
            Assert.InRange(p.moon.OrbitInfo.Dec, -20, -5);

            p.CalcOrbit(dt, LookAt.Planets); // seen from the Sun
            // HowFar divided by OrbitInfo.AU gives astronomical units; at this time of year the
            // Earth is just under 1 AU from the Sun.
            Assert.InRange(p.earth.OrbitInfo.HowFar() / OrbitInfo.AU, 0.98, 0.99);
            Assert.InRange(p.mars.OrbitInfo.HowFar() / OrbitInfo.AU, 1.38, 1.42);
            // far from 2000 the elements' own rates count: JPL's elements give Saturn 10.0565 AU from the Sun
            p.CalcOrbit(new DateTime(1900, 6, 1), LookAt.Planets);
            // The window is only ±0.0005 AU wide.
            Assert.InRange(p.saturn.OrbitInfo.HowFar() / OrbitInfo.AU, 10.0560, 10.0570);
        }

        [Fact]
        public void Stars_read_the_catalogue_names_lines_boundaries_and_milky_way()
        {
            Stars s = new Stars(EngineTests.NewScene(), null, new tyut(EngineTests.NewScene(), "."), 40f, new Size(600, 400));
            Assert.Equal(45, s.StarInfos.Count);
            // StarInfos holds 45 entries but is indexed by Hipparcos number; 27989 is Betelgeuse.
            StarInfo betelgeuse = s.StarInfos[27989];
            Assert.Equal("ベテルギウス", betelgeuse.Name); // Shift-JIS hip_100.csv
            Assert.Equal("Betelgeuse", betelgeuse.EngName);
            Assert.Equal("α Ori", betelgeuse.EngID);
            Assert.Equal("α Ori", betelgeuse.ID);
            // sliceHour is right ascension in decimal hours: 5h55m10.3s gives about 5.9195.
            // stackAngle is declination in degrees: 7°24'25" gives about 7.4069. Both are compared
            // to 4 decimals.
            Assert.Equal(5 + 55 / 60f + 10.3f / 3600, betelgeuse.sliceHour, 4);
            Assert.Equal(7 + 24 / 60f + 25 / 3600f, betelgeuse.stackAngle, 4);
            Assert.True(betelgeuse.Top100);
            // B−V 1.50 gives index (150 + 30) / 1.3 = 138.46, truncated to 138; by this formula
            // index 0 is B−V −0.30, with one entry per 0.013.
            Assert.Equal(s.bvColor[(int)((1.50f * 100 + 30) / 1.3f)], betelgeuse.Color);
            Assert.Equal("メイサ", s.StarInfos[26207].Name); // hip_name.csv only
            Assert.Equal("Proxima Centauri", s.StarInfos[70890].EngName);
            Assert.NotEqual(Color.White, s.StarInfos[70890].Color); // fainter than 6th magnitude
            Assert.True(s.StarInfos[25930].stackAngle < 0); // Mintaka, sign 0 = south

            Assert.Equal(21, s.Constellation.Faces.Count);
            // A constellation face's Tag is a StarInfo, so the first face leads back to the Orion
            // entry by name.
            Assert.Equal("オリオン", ((StarInfo)s.Constellation.Faces[0].Tag).Name);
            Assert.Equal(24, s.ConstellationLine.Surfaces.Count);
            Assert.Equal(28, s.ConstellationBoundary.Surfaces.Count);
            Assert.Equal(216, s.milkyway.Surfaces.Count);
            Assert.Equal(48 * 36, s.CelestialMap.Length);
        }
    }
}
