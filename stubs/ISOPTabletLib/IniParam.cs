// Replacement of the maker's ISOPTabletLib (stand-in, not the original library): one setting of a ParamFile.
using System;
using System.Globalization;

namespace ISOPTabletLib
{
    public class IniParam
    {
        public readonly string Key;
        public readonly string Comment;
        public string Value;

        public IniParam(string Key, string DefaultValue, string Comment)
        {
            this.Key = Key;
            this.Value = DefaultValue;
            this.Comment = Comment;
        }

        public int Integer
        {
            get { return int.Parse(Value, CultureInfo.InvariantCulture); }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }

        public float Float
        {
            get { return float.Parse(Value, CultureInfo.InvariantCulture); }
        }

        public bool Bool
        {
            get { return bool.Parse(Value); }
            set { Value = value.ToString(); }
        }

        public static bool IsNumeric(string Text)
        {
            double d;
            return double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        public static bool IsRange(string Text, double Min, double Max)
        {
            double d = double.Parse(Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            return d >= Min && d <= Max;
        }
    }
}
