#pragma warning disable 109//'new' modifier when nothing is hidden
#pragma warning disable 219//variable assigned but not used
#pragma warning disable 642//Possibly incorrect assignment to local that is the argument to a using or lock statement
#pragma warning disable 1685//variable is really a typecast
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace RtCaptionEdit
{
	[TUnitNameAttribute("RtCaptionEdit")]
	public partial class TRtCaptionEdit : TCustomRichEdit
	{
		/// <summary>
		/// CFM_SIZE and CFM_OFFSET form the dwMask of the CHARFORMAT2 sent by SetSubscript and
		/// SetSuperscript. Only yHeight and yOffset are then applied to the selection, and its
		/// other attributes stay as they are.
		/// </summary>
		private const uint EM_GETCHARFORMAT = 0x043A;
		private const uint EM_SETCHARFORMAT = 0x0444;
		private const uint EM_POSFROMCHAR = 0x00D6;
		private const int SCF_SELECTION = 1;
		private const uint CFM_SIZE = 0x80000000;
		private const uint CFM_OFFSET = 0x10000000;
		/// <summary>
		/// WM_COPY is sent to the control itself by DoSpecialCopy; the GMEM flags allocate the
		/// movable global block handed to the clipboard.
		/// </summary>
		private const uint WM_COPY = 0x0301;
		private const uint GMEM_MOVEABLE = 0x0002;
		private const uint GMEM_DDESHARE = 0x2000;
		
		/// <summary>
		/// Baselines taken after the control's last own update or selection change.
		/// TestVariablesMoved compares the current text, selection and length with them to tell
		/// typing, deletion and drag-moves apart. FLastInputPos is the caret after the last edit
		/// and lets WMChar group consecutive typing into one undo step.
		/// </summary>
		internal int FLastInputPos;
		internal int FLastSelStart;
		internal int FLastSelLength;
		internal int FLastLength;
		internal int FLastVarPos;
		/// <summary>
		/// Last key or character code seen by KeyDown and WMChar. Code 13 makes GetSelectedCaption
		/// move the restored caret one further and makes TestVariablesMoved reduce its length delta
		/// by one.
		/// </summary>
		internal int FLastCode;
		/// <summary>
		/// FOnce lets the first WMPaint re-parse the caption. FSetting is set while the control
		/// changes its own text or selection, so SelectionChange, PushEditState, PaintCaret and
		/// WMUndo skip their usual work.
		/// </summary>
		internal bool FOnce;
		internal bool FSetting;
		internal TAlignment FAlignment;
		/// <summary>
		/// Font name and RGB colour of the control's Font. GetSelectedCaption emits no \f or \c
		/// code for characters that use them, and emits \f[] or \c[] to return to them.
		/// </summary>
		internal string FOldFontName;
		internal string FLastText;
		internal TColor FOldFontColor;
		/// <summary>
		/// Markup last given to SetCaption; GetCaption returns it unchanged while Modified is
		/// false.
		/// </summary>
		internal string FCaption;
		/// <summary>
		/// One entry per resolved &lt;%Name%&gt; reference: Variable holds the name, Value the text
		/// shown, EditStart its zero-based position in the control text and EditLength the shown
		/// length.
		/// </summary>
		internal TRtCaptionVariableRecVector FVariables;
		internal RtUndoStack.TRtUndoStack FUndoStack;
		internal RtPropertyLink.TRtPropertyLinks FLink;
		
		/// <summary>
		/// When set, the next SetCaption resolves variables through ParseVariables and runs even if
		/// the markup string is unchanged; SetCaption clears it again.
		/// </summary>
		public bool FNeedParse;
		
		/// <summary>
		/// Ordinal comparison that treats null as an empty string, so a missing Text or name
		/// compares equal to an empty one.
		/// </summary>
		private static int StrCmp(string A, string B) {
			return string.CompareOrdinal(A ?? "", B ?? "");
		}
		
		/// <summary>
		/// Records the current caption markup and selection on the undo stack under AComment,
		/// before a change is made. It is skipped while FSetting is set or the stack is disabled or
		/// restoring, so the control's own re-parses and undo playback add no entries. Reading
		/// Caption here rebuilds the markup from the control when it is modified.
		/// </summary>
		internal void PushEditState(string AComment) {
			if (!FSetting && (FUndoStack != null) && FUndoStack.Enabled && !FUndoStack.Restoring) {
				FUndoStack.PushEditState(this, Caption, SelStart, SelLength, AComment);
			}
		}
		
		/// <summary>
		/// Bold, Italic, Underline and Strikeout follow one pattern. The getter tests the flag in
		/// SelAttributes.Style, and the setter pushes an undo state first, then sets or clears only
		/// that flag, so the selection's other styles are kept.
		/// </summary>
		internal bool GetBold() {
			var Result = (SelAttributes.Style & TFontStyles.fsBold) != 0;
			return Result;
		}
		
		internal void SetBold(bool Value) {
			PushEditState(RtLocalize.Units.RtLocalize.sCaptEditBold);
			if (Value) {
				SelAttributes.Style = SelAttributes.Style | TFontStyles.fsBold;
			} else {
				SelAttributes.Style = SelAttributes.Style & ~TFontStyles.fsBold;
			}
			// Marks the caret as the last input point, so typing right after this change does not
			// push a second undo state in WMChar.
			FLastInputPos = SelStart;
		}
		
		internal bool GetItalic() {
			var Result = (SelAttributes.Style & TFontStyles.fsItalic) != 0;
			return Result;
		}
		
		internal void SetItalic(bool Value) {
			PushEditState(RtLocalize.Units.RtLocalize.sCaptEditItalic);
			if (Value) {
				SelAttributes.Style = SelAttributes.Style | TFontStyles.fsItalic;
			} else {
				SelAttributes.Style = SelAttributes.Style & ~TFontStyles.fsItalic;
			}
			FLastInputPos = SelStart;
		}
		
		internal bool GetUnderline() {
			var Result = (SelAttributes.Style & TFontStyles.fsUnderline) != 0;
			return Result;
		}
		
		internal void SetUnderline(bool Value) {
			PushEditState(RtLocalize.Units.RtLocalize.sCaptEditUnderline);
			if (Value) {
				SelAttributes.Style = SelAttributes.Style | TFontStyles.fsUnderline;
			} else {
				SelAttributes.Style = SelAttributes.Style & ~TFontStyles.fsUnderline;
			}
			FLastInputPos = SelStart;
		}
		
		internal bool GetStrikeout() {
			var Result = (SelAttributes.Style & TFontStyles.fsStrikeOut) != 0;
			return Result;
		}
		
		internal void SetStrikeout(bool Value) {
			PushEditState(RtLocalize.Units.RtLocalize.sCaptEditStrikeout);
			if (Value) {
				SelAttributes.Style = SelAttributes.Style | TFontStyles.fsStrikeOut;
			} else {
				SelAttributes.Style = SelAttributes.Style & ~TFontStyles.fsStrikeOut;
			}
			FLastInputPos = SelStart;
		}
		
		/// <summary>
		/// The rich edit reads cbSize to know the structure version, so every CHARFORMAT2 sent must
		/// have it set before use.
		/// </summary>
		internal void InitFormat(ref CHARFORMAT2 Format) {
			Format.cbSize = (uint)(Marshal.SizeOf(typeof(CHARFORMAT2)));
		}
		
		/// <summary>
		/// Asks the control for the CHARFORMAT2 of the selection and returns its yOffset, the
		/// baseline shift in twips: negative for subscript, positive for superscript. Without a
		/// window handle the zeroed structure is kept and 0 is returned, which reads as normal
		/// text.
		/// </summary>
		internal int GetSelOffset() {
			int Result;
			CHARFORMAT2 Format = default(CHARFORMAT2);
			InitFormat(ref Format);
			if (HandleAllocated()) {
				// The structure is boxed so the helper can fill it by reference, and unboxed again
				// to read the result.
				object BoxedFormat = Format;
				Messages.SendGetStructMessage(Handle, EM_GETCHARFORMAT, SCF_SELECTION, ref BoxedFormat, true);
				Format = (CHARFORMAT2)BoxedFormat;
			}
			Result = Format.yOffset;
			return Result;
		}
		
		internal bool GetSubscript() {
			var Result = GetSelOffset() < 0;
			return Result;
		}
		
		/// <summary>
		/// Sets size and baseline offset of the selection at once, in twips, which are twentieths
		/// of a point. With Font.Size 10, subscript gives yHeight 140 (7 pt) and yOffset -40;
		/// turning it off gives yHeight 200 and yOffset 0. Since the size comes from Font.Size,
		/// switching off returns the selection to the control's base size.
		/// </summary>
		internal void SetSubscript(bool Value) {
			PushEditState(RtLocalize.Units.RtLocalize.sCaptEditSubscript);
			int Bug;
			
			CHARFORMAT2 Format = default(CHARFORMAT2);
			InitFormat(ref Format);
			Format.dwMask = CFM_SIZE | CFM_OFFSET;
			if (Value) {
				Format.yHeight = Font.Size * 14;
				Format.yOffset = -Font.Size * 4;
			} else {
				Format.yHeight = Font.Size * 20;
				Format.yOffset = 0;
			}
			if (HandleAllocated()) {
				object BoxedFormat = Format;
				Bug = Messages.SendGetStructMessage(Handle, EM_SETCHARFORMAT, SCF_SELECTION, ref BoxedFormat, true);
				Format = (CHARFORMAT2)BoxedFormat;
			}
			FLastInputPos = SelStart;
		}
		
		internal bool GetSuperscript() {
			var Result = GetSelOffset() > 0;
			return Result;
		}
		
		/// <summary>
		/// Same steps as SetSubscript but with a positive offset. Font.Size 10 gives yHeight 140
		/// and yOffset 80, so GetSuperscript then sees a value above zero.
		/// </summary>
		internal void SetSuperscript(bool Value) {
			PushEditState(RtLocalize.Units.RtLocalize.sCaptEditSuperscript);
			int Bug;
			
			CHARFORMAT2 Format = default(CHARFORMAT2);
			InitFormat(ref Format);
			Format.dwMask = CFM_SIZE | CFM_OFFSET;
			if (Value) {
				Format.yHeight = Font.Size * 14;
				Format.yOffset = Font.Size * 8;
			} else {
				Format.yHeight = Font.Size * 20;
				Format.yOffset = 0;
			}
			if (HandleAllocated()) {
				object BoxedFormat = Format;
				Bug = Messages.SendGetStructMessage(Handle, EM_SETCHARFORMAT, SCF_SELECTION, ref BoxedFormat, true);
				Format = (CHARFORMAT2)BoxedFormat;
			}
			FLastInputPos = SelStart;
		}
		
		internal string GetFontName() {
			var Result = SelAttributes.Name;
			return Result;
		}
		
		/// <summary>
		/// Applies the font to the selection and picks SYMBOL_CHARSET for names containing Symbol,
		/// DEFAULT_CHARSET otherwise.
		/// </summary>
		internal void SetFontName(string Value) {
			PushEditState(RtLocalize.Units.RtLocalize.sCaptEditFontName);
			SelAttributes.Name = Value;
			if (Borland.Delphi.Units.System.Pos("Symbol", SelAttributes.Name) > 0) {
				SelAttributes.Charset = TFontCharset.SYMBOL_CHARSET;
			} else {
				SelAttributes.Charset = TFontCharset.DEFAULT_CHARSET;
			}
			// When the selection covers the whole text, the name also becomes the control's Font
			// and the baseline FOldFontName, so GetSelectedCaption then writes no \f code for it.
			if ((SelLength >= (Text?.Length ?? 0))) {
				FOldFontName = Value;
				Font.Name = Value;
			}
			FLastInputPos = SelStart;
		}
		
		internal TColor GetSelColor() {
			// ColorToRGB turns system colour constants into plain RGB, so comparisons with
			// FOldFontColor, which is stored the same way, match.
			var Result = (TColor)Graphics.ColorToRGB(SelAttributes.Color);
			return Result;
		}
		
		internal void SetSelColor(TColor Value) {
			PushEditState(RtLocalize.Units.RtLocalize.sCaptEditColor);
			SelAttributes.Color = Value;
			FLastInputPos = SelStart;
		}
		
		/// <summary>
		/// Alignment is a paragraph attribute, so the whole text is selected to apply it to every
		/// paragraph. The user's selection and the Modified flag are then restored, so the change
		/// counts neither as a selection move nor as a text edit. The undo entry is pushed as a
		/// property change before FAlignment is updated.
		/// </summary>
		internal void SetAlignment(TAlignment Value) {
			if ((Value != FAlignment)) {
				int SelLoc;
				int SelLen;
				bool BMod = Modified;
				if (FUndoStack != null) {
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sCaptEditAlignment, "Alignment");
				}
				FAlignment = Value;
				SelLoc = SelStart;
				SelLen = SelLength;
				SelectAll();
				Paragraph.Alignment = FAlignment;
				SelStart = SelLoc;
				SelLength = SelLen;
				Modified = BMod;
			}
		}
		
		/// <summary>
		/// Returns the position unchanged, so selection positions and EditStart values share one
		/// numbering.
		/// </summary>
		internal int VarPos(int ASelPos) {
			int Result = ASelPos;
			return Result;
		}
		
		[return: RtRichLabel.TRtRichCaption]
		internal string GetSelectedCaption(int Start, int Len) {
			int I;
			int Selloc;
			int Sellen;
			bool ABold;
			bool AItalic;
			bool Uline;
			bool Strike;
			bool Super;
			bool Sub;
			string AFontName;
			TColor Col;
			TFontStyles DefStyle;
			string Result;
			
			if ((StrCmp(Text, "") == 0) || Len == 0) {
				Result = "";
			} else {
				// FSetting stops SelectionChange and undo recording from reacting to the
				// per-character selections below, and the caret is hidden while the selection
				// walks across the text.
				FSetting = true;
				Windows.HideCaret(Handle);
				if (Start > 0) {	//Use default settings
					DefStyle = Font.Style;
				} else {
					DefStyle = DefAttributes.Style;
				}
				ABold = (DefStyle & TFontStyles.fsBold) != 0;
				AItalic = (DefStyle & TFontStyles.fsItalic) != 0;
				Uline = (DefStyle & TFontStyles.fsUnderline) != 0;
				Strike = (DefStyle & TFontStyles.fsStrikeOut) != 0;
				Sub = false;
				Super = false;
				AFontName = FOldFontName;
				Col = FOldFontColor;
				Selloc = SelStart;
				Sellen = SelLength;
				Result = "";
				// A fragment that starts mid-text opens with explicit codes for the base colour
				// and font, so it does not inherit them from markup placed before it, as in
				// DoSpecialPaste.
				if (Start > 0) {
					Result += "\\c" + RtGDI.Units.RtGDI.RGBToRichID(Col);
					Result += "\\f[" + AFontName + "]";
				}
				I = Start;
				do {
					SelStart = I;
					SelLength = 1;
					// Bold == !ABold is true only when the character's bold state differs from the
					// running state; the state is flipped and one toggle is emitted. Italic,
					// underline and strikeout work the same way.
					if (Bold == !ABold) {
						ABold = !ABold;
						Result += "\\b";
					}
					if (Italic == !AItalic) {
						AItalic = !AItalic;
						Result += "\\i";
					}
					if (Underline == !Uline) {
						Uline = !Uline;
						Result += "\\u";
					}
					if (Strikeout == !Strike) {
						Strike = !Strike;
						Result += "\\o";
					}
					// Sub- and superscript are tracked apart. A zero offset closes whichever is
					// open, a negative one closes superscript and opens subscript, a positive one
					// does the reverse, and each close or open emits its toggle code.
					if (GetSelOffset() == 0) {
						if (Sub) {
							Sub = false;
							Result += "\\-";
						}
						if (Super) {
							Super = false;
							Result += "\\+";
						}
					}
					if (GetSelOffset() < 0) {
						if (Super) {
							Super = false;
							Result += "\\+";
						}
						if (!Sub) {
							Sub = true;
							Result += "\\-";
						}
					}
					if (GetSelOffset() > 0) {
						if (Sub) {
							Sub = false;
							Result += "\\-";
						}
						if (!Super) {
							Super = true;
							Result += "\\+";
						}
					}
					// Colour is compared with the last emitted one; returning to the base colour
					// writes \c[] rather than its ID.
					if (SelColor != Col) {
						Col = (TColor)Graphics.ColorToRGB(SelColor);
						if (Col == FOldFontColor) {
							Result += "\\c[]";
						} else {
							Result += "\\c" + RtGDI.Units.RtGDI.RGBToRichID(Col);
						}
					}
					// Font works the same way, with \f[] meaning the control's Font.Name.
					if (StrCmp(FontName, AFontName) != 0) {
						AFontName = FontName;
						if (StrCmp(AFontName, Font.Name) == 0) {
							Result += "\\f[]";
						} else {
							Result += "\\f[" + AFontName + "]";
						}
					}
					// A literal backslash is doubled so that SetCaption reads it back as text
					// rather than as a code.
					if (StrCmp(SelText, "\\") == 0) {
						Result += "\\";
					}
					// A literal <% is written as <%<% and a literal %> as %>%>, the escapes that
					// ParseVariables reduces. Both characters are consumed and the loop continues
					// past them; Text[I + 2 - 1] is the character after position I.
					if (StrCmp(SelText, "<") == 0) {
						if ((Text?.Length ?? 0) > I + 1 && Text[I + 2 - 1] == '%') {
							Result += "<%<%";
							I += 2;
							continue;
						}
					}
					if (StrCmp(SelText, "%") == 0) {
						if ((Text?.Length ?? 0) > I + 1 && Text[I + 2 - 1] == '>') {
							Result += "%>%>";
							I += 2;
							continue;
						}
					}
					bool BVar = false;
					for (int V = 0; V <= FVariables.Count - 1; V++) {
						if (FVariables.Values[V].EditStart == I) {
							Result += "<%" + FVariables.Values[V].Variable + "%>";
							I += FVariables.Values[V].EditLength;
							BVar = true;
							break;
						}
					}
					if (!BVar) {
						Result += SelText;
						++I;
					}
				} while (I < (Start + Len));
				// Codes left open are closed so the fragment ends in the default state, and
				// fragments can be joined without a style carrying from one into the next.
				if (ABold != ((DefStyle & TFontStyles.fsBold) != 0)) {
					Result += "\\b";
				}
				if (AItalic != ((DefStyle & TFontStyles.fsItalic) != 0)) {
					Result += "\\i";
				}
				if (Uline != ((DefStyle & TFontStyles.fsUnderline) != 0)) {
					Result += "\\u";
				}
				if (Strike != ((DefStyle & TFontStyles.fsStrikeOut) != 0)) {
					Result += "\\o";
				}
				if (Sub) {
					Result += "\\-";
				}
				if (Super) {
					Result += "\\+";
				}
				if (StrCmp(AFontName, FOldFontName) != 0) {
					Result += "\\f[]";
				}
				if (Col != FOldFontColor) {
					Result += "\\c[]";
				}
				// The user's selection is put back. After a code 13 keypress the caret is moved
				// one further and the code is cleared, so this adjustment happens once.
				SelStart = VarPos(Selloc);
				if (FLastCode == 13) {
					SelStart += 1;
					FLastCode = 0;
				}
				SelLength = Sellen;
				Windows.ShowCaret(Handle);
				FSetting = false;
			}
			return Result;
		}
		
		[return: RtRichLabel.TRtRichCaption]
		internal string GetCaption() {
			string Result;
			if (!Modified) {
				Result = FCaption;
			} else {
				Result = GetSelectedCaption(0, Text?.Length ?? 0);
			}
			return Result;
		}
		
		/// <summary>
		/// Loads markup into the control: line breaks are normalised, variables are resolved if
		/// asked for, then the text between backslash codes is appended piece by piece, with each
		/// code applied at the end of the text. It runs only when the markup differs or FNeedParse
		/// is set. Afterwards the FLast baselines are reset, and Modified is cleared unless the
		/// undo stack is restoring, so the loaded text counts as unedited.
		/// </summary>
		internal void SetCaption([RtRichLabel.TRtRichCaption] string Value) {
			if (((StrCmp(FCaption, Value) != 0) || FNeedParse)) {
				FSetting = true;
				FCaption = Value;
				int I;
				int APos;
				string Temp;
				string CTemp;
				string AFontName;
				TFontStyles CStyle;
				Temp = "";
				// A carriage return not followed by a line feed becomes \r\n, so a\rb becomes
				// a\r\nb, while an existing \r\n is copied unchanged.
				for (int Ind = 1, CaptLen = (FCaption?.Length ?? 0); Ind <= CaptLen; Ind++) {
					if ((FCaption[Ind - 1] == '\r')) {
						if ((Ind == CaptLen) || (FCaption[Ind + 1 - 1] != '\n')) {
							Temp += "\r\n";
							continue;
						}
					}
					Temp += FCaption[Ind - 1];
				}
				// Variables are resolved before any code is removed, so the EditStart values from
				// ParseVariables still count the code characters. ShiftVariables subtracts each
				// code's length as it is consumed below.
				if (FNeedParse) {
					Temp = ParseVariables(Temp);
					FNeedParse = false;
				}
				Clear();
				Paragraph.Alignment = FAlignment;
				// CStyle carries the style built up by the codes read so far and is reapplied to
				// the insertion point before each code is handled.
				CStyle = Font.Style;
				do {
					// Pos is one-based and returns 0 when no backslash is left, which ends the
					// loop after the remaining text is appended.
					APos = Borland.Delphi.Units.System.Pos("\\", Temp);
					if (APos == 0) {
						CTemp = Temp;
					} else {
						CTemp = Borland.Delphi.Units.System.Copy(Temp, 1, APos - 1);
					}
					// Placing the caret at the end makes SelText append; when the backslash comes
					// first (APos 1) there is no text before it to insert.
					SelStart = Text?.Length ?? 0;
					if (APos != 1) {
						SelText = CTemp;
					}
					if (APos > 0) {
						Borland.Delphi.Units.System.Delete(ref Temp, 1, APos);
						SelAttributes.Style = CStyle;
						if ((Temp?.Length ?? 0) > 0) {
							// Property setters used here push no undo state because FSetting is
							// set. The count passed to ShiftVariables is the number of markup
							// characters that produce no text: two for a toggle like \b, the full
							// \c[..] or \f[..] token, and one for an escaped backslash, whose
							// second character becomes text.
							switch (Temp[0]) {
							case 'b': 
								Bold = !Bold;
								Borland.Delphi.Units.System.Delete(ref Temp, 1, 1);
								ShiftVariables(this, 2);
								break;
							
							case 'i': 
								Italic = !Italic;
								Borland.Delphi.Units.System.Delete(ref Temp, 1, 1);
								ShiftVariables(this, 2);
								break;
							
							case 'u': 
								Underline = !Underline;
								Borland.Delphi.Units.System.Delete(ref Temp, 1, 1);
								ShiftVariables(this, 2);
								break;
							
							case 'o': 
								Strikeout = !Strikeout;
								Borland.Delphi.Units.System.Delete(ref Temp, 1, 1);
								ShiftVariables(this, 2);
								break;
							
							case '+': 
								Superscript = !Superscript;
								Borland.Delphi.Units.System.Delete(ref Temp, 1, 1);
								ShiftVariables(this, 2);
								break;
							
							case '-': 
								Subscript = !Subscript;
								Borland.Delphi.Units.System.Delete(ref Temp, 1, 1);
								ShiftVariables(this, 2);
								break;
							
							case 'c': 
								I = Borland.Delphi.Units.System.Pos("]", Temp);
								CTemp = Borland.Delphi.Units.System.Copy(Temp, 3, I - 3);
								Borland.Delphi.Units.System.Delete(ref Temp, 1, I);
								FSetting = true;
								if (StrCmp(CTemp, "") == 0) {
									SelAttributes.Color = Font.Color;
								} else {
									SelAttributes.Color = RtGDI.Units.RtGDI.RichIDToTColor(CTemp);
								}
								ShiftVariables(this, I + 1);
								break;
							
							case 'f': 
								I = Borland.Delphi.Units.System.Pos("]", Temp);
								AFontName = Borland.Delphi.Units.System.Copy(Temp, 3, I - 3);
								// An empty font name means the base font FOldFontName.
								if (StrCmp(AFontName, "") == 0) {
									AFontName = FOldFontName;
								}
								FontName = AFontName;
								Borland.Delphi.Units.System.Delete(ref Temp, 1, I);
								ShiftVariables(this, 1 + I);
								break;
							
							case '\\': 
								SelText = "\\";
								Borland.Delphi.Units.System.Delete(ref Temp, 1, 1);
								ShiftVariables(this, 1);
								break;
							
							// A backslash followed by an unknown character is kept as a literal
							// backslash, and that character stays in Temp to be appended as normal
							// text.
							default: 
								SelText = "\\";
								ShiftVariables(this, 1);
								break;
							
							}
							CStyle = SelAttributes.Style;
						}
					}
				} while (!(APos == 0));
				MarkVariablesProtected();
				// New baselines, so SelectionChange and TestVariablesMoved treat the loaded text
				// as the unchanged starting point.
				FLastText = Text;
				FLastSelStart = SelStart;
				FLastVarPos = VarPos(SelStart);
				FLastSelLength = 0;
				FLastLength = Text?.Length ?? 0;
				FLastInputPos = SelStart;
				SelLength = 0;
				if (FUndoStack == null || !FUndoStack.Restoring) {
					Modified = false;
				}
				FSetting = false;
			}
		}
		
		/// <summary>
		/// Copies the selection in two forms. WM_COPY lets the rich edit place its usual formats on
		/// the clipboard, then the selection's markup is added under CF_TRtCaptionEdit as
		/// null-terminated UTF-16. When called from WMCopy, FSetting is set, so the WM_COPY sent
		/// here takes the default path there.
		/// </summary>
		internal void DoSpecialCopy() {
			Windows.SendMessage(Handle, WM_COPY, 0, 0);
			Windows.OpenClipboard(0);
			int DataPointer;
			string CaptData = GetSelectedCaption(SelStart, SelLength);
			IntPtr GlobalPointer;
			byte[] CaptBytes = System.Text.Encoding.Unicode.GetBytes(CaptData + "\0");
			// Once handed over, the block belongs to the clipboard, so it is freed only when
			// locking, copying or handing it over throws.
			DataPointer = Windows.GlobalAlloc(GMEM_MOVEABLE | GMEM_DDESHARE, (uint)CaptBytes.Length);
			try {
				GlobalPointer = Windows.GlobalLock(DataPointer);
				try {
					Marshal.Copy(CaptBytes, 0, GlobalPointer, CaptBytes != null ? CaptBytes.Length : 0);
					Windows.SetClipboardData(RtCaptionEdit.Units.RtCaptionEdit.CF_TRtCaptionEdit, DataPointer);
				} finally {
					Windows.GlobalUnlock(DataPointer);
				}
			} catch (Exception) {
				Windows.GlobalFree(DataPointer);
				throw;
			}
			Windows.CloseClipboard();
		}
		
		/// <summary>
		/// Pastes markup from the private format. The caption is split at the caret into markup
		/// before and after, the pasted markup is placed between them, and the joined string is
		/// re-parsed with FNeedParse so every variable is resolved again. The plain text form is
		/// read only for its length, to place the caret after the insert: with the caret at 3 and
		/// pasted text abc, the caret ends at 6.
		/// </summary>
		internal void DoSpecialPaste() {
			int SelPos;
			
			Clipbrd.Clipboard().Open();
			int DataPointer = Windows.GetClipboardData(RtCaptionEdit.Units.RtCaptionEdit.CF_TRtCaptionEdit);
			string CaptData;
			try {
				// A null handle yields empty markup.
				if ((DataPointer != 0)) {
					CaptData = Marshal.PtrToStringUni(Windows.GlobalLock(DataPointer));
				} else {
					CaptData = "";
				}
			} finally {
				if ((DataPointer != 0)) {
					Windows.GlobalUnlock(DataPointer);
				}
				Clipbrd.Clipboard().Close();
			}
			
			string Insert = Clipbrd.Clipboard().AsText;
			SelPos = SelStart;
			// The selection is removed first, so the split markup leaves out the text being
			// replaced.
			ClearSelection();
			string CaptStart = GetSelectedCaption(0, SelPos);
			string CaptEnd = GetSelectedCaption(SelPos, (Text?.Length ?? 0) - SelPos);
			FNeedParse = true;
			Caption = CaptStart + CaptData + CaptEnd;
			SelStart = SelPos + (Insert?.Length ?? 0);
			Modified = true;
		}
		
		/// <summary>
		/// Updates FVariables after the text changed outside the control's own updates. When the
		/// length changed or code 13 was typed, it removes variables hit by the edit and shifts
		/// later ones by the length delta. When the length is the same but a selection of equal
		/// length moved, it treats this as a drag of the selected block: the drag is undone if the
		/// drop point lies inside a variable, and otherwise variable positions move with the block.
		/// </summary>
		internal void TestVariablesMoved() {
			int I;
			int CLen;
			int Index;
			int L;
			int CPos;
			int CSelStart;
			int D;
			int S1;
			int S2;
			
			FSetting = true;
			if ((FLastLength != ( ( Text?.Length ?? 0))) || (FLastCode == 13)) {
				CSelStart = VarPos(FLastSelStart);
				// A replaced selection drops every variable that started inside it; walking
				// backwards keeps indexes valid while deleting.
				if (FLastSelLength > 0) {
					for (I = FVariables.Count - 1; I >= 0; --I) {
						if ((FVariables.Values[I].EditStart >= CSelStart) && (FVariables.Values[I].EditStart < (CSelStart + FLastSelLength))) {
							FVariables.Delete(I);
						}
					}
				} else {
					// With no previous selection, these checks detect a deletion that cut into a
					// variable and clear the rest of its value. For a variable at 10 of length 4,
					// a caret now at 13 selects and clears 10 to 12. A caret that did not move and
					// sits at EditStart clears the remaining EditLength - 1 characters ahead of
					// it.
					CSelStart = VarPos(SelStart);
					for (I = FVariables.Count - 1; I >= 0; --I) {
						if (CSelStart == (FVariables.Values[I].EditStart + FVariables.Values[I].EditLength - 1)) {
							SelStart = FVariables.Values[I].EditStart;
							SelLength = FVariables.Values[I].EditLength - 1;
							ClearSelection();
							FVariables.Delete(I);
							break;
						} else if (((SelStart == FLastSelStart) && (CSelStart == FVariables.Values[I].EditStart))) {
							SelLength = FVariables.Values[I].EditLength - 1;
							ClearSelection();
							FVariables.Delete(I);
							break;
						}
					}
				}
				// Length delta of the edit; variables at or after one before the caret move by it.
				// Typing two characters at 5 gives CLen 2 and the caret at 7, so a variable at 10
				// moves to 12. After code 13 one less is used.
				CLen = (Text?.Length ?? 0) - FLastLength;
				if (FLastCode == 13) {
					--CLen;
				}
				CSelStart = VarPos(SelStart);
				for (I = FVariables.Count - 1; I >= 0; --I) {
					if (FVariables.Values[I].EditStart >= (CSelStart - 1)) {
						FVariables.Values[I].EditStart = FVariables.Values[I].EditStart + CLen;
					}
				}
				FLastLength = Text?.Length ?? 0;
			} else if ((SelLength > 0) && ((SelStart != FLastSelStart) && (SelLength == FLastSelLength))) {
				// CPos is the drop edge: the block's end when it moved right, its start when it
				// moved left.
				if (SelStart > FLastSelStart) {
					CPos = SelStart + SelLength;
				} else {
					CPos = SelStart;
				}
				CSelStart = VarPos(CPos);
				L = System.Math.Abs(SelLength);
				D = Borland.Vcl.Units.Math.Min(FLastSelStart, FLastSelStart + FLastSelLength);
				for (I = FVariables.Count - 1; I >= 0; --I) {
					// A drop point strictly inside a variable would split its value, so Undo is
					// called and nothing else is updated.
					if ((CSelStart > FVariables.Values[I].EditStart) && (CSelStart < (FVariables.Values[I].EditStart + FVariables.Values[I].EditLength))) {
						Undo();
						return;
					}
				}
				// CLen is how far the block moved. Moving a 3-character block from 2 to 8 gives
				// CPos 11, D 2, L 3 and CLen 6; moving it from 8 to 2 gives CPos 2, D 8 and CLen
				// -6.
				if (SelStart > FLastSelStart) {
					CLen = CPos - D - L;
				} else {
					CLen = CPos - D;
				}
				CPos = VarPos(CPos);
				for (I = FVariables.Count - 1; I >= 0; --I) {
					// Variables inside the old block travel with it: with CLen 6 a variable at 3
					// goes to 9, and with CLen -6 a variable at 9 goes to 3. Outside the block,
					// when moving left, variables from CPos up to the old start move right by L;
					// when moving right, those at or before CPos move left by L.
					if ((FVariables.Values[I].EditStart >= FLastVarPos) && (FVariables.Values[I].EditStart < (FLastVarPos + L))) {
						if ((CLen > 0)) {
							S1 = VarPos(FVariables.Values[I].EditStart);
							S2 = VarPos(FVariables.Values[I].EditStart + CLen);
							FVariables.Values[I].EditStart = FVariables.Values[I].EditStart + (S2 - S1);
						} else {
							Index = FLastSelStart - FLastVarPos;
							S2 = VarPos(FVariables.Values[I].EditStart + CLen);
							FVariables.Values[I].EditStart = S2 + Index;
						}
					} else if (CLen > 0) {
						if (FVariables.Values[I].EditStart <= CPos) {
							FVariables.Values[I].EditStart = FVariables.Values[I].EditStart - L;
						}
					} else if ((FVariables.Values[I].EditStart >= CPos) && (FVariables.Values[I].EditStart < FLastSelStart)) {
						FVariables.Values[I].EditStart = FVariables.Values[I].EditStart + L;
					}
				}
			}
			
			FSetting = false;
		}
		
		internal void MarkVariablesProtected() {
			
		}
		
		[return: RtRichLabel.TRtRichCaption]
		internal string ParseVariables([RtRichLabel.TRtRichCaption] string Source) {
			int APos;
			int APEnd;
			string AName;
			string AValue;
			int AIndex;
			string LSource;
			
			LSource = Source;
			FVariables.Clear();
			AIndex = 1;
			do {
				APos = StrUtils.PosEx("<%", LSource, AIndex);
				bool BInc = false;
				if ((APos > 0)) {
					// A <% followed by another <% is an escape; one pair is deleted and the search
					// resumes after the kept literal.
					if (((LSource?.Length ?? 0) > APos + 2) && (LSource[APos + 2 - 1] == '<') && (LSource[APos + 3 - 1] == '%')) {
						Borland.Delphi.Units.System.Delete(ref LSource, APos, 2);
						AIndex = APos + 1;
					} else {
						BInc = true;
					}
					APEnd = StrUtils.PosEx("%>", LSource, AIndex);
					if (((LSource?.Length ?? 0) > APEnd + 2) && (LSource[APEnd + 2 - 1] == '%') && (LSource[APEnd + 3 - 1] == '>')) {
						Borland.Delphi.Units.System.Delete(ref LSource, APEnd, 2);
						AIndex = APEnd + 1;
					}
					if (BInc) {
						AName = Borland.Delphi.Units.System.Copy(LSource, APos + 2, APEnd - APos - 2);
						Borland.Delphi.Units.System.Delete(ref LSource, APos, APEnd - APos + 2);
						AValue = RtParseFkt.Units.RtParseFkt.FindTheVar(AName, this);
						Borland.Delphi.Units.System.Insert(AValue, ref LSource, APos);
						AIndex = APos + 1;
						int Avar = FVariables.Grow() - 1;
						FVariables.Values[Avar].Variable = AName;
						FVariables.Values[Avar].Value = AValue;
						// EditStart is zero-based, hence APos - 1, and each \r up to APos lowers
						// it by one, so a \r\n pair counts as one position; x<%Name%>y gives
						// EditStart 1.
						FVariables.Values[Avar].EditStart = APos - 1;
						for (int J = 1; J <= APos; J++) {
							if ((LSource[J - 1] == '\r')) {
								FVariables.Values[Avar].EditStart = FVariables.Values[Avar].EditStart - 1;
							}
						}
						FVariables.Values[Avar].EditLength = AValue?.Length ?? 0;
					}
				}
			} while (!(APos == 0));
			return LSource;
		}
		
		/// <summary>
		/// Returns the index of the variable whose value holds APos past its first character, or
		/// -1. For a variable at 4 of length 3, positions 5 to 7 match and 4 does not, so a caret
		/// just before the value is not inside it.
		/// </summary>
		internal int IndexOfVariable(int APos) {
			int Result = -1;
			for (int I = 0; I <= FVariables.Count - 1; I++) {
				if ((APos > FVariables.Values[I].EditStart) && (APos <= FVariables.Values[I].EditStart + FVariables.Values[I].EditLength)) {
					Result = I;
					break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Reports the variable at the far end of the selection; Max handles a backward selection
		/// with negative SelLength.
		/// </summary>
		internal string GetSelVariable() {
			int SPos;
			int I;
			
			string Result = "";
			SPos = Borland.Vcl.Units.Math.Max(SelStart, SelStart + SelLength);
			SPos = VarPos(SPos);
			I = IndexOfVariable(SPos);
			if ((I >= 0)) {
				Result = FVariables.Values[I].Variable;
			}
			return Result;
		}
		
		/// <summary>
		/// Inserts a variable reference at the selection; an empty name does nothing. An @
		/// placeholder is typed and registered as a one-character variable named Value. Caption =
		/// Caption then rebuilds the markup, writing &lt;%Value%&gt; at the placeholder, and
		/// re-parses it with FNeedParse so the placeholder becomes the resolved value. The undo
		/// stack is disabled meanwhile, so the insertion is one pushed state.
		/// </summary>
		internal void SetSelVariable(string Value) {
			int Ind;
			int S1;
			bool Old = false;
			
			if ((StrCmp(Value, "") != 0)) {
				if (FUndoStack != null) {
					Old = FUndoStack.Enabled;
					PushEditState(RtLocalize.Units.RtLocalize.sCaptEditInsVar);
					FUndoStack.Enabled = false;
				}
				SelText = "@";
				S1 = VarPos(SelStart);
				Ind = FVariables.Grow() - 1;
				// After SelText the caret sits after the placeholder, so the placeholder's
				// zero-based start is S1 - 1.
				FVariables.Values[Ind].EditStart = S1 - 1;
				FVariables.Values[Ind].Value = "@";
				FVariables.Values[Ind].Variable = Value;
				FVariables.Values[Ind].EditLength = 1;
				FNeedParse = true;
				Caption = Caption;
				if (FUndoStack != null) {
					FUndoStack.Enabled = Old;
				}
				Modified = true;
				SelStart = S1;
				FLastInputPos = SelStart;
				Invalidate();
			}
		}
		
		[MessageMethodAttribute(45070)]
		public virtual void CMFontChanged(ref TMessage Message) {
			bool WasModified = Modified;
			string Capt = Caption;
			base.CMFontChanged(ref Message);
			FOldFontName = Font.Name;
			FOldFontColor = (TColor)Graphics.ColorToRGB(Font.Color);
			FNeedParse = true;
			Caption = Capt;
			Modified = WasModified;
		}
		
		[MessageMethodAttribute(15)]
		public virtual void WMPaint(ref TWMPaint Message) {
			if ((FOnce)) {
				FOnce = false;
				string ACapt = Caption;
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) || (Borland.Delphi.Units.System.Pos("<%", ACapt) > 0)) {
					FNeedParse = true;
					Caption = ACapt;
				}
			}
			base.WMPaint(ref Message);
			if ((!Focused() && !HideSelection && (SelLength == 0))) {
				PaintCaret();
			}
		}
		
		[MessageMethodAttribute(769)]
		public virtual void WMCopy(ref TWMNoParams Message) {
			if ((SelLength > 0)) {
				int I;
				bool Handled = false;
				if ((FVariables.Count == 0) || FSetting) {
					TRtCaptionEdit TempObject = this;
					object Msg = Message;
					TempObject.DefaultHandler(ref Msg);
					Message = Msg as TWMNoParams;
				} else {
					for (I = FVariables.Count - 1; I >= 0; --I) {
						if ((SelStart <= FVariables.Values[I].EditStart) && ((SelStart + SelLength) >= FVariables.Values[I].EditStart)) {
							Handled = true;
							break;
						}
					}
					if (!Handled) {
						TRtCaptionEdit TempObject1 = this;
						object Msg = Message;
						TempObject1.DefaultHandler(ref Msg);
						Message = Msg as TWMNoParams;
					} else {
						FSetting = true;
						DoSpecialCopy();
						FSetting = false;
					}
				}
			}
		}
		
		[MessageMethodAttribute(770)]
		public virtual void WMPaste(ref TWMNoParams Message) {
			bool Old = false;
			if (FUndoStack != null) {
				Old = FUndoStack.Enabled;
				PushEditState(RtLocalize.Units.RtLocalize.sCaptEditPaste);
				FUndoStack.Enabled = false;
			}
			if (Clipbrd.Clipboard().HasFormat(RtCaptionEdit.Units.RtCaptionEdit.CF_TRtCaptionEdit)) {
				DoSpecialPaste();
			} else {
				TRtCaptionEdit TempObject = this;
				object Msg = Message;
				TempObject.DefaultHandler(ref Msg);
				Message = Msg as TWMNoParams;
			}
			if (FUndoStack != null) {
				FUndoStack.Enabled = Old;
			}
		}
		
		[MessageMethodAttribute(768)]
		public virtual void WMCut(ref TWMNoParams Message) {
			if ((SelLength > 0)) {
				int I;
				bool Handled = false;
				if ((FVariables.Count == 0)) {
					TRtCaptionEdit TempObject = this;
					object Msg = Message;
					TempObject.DefaultHandler(ref Msg);
					Message = Msg as TWMNoParams;
				} else {
					for (I = FVariables.Count - 1; I >= 0; --I) {
						if ((SelStart <= FVariables.Values[I].EditStart) && ((SelStart + SelLength) >= FVariables.Values[I].EditStart)) {
							Handled = true;
							break;
						}
					}
					if (!Handled) {
						TRtCaptionEdit TempObject1 = this;
						object Msg = Message;
						TempObject1.DefaultHandler(ref Msg);
						Message = Msg as TWMNoParams;
					} else {
						DoSpecialCopy();
						ClearSelection();
					}
				}
			}
		}
		
		/// <summary>
		/// Draws an I-beam at SelStart while the control lacks focus, so the insertion point stays
		/// visible.
		/// </summary>
		internal void PaintCaret() {
			TCanvas Can;
			int H;
			TPoint Loc = default(TPoint);
			IntPtr pLoc, DC;
			if (HandleAllocated() && !FSetting) {
				// EM_POSFROMCHAR fills the point passed by address with the client coordinates of
				// SelStart. The point is copied to unmanaged memory for that and read back.
				pLoc = Marshal.AllocHGlobal(Marshal.SizeOf(Loc));
				Marshal.StructureToPtr(Loc, pLoc, false);
				Windows.SendMessage(Handle, EM_POSFROMCHAR, (int)(pLoc), SelStart);
				Loc = (TPoint)Marshal.PtrToStructure(pLoc, (Loc).GetType());
				Marshal.DestroyStructure(pLoc, Loc.GetType());
				Marshal.FreeHGlobal(pLoc);
				H = DefAttributes.Height;
				Can = new TCanvas();
				DC = Windows.GetDC(Handle);
				Can.Handle = DC;
				// The pen contrasts with the background colour. With the point at (20, 5) and a
				// default height of 16, a vertical line runs down to y 21, with short ticks either
				// side of x 20 at y 5 and y 21.
				Can.Pen.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastForeColorARGB(RtGDI.Units.RtGDI.TColorToARGB(Color)));
				Can.MoveTo(Loc.X - 1, Loc.Y);
				Can.LineTo(Loc.X - 3, Loc.Y);
				Can.MoveTo(Loc.X + 1, Loc.Y);
				Can.LineTo(Loc.X + 3, Loc.Y);
				Can.MoveTo(Loc.X, Loc.Y + 1);
				Can.LineTo(Loc.X, Loc.Y + H);
				Can.MoveTo(Loc.X - 1, Loc.Y + H);
				Can.LineTo(Loc.X - 3, Loc.Y + H);
				Can.MoveTo(Loc.X + 1, Loc.Y + H);
				Can.LineTo(Loc.X + 3, Loc.Y + H);
				// The canvas is freed before the device context it wraps is released.
				Can.Free();
				Windows.ReleaseDC(Handle, DC);
			}
		}
		
		/// <summary>
		/// Frees the replaced stack only when its owner is this control; a stack assigned from
		/// outside is just let go.
		/// </summary>
		internal void SetUndoStack(RtUndoStack.TRtUndoStack Value) {
			if (!object.Equals(FUndoStack, Value)) {
				if (FUndoStack != null && object.Equals(TComponentHelper.get_Owner(FUndoStack), this)) {
					FUndoStack.Free();
				}
				FUndoStack = Value;
			}
		}
		
		[MessageMethodAttribute(772)]
		public virtual void WMUndo(ref TWMNoParams Message) {
			if (FUndoStack != null && !FSetting) {
				FUndoStack.Undo(0);
			} else {
				TRtCaptionEdit TempObject = this;
				object Msg = Message;
				TempObject.DefaultHandler(ref Msg);
				Message = Msg as TWMNoParams;
			}
		}
		
		[MessageMethodAttribute(1108)]
		public virtual void EMRedo(ref TWMNoParams Message) {
			if (FUndoStack != null) {
				FUndoStack.Redo(0);
			} else {
				TRtCaptionEdit TempObject = this;
				object Msg = Message;
				TempObject.DefaultHandler(ref Msg);
				Message = Msg as TWMNoParams;
			}
		}
		
		[MessageMethodAttribute(198)]
		public virtual void EMCanUndo(ref TMessage Message) {
			if (FUndoStack != null) {
				Message.Result = 0;
				if (FUndoStack.CanUndo) {
					Message.Result = 1;
				}
			} else {
				TRtCaptionEdit TempObject = this;
				object Msg = Message;
				TempObject.DefaultHandler(ref Msg);
				Message = Msg as TMessage;
			}
		}
		
		[MessageMethodAttribute(1109)]
		public virtual void EMCanRedo(ref TMessage Message) {
			if (FUndoStack != null) {
				Message.Result = 0;
				if (FUndoStack.CanRedo) {
					Message.Result = 1;
				}
			} else {
				TRtCaptionEdit TempObject = this;
				object Msg = Message;
				TempObject.DefaultHandler(ref Msg);
				Message = Msg as TMessage;
			}
		}
		
		[MessageMethodAttribute(771)]
		public virtual void WMClear(ref TWMNoParams Message) {
			if ((FUndoStack != null) && !FSetting) {
				PushEditState(RtLocalize.Units.RtLocalize.sCaptEditClear);
			}
			TRtCaptionEdit TempObject = this;
			object Msg = Message;
			TempObject.DefaultHandler(ref Msg);
			Message = Msg as TWMNoParams;
			FLastInputPos = SelStart;
		}
		
		[MessageMethodAttribute(258)]
		public virtual void WMChar(ref TWMKey Message) {
			FLastCode = Message.CharCode;
			if (!Modified || (SelStart != FLastInputPos)) {
				if (Message.CharCode != 8 && Message.CharCode != 13) {
					PushEditState(RtLocalize.Units.RtLocalize.sCaptEditEnter);
				}
			}
			if (Message.CharCode != 9) {
				base.WMChar(ref Message);
			}
			FLastInputPos = SelStart;
		}
		
		[MessageMethodAttribute(205)]
		public virtual void WMClearUndo(ref TWMNoParams Message) {
			if (FUndoStack != null) {
				FUndoStack.Clear();
			} else {
				TRtCaptionEdit TempObject = this;
				object Msg = Message;
				TempObject.DefaultHandler(ref Msg);
				Message = Msg as TWMNoParams;
			}
		}
		
		protected internal override void DoExit() {
			// Leaving focus draws the caret marker at once when the selection is shown but empty.
			base.DoExit();
			if ((!HideSelection && (SelLength == 0))) {
				PaintCaret();
			}
		}
		
		protected internal override void DoEnter() {
			// Entering focus repaints to erase the marker and resets the input point, so typing at
			// that caret in modified text joins the previous undo state.
			base.DoEnter();
			if ((!HideSelection && (SelLength == 0))) {
				Invalidate();
			}
			FLastInputPos = SelStart;
		}
		
		/// <summary>
		/// Keeps the caret and selection out of variable values, so each value acts as a single
		/// unit. If the text changed since the last call, TestVariablesMoved first updates
		/// positions. BInc gives the direction: the start moved right, or it stayed and the
		/// selection grew. For a value at 4 of length 3, a caret moving right to 5 goes to 7, and
		/// one moving left to 6 goes to 4.
		/// </summary>
		protected internal override void SelectionChange() {
			int Ind;
			int DInc;
			
			if ((!FSetting)) {
				if (FVariables.Count > 0) {
					if (StrCmp(Text, FLastText) != 0) {
						TestVariablesMoved();
					}
					FSetting = true;
					bool BInc = (SelStart > FLastSelStart) || ((FLastSelStart == SelStart) && (SelLength > FLastSelLength));
					if (SelLength == 0) {
						Ind = VarPos(Borland.Vcl.Units.Math.Max(SelStart, SelStart + SelLength));
						for (int V = 0; V <= FVariables.Count - 1; V++) {
							if ((Ind > FVariables.Values[V].EditStart) && (Ind < (FVariables.Values[V].EditStart + FVariables.Values[V].EditLength))) {
								if (BInc) {
									SelStart = FVariables.Values[V].EditStart + FVariables.Values[V].EditLength;
								} else {
									SelStart = FVariables.Values[V].EditStart;
								}
							}
						}
					} else {
						// A forward-growing selection whose end lands inside a value is extended
						// to the value's end.
						if (BInc) {
							Ind = VarPos(SelStart + SelLength);
							for (int V = 0; V <= FVariables.Count - 1; V++) {
								if ((Ind > FVariables.Values[V].EditStart) && (Ind < (FVariables.Values[V].EditStart + FVariables.Values[V].EditLength))) {
									SelLength = FVariables.Values[V].EditStart - VarPos(SelStart) + FVariables.Values[V].EditLength;
								}
							}
						} else {
							// A backward selection whose start lands inside a value is anchored at
							// the previous end DInc and stretched back to the value's start,
							// giving a negative SelLength.
							DInc = VarPos(FLastSelStart + FLastSelLength);
							Ind = VarPos(SelStart);
							for (int V = 0; V <= FVariables.Count - 1; V++) {
								if ((Ind > FVariables.Values[V].EditStart) && (Ind < (FVariables.Values[V].EditStart + FVariables.Values[V].EditLength))) {
									SelStart = DInc;
									SelLength = -DInc + FVariables.Values[V].EditStart;
								}
							}
						}
					}
				}
				// Baselines are refreshed on every user selection change, including when there are
				// no variables, before the inherited handler runs.
				FLastSelStart = SelStart;
				FLastVarPos = VarPos(FLastSelStart);
				FLastSelLength = SelLength;
				FLastText = Text;
				FSetting = false;
				base.SelectionChange();
			}
		}

		
		/// <summary>
		/// Ctrl shortcuts match only when Ctrl is the sole modifier, with the virtual key turned
		/// into a one-character string. Setting Key to 0 keeps the base handler from acting on the
		/// same key again. For unmodified keys 8, 46 and 13, an undo state is pushed whenever 8 or
		/// 46 removes a selection, and otherwise only while the text is unmodified.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift) {
			if ((Shift == TShiftState.ssCtrl)) {
				switch (char.ConvertFromUtf32((int)Key)) {
					case "B" : 
						Bold = !Bold;
						break;
					
					case "I" : 
						Italic = !Italic;
						Key = 0;
						break;
					
					case "U" : 
						Underline = !Underline;
						break;
					
					case "O" : 
						Strikeout = !Strikeout;
						break;
					
					case "k" : 
					case "»" : 
						Superscript = !Superscript;
						break;
					
					case "m" : 
					case "½" : 
						Subscript = !Subscript;
						break;
					
					case "C" : 
						CopyToClipboard();
						Key = 0;
						break;
					
					case "X" : 
						CutToClipboard();
						Key = 0;
						break;
					
					case "V" : 
						PasteFromClipboard();
						Key = 0;
						break;
					
					case "Z" : 
						Undo();
						break;
				}
			}
			if (Shift == default(TShiftState)) {
				if (Key == 8 || Key == 46) {
					if (SelLength > 0) {
						PushEditState(RtLocalize.Units.RtLocalize.sCaptEditClear);
					}
					if (!Modified && SelLength == 0) {
						PushEditState(RtLocalize.Units.RtLocalize.sCaptEditEnter);
					}
				}
				if (Key == 13 && !Modified) {
					PushEditState(RtLocalize.Units.RtLocalize.sCaptEditEnter);
				}
			}
			base.KeyDown(ref Key, Shift);
			// The code kept after the base call is 0 for the shortcuts that cleared Key.
			FLastCode = Key;
		}
		
		protected internal override void Loaded() {
			// Once loaded, a parented control notifies and checks its property links.
			base.Loaded();
			if (Parent != null) {
				FLink.Modified();
				FLink.CheckLink();
			}
		}
		
		protected internal override void Change() {
			// Each text change is sent to the linked properties as caption markup, but only at run
			// time, outside loading and destruction, and when links exist.
			if (Parent != null && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && (FLink.Items.Count > 0)) {
				FLink.SetLink(Caption);
			}
			base.Change();
		}
		
		public TRtCaptionEdit(Component AOwner) : base(AOwner) {
			// Single-line defaults: no word wrap, Tab not taken, Enter accepted. FOnce makes the
			// first paint re-parse, and the undo stack created here with this control as its
			// argument is freed by SetUndoStack if replaced while this control is its owner.
			FLink = new RtPropertyLink.TRtPropertyLinks(this, "Caption");
			WordWrap = false;
			WantTabs = false;
			WantReturns = true;
			HideScrollBars = true;
			FOldFontName = Font.Name;
			FCaption = Text;
			FVariables = new TRtCaptionVariableRecVector();
			FOnce = true;
			FUndoStack = new RtUndoStack.TRtUndoStack(this);
		}
		
		public override void Destroy() {
			// Disposed_ makes a second call do nothing.
			if (!Disposed_) {
				FLink.Free();
				FVariables.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Called by SetCaption each time a code of DInc markup characters is consumed at the
		/// caret. Variables starting after the caret move left by DInc, and one spanning the caret
		/// loses DInc from its length. For a variable at 10 with the caret at 3, consuming \b (DInc
		/// 2) moves it to 8.
		/// </summary>
		private static void ShiftVariables(TRtCaptionEdit Self, int DInc) {
			for (int I = 0; I <= Self.FVariables.Count - 1; I++) {
				if (Self.FVariables.Values[I].EditStart > Self.SelStart) {
					Self.FVariables.Values[I].EditStart = Self.FVariables.Values[I].EditStart - DInc;
				}
				if ((Self.FVariables.Values[I].EditStart + Self.FVariables.Values[I].EditLength > Self.SelStart) && (Self.FVariables.Values[I].EditStart < Self.SelStart)) {
					Self.FVariables.Values[I].EditLength = Self.FVariables.Values[I].EditLength - DInc;
				}
			}
		}
		
		/// <summary>
		/// Formatting of the selection exposed as properties; each setter records an undo state,
		/// and SetCaption toggles them while reading codes.
		/// </summary>
		[BrowsableAttribute(false)]
		public bool Bold
		{
			get
			{
				var Result = GetBold();
				return Result;
			}
			set
			{
				SetBold(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public bool Italic
		{
			get
			{
				var Result = GetItalic();
				return Result;
			}
			set
			{
				SetItalic(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public bool Underline
		{
			get
			{
				var Result = GetUnderline();
				return Result;
			}
			set
			{
				SetUnderline(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public bool Strikeout
		{
			get
			{
				var Result = GetStrikeout();
				return Result;
			}
			set
			{
				SetStrikeout(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public bool Superscript
		{
			get
			{
				var Result = GetSuperscript();
				return Result;
			}
			set
			{
				SetSuperscript(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public bool Subscript
		{
			get
			{
				var Result = GetSubscript();
				return Result;
			}
			set
			{
				SetSubscript(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string FontName
		{
			get
			{
				var Result = GetFontName();
				return Result;
			}
			set
			{
				SetFontName(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public TColor SelColor
		{
			get
			{
				var Result = GetSelColor();
				return Result;
			}
			set
			{
				SetSelColor(value);
			}
		}
		
		/// <summary>
		/// Name of the variable at the selection end, or empty; assigning a name inserts a
		/// reference there.
		/// </summary>
		[BrowsableAttribute(false)]
		public string SelVariable
		{
			get
			{
				var Result = GetSelVariable();
				return Result;
			}
			set
			{
				SetSelVariable(value);
			}
		}
		
		/// <summary>
		/// Assigning a different stack frees the current one if this control owns it.
		/// </summary>
		[BrowsableAttribute(false)]
		public RtUndoStack.TRtUndoStack UndoStack
		{
			get
			{
				var Result = FUndoStack;
				return Result;
			}
			set
			{
				SetUndoStack(value);
			}
		}
		
		/// <summary>
		/// Markup form of the text; reading rebuilds it when modified, and writing re-parses it.
		/// </summary>
		[BrowsableAttribute(true)]
		[RtRichLabel.TRtRichCaption]
		public string Caption
		{
			[return: RtRichLabel.TRtRichCaption]
			get
			{
				var Result = GetCaption();
				return Result;
			}
			[param: RtRichLabel.TRtRichCaption]
			set
			{
				SetCaption(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public TAlignment Alignment
		{
			get
			{
				var Result = FAlignment;
				return Result;
			}
			set
			{
				SetAlignment(value);
			}
		}
		
		/// <summary>
		/// The setter copies only the Items of the given links into the control's own instance,
		/// which stays tied to this control; null is ignored.
		/// </summary>
		[BrowsableAttribute(true)]
		public RtPropertyLink.TRtPropertyLinks PropertyLinks
		{
			get
			{
				var Result = FLink;
				return Result;
			}
			set
			{
				if (value != null) FLink.Items = value.Items;
			}
		}
		
		/// <summary>
		/// Inherited members redeclared with designer attributes; each passes straight to the base
		/// member.
		/// </summary>
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)0)]
		public TAlign Align
		{
			get
			{
				var Result = base.Align;
				return Result;
			}
			set
			{
				base.Align = value;
			}
		}
		
		/// <summary>
		/// Members redeclared with new, with stored_ methods returning the base storage rule.
		/// </summary>
		new public TAnchors Anchors
		{
			get
			{
				var Result = base.Anchors;
				return Result;
			}
			set
			{
				base.Anchors = value;
			}
		}
		
		new public bool stored_Anchors() {
			var Result = base.stored_Anchors();
			return Result;
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool AutoSelect
		{
			get
			{
				var Result = base.AutoSelect;
				return Result;
			}
			set
			{
				base.AutoSelect = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool AutoSize
		{
			get
			{
				var Result = base.AutoSize;
				return Result;
			}
			set
			{
				base.AutoSize = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)15)]
		public TBevelEdges BevelEdges
		{
			get
			{
				var Result = base.BevelEdges;
				return Result;
			}
			[param: In()]
			set
			{
				base.BevelEdges = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)2)]
		public TBevelCut BevelInner
		{
			get
			{
				var Result = base.BevelInner;
				return Result;
			}
			[param: In()]
			set
			{
				base.BevelInner = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)0)]
		public TBevelKind BevelKind
		{
			get
			{
				var Result = base.BevelKind;
				return Result;
			}
			[param: In()]
			set
			{
				base.BevelKind = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)1)]
		public TBevelCut BevelOuter
		{
			get
			{
				var Result = base.BevelOuter;
				return Result;
			}
			[param: In()]
			set
			{
				base.BevelOuter = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)1)]
		public TBorderStyle BorderStyle
		{
			get
			{
				var Result = base.BorderStyle;
				return Result;
			}
			set
			{
				base.BorderStyle = value;
			}
		}
		
		new public TColor Color
		{
			get
			{
				var Result = base.Color;
				return Result;
			}
			set
			{
				base.Color = value;
			}
		}
		
		new public bool stored_Color() {
			var Result = base.stored_Color();
			return Result;
		}
		
		[BrowsableAttribute(true)]
		public TSizeConstraints Constraints
		{
			get
			{
				var Result = base.Constraints;
				return Result;
			}
			[param: In()]
			set
			{
				base.Constraints = value;
			}
		}
		
		new public bool Ctl3D
		{
			get
			{
				var Result = base.Ctl3D;
				return Result;
			}
			set
			{
				base.Ctl3D = value;
			}
		}
		
		new public bool stored_Ctl3D() {
			var Result = base.stored_Ctl3D();
			return Result;
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-12))]
		public TCursor DragCursor
		{
			get
			{
				var Result = base.DragCursor;
				return Result;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)0)]
		public TDragKind DragKind
		{
			get
			{
				var Result = base.DragKind;
				return Result;
			}
			set
			{
				base.DragKind = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)0)]
		public TDragMode DragMode
		{
			get
			{
				var Result = base.DragMode;
				return Result;
			}
			set
			{
				base.DragMode = value;
			}
		}
		
		new public bool Enabled
		{
			get
			{
				var Result = base.Enabled;
				return Result;
			}
			set
			{
				base.Enabled = value;
			}
		}
		
		new public bool stored_Enabled() {
			var Result = base.stored_Enabled();
			return Result;
		}
		
		new public TFont Font
		{
			get
			{
				var Result = base.Font;
				return Result;
			}
			set
			{
				base.Font = value;
			}
		}
		
		new public bool stored_Font() {
			var Result = base.stored_Font();
			return Result;
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool HideSelection
		{
			get
			{
				var Result = base.HideSelection;
				return Result;
			}
			set
			{
				base.HideSelection = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool HideScrollBars
		{
			get
			{
				var Result = base.HideScrollBars;
				return Result;
			}
			set
			{
				base.HideScrollBars = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)0)]
		public bool ParentColor
		{
			get
			{
				var Result = base.ParentColor;
				return Result;
			}
			set
			{
				base.ParentColor = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool ParentCtl3D
		{
			get
			{
				var Result = base.ParentCtl3D;
				return Result;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool ParentFont
		{
			get
			{
				var Result = base.ParentFont;
				return Result;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool ParentShowHint
		{
			get
			{
				var Result = base.ParentShowHint;
				return Result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		
		[BrowsableAttribute(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				var Result = base.PopupMenu;
				return Result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)0)]
		public TScrollStyle ScrollBars
		{
			get
			{
				var Result = base.ScrollBars;
				return Result;
			}
			set
			{
				base.ScrollBars = value;
			}
		}
		
		new public bool ShowHint
		{
			get
			{
				var Result = base.ShowHint;
				return Result;
			}
			set
			{
				base.ShowHint = value;
			}
		}
		
		new public bool stored_ShowHint() {
			var Result = base.stored_ShowHint();
			return Result;
		}

		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public TTabOrder TabOrder
		{
			get
			{
				var Result = base.TabOrder;
				return Result;
			}
			set
			{
				base.TabOrder = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool TabStop
		{
			get
			{
				var Result = base.TabStop;
				return Result;
			}
			set
			{
				base.TabStop = value;
			}
		}
		
		new public bool Visible
		{
			get
			{
				var Result = base.Visible;
				return Result;
			}
			set
			{
				base.Visible = value;
			}
		}
		
		new public bool stored_Visible() {
			var Result = base.stored_Visible();
			return Result;
		}
		
		/// <summary>
		/// Event properties forwarding to the base events, with accessors synchronized on the
		/// instance.
		/// </summary>
		new public TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnChange;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnChange = value;
			}
		}
		
		new public TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnClick;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnClick = value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		new public bool stored_OnClick() {
			var Result = base.stored_OnClick();
			return Result;
		}
		
		new public TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnContextPopup;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnContextPopup = value;
			}
		}
		
		new public TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnDblClick;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnDblClick = value;
			}
		}
		
		new public TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnDragDrop;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnDragDrop = value;
			}
		}
		
		new public TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnDragOver;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnDragOver = value;
			}
		}
		
		new public TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnEndDock;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnEndDock = value;
			}
		}
		
		new public TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnEndDrag;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnEndDrag = value;
			}
		}
		
		new public TNotifyEvent OnEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnEnter;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnEnter = value;
			}
		}
		
		new public TNotifyEvent OnExit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnExit;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnExit = value;
			}
		}
		
		new public TKeyEvent OnKeyDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnKeyDown;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnKeyDown = value;
			}
		}
		
		new public TKeyPressEvent OnKeyPress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnKeyPress;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnKeyPress = value;
			}
		}
		
		new public TKeyEvent OnKeyUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnKeyUp;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnKeyUp = value;
			}
		}
		
		new public TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnMouseDown;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseDown = value;
			}
		}
		
		new public TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnMouseMove;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseMove = value;
			}
		}
		
		new public TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnMouseUp;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseUp = value;
			}
		}
		
		new public TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnStartDock;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnStartDock = value;
			}
		}
		
		new public TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnStartDrag;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnStartDrag = value;
			}
		}
		
		/// <summary>
		/// The inherited SelectionChange is called only after this control has adjusted the
		/// selection and refreshed its baselines, and not during its own updates.
		/// </summary>
		new public TNotifyEvent OnSelectionChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				var Result = base.OnSelectionChange;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnSelectionChange = value;
			}
		}
	}
}
