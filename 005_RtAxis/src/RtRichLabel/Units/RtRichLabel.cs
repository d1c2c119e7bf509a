/*
 * Sets up the runtime, VCL and Rt helper units that the rich label code depends on before that
 * code runs. The static constructor of RtRichLabel runs each unit's class constructor in a fixed
 * order and then calls Initialize. Initialize has an empty body, so apart from that ordering the
 * class does no work of its own. A nested private class declares fields of the label's text, font,
 * alignment, effect and caption types.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using RtGDI.Units;
using RtStyles.Units;
using RtUndoStack.Units;
using RtMath.Units;
using RtParseFkt.Units;
using RtLocalize.Units;
using Borland.Vcl;

namespace RtRichLabel.Units {
	public sealed class RtRichLabel {
		/// <summary>
		/// RunClassConstructor runs a type's static constructor at most once, so units that are
		/// already initialized are not set up again. The core System and SysUtils units come before
		/// the VCL control and graphics units and the Rt units.
		/// </summary>
		static RtRichLabel() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtStyles.Units.RtStyles).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtMath.Units.RtMath).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtParseFkt.Units.RtParseFkt).TypeHandle);
			// Initialize is called last, after every listed unit has been initialized.
			Initialize();
		}

		// unit RtRichLabel;

		public static void Initialize() { }

		private sealed class TypeReferences {
			private TRtTextRenderingHint TRtTextRenderingHint;
			private TRtCharDrawEffect TRtCharDrawEffect;
			private TRtCharDrawEffects TRtCharDrawEffects;
			private TRtContentAlignment TRtContentAlignment;
			private TRtFont TRtFont;
			private TRtRichCaptionRec TRtRichCaptionRec;
			private TRtRichCaptionRec[] TRtRichCaptionRecArray;
			private TRtRichCaptionRecVector TRtRichCaptionRecVector;
			private TRtRichLabel TRtRichLabel;
		}
	}

}
