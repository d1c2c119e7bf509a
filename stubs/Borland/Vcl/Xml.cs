// Stand-in for the Borland runtime (VCL.NET XmlIntf/XMLDoc units): IXMLNode over System.Xml,
// with the calls a program uses to make, load and save a document.
using global::System;
using global::System.Xml;

namespace Borland.Vcl
{
    public interface IXMLNodeList
    {
        int GetCount();
        /// <summary>The child with that index (an integer; nil when there is none) or that name (a string;
        /// made when there is none, as Delphi's document does by default).</summary>
        IXMLNode GetNode(object IndexOrName);
        /// <summary>The child with that name; nil when there is none.</summary>
        IXMLNode FindNode(string NodeName);
        IXMLNode Last();
    }

    public interface IXMLNode
    {
        object GetAttribute(string AttrName);
        void SetAttribute(string AttrName, object Value);
        bool HasAttribute(string Name);
        IXMLNode AddChild(string TagName);
        IXMLNode AddChild(string TagName, int Index);
        IXMLNodeList GetChildNodes();
        IXMLNode GetParentNode();
        IXMLNode NextSibling();
        bool GetHasChildNodes();
        string GetText();
        void SetText(string Value);
        string GetNodeName();
    }

    /// <summary>Conversions between variants and the values the code stores in them.</summary>
    public static class OleVariantHelper
    {
        public static object op_Implicit(string Value) => Value;
        public static OleVariant op_Implicit(object Value) => new OleVariant(Value);
    }

    /// <summary>A variant read back: it converts to the type the code assigns it to, as Delphi's do.</summary>
    public struct OleVariant
    {
        readonly object V;
        public OleVariant(object Value) { V = Value; }
        static global::System.Globalization.CultureInfo Inv => global::System.Globalization.CultureInfo.InvariantCulture;
        public override string ToString() => V == null ? "" : Convert.ToString(V, Inv);
        public static implicit operator string(OleVariant O) => O.ToString();
        public static implicit operator bool(OleVariant O)
        {
            if (O.V is bool b) return b;
            var s = O.ToString().Trim();
            if (string.Equals(s, "true", StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals(s, "false", StringComparison.OrdinalIgnoreCase) || s.Length == 0) return false;
            return double.Parse(s, Inv) != 0;
        }
        public static implicit operator double(OleVariant O) => O.V is IConvertible c && !(O.V is string) ? c.ToDouble(Inv) : double.Parse(O.ToString(), Inv);
        public static implicit operator float(OleVariant O) => (float)(double)O;
        public static implicit operator int(OleVariant O) => (int)Math.Round((double)O);
        public static implicit operator long(OleVariant O) => (long)Math.Round((double)O);
        public static implicit operator short(OleVariant O) => (short)(int)O;
        public static implicit operator byte(OleVariant O) => (byte)(int)O;
        public static implicit operator uint(OleVariant O) => (uint)(long)O;
    }

    public static class VariantHelper
    {
        public static object op_Implicit(int Value) => Value;
        public static int op_Implicit(object Value) => Value == null ? 0 : Convert.ToInt32(Value);
    }

    internal sealed class TXMLNode : IXMLNode, IXMLNodeList
    {
        internal readonly XmlElement E;
        internal TXMLNode(XmlElement E) { this.E = E; }
        internal static TXMLNode Of(XmlNode N) => N is XmlElement e ? new TXMLNode(e) : null;

        public object GetAttribute(string AttrName) => E.HasAttribute(AttrName) ? E.GetAttribute(AttrName) : null;
        public void SetAttribute(string AttrName, object Value) =>
            E.SetAttribute(AttrName, Value is bool b ? (b ? "true" : "false") : Convert.ToString(Value, global::System.Globalization.CultureInfo.InvariantCulture));
        public bool HasAttribute(string Name) => E.HasAttribute(Name);
        public IXMLNode AddChild(string TagName) => AddChild(TagName, -1);
        public IXMLNode AddChild(string TagName, int Index)
        {
            var c = E.OwnerDocument.CreateElement(TagName);
            var kids = E.SelectNodes("*");
            if (Index < 0 || Index >= kids.Count) E.AppendChild(c); else E.InsertBefore(c, kids[Index]);
            return new TXMLNode(c);
        }
        public IXMLNodeList GetChildNodes() => this;
        public IXMLNode GetParentNode() => Of(E.ParentNode);
        public IXMLNode NextSibling()
        {
            for (var n = E.NextSibling; n != null; n = n.NextSibling) if (n is XmlElement e) return new TXMLNode(e);
            return null;
        }
        public bool GetHasChildNodes() => E.HasChildNodes;
        /// <summary>
        /// All descendant text joined, where Delphi's Text raises EXMLDocError on a node with
        /// element children.
        /// </summary>
        public string GetText() => E.InnerText;
        public void SetText(string Value) => E.InnerText = Value ?? "";
        public string GetNodeName() => E.Name;

        /// <summary>
        /// Only element children are counted and indexed, while Delphi's ChildNodes also lists
        /// text, comment and other nodes.
        /// </summary>
        public int GetCount() => E.SelectNodes("*").Count;
        public IXMLNode GetNode(object IndexOrName)
        {
            if (IndexOrName is OleVariant ov) IndexOrName = ov.ToString();
            // A string that parses as an integer is taken as an index, so a name such as "3" never
            // reaches FindNode, while a Delphi variant holding a string always names a child.
            if (IndexOrName is string s && !int.TryParse(s, out _)) return FindNode(s) ?? AddChild(s);
            int i = Convert.ToInt32(IndexOrName);
            var kids = E.SelectNodes("*");
            // An index out of range gives null here, where Delphi's ChildNodes raises.
            return i >= 0 && i < kids.Count ? Of(kids[i]) : null;
        }
        public IXMLNode FindNode(string NodeName)
        {
            foreach (XmlNode n in E.ChildNodes) if (n is XmlElement e && e.Name == NodeName) return new TXMLNode(e);
            return null;
        }
        public IXMLNode Last()
        {
            var kids = E.SelectNodes("*");
            return kids.Count == 0 ? null : Of(kids[kids.Count - 1]);
        }
        public override bool Equals(object obj) => obj is TXMLNode n && n.E == E;
        public override int GetHashCode() => E.GetHashCode();
    }

    /// <summary>An XML document whose root element the program names and fills.</summary>
    public class TXMLDocument
    {
        readonly XmlDocument FDoc = new XmlDocument();
        public TXMLDocument() { }
        public TXMLDocument(string RootName) { FDoc.AppendChild(FDoc.CreateElement(RootName)); }
        public IXMLNode DocumentElement => TXMLNode.Of(FDoc.DocumentElement);
        public string XML { get => FDoc.OuterXml; set => FDoc.LoadXml(value); }
        public void SaveToFile(string FileName) => FDoc.Save(FileName);
        public void LoadFromFile(string FileName) => FDoc.Load(FileName);
    }
}
