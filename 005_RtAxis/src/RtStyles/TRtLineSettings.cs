/*
 * Adds a Visible switch to the simple line settings, with undo support and change notification,
 * and carries it along when settings are assigned.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using RtGDI.Units;
using RtLocalize.Units;
using RtStyles.Units;


namespace RtStyles
{
	/// <summary>
	/// Basic properties for drawing lines
	/// </summary>
	[TUnitName("RtStyles")]
	public partial class TRtLineSettings : TRtSimpleLineSettings
	{
		internal bool FVisible;

		static TRtLineSettings()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (RtStyles.Units.RtStyles).TypeHandle);
		}

		public TRtLineSettings(ModifiedCallback WhenModified) : base(WhenModified)
		{
		}

		/// <summary>
		/// Does nothing when the value is unchanged, so setting the same value records no undo step
		/// and raises no Modified. The undo push happens before the field changes, while Visible
		/// still reports the old value; with no undo stack the change is simply applied.
		/// </summary>
		internal void SetVisible(bool Value)
		{
			if (FVisible != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sLineVisible, "Visible");

				FVisible = Value;
				Modified();
			}
		}
		
		/// <summary>
		/// Visible is copied through its setter, so the change is recorded for undo and notified,
		/// before the base class copies the inherited settings; any other source type goes straight
		/// to the base.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TRtLineSettings)
			{
				Visible = ((TRtLineSettings) Source).Visible;
			}

			base.Assign(Source);
		}

		[System.ComponentModel.Browsable(true)]
		public bool Visible
		{
			get
			{
				bool result = FVisible;
				return result;
			}
			set
			{
				SetVisible(value);
			}
		}

		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MetaTRtLineSettings : TRtSimpleLineSettings.bq
		{
			public static TRtLineSettings.MetaTRtLineSettings ne;

			public MetaTRtLineSettings()
			{
				FInstanceTypeHandle = typeof (TRtLineSettings).TypeHandle;
				FClassParent = TRtSimpleLineSettings.bq.mu;
			}

			static MetaTRtLineSettings()
			{
				ne = new TRtLineSettings.MetaTRtLineSettings();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TRtLineSettings).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(ModifiedCallback WhenModified)
			{
				object result = new TRtLineSettings(WhenModified);
				return result;
			}
		}
	} /* TRtLineSettings */
} /* RtStyles */
