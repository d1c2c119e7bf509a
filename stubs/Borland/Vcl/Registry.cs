// Stand-in for the Borland runtime (VCL.NET Registry unit): TRegistryIniFile, an ini file whose
// sections are keys below HKEY_CURRENT_USER\FileName (Mono keeps that registry in the user's home).
using global::System;
using Microsoft.Win32;

namespace Borland.Vcl
{
    public class TRegistryIniFile : TCustomIniFile
    {
        readonly string FRoot;
        public TRegistryIniFile(string FileName) : base(FileName) { FRoot = (FileName ?? "").Trim('\\'); }
        RegistryKey Open(string Section, bool Write) => Write ? Registry.CurrentUser.CreateSubKey(FRoot + "\\" + Section) : Registry.CurrentUser.OpenSubKey(FRoot + "\\" + Section);
        public override string ReadString(string Section, string Ident, string Default)
        {
            using (var k = Open(Section, false)) return k?.GetValue(Ident) is object v ? Convert.ToString(v, global::System.Globalization.CultureInfo.InvariantCulture) : Default;
        }
        public override void WriteString(string Section, string Ident, string Value) { using (var k = Open(Section, true)) k.SetValue(Ident, Value ?? ""); }
        /// <summary>Integers are stored as DWORD values, as VCL does; a string value that holds a number reads too.</summary>
        public override int ReadInteger(string Section, string Ident, int Default)
        {
            using (var k = Open(Section, false))
            {
                var v = k?.GetValue(Ident);
                if (v is int i) return i;
                return v != null && int.TryParse(Convert.ToString(v), out i) ? i : Default;
            }
        }
        public override void WriteInteger(string Section, string Ident, int Value) { using (var k = Open(Section, true)) k.SetValue(Ident, Value, RegistryValueKind.DWord); }
        public override bool SectionExists(string Section) { using (var k = Open(Section, false)) return k != null; }
        public override bool ValueExists(string Section, string Ident) { using (var k = Open(Section, false)) return k?.GetValue(Ident) != null; }
        public override void EraseSection(string Section) { try { Registry.CurrentUser.DeleteSubKeyTree(FRoot + "\\" + Section); } catch (ArgumentException) { } }
        public void Free() => Dispose();
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Registry { }
}
