// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredInt and ObscuredString (values kept masked in
// memory): plain value types here, with the conversions, equality, ++ and ToString forms the game
// uses; other arithmetic and comparisons go through the implicit conversion to int.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        readonly int value;
        ObscuredInt(int value) { this.value = value; }

        public static implicit operator ObscuredInt(int v) { return new ObscuredInt(v); }
        public static implicit operator int(ObscuredInt o) { return o.value; }
        public static ObscuredInt operator ++(ObscuredInt o) { return new ObscuredInt(o.value + 1); }
        public static bool operator ==(ObscuredInt a, ObscuredInt b) { return a.value == b.value; }
        public static bool operator !=(ObscuredInt a, ObscuredInt b) { return a.value != b.value; }
        public override bool Equals(object o) { return o is ObscuredInt && ((ObscuredInt)o).value == value; }
        public override int GetHashCode() { return value.GetHashCode(); }
        public override string ToString() { return value.ToString(); }
        public string ToString(string format) { return value.ToString(format); }
    }

    public struct ObscuredString
    {
        readonly string value;
        ObscuredString(string value) { this.value = value; }

        public static implicit operator ObscuredString(string v) { return new ObscuredString(v); }
        public static implicit operator string(ObscuredString o) { return o.value; }
        public static bool operator ==(ObscuredString a, ObscuredString b) { return a.value == b.value; }
        public static bool operator !=(ObscuredString a, ObscuredString b) { return a.value != b.value; }
        public override bool Equals(object o) { return o is ObscuredString && ((ObscuredString)o).value == value; }
        public override int GetHashCode() { return value == null ? 0 : value.GetHashCode(); }
        public override string ToString() { return value; }
    }
}
