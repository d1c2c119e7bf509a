/*
 * Unit class of RtUndoStack: readies the units the undo stack depends on the first time one of its
 * classes is used.
 */
namespace RtUndoStack.Units
{
	public sealed class RtUndoStack
	{
		static RtUndoStack()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
			Initialize();
		}
		public static void Initialize()
		{
		}
	}
}
