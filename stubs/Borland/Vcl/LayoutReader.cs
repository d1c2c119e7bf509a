// Stand-in for the Borland runtime (VCL.NET form streaming): reads a form's or frame's layout
// in Delphi's text form format ("object Name: TClass" ... property lines ... "end"), embedded in
// the class's assembly as "ClassName.dfm". It creates each component by class name into the field
// of the same name, sets properties by reflection, binds events to the handler methods by name,
// embeds frames (which read their own layout first), then calls Loaded.
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Globalization;
using global::System.IO;
using global::System.Linq;
using global::System.Reflection;
using global::System.Text;

namespace Borland.Vcl
{
    public static class TLayoutReader
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly;

        /// <summary>Reads the layouts of Root's class and of its ancestors below Stop, the ancestors' first.</summary>
        public static void Load(Component Root, Type T, Type Stop)
        {
            var chain = new List<Type>();
            for (var t = T; t != null && t != Stop && t != typeof(object); t = t.BaseType) chain.Insert(0, t);
            var loaded = new List<Component>();
            var st = TComponentHelper.Of(Root);
            st.ComponentState |= TComponentState.csLoading;
            try
            {
                foreach (var t in chain)
                {
                    string text = Find(t);
                    if (text == null) continue;
                    var p = new Parser(text);
                    var node = p.ParseObject();
                    Apply(Root, Root, Root, node, loaded);
                }
            }
            finally { st.ComponentState &= ~TComponentState.csLoading; }
            foreach (var c in loaded) { TComponentHelper.Of(c).ComponentState &= ~TComponentState.csLoading; if (c is TControl ctl) ctl.Loaded(); }
        }

        static string Find(Type T)
        {
            var name = T.Name + ".dfm";
            foreach (var n in T.Assembly.GetManifestResourceNames())
                if (n == name || n.EndsWith("." + name))
                    using (var s = T.Assembly.GetManifestResourceStream(n)) using (var r = new StreamReader(s)) return r.ReadToEnd();
            return null;
        }

        internal class Node
        {
            public string Kind, Name, Class;
            public readonly List<KeyValuePair<string, object>> Props = new List<KeyValuePair<string, object>>();
            public readonly List<Node> Children = new List<Node>();
        }
        internal sealed class Ident { public string Name; public override string ToString() => Name; }

        static void Apply(Component Root, Component Target, Component Owner, Node N, List<Component> Loaded)
        {
            foreach (var kv in N.Props) SetProperty(Root, Target, kv.Key, kv.Value);
            foreach (var ch in N.Children)
            {
                Component c = null;
                if (ch.Kind != "object") c = TComponentHelper.FindComponent(Owner, ch.Name) ?? FindDeep(Root, ch.Name);
                if (c == null)
                {
                    var type = FindType(ch.Class);
                    if (type == null) throw new EReadError("Class " + ch.Class + " not found");
                    c = (Component)Activator.CreateInstance(type, Root);
                    TComponentHelper.Of(c).ComponentState |= TComponentState.csLoading;
                    if (c is TControl ctl) ctl.Name = ch.Name; else TComponentHelper.SetName(c, ch.Name);
                    Loaded.Add(c);
                    var f = FindField(Root.GetType(), ch.Name);
                    if (f != null && f.FieldType.IsInstanceOfType(c)) f.SetValue(Root, c);
                    if (c is TControl cc && Target is TWinControl parent) cc.Parent = parent;
                    else if (c is TMenuItem mi) (Target is TPopupMenu pm ? pm.Items : Target as TMenuItem)?.Add(mi);
                }
                Apply(Root, c, c is TFrame ? c : Owner, ch, Loaded);
            }
        }

        static Component FindDeep(Component Root, string Name)
        {
            for (int i = 0; i < TComponentHelper.get_ComponentCount(Root); i++)
            {
                var c = TComponentHelper.get_Components(Root, i);
                if (string.Equals(TComponentHelper.get_Name(c), Name, StringComparison.OrdinalIgnoreCase)) return c;
                var d = FindDeep(c, Name);
                if (d != null) return d;
            }
            return null;
        }

