/*
 * The undo stack: a non-visual component on which the library's setters record what they are about
 * to change. PushProperty is called before the field changes and keeps the property's current
 * value, read by reflection; Undo writes it back through the property's setter and keeps the value
 * it replaces for Redo. Steps are kept in groups: StartGroup/StopGroup nest, the outermost caption
 * names the group, and a push outside any group is a group of its own. Group 0 is the oldest, so
 * FUndoGroupIdx and FRedoGroupIdx are the indexes of the newest groups (-1 when empty), which is
 * what TRtUndoList and TRtRedoList show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RtUndoStack
{
	/// <summary>
	/// One recorded step. FObject is the object it restores; FValue the value to give back (for
	/// udEditState the text, with FSelStart/FSelLength; for udVectorState the values).
	/// </summary>
	internal class TRtUndoItem
	{
		internal TRtUndoToken FToken;
		internal object FObject;
		internal string FPropName;
		internal object FValue;
		internal int FSelStart;
		internal int FSelLength;
	}

	/// <summary>
	/// The steps undone and redone together, in the order they were recorded.
	/// </summary>
	internal class TRtUndoGroup
	{
		internal string FComment;
		internal readonly List<TRtUndoItem> FItems = new List<TRtUndoItem>();
	}

	public partial class TRtUndoList
	{
		/// <summary>
		/// Set by the stack that creates the list.
		/// </summary>
		internal TRtUndoStack FUndoStack;
	}

	[TUnitName("RtUndoStack")]
	public class TRtUndoStack : System.ComponentModel.Component
	{
		internal readonly List<TRtUndoGroup> FUndoGroups = new List<TRtUndoGroup>();
		internal readonly List<TRtUndoGroup> FRedoGroups = new List<TRtUndoGroup>();
		/// <summary>
		/// Index of the newest undo and redo group; kept equal to the list counts minus one.
		/// </summary>
		internal int FUndoGroupIdx;
		internal int FRedoGroupIdx;
		/// <summary>
		/// The group being filled between the outermost StartGroup and its StopGroup.
		/// </summary>
		internal TRtUndoGroup FOpenGroup;
		internal int FGroupLevel;
		internal bool FEnabled;
		internal bool FRestoring;
		internal TNotifyEvent FOnUndo;
		internal TNotifyEvent FOnRedo;
		internal TRtUndoList FUndoList;
		internal TRtRedoList FRedoList;

		static TRtUndoStack()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
		}

		public TRtUndoStack(System.ComponentModel.Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FEnabled = true;
			FUndoGroupIdx = -1;
			FRedoGroupIdx = -1;
			FUndoList = new TRtUndoList();
			FUndoList.FUndoStack = this;
			FRedoList = new TRtRedoList();
			FRedoList.FUndoStack = this;
		}

		#region Recording
		/// <summary>
		/// Records the current value of AObject's property APropName; called by setters before they
		/// change it. Ignored while disabled or restoring.
		/// </summary>
		public void PushProperty(object AObject, string AComment, string APropName)
		{
			if (!FEnabled || FRestoring || AObject == null)
				return;
			TRtUndoItem LItem = new TRtUndoItem();
			LItem.FToken = TRtUndoToken.udProperty;
			LItem.FObject = AObject;
			LItem.FPropName = APropName;
			LItem.FValue = CopyValue(GetPropValue(AObject, APropName));
			AddItem(LItem, AComment);
		}

		/// <summary>
		/// Records that AComponent has just been created: undoing the step frees it.
		/// </summary>
		public void PushFreeComponent(System.ComponentModel.Component AComponent, string AComment)
		{
			if (!FEnabled || FRestoring || AComponent == null)
				return;
			TRtUndoItem LItem = new TRtUndoItem();
			LItem.FToken = TRtUndoToken.udFreeComponent;
			LItem.FObject = AComponent;
			AddItem(LItem, AComment);
		}

		/// <summary>
		/// Records the text and selection of a caption edit (its Caption, SelStart, SelLength).
		/// </summary>
		public void PushEditState(System.ComponentModel.Component AEdit, string ACaption, int ASelStart, int ASelLength, string AComment)
		{
			if (!FEnabled || FRestoring || AEdit == null)
				return;
			TRtUndoItem LItem = new TRtUndoItem();
			LItem.FToken = TRtUndoToken.udEditState;
			LItem.FObject = AEdit;
			LItem.FValue = ACaption;
			LItem.FSelStart = ASelStart;
			LItem.FSelLength = ASelLength;
			AddItem(LItem, AComment);
		}

		/// <summary>
		/// Records the values of a data vector (its Count and double indexer).
		/// </summary>
		public void PushVectorState(System.ComponentModel.Component AVector, string AComment)
		{
			if (!FEnabled || FRestoring || AVector == null)
				return;
			TRtUndoItem LItem = new TRtUndoItem();
			LItem.FToken = TRtUndoToken.udVectorState;
			LItem.FObject = AVector;
			LItem.FValue = ReadVector(AVector);
			AddItem(LItem, AComment);
		}

		/// <summary>
		/// Groups nest; only the outermost caption is kept, and an empty group is dropped.
		/// </summary>
		public void StartGroup(string AComment)
		{
			if (FGroupLevel == 0)
			{
				FOpenGroup = new TRtUndoGroup();
				FOpenGroup.FComment = AComment;
			}
			FGroupLevel++;
		}

		public void StopGroup()
		{
			if (FGroupLevel == 0)
				throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sUndoTooManyStopGroups));
			FGroupLevel--;
			if (FGroupLevel == 0)
			{
				if (FOpenGroup.FItems.Count > 0)
					FUndoGroups.Add(FOpenGroup);
				FOpenGroup = null;
				UpdateGroupIdx();
			}
		}

		/// <summary>
		/// A new step makes the redo side invalid. Components involved are watched, so that their
		/// steps go when they are freed.
		/// </summary>
		internal void AddItem(TRtUndoItem AItem, string AComment)
		{
			FRedoGroups.Clear();
			if (FGroupLevel > 0)
				FOpenGroup.FItems.Add(AItem);
			else
			{
				TRtUndoGroup LGroup = new TRtUndoGroup();
				LGroup.FComment = AComment;
				LGroup.FItems.Add(AItem);
				FUndoGroups.Add(LGroup);
			}
			Watch(AItem.FObject);
			Watch(AItem.FValue);
			UpdateGroupIdx();
		}

		public void Clear()
		{
			FUndoGroups.Clear();
			FRedoGroups.Clear();
			if (FOpenGroup != null)
				FOpenGroup.FItems.Clear();
			UpdateGroupIdx();
		}
		#endregion

		#region Undo and redo
		/// <summary>
		/// Undoes the groups 0..Index of UndoList (0 is the newest), so Undo(0) undoes one step.
		/// </summary>
		public void Undo(int Index)
		{
			bool LDone = false;
			for (int I = 0; I <= Index && FUndoGroups.Count > 0; I++)
			{
				MoveGroup(FUndoGroups, FRedoGroups);
				LDone = true;
			}
			if (LDone && FOnUndo != null)
				FOnUndo(this);
		}

		/// <summary>
		/// Redoes the groups 0..Index of RedoList (0 is the most recently undone).
		/// </summary>
		public void Redo(int Index)
		{
			bool LDone = false;
			for (int I = 0; I <= Index && FRedoGroups.Count > 0; I++)
			{
				MoveGroup(FRedoGroups, FUndoGroups);
				LDone = true;
			}
			if (LDone && FOnRedo != null)
				FOnRedo(this);
		}

		/// <summary>
		/// Restores the newest group of AFrom, last step first, and puts the values it replaced as
		/// one group on ATo. Steps of freed components are skipped.
		/// </summary>
		internal void MoveGroup(List<TRtUndoGroup> AFrom, List<TRtUndoGroup> ATo)
		{
			TRtUndoGroup LGroup = AFrom[AFrom.Count - 1];
			AFrom.RemoveAt(AFrom.Count - 1);
			UpdateGroupIdx();
			TRtUndoGroup LBack = new TRtUndoGroup();
			LBack.FComment = LGroup.FComment;
			FRestoring = true;
			try
			{
				for (int I = LGroup.FItems.Count - 1; I >= 0; I--)
				{
					TRtUndoItem LItem = LGroup.FItems[I];
					if (IsFreed(LItem.FObject) || IsFreed(LItem.FValue))
						continue;
					TRtUndoItem LCounter = Restore(LItem);
					if (LCounter != null)
						LBack.FItems.Add(LCounter);
				}
			}
			finally
			{
				FRestoring = false;
				LBack.FItems.RemoveAll(It => IsFreed(It.FObject) || IsFreed(It.FValue));
				if (LBack.FItems.Count > 0)
					ATo.Add(LBack);
				UpdateGroupIdx();
			}
		}

		/// <summary>
		/// Gives AItem's object its recorded state back and returns the step that undoes this.
		/// </summary>
		internal TRtUndoItem Restore(TRtUndoItem AItem)
		{
			TRtUndoItem Result = new TRtUndoItem();
			Result.FToken = AItem.FToken;
			Result.FObject = AItem.FObject;
			Result.FPropName = AItem.FPropName;
			switch (AItem.FToken)
			{
			case TRtUndoToken.udProperty:
				object LCurrent = GetPropValue(AItem.FObject, AItem.FPropName);
				Result.FValue = CopyValue(LCurrent);
				// Lists are filled in place, so the owner keeps its own list object.
				if (LCurrent is TStrings && AItem.FValue is TStrings)
					((TStrings)LCurrent).Assign((TStrings)AItem.FValue);
				else
					SetPropValue(AItem.FObject, AItem.FPropName, AItem.FValue);
				break;
			case TRtUndoToken.udEditState:
				Result.FValue = GetPropValue(AItem.FObject, "Caption");
				Result.FSelStart = (int)GetPropValue(AItem.FObject, "SelStart");
				Result.FSelLength = (int)GetPropValue(AItem.FObject, "SelLength");
				SetPropValue(AItem.FObject, "Caption", AItem.FValue);
				SetPropValue(AItem.FObject, "SelStart", AItem.FSelStart);
				SetPropValue(AItem.FObject, "SelLength", AItem.FSelLength);
				break;
			case TRtUndoToken.udVectorState:
				Result.FValue = ReadVector(AItem.FObject);
				WriteVector(AItem.FObject, (double[])AItem.FValue);
				break;
			case TRtUndoToken.udFreeComponent:
				// A freed component cannot come back, so there is nothing to redo.
				TObjectHelper.Free(AItem.FObject);
				Result = null;
				break;
			default:
				Result = null;
				break;
			}
			return Result;
		}

		public string GetUndoComment(int AGroupIdx)
		{
			return FUndoGroups[AGroupIdx].FComment;
		}

		public string GetRedoComment(int AGroupIdx)
		{
			return FRedoGroups[AGroupIdx].FComment;
		}

		internal void UpdateGroupIdx()
		{
			FUndoGroupIdx = FUndoGroups.Count - 1;
			FRedoGroupIdx = FRedoGroups.Count - 1;
		}
		#endregion

		#region Freed components
		/// <summary>
		/// The component an object belongs to: itself, or the first component up its owner chain.
		/// </summary>
		internal static System.ComponentModel.Component OwnerComponent(object AObject)
		{
			for (int LDepth = 0; AObject != null && LDepth < 16; LDepth++)
			{
				if (AObject is System.ComponentModel.Component)
					return (System.ComponentModel.Component)AObject;
				if (!(AObject is Borland.Vcl.__n529e580687b6b2426e710764))
					return null;
				AObject = ((Borland.Vcl.__n529e580687b6b2426e710764)AObject).GetOwner();
			}
			return null;
		}

		internal static bool IsFreed(object AObject)
		{
			System.ComponentModel.Component LComponent = OwnerComponent(AObject);
			return LComponent != null && (TComponentHelper.get_ComponentState(LComponent) & TComponentState.csDestroying) != 0;
		}

		internal void Watch(object AObject)
		{
			System.ComponentModel.Component LComponent = OwnerComponent(AObject);
			if (LComponent != null && !object.ReferenceEquals(LComponent, this))
				FreeNotification(LComponent);
		}

		internal static bool RefersTo(TRtUndoItem AItem, System.ComponentModel.Component AComponent)
		{
			return object.ReferenceEquals(OwnerComponent(AItem.FObject), AComponent) || object.ReferenceEquals(AItem.FValue, AComponent);
		}

		/// <summary>
		/// A freed component's steps are dropped from both sides, and groups left empty with them.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Operation != TOperation.opRemove || AComponent == null || object.ReferenceEquals(AComponent, this))
				return;
			foreach (List<TRtUndoGroup> LGroups in new List<TRtUndoGroup>[] { FUndoGroups, FRedoGroups })
			{
				foreach (TRtUndoGroup LGroup in LGroups)
					LGroup.FItems.RemoveAll(It => RefersTo(It, AComponent));
				LGroups.RemoveAll(G => G.FItems.Count == 0);
			}
			if (FOpenGroup != null)
				FOpenGroup.FItems.RemoveAll(It => RefersTo(It, AComponent));
			UpdateGroupIdx();
		}

		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				FUndoGroups.Clear();
				FRedoGroups.Clear();
				FOpenGroup = null;
				FGroupLevel = 0;
				UpdateGroupIdx();
			}
		}
		#endregion

		#region Reflection
		/// <summary>
		/// Keeps a value as it is now: arrays and string lists are copied, since their owner may
		/// change them in place.
		/// </summary>
		internal static object CopyValue(object AValue)
		{
			if (AValue is Array)
				return ((Array)AValue).Clone();
			if (AValue is TStrings)
			{
				TStringList LCopy = new TStringList();
				LCopy.Assign((TStrings)AValue);
				return LCopy;
			}
			return AValue;
		}

		const BindingFlags cMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>
		/// The most derived property of that name (any case, no index) that can be read or written;
		/// else the get_/set_ method pair the translated code uses in places.
		/// </summary>
		internal static MemberInfo FindAccessor(Type AType, string AName, bool AForWrite)
		{
			for (Type T = AType; T != null; T = T.BaseType)
				foreach (PropertyInfo P in T.GetProperties(cMembers))
					if (string.Equals(P.Name, AName, StringComparison.OrdinalIgnoreCase) && P.GetIndexParameters().Length == 0 && (AForWrite ? P.CanWrite : P.CanRead))
						return P;
			string LMethod = (AForWrite ? "set_" : "get_") + AName;
			for (Type T = AType; T != null; T = T.BaseType)
				foreach (MethodInfo M in T.GetMethods(cMembers))
					if (string.Equals(M.Name, LMethod, StringComparison.OrdinalIgnoreCase) && M.GetParameters().Length == (AForWrite ? 1 : 0))
						return M;
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sPropNotFound) + " " + AType.Name + "." + AName);
		}

		internal static object GetPropValue(object AObject, string AName)
		{
			MemberInfo LAccessor = FindAccessor(AObject.GetType(), AName, false);
			return Invoke(AObject, LAccessor, null);
		}

		internal static void SetPropValue(object AObject, string AName, object AValue)
		{
			MemberInfo LAccessor = FindAccessor(AObject.GetType(), AName, true);
			Invoke(AObject, LAccessor, new object[] { AValue });
		}

		/// <summary>
		/// Calls a property or method; an exception of the called code is passed on unwrapped.
		/// </summary>
		internal static object Invoke(object AObject, MemberInfo AMember, object[] AArgs)
		{
			try
			{
				if (AMember is PropertyInfo)
				{
					if (AArgs == null)
						return ((PropertyInfo)AMember).GetValue(AObject, null);
					((PropertyInfo)AMember).SetValue(AObject, AArgs[0], null);
					return null;
				}
				MethodInfo LMethod = (MethodInfo)AMember;
				ParameterInfo[] LParams = LMethod.GetParameters();
				object[] LArgs = new object[LParams.Length];
				// Parameters not given take their default value (Delphi's default parameters).
				for (int I = 0; I < LParams.Length; I++)
					LArgs[I] = AArgs != null && I < AArgs.Length ? AArgs[I] : LParams[I].DefaultValue;
				return LMethod.Invoke(AObject, LArgs);
			}
			catch (TargetInvocationException E)
			{
				ExceptionDispatchInfo.Capture(E.InnerException).Throw();
				throw;
			}
		}

		internal static MethodInfo FindMethod(Type AType, string AName, int AArgCount)
		{
			for (Type T = AType; T != null; T = T.BaseType)
				foreach (MethodInfo M in T.GetMethods(cMembers))
					if (M.Name == AName && M.GetParameters().Length >= AArgCount)
						return M;
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), RtLocalize.Units.RtLocalize.sPropNotFound) + " " + AType.Name + "." + AName);
		}

		internal static double[] ReadVector(object AVector)
		{
			int LCount = (int)GetPropValue(AVector, "Count");
			MethodInfo LGet = FindMethod(AVector.GetType(), "get_Item", 1);
			double[] Result = new double[LCount];
			for (int I = 0; I < LCount; I++)
				Result[I] = (double)Invoke(AVector, LGet, new object[] { I });
			return Result;
		}

		internal static void WriteVector(object AVector, double[] AValues)
		{
			Invoke(AVector, FindMethod(AVector.GetType(), "Clear", 0), null);
			MethodInfo LAdd = FindMethod(AVector.GetType(), "Add", 1);
			for (int I = 0; I < AValues.Length; I++)
				Invoke(AVector, LAdd, new object[] { AValues[I] });
		}
		#endregion

		#region Properties
		/// <summary>
		/// While false, pushes are ignored (groups still nest).
		/// </summary>
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return FEnabled; }
			set { FEnabled = value; }
		}

		/// <summary>
		/// True while Undo or Redo writes values back.
		/// </summary>
		[Browsable(false)]
		public bool Restoring
		{
			get { return FRestoring; }
		}

		[Browsable(false)]
		public bool CanUndo
		{
			get { return FUndoGroupIdx >= 0; }
		}

		[Browsable(false)]
		public bool CanRedo
		{
			get { return FRedoGroupIdx >= 0; }
		}

		/// <summary>
		/// The group captions, newest first.
		/// </summary>
		[Browsable(false)]
		public TStrings UndoList
		{
			get { return FUndoList; }
		}

		[Browsable(false)]
		public TStrings RedoList
		{
			get { return FRedoList; }
		}

		public string Name
		{
			get { return TComponentHelper.get_Name(this); }
			set { TComponentHelper.SetName(this, value); }
		}

		/// <summary>
		/// Called after Undo and Redo, with the stack as Sender.
		/// </summary>
		public TNotifyEvent get_OnUndo()
		{
			return FOnUndo;
		}

		public void set_OnUndo(TNotifyEvent Value)
		{
			FOnUndo = Value;
		}

		public TNotifyEvent get_OnRedo()
		{
			return FOnRedo;
		}

		public void set_OnRedo(TNotifyEvent Value)
		{
			FOnRedo = Value;
		}
		#endregion

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static MetaClass Instance = new MetaClass();
			static MetaClass()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TRtUndoStack).TypeHandle);
			}
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TRtUndoStack).TypeHandle;
			}
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object Result = new TRtUndoStack(AOwner);
				return Result;
			}
		}
	}
}
