// Stand-in for the Borland runtime (VCL.NET Classes unit): the filer handed to DefineProperties.
using global::System;

namespace Borland.Vcl
{
    public delegate void TReaderProc(TReader Reader);
    public delegate void TWriterProc(TWriter Writer);

    public abstract class TFiler
    {
        public abstract void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData);
    }

    /// <summary>Reads values that a TWriter wrote into a list.</summary>
    public class TReader : TFiler
    {
        readonly global::System.Collections.Generic.IList<object> FValues; int FPos;
        public TReader(global::System.Collections.Generic.IList<object> Values) { FValues = Values; }
        /// <summary>
        /// DefineProperty does nothing in this stub's reader and writer, so ReadData and WriteData
        /// are never called; VCL calls WriteData when HasData is set and ReadData when the stream
        /// holds that property.
        /// </summary>
        public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData) { }
        object Next() => FValues[FPos++];
        public void ReadListBegin() { if (!(Next() is TWriter.ListMark)) throw new EReadError("List expected"); }
        public bool EndOfList() => FPos >= FValues.Count || FValues[FPos] is TWriter.ListEndMark;
        public void ReadListEnd() { if (!(Next() is TWriter.ListEndMark)) throw new EReadError("List end expected"); }
        public int ReadInteger() => Convert.ToInt32(Next());
        public double ReadFloat() => Convert.ToDouble(Next());
        public string ReadString() => Convert.ToString(Next());
    }

    public class TWriter : TFiler
    {
        internal sealed class ListMark { }
        internal sealed class ListEndMark { }
        public readonly global::System.Collections.Generic.List<object> Values = new global::System.Collections.Generic.List<object>();
        public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData) { }
        public void WriteListBegin() => Values.Add(new ListMark());
        public void WriteListEnd() => Values.Add(new ListEndMark());
        public void WriteInteger(int Value) => Values.Add(Value);
        public void WriteFloat(double Value) => Values.Add(Value);
        public void WriteString(string Value) => Values.Add(Value);
    }

    public class EReadError : Exception { public EReadError(string Msg) : base(Msg) { } }
}
