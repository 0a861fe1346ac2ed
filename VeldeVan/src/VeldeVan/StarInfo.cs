/*
 * Holds the data for one star: names, a HIP number, an hour and angle pair, a grade and colour
 * values. The constructor copies its one name into Name, EngName and EngID, while ID stays null
 * and HIP zero until set elsewhere.
 */
namespace VeldeVan
{
    class StarInfo
    {
        internal string Name; // 和名
        internal string ID; // 和名(ID)
        internal string EngName; // 英語名
        internal string EngID; // 欧州星座ID
        internal int HIP;
        internal float sliceHour;
        internal float stackAngle;
        internal float grade;
        internal System.Drawing.Color Color;
        internal bool Top100 = false;
        internal float bvColor = 0;

        internal StarInfo(string Name, float Hour, float Angle, float grade)
        {
            this.Name = Name;
            this.EngName = Name;
            this.EngID = Name;
            this.sliceHour = Hour;
            this.stackAngle = Angle;
            this.grade = grade;
        }
    }
}