        static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        internal static Type FindType(string Name)
        {
            lock (Types)
            {
                if (Types.TryGetValue(Name, out var t)) return t;
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] ts;
                    try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                    foreach (var x in ts)
                        if (x.Name == Name && typeof(Component).IsAssignableFrom(x) && (t == null || x.Namespace == "Borland.Vcl")) t = x;
                }
                Types[Name] = t;
                return t;
            }
        }

        static FieldInfo FindField(Type T, string Name)
        {
            for (var t = T; t != null; t = t.BaseType) { var f = t.GetField(Name, All); if (f != null) return f; }
            return null;
        }
        static MemberInfo FindMember(Type T, string Name)
        {
            for (var t = T; t != null; t = t.BaseType)
            {
                var p = t.GetProperties(All).FirstOrDefault(x => string.Equals(x.Name, Name, StringComparison.OrdinalIgnoreCase) && x.GetIndexParameters().Length == 0);
                if (p != null) return p;
                var f = t.GetField(Name, All);
                if (f != null) return f;
            }
            return null;
        }
        static Type TypeOf(MemberInfo M) => M is PropertyInfo p ? p.PropertyType : ((FieldInfo)M).FieldType;
        static object Get(MemberInfo M, object O) => M is PropertyInfo p ? p.GetValue(O) : ((FieldInfo)M).GetValue(O);
        static void Set(MemberInfo M, object O, object V) { if (M is PropertyInfo p) { if (p.CanWrite) p.SetValue(O, V); } else ((FieldInfo)M).SetValue(O, V); }

        static void SetProperty(Component Root, object Target, string Path, object Value)
        {
            var parts = Path.Split('.');
            object o = Target;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                var m = FindMember(o.GetType(), parts[i]);
                if (m == null) return;
                o = Get(m, o);
                if (o == null) return;
            }
            string name = parts[parts.Length - 1];
            if (Value is List<object> list && (name.Equals("Strings", StringComparison.OrdinalIgnoreCase) || FindMember(o.GetType(), name) == null))
            {
                var target = name.Equals("Strings", StringComparison.OrdinalIgnoreCase) ? o : (FindMember(o.GetType(), name) is MemberInfo lm ? Get(lm, o) : null);
                if (target == null) return;
                var clear = target.GetType().GetMethod("Clear", Type.EmptyTypes);
                var add = target.GetType().GetMethod("Add", new[] { typeof(string) }) ?? target.GetType().GetMethod("Add", new[] { typeof(object) });
                clear?.Invoke(target, null);
                foreach (var s in list) add?.Invoke(target, new object[] { Convert.ToString(s, CultureInfo.InvariantCulture) });
                return;
            }
            var mem = FindMember(o.GetType(), name);
            if (mem == null)
            {
                // An event declared as such (add/remove) takes the handler too.
                var ev = o.GetType().GetEvent(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (ev != null && Value is Ident eh) { var d = Delegate.CreateDelegate(ev.EventHandlerType, Root, eh.Name, true, false); if (d != null) ev.GetAddMethod(true).Invoke(o, new object[] { d }); }
                return;
            }
            var type = TypeOf(mem);
            if (Value is Ident cref && !type.IsValueType && type != typeof(string) && !typeof(Delegate).IsAssignableFrom(type))
            {
                // A reference to another component of the layout, by name.
                var c = TComponentHelper.FindComponent(Root, cref.Name) ?? FindDeep(Root, cref.Name);
                if (c != null && type.IsInstanceOfType(c)) Set(mem, o, c);
                return;
            }
            if (typeof(Delegate).IsAssignableFrom(type) && Value is Ident h)
            {
                var d = Delegate.CreateDelegate(type, Root, h.Name, true, false);
                if (d != null) Set(mem, o, d);
                return;
            }
            if (Value is List<object> items && typeof(TStrings).IsAssignableFrom(type))
            {
                var ts = (TStrings)Get(mem, o);
                ts.Clear();
                foreach (var s in items) ts.Add(Convert.ToString(s, CultureInfo.InvariantCulture));
                return;
            }
            Set(mem, o, ConvertValue(Value, type));
        }

        static object ConvertValue(object V, Type T)
        {
            var u = Nullable.GetUnderlyingType(T) ?? T;
            if (V is Ident id)
            {
                if (string.Equals(id.Name, "True", StringComparison.OrdinalIgnoreCase)) return true;
                if (string.Equals(id.Name, "False", StringComparison.OrdinalIgnoreCase)) return false;
                if (u.IsEnum) return Enum.Parse(u, id.Name, true);
                if (Enum.TryParse<TColor>(id.Name, true, out var col)) return Convert.ChangeType((int)col, u);
                return null;
            }
            if (V is List<string> set)
            {
                long bits = 0;
                foreach (var s in set) bits |= Convert.ToInt64(Enum.Parse(u, s, true));
                return Enum.ToObject(u, bits);
            }
            if (u.IsEnum) return Enum.ToObject(u, Convert.ToInt64(V));
            if (u == typeof(string)) return Convert.ToString(V, CultureInfo.InvariantCulture);
            if (u == typeof(object)) return V;
            return Convert.ChangeType(V, u, CultureInfo.InvariantCulture);
        }

        sealed class Parser
        {
            readonly string S; int P;
            public Parser(string Text) { S = Text; }
            void Skip() { while (P < S.Length && (char.IsWhiteSpace(S[P]) || S[P] == '{')) { if (S[P] == '{') { while (P < S.Length && S[P] != '}') P++; } P++; } }
            string Word()
            {
                Skip(); int b = P;
                while (P < S.Length && (char.IsLetterOrDigit(S[P]) || S[P] == '_' || S[P] == '.')) P++;
                return S.Substring(b, P - b);
            }
            bool Is(char C) { Skip(); if (P < S.Length && S[P] == C) { P++; return true; } return false; }

            public Node ParseObject()
            {
                var n = new Node { Kind = Word().ToLowerInvariant() };
                n.Name = Word();
                if (Is(':')) n.Class = Word(); else { n.Class = n.Name; n.Name = ""; }
                if (Is('[')) { while (!Is(']')) P++; }
                while (true)
                {
                    Skip();
                    int save = P;
                    var w = Word();
                    var lw = w.ToLowerInvariant();
                    if (lw == "end") return n;
                    if (lw == "object" || lw == "inherited" || lw == "inline") { P = save; n.Children.Add(ParseObject()); continue; }
                    if (w.Length == 0) throw new EReadError("Layout syntax error at " + P);
                    if (!Is('=')) throw new EReadError("'=' expected after " + w);
                    n.Props.Add(new KeyValuePair<string, object>(w, Value()));
                }
            }

            object Value()
            {
                Skip();
                char c = S[P];
                if (c == '\'' || c == '#') { var sb = new StringBuilder(); do { Str(sb); } while (Is('+')); return sb.ToString(); }
                if (c == '(')
                {
                    P++; var l = new List<object>();
                    while (!Is(')')) l.Add(Value());
                    return l;
                }
                if (c == '[')
                {
                    P++; var l = new List<string>();
                    while (!Is(']')) { var w = Word(); if (w.Length > 0) l.Add(w); Is(','); }
                    return l;
                }
                if (c == '<') { int depth = 0; do { if (S[P] == '<') depth++; if (S[P] == '>') depth--; P++; } while (depth > 0); return null; }
                if (c == '-' || c == '+' || char.IsDigit(c))
                {
                    int b = P; P++;
                    while (P < S.Length && (char.IsDigit(S[P]) || S[P] == '.' || S[P] == 'E' || S[P] == 'e' || ((S[P] == '-' || S[P] == '+') && (S[P - 1] == 'E' || S[P - 1] == 'e')))) P++;
                    var t = S.Substring(b, P - b);
                    if (t.Contains(".") || t.Contains("E") || t.Contains("e")) return double.Parse(t, CultureInfo.InvariantCulture);
                    return long.Parse(t, CultureInfo.InvariantCulture) is long v && v >= int.MinValue && v <= int.MaxValue ? (object)(int)v : v;
                }
                if (c == '$') { P++; int b = P; while (P < S.Length && Uri.IsHexDigit(S[P])) P++; return (int)long.Parse(S.Substring(b, P - b), NumberStyles.HexNumber); }
                return new Ident { Name = Word() };
            }
            bool Peek(char C) { Skip(); return P < S.Length && S[P] == C; }
            void Str(StringBuilder Sb)
            {
                while (P < S.Length)
                {
                    if (S[P] == '\'')
                    {
                        P++;
                        while (P < S.Length) { if (S[P] == '\'') { if (P + 1 < S.Length && S[P + 1] == '\'') { Sb.Append('\''); P += 2; continue; } P++; break; } Sb.Append(S[P++]); }
                    }
                    else if (S[P] == '#') { P++; int b = P; while (P < S.Length && char.IsDigit(S[P])) P++; Sb.Append((char)int.Parse(S.Substring(b, P - b))); }
                    else break;
                }
            }
        }
    }
}
