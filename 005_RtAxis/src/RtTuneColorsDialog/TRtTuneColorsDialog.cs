/*
 * Wraps a shared modal colour picker form as a streamable component. The chosen colour is held as
 * an ARGB integer in FActiveColor, and AsTColor converts to and from the VCL TColor form. The
 * constructor sets defaults and creates the picker form once for all instances; Execute copies
 * title, alpha option and colour into that form, centres it, shows it modally and takes the colour
 * back only when the user confirms. A property link bound to ActiveColor is refreshed after
 * loading and freed on Dispose, and the remaining members forward standard component, persistent
 * and object behaviour to the Borland helper classes.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using RtGDI.Units;
using RtPropertyLink.Units;
using RtTuneColorsFm.Units;
using RtTuneColorsDialog.Units;


namespace RtTuneColorsDialog
{
	[TUnitName("RtTuneColorsDialog")]
	public partial class TRtTuneColorsDialog : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.__nee4b568280f14116b953c323, Borland.Vcl.__n529e580687b6b2426e710764
	{
		internal int FActiveColor;
		internal bool FEnableAlpha;
		internal string FTitle;
		internal RtPropertyLink.TRtPropertyLinks FLink;
		internal bool Disposed_;
		/// <summary>
		/// Runs the RtTuneColorsDialog unit initializer before the class is first used.
		/// </summary>
		static TRtTuneColorsDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (RtTuneColorsDialog.Units.RtTuneColorsDialog).TypeHandle);
		}

		/// <summary>
		/// Converts the stored ARGB integer to a TColor on every read; nothing is cached.
		/// </summary>
		internal TColor GetAsTColor()
		{
			TColor result = RtGDI.Units.RtGDI.ARGBToTColor(FActiveColor);
			return result;
		}

		/// <summary>
		/// Goes through the ActiveColor setter, so the TColor is stored as its ARGB equivalent.
		/// </summary>
		internal void SetAsTColor(TColor Value)
		{
			ActiveColor = RtGDI.Units.RtGDI.TColorToARGB(Value);
		}

		/// <summary>
		/// The standard loading step runs first; only then is the link told that ActiveColor
		/// changed and asked to check its link, so it works with the value read from the stream
		/// rather than the constructor's default.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			FLink.Modified();
			FLink.CheckLink();
		}

		/// <summary>
		/// Interface calls land on the virtual method, so a subclass override of Loaded is also
		/// reached when the framework calls through the interface.
		/// </summary>
		void Borland.Vcl.__nee4b568280f14116b953c323.Loaded()
		{
			Loaded();
		}

		/// <summary>
		/// The form is one shared instance, so every setting it needs is written again on each call
		/// and a previous dialog's settings never carry over. It relies on the form that the
		/// constructor creates.
		/// </summary>
		public bool Execute()
		{
			bool result = false;
			// Centres the form with integer division: a 1024-pixel-wide screen and a
			// 401-pixel-wide form give Left = (1024 - 401) / 2 = 311, dropping the half pixel.
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Left = (Borland.Vcl.Units.Forms.Screen.Width - RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Width)/2;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Top = (Borland.Vcl.Units.Forms.Screen.Height - RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Height)/2;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Caption = FTitle;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.EnableAlpha = FEnableAlpha;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.ActiveColor = FActiveColor;

			// Only a result of 1 counts as confirmation; for any other result FActiveColor keeps
			// its previous value and false is returned.
			if (RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.ShowModal() == 1 /*mrOk*/ )
			{
				FActiveColor = RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.ActiveColor;
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Runs the helper's Create with the owner first, then builds the link for the ActiveColor
		/// property and sets the defaults: the colour from "Red", the caption text and alpha
		/// enabled.
		/// </summary>
		public TRtTuneColorsDialog(System.ComponentModel.Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FLink = new RtPropertyLink.TRtPropertyLinks(this, "ActiveColor");
			FActiveColor = RtGDI.Units.RtGDI.ColorToARGB("Red");
			FTitle = "Tune Colors";
			FEnableAlpha = true;

			// The picker form is created only when none exists and is owned by the application
			// rather than by this dialog, so every dialog reuses the same form and Dispose leaves
			// it alone.
			if (RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm == null)
			{
				RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm = new RtTuneColorsFm.TRtTuneColorsForm(Borland.Vcl.Units.Forms.Application);
				// As Delphi does right after a constructor: OnCreate runs now, before Execute sets the colour.
				RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.AfterConstruction();
			}
		}

		/// <summary>
		/// Disposed_ makes a second call do nothing; the link is freed before the base component
		/// disposes, and the flag is set only after both steps have finished.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FLink.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Hidden from the property browser; it reads and writes the same stored colour as
		/// ActiveColor.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TColor AsTColor
		{
			get
			{
				TColor result = GetAsTColor();
				return result;
			}
			set
			{
				SetAsTColor(value);
			}
		}

		/// <summary>
		/// The colour as an ARGB integer; the setter stores the value as given, without conversion
		/// or range checks, and does not touch the form.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[RtGDI.TRtColor]
		public int ActiveColor
		{
			get
			{
				int result = FActiveColor;
				return result;
			}
			set
			{
				FActiveColor = value;
			}
		}

		/// <summary>
		/// EnableAlpha and Title are only copied into the form on the next Execute, not when they
		/// are set.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public bool EnableAlpha
		{
			get
			{
				bool result = FEnableAlpha;
				return result;
			}
			set
			{
				FEnableAlpha = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string Title
		{
			get
			{
				string result = FTitle;
				return result;
			}
			set
			{
				FTitle = value;
			}
		}

		/// <summary>
		/// The setter stores the new link object as it is; Loaded and Dispose then act on whichever
		/// link is held at that time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public RtPropertyLink.TRtPropertyLinks PropertyLinks
		{
			get
			{
				RtPropertyLink.TRtPropertyLinks result = FLink;
				return result;
			}
			set
			{
				if (value != null) FLink.Items = value.Items;
			}
		}

		/// <summary>
		/// Name and Tag are read and written only through TComponentHelper; this class holds no
		/// field for them.
		/// </summary>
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

		/// <summary>
		/// Interface members throughout this class call the matching protected virtual method, so
		/// subclass overrides also take effect for calls the framework makes through the interface.
		/// </summary>
		void Borland.Vcl.__nee4b568280f14116b953c323.SetName(string NewName)
		{
			SetName(NewName);
		}

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return : Variant()]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		[System.ComponentModel.Browsable(true)]
		[Variant()]
		public object Tag
		{
			get
			{
				object result = GetTag();
				return result;
			}
			set
			{
				SetTag(value);
			}
		}

		protected internal void SetTag([Variant()] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In][TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		/// <summary>
		/// The streaming hooks DefineProperties, ReadState and WriteState add nothing of their own
		/// to what the helper does.
		/// </summary>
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

		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		System.ComponentModel.Component Borland.Vcl.__nee4b568280f14116b953c323.GetChildOwner()
		{
			return GetChildOwner();
		}

		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		System.ComponentModel.Component Borland.Vcl.__nee4b568280f14116b953c323.GetChildParent()
		{
			return GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()
		{
			return GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.PaletteCreated()
		{
			PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.ReadState(TReader Reader)
		{
			ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		protected internal void SetDesigning(bool Value, bool SetChildren = true)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.Updating()
		{
			Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.Updated()
		{
			Updated();
		}

		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void Borland.Vcl.__nee4b568280f14116b953c323.WriteState(TWriter Writer)
		{
			WriteState(Writer);
		}

		/// <summary>
		/// The ownership and lookup members from here to SetComponentParent are one-line forwards
		/// to TComponentHelper, with this instance as the component.
		/// </summary>
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}

		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}

		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}

		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}

		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}

		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([In][Borland.Delphi.IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In][Borland.Delphi.IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		/// <summary>
		/// These static members act on the component passed in, not on this dialog.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		/// <summary>
		/// Assign and AssignTo copy wholly through TPersistentHelper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// Free and the class-information members below forward to TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return : TAliasType(typeof (Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These static class methods take the metaclass instance as Self in place of an object, so
		/// they can be called without a dialog.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TRtTuneColorsDialog.MetaTRtTuneColorsDialog Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(TRtTuneColorsDialog.MetaTRtTuneColorsDialog Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return : TAliasType(typeof (Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TRtTuneColorsDialog.MetaTRtTuneColorsDialog Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(TRtTuneColorsDialog.MetaTRtTuneColorsDialog Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TRtTuneColorsDialog.MetaTRtTuneColorsDialog Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(TRtTuneColorsDialog.MetaTRtTuneColorsDialog Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(TRtTuneColorsDialog.MetaTRtTuneColorsDialog Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Metaclass for the dialog: it records the dialog's type handle and can create dialogs
		/// from an owner without naming the class.
		/// </summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MetaTRtTuneColorsDialog : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static MetaTRtTuneColorsDialog nm;
			public MetaTRtTuneColorsDialog()
			{
				FInstanceTypeHandle = typeof (TRtTuneColorsDialog).TypeHandle;
			}

			/// <summary>
			/// Creates the metaclass instance, then makes sure the dialog's own static constructor,
			/// and through it the unit initializer, has run.
			/// </summary>
			static MetaTRtTuneColorsDialog()
			{
				nm = new TRtTuneColorsDialog.MetaTRtTuneColorsDialog();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TRtTuneColorsDialog).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object result = new TRtTuneColorsDialog(AOwner);
				return result;
			}

			/// <summary>
			/// Registration is delegated to TComponentHelper with the given class and program
			/// identifiers.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	} /* TRtTuneColorsDialog */
} /* RtTuneColorsDialog */
