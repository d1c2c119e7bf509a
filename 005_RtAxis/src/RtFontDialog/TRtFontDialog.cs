/*
 * Wraps TRtFontDialogForm as a component, the way the settings frames use it as FontDialog: Font
 * is set from the object being edited, Execute shows the form modally, and after it returned true
 * Font holds the edited font. The component keeps its own TRtFont; the Font setter copies the
 * given font into it, so the caller's font is never changed by the dialog itself. Execute creates
 * a form, hands it a copy of that font, and copies the form's font back only when the user
 * confirms with OK; on Cancel Font stays as it was. The remaining members forward standard
 * component, persistent and object behaviour to the Borland helper classes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RtFontDialog
{
	[TUnitName("RtFontDialog")]
	public partial class TRtFontDialog : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.__nee4b568280f14116b953c323, Borland.Vcl.__n529e580687b6b2426e710764
	{
		/// <summary>
		/// The dialog's own font. It is created with the component and freed in Dispose; callers
		/// only ever copy into it and read it.
		/// </summary>
		internal RtRichLabel.TRtFont FFont;
		internal bool Disposed_;

		/// <summary>
		/// This runs the unit's class constructor before the component is used.
		/// </summary>
		static TRtFontDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (RtFontDialog.Units.RtFontDialog).TypeHandle);
		}

		public TRtFontDialog(System.ComponentModel.Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FFont = new RtRichLabel.TRtFont(null);
		}

		/// <summary>
		/// Repeated calls do nothing. The font is freed before base disposal.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				TObjectHelper.Free(FFont);
				base.Dispose();
				Disposed_ = true;
			}
		}

		internal RtRichLabel.TRtFont GetFont()
		{
			RtRichLabel.TRtFont result = FFont;
			return result;
		}

		/// <summary>
		/// Copies Value into the dialog's own font; a null Value leaves the font as it is.
		/// </summary>
		internal void SetFont(RtRichLabel.TRtFont Value)
		{
			if (Value != null)
			{
				FFont.Assign(Value);
			}
		}

		/// <summary>
		/// Opens the font form on a copy of Font. Only OK (mrOk) copies the edited font back and
		/// returns true; Cancel or closing the form keeps Font and returns false. The form is made
		/// for this call and freed afterwards.
		/// </summary>
		public bool Execute()
		{
			bool result = false;
			RtFontDialog.TRtFontDialogForm LForm = new RtFontDialog.TRtFontDialogForm((System.ComponentModel.Component) null);
			try
			{
				LForm.TheFont = FFont;
				LForm.SetGradient(true);
				LForm.SetButtons(false, false, null, null);
				if (LForm.ShowModal() == TModalResult.mrOk)
				{
					FFont.Assign(LForm.TheFont);
					result = true;
				}
			}
			finally
			{
				LForm.Free();
			}
			return result;
		}

		/// <summary>The font that the dialog edits</summary>
		[System.ComponentModel.Browsable(true)]
		public RtRichLabel.TRtFont Font
		{
			get
			{
				RtRichLabel.TRtFont result = GetFont();
				return result;
			}
			set
			{
				SetFont(value);
			}
		}

		[return : TComponentName()]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[TComponentName()]
		public string Name
		{
			get
			{
				string result = GetName();
				return result;
			}
			set
			{
				SetName(value);
			}
		}

		protected internal virtual void SetName([In][TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.SetName(string NewName)
		{
			SetName(NewName);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.Loaded()
		{
			Loaded();
		}

		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			Notification(AComponent, Operation);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			GetChildren(Proc, Root);
		}

		System.ComponentModel.Component Borland.Vcl.__nee4b568280f14116b953c323.GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		System.ComponentModel.Component Borland.Vcl.__nee4b568280f14116b953c323.GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.Updating()
		{
			TComponentHelper.Updating(this);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.Updated()
		{
			TComponentHelper.Updated(this);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			/// <summary>
			/// The single shared class reference, made when MetaClass is first used; the palette
			/// registration lists it.
			/// </summary>
			public static MetaClass Instance = new MetaClass();
			static MetaClass()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtFontDialog).TypeHandle);
			}
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TRtFontDialog).TypeHandle;
			}
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object result = new TRtFontDialog(AOwner);
				return result;
			}
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	} /* TRtFontDialog */
} /* RtFontDialog */
