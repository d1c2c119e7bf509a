/*
 * Gives 32-bit colour values named byte views: writing R, G and B or the whole int changes the
 * same four bytes. The RGB records place R, G, B at bytes 0 to 2, and the ARGB records place B, G,
 * R, A at bytes 0 to 3. Every record's static constructor first runs the RtGDI unit's class
 * constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
namespace RtGDI
{
	/// <summary>
	/// On a little-endian host, R=0x12, G=0x34, B=0x56 reads back as RGB=0x563412 plus whatever
	/// byte 3 holds, because no field names byte 3.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 4, Pack = 1)]
	internal struct TRgbColorRec
	{
		[FieldOffset(0)]
		public byte R;
		[FieldOffset(1)]
		public byte G;
		[FieldOffset(2)]
		public byte B;
		[FieldOffset(0)]
		public int RGB;
		static TRgbColorRec()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
		}
	}
	
	/// <summary>
	/// Marks TRtColor as a distinct alias whose real type, reported by GetImplType, is int.
	/// </summary>
	[TAlias(typeof(int))]
	public class TRtColor : TUniqueTypeModifier { public static Type GetImplType() { var tmp = null as Type; tmp = typeof(int); return tmp; } }
	[StructLayout(LayoutKind.Explicit, Size = 4, Pack = 1)]
	internal struct TRgbColorRec2
	{
		[FieldOffset(0)]
		public byte R;
		[FieldOffset(1)]
		public byte G;
		[FieldOffset(2)]
		public byte B;
		[FieldOffset(0)]
		public int RGB;
		static TRgbColorRec2()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
		}
	}
	
	/// <summary>
	/// Byte order is reversed, so on a little-endian host ARGB reads as A&lt;&lt;24 | R&lt;&lt;16 |
	/// G&lt;&lt;8 | B.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 4, Pack = 1)]
	internal struct TArgbColorRec
	{
		[FieldOffset(0)]
		public byte B;
		[FieldOffset(1)]
		public byte G;
		[FieldOffset(2)]
		public byte R;
		[FieldOffset(3)]
		public byte A;
		[FieldOffset(0)]
		public int ARGB;
		static TArgbColorRec()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
		}
	}
	[StructLayout(LayoutKind.Explicit, Size = 4, Pack = 1)]
	internal struct TArgbColorRec2
	{
		[FieldOffset(0)]
		public byte B;
		[FieldOffset(1)]
		public byte G;
		[FieldOffset(2)]
		public byte R;
		[FieldOffset(3)]
		public byte A;
		[FieldOffset(0)]
		public int ARGB;
		static TArgbColorRec2()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
		}
	}
	
	[StructLayout(LayoutKind.Explicit, Size = 4, Pack = 1)]
	internal struct TArgbColorRec3
	{
		[FieldOffset(0)]
		public byte B;
		[FieldOffset(1)]
		public byte G;
		[FieldOffset(2)]
		public byte R;
		[FieldOffset(3)]
		public byte A;
		[FieldOffset(0)]
		public int ARGB;
		static TArgbColorRec3()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
		}
	}
}
