// Stand-in for the Borland runtime (VCL.NET Classes unit): streams over System.IO. Values are
// read and written as their raw little-endian bytes, Count bytes of them, as Delphi's untyped
// Read/Write do.
using global::System;
using global::System.IO;
using global::System.Runtime.InteropServices;

namespace Borland.Vcl
{
    public class TStream : IDisposable
    {
        protected Stream FStream;
        protected TStream() { }
        public TStream(Stream AStream) { FStream = AStream; }

        public long Position { get => FStream.Position; set => FStream.Position = value; }
        public long Size { get => FStream.Length; set => FStream.SetLength(value); }
        public long Seek(long Offset, SeekOrigin Origin) => FStream.Seek(Offset, Origin);

        public int Read(byte[] Buffer, int Offset, int Count) => FStream.Read(Buffer, Offset, Count);
        public void Write(byte[] Buffer, int Offset, int Count) => FStream.Write(Buffer, Offset, Count);

        byte[] ReadBytes(int Count, int Size)
        {
            var b = new byte[Math.Max(Count, Size)];
            int n = FStream.Read(b, 0, Count);
            if (n < Count) throw new EReadError("Stream read error");
            return b;
        }
        void WriteBytes(byte[] b, int Count)
        {
            if (Count > b.Length) { var c = new byte[Count]; Array.Copy(b, c, b.Length); b = c; }
            FStream.Write(b, 0, Count);
        }

        public int Read(ref byte[] Buffer, int Count) { if (Buffer == null || Buffer.Length < Count) Buffer = new byte[Count]; return FStream.Read(Buffer, 0, Count); }
        public int Write(byte[] Buffer, int Count) { FStream.Write(Buffer, 0, Count); return Count; }
        public int Read(ref bool Value, int Count) { Value = ReadBytes(Count, 1)[0] != 0; return Count; }
        public int Write(bool Value, int Count) { WriteBytes(new[] { (byte)(Value ? 1 : 0) }, Count); return Count; }
        public int Read(ref char Value, int Count) { Value = (char)BitConverter.ToUInt16(ReadBytes(Count, 2), 0); return Count; }
        public int Write(char Value, int Count) { WriteBytes(BitConverter.GetBytes(Value), Count); return Count; }

        /// <summary>Any other value type: its bytes as laid out in memory.</summary>
        public int Read<T>(ref T Value, int Count) where T : struct
        {
            int size = Marshal.SizeOf(Enum.GetUnderlyingType0(typeof(T)));
            var b = ReadBytes(Count, size);
            var h = GCHandle.Alloc(b, GCHandleType.Pinned);
            try
            {
                object o = Marshal.PtrToStructure(h.AddrOfPinnedObject(), Enum.GetUnderlyingType0(typeof(T)));
                Value = typeof(T).IsEnum ? (T)global::System.Enum.ToObject(typeof(T), o) : (T)o;
            }
            finally { h.Free(); }
            return Count;
        }
        public int Write<T>(T Value, int Count) where T : struct
        {
            var t = Enum.GetUnderlyingType0(typeof(T));
            object v = typeof(T).IsEnum ? Convert.ChangeType(Value, t) : (object)Value;
            var b = new byte[Marshal.SizeOf(t)];
            var h = GCHandle.Alloc(b, GCHandleType.Pinned);
            try { Marshal.StructureToPtr(v, h.AddrOfPinnedObject(), false); }
            finally { h.Free(); }
            WriteBytes(b, Count);
            return Count;
        }

        public void CopyFrom(TStream Source, long Count)
        {
            if (Count == 0) { Source.Position = 0; Count = Source.Size; }
            // A single read is made, and if Source yields fewer than Count bytes the rest are
            // written as zeros. VCL's CopyFrom reads through ReadBuffer and raises EReadError when
            // Source runs short.
            var b = new byte[Count]; Source.FStream.Read(b, 0, (int)Count); FStream.Write(b, 0, (int)Count);
        }

        /// <summary>The System.IO stream behind this one.</summary>
        public Stream AsStream => FStream;
        public static implicit operator Stream(TStream S) => S?.FStream;

        public virtual void Dispose() => FStream?.Dispose();
        public void Free() => Dispose();

        static class Enum
        {
            public static Type GetUnderlyingType0(Type T) => T.IsEnum ? global::System.Enum.GetUnderlyingType(T) : T;
        }
    }

    public class TMemoryStream : TStream
    {
        public TMemoryStream() : base(new MemoryStream()) { }
        public byte[] ToArray() => ((MemoryStream)FStream).ToArray();
        public void Clear() => FStream.SetLength(0);
        public void SaveToFile(string FileName) => File.WriteAllBytes(FileName, ToArray());
        public void LoadFromFile(string FileName) { Clear(); var b = File.ReadAllBytes(FileName); FStream.Write(b, 0, b.Length); FStream.Position = 0; }
    }

    /// <summary>A file stream; Mode takes fmCreate or fmOpenRead/fmOpenWrite/fmOpenReadWrite with share flags.</summary>
    public class TFileStream : TStream
    {
        public TFileStream(string FileName, ushort Mode)
        {
            if (Mode == 0xFFFF) FStream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            else
            {
                var access = (Mode & 3) == 0 ? FileAccess.Read : (Mode & 3) == 1 ? FileAccess.Write : FileAccess.ReadWrite;
                FStream = new FileStream(FileName, FileMode.Open, access, (Mode & 0xF0) == 0x20 || (Mode & 0xF0) == 0x10 ? FileShare.Read : FileShare.ReadWrite);
            }
        }
    }
}
