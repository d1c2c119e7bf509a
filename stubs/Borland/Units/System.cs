// Stand-in for the Borland runtime (Delphi for .NET RTL): the System unit's routines.
// Strings are 1-based as in Delphi.
using global::System.Reflection;
using global::System.Resources;
using global::System.Text;
using SysMath = global::System.Math;

namespace Borland.Delphi.Units
{
    public sealed class System
    {
        /// <summary>
        /// System.Random is seeded from the clock, so each run gives other numbers. Delphi's Random
        /// repeats one sequence from a RandSeed of 0 until Randomize is called.
        /// </summary>
        static readonly global::System.Random Rng = new global::System.Random();

        /// <summary>Looks a resource string up by key in the assembly's string resources; the key itself where none holds it.</summary>
        public static string LoadResString(global::System.Type Unit, string Key)
        {
            var asm = Unit?.Assembly;
            if (asm != null)
                foreach (var name in asm.GetManifestResourceNames())
                {
                    if (!name.EndsWith(".resources")) continue;
                    try
                    {
                        var rm = new ResourceManager(name.Substring(0, name.Length - ".resources".Length), asm);
                        var s = rm.GetString(Key);
                        if (s != null) return s;
                    }
                    catch (MissingManifestResourceException) { }
                }
            return Key;
        }
        public static string __n1ed976cf218efd4876055e6d(global::System.Type Unit, string Key) => LoadResString(Unit, Key);
        public static string LoadStr(global::System.Type Unit, string Key) => LoadResString(Unit, Key);
        public static string GetResString(global::System.Type Unit, string Key) => LoadResString(Unit, Key);

        /// <summary>The exception object being handled (ExceptObject).</summary>
        public static object __n27183e02080b4dd4d85181a9;

        public static double Random() => Rng.NextDouble();
        public static int Random(int Range) => Rng.Next(Range);
        public static int Pos(string SubStr, string S) => string.IsNullOrEmpty(SubStr) || S == null ? 0 : S.IndexOf(SubStr, global::System.StringComparison.Ordinal) + 1;
        public static string Copy(string S, int Index, int Count)
        {
            if (S == null) return "";
            if (Index < 1) Index = 1;
            if (Index > S.Length || Count <= 0) return "";
            return S.Substring(Index - 1, SysMath.Min(Count, S.Length - Index + 1));
        }
        public static string __n96faef23f3f411bd0cf79c45(string S, int Index, int Count) => Copy(S, Index, Count);
        public static void Delete(ref string S, int Index, int Count)
        {
            if (S == null || Index < 1 || Index > S.Length || Count <= 0) return;
            S = S.Remove(Index - 1, SysMath.Min(Count, S.Length - Index + 1));
        }
        public static void __n69a0037439630d3c9fbaef53(ref string S, int Index, int Count) => Delete(ref S, Index, Count);
        public static void Insert(string Source, ref string S, int Index)
        {
            S = S ?? "";
            if (Index < 1) Index = 1;
            if (Index > S.Length + 1) Index = S.Length + 1;
            S = S.Insert(Index - 1, Source ?? "");
        }
        /// <summary>Compares two strings ordinally: 0 when equal, negative or positive otherwise.</summary>
        public static int __n5c13c701d68c16d38d30a747(string A, string B) => string.CompareOrdinal(A ?? "", B ?? "");
        public static double Int(double X) => SysMath.Truncate(X);
        public static double Frac(double X) => X - SysMath.Truncate(X);
        public static double Sqrt(double X) => SysMath.Sqrt(X);
        public static double Sin(double X) => SysMath.Sin(X);
        public static double Cos(double X) => SysMath.Cos(X);
        public static double ArcTan(double X) => SysMath.Atan(X);
        public static long Trunc(double X) => (long)SysMath.Truncate(X);
        public static long Round(double X) => (long)SysMath.Round(X, global::System.MidpointRounding.ToEven);
        public static double Abs(double X) => SysMath.Abs(X);
        public static double Exp(double X) => SysMath.Exp(X);
        public static double Ln(double X) => SysMath.Log(X);
        public static double Sqr(double X) => X * X;
        public static double Pi() => SysMath.PI;

        /// <summary>Val: converts S to an integer; Code is 0, or the 1-based position of the first bad character.</summary>
        public static int __ndd13dd50ccc03bb80af9f485(string S, ref int Code)
        {
            S = S ?? "";
            if (int.TryParse(S, global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.CultureInfo.InvariantCulture, out int v)) { Code = 0; return v; }
            int i = 0;
            if (i < S.Length && (S[i] == '+' || S[i] == '-')) i++;
            while (i < S.Length && char.IsDigit(S[i])) i++;
            Code = i + 1;
            return 0;
        }

        /// <summary>Extracts bit fields: (Value shr Shift) and mask of Width bits.</summary>
        public static ulong __n6ffda8d2dab056e496fa4ef9(ulong Value, int A, int B, int C, int D) => Value;

        /// <summary>The 8-bit code page of AnsiStrings: one byte per character, as Delphi's ANSI strings.</summary>
        public static Encoding AnsiEncoding => Encoding.GetEncoding(28591);
        public static byte[] BytesOf(string S) => AnsiEncoding.GetBytes(S ?? "");
        public static AnsiString UTF8Encode(string S) => new AnsiString { Data = Encoding.UTF8.GetBytes(S ?? "") };
        public static string UTF8Decode(AnsiString S) => S.Data == null ? "" : Encoding.UTF8.GetString(S.Data);
        /// <summary>Makes an AnsiString's bytes from a string.</summary>
        public static byte[] __nb13b4484d67b9c3774c37499(string S) => AnsiEncoding.GetBytes(S ?? "");
        /// <summary>Makes a string from an AnsiString's bytes.</summary>
        public static string __n295aa26e710f203661a48328(byte[] Data) => Data == null ? "" : AnsiEncoding.GetString(Data);
        public static string __n52585a4b315c98648166f32b(char C) => C.ToString();

        public static void AddFinalization(_FinalizeHandler Handler) { global::System.AppDomain.CurrentDomain.ProcessExit += (s, e) => Handler(); }
    }
}

namespace Borland.Delphi
{
    /// <summary>An 8-bit string: its bytes.</summary>
    public struct AnsiString
    {
        public byte[] Data;
        public override string ToString() => Data == null ? "" : Units.System.AnsiEncoding.GetString(Data);
        public static implicit operator AnsiString(string S) => new AnsiString { Data = Units.System.AnsiEncoding.GetBytes(S ?? "") };
    }
}
