// Stand-in for the Borland runtime (VCL.NET IniFiles unit): TCustomIniFile with the typed reads
// and writes over strings, and TMemIniFile over INI text.
using global::System;
using global::System.Collections.Generic;
using global::System.Globalization;
using global::System.IO;
using global::System.Text;

namespace Borland.Vcl
{
    public abstract class TCustomIniFile : IDisposable
    {
        public string FileName { get; protected set; }
        protected TCustomIniFile(string FileName) { this.FileName = FileName; }

        public abstract string ReadString(string Section, string Ident, string Default);
        public abstract void WriteString(string Section, string Ident, string Value);
        public abstract bool SectionExists(string Section);
        public abstract bool ValueExists(string Section, string Ident);
        public abstract void EraseSection(string Section);
        public virtual void UpdateFile() { }

        public virtual int ReadInteger(string Section, string Ident, int Default)
        {
            string s = ReadString(Section, Ident, "");
            if (s.StartsWith("$") && int.TryParse(s.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int h)) return h;
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && int.TryParse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out h)) return h;
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : Default;
        }
        public virtual void WriteInteger(string Section, string Ident, int Value) => WriteString(Section, Ident, Value.ToString(CultureInfo.InvariantCulture));
        public virtual bool ReadBool(string Section, string Ident, bool Default) => ReadInteger(Section, Ident, Default ? 1 : 0) != 0;
        public virtual void WriteBool(string Section, string Ident, bool Value) => WriteString(Section, Ident, Value ? "1" : "0");
        public virtual double ReadFloat(string Section, string Ident, double Default)
        {
            string s = ReadString(Section, Ident, "");
            return double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out double v) ? v : Default;
        }
        public virtual void WriteFloat(string Section, string Ident, double Value) => WriteString(Section, Ident, Value.ToString("R", CultureInfo.CurrentCulture));

        public virtual void Dispose() => UpdateFile();
        public void Free() => Dispose();
    }

    /// <summary>Keeps the sections in memory; reads FileName when it exists, writes it on UpdateFile.</summary>
    public class TMemIniFile : TCustomIniFile
    {
        readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> FSections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        public TMemIniFile(string FileName) : base(FileName)
        {
            if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName)) SetText(File.ReadAllText(FileName));
        }

        List<KeyValuePair<string, string>> Find(string Section, bool Create)
        {
            foreach (var s in FSections) if (string.Equals(s.Key, Section, StringComparison.OrdinalIgnoreCase)) return s.Value;
            if (!Create) return null;
            var l = new List<KeyValuePair<string, string>>();
            FSections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(Section, l));
            return l;
        }

        public override string ReadString(string Section, string Ident, string Default)
        {
            var l = Find(Section, false);
            if (l != null) foreach (var kv in l) if (string.Equals(kv.Key, Ident, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            return Default;
        }
        public override void WriteString(string Section, string Ident, string Value)
        {
            var l = Find(Section, true);
            for (int i = 0; i < l.Count; i++)
                if (string.Equals(l[i].Key, Ident, StringComparison.OrdinalIgnoreCase)) { l[i] = new KeyValuePair<string, string>(l[i].Key, Value ?? ""); return; }
            l.Add(new KeyValuePair<string, string>(Ident, Value ?? ""));
        }
        public override bool SectionExists(string Section) => Find(Section, false) != null;
        public override bool ValueExists(string Section, string Ident)
        {
            var l = Find(Section, false);
            if (l != null) foreach (var kv in l) if (string.Equals(kv.Key, Ident, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }
        public override void EraseSection(string Section) => FSections.RemoveAll(s => string.Equals(s.Key, Section, StringComparison.OrdinalIgnoreCase));

        public string GetText()
        {
            var sb = new StringBuilder();
            foreach (var s in FSections)
            {
                sb.Append('[').Append(s.Key).Append("]\r\n");
                foreach (var kv in s.Value) sb.Append(kv.Key).Append('=').Append(kv.Value).Append("\r\n");
                sb.Append("\r\n");
            }
            return sb.ToString();
        }
        public void SetText(string Text)
        {
            FSections.Clear();
            List<KeyValuePair<string, string>> cur = null;
            foreach (var raw in Text.Replace("\r\n", "\n").Split('\n'))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line[0] == ';') continue;
                if (line[0] == '[' && line.EndsWith("]")) { cur = Find(line.Substring(1, line.Length - 2), true); continue; }
                int eq = raw.IndexOf('=');
                if (cur == null || eq < 0) continue;
                cur.Add(new KeyValuePair<string, string>(raw.Substring(0, eq).Trim(), raw.Substring(eq + 1)));
            }
        }
        public override void UpdateFile()
        {
            if (!string.IsNullOrEmpty(FileName)) File.WriteAllText(FileName, GetText());
        }
    }

    public class TIniFile : TMemIniFile
    {
        /// <summary>
        /// The file is read once at construction and rewritten whole after each WriteString; VCL's
        /// TIniFile goes to the file through the system profile calls on every read and write, so
        /// outside changes to the file show there but not here.
        /// </summary>
        public TIniFile(string FileName) : base(FileName) { }
        public override void WriteString(string Section, string Ident, string Value) { base.WriteString(Section, Ident, Value); UpdateFile(); }
    }
}
