/*
 * Declares the enumerated choices used for drawing; LookAt values pack three fields into one
 * number, and StarDataType gives each data kind its own bit.
 */
namespace VeldeVan
{
    internal enum DrawCelestial
    {
        BackFalf, FrontFalf, Noth, South, Full
    }
    enum ViewCenter
    {
        Earth, Sun, ViewPoint, Planet, Celestial
    }
    /// <summary>
    /// A LookAt value holds a coordinate field in bits 16–23, a view group in bits 8–15 and an item
    /// number in the low byte. For H0 = 0x20201, masking with MaskView gives 0x0200 (ViewCelestial)
    /// and masking with MaskCoordimate gives 0x020000 (EarthCoordimate).
    /// </summary>
    internal enum LookAt
    {
        // マスク
        MaskView = 0xFF00,
        MaskCoordimate = 0xFF0000,
        ViewSunSystem = 0x0100,
        ViewCelestial = 0x0200,
        ViewPoint = 0x0400,
        ViewEarth = 0x0800,
        ViewPlanet = 0x1000,

        SunCoordimate = 0x010000,
        EarthCoordimate = 0x020000,
        // 太陽系の天体
        Planets = 0x10101,
        Orbits = 0x10102,
        // 天体座標の特別な描画方向
        H0 = 0x20201,
        H6 = 0x20202,
        H12 = 0x20203,
        H18 = 0x20204,
        DEC0 = 0x20205,
        DEC180 = 0x20206,
        VE = 0x20401,
        VW = 0x20402,
        VS = 0x20403,
        VN = 0x20404,
        VU = 0x20405,
        // 地球座標の特別な描画方向
        FromSun = 0x21001,
        FromMoon = 0x21002,
        // 太陽と惑星
        Moon = 0x20801,
        Mercury = 0x20802,
        Venus = 0x20803,
        Mars = 0x20804,
        Jupiter = 0x20805,
        Saturn = 0x20806,
        Uranus = 0x20807,
        Neptune = 0x20808
    }
    /// <summary>
    /// Each value is a distinct single bit, so kinds can be combined with | and tested with &amp;.
    /// </summary>
    enum StarDataType
    {
        // 太陽の座標
        SunCelestial = 0x000001,
        // 地球の座標
        EarthCelestial = 0x000002,
        // 星座
        Constellation = 0x000004,
        // 星座線
        ConstellationLine = 0x000008,
        // 星座境界線
        ConstellationBoundary = 0x000010,
        // 恒星データ
        Stars = 0x000020,
        // 天の川
        Milkyway = 0x000040
    }
}
