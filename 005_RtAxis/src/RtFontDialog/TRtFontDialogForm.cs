/*
 * Implements a font picker form that edits the font of its sample label in place, so the sample
 * shows every change at once. FormCreate fills the family lists, and FormShow copies the current
 * font into the controls while FCanSet is false. Once FCanSet is true, each control handler writes
 * its value back through TheFont. Family selection drives UpdateStyles, which rebuilds the style
 * list and reselects a style through FindStyle. SetGradient and SetButtons are layout switches
 * that a caller uses to show or hide optional parts.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace RtFontDialog
{
	[TUnitNameAttribute("RtFontDialog")]
	public class TRtFontDialogForm : TForm
	{
		/// <summary>
		/// Key code compared in FormKeyDown so that F1 acts like a click on the help button.
		/// </summary>
		private const UInt16 VK_F1 = 0x70;
		
		public TListBox NameList;
		public TLabel FamilyLab;
		public TLabel StyleLab;
		public TComboBox NameLookup;
		public TListBox StyleList;
		public TLabel SizeLab;
		public RtFloatEdit.TRtNumericUpDn SizeEdit;
		public RtColorPicker.TRtColorPickCombo ColorPick;
		public TGroupBox SampleGroup;
		public TLabel ColorLab;
		public TGroupBox EffectsGroup;
		public TCheckBox UnderlineCheck;
		public TCheckBox StrikeoutCheck;
		public TBitBtn OkBtn;
		public TBitBtn CancelBtn;
		public RtRichLabel.TRtRichLabel SampleLab;
		public TCheckBox OutlineCheck;
		public TCheckBox ShadowCheck;
		public TCheckBox LoweredCheck;
		public TCheckBox RaisedCheck;
		public TGroupBox GradientGroup;
		public TCheckBox GradientVisibleCheck;
		public TComboBox RenderingCombo;
		public TLabel Label1;
		public TBitBtn ApplyBtn;
		public TBitBtn HelpBtn;
		public RtGradientFrm.TRtGradientFrame GradientFrame;
		
		/// <summary>
		/// While false, the control handlers leave TheFont alone; FormShow and the exclusive effect
		/// handlers clear it while they set controls from code.
		/// </summary>
		internal Boolean FCanSet;
		
		/// <summary>
		/// Each list entry pairs a family name with its FontFamily object, which UpdateStyles later
		/// reads back to test which styles are available.
		/// </summary>
		public void FormCreate(System.Object Sender)
		{
			System.Drawing.Text.InstalledFontCollection LFontCollection;
			System.Object LObject;
			Int32 i;
			
			NameLookup.Clear();
			LFontCollection = new System.Drawing.Text.InstalledFontCollection();
			for( i = 0; i < LFontCollection.Families.Length; i += 1 )
			{
				NameLookup.Items.AddObject(LFontCollection.Families[i].Name, LFontCollection.Families[i]);
			}
			LFontCollection.Dispose();
			LObject = LFontCollection;
			SysUtils.FreeAndNil(ref LObject);
			LFontCollection = LObject as System.Drawing.Text.InstalledFontCollection;
			
			// NameList is given the same items as NameLookup, so both list the families in the
			// same order and with the same objects.
			NameList.Items = NameLookup.Items;
			
			// Moves the three gradient type radio buttons 45 pixels to the right inside the
			// embedded frame.
			GradientFrame.LinearRadio.Left = GradientFrame.LinearRadio.Left + 45;
			GradientFrame.RadialRadio.Left = GradientFrame.RadialRadio.Left + 45;
			GradientFrame.EllipticalRadio.Left = GradientFrame.EllipticalRadio.Left + 45;
		}
		
		public void NameLookupChange(System.Object Sender)
		{
			// Selects the entry whose text matches the typed name, or -1 if none does; with -1,
			// UpdateStyles leaves the style list empty.
			NameList.ItemIndex = NameLookup.Items.IndexOf(NameLookup.Text);
			UpdateStyles();
		}
		
		public void NameListClick(System.Object Sender)
		{
			TheFont.Name = NameList.Items.get_Strings(NameList.ItemIndex);
			NameLookup.Text = TheFont.Name;
			UpdateStyles();
		}
		
		public void FormShow(System.Object Sender)
		{
			// The form takes the main form's font but is capped at 12 points, so a large
			// application font cannot grow the dialog's controls past its fixed layout.
			if( Forms.Application != null && Forms.Application.MainForm != null )
			{
				Font = Forms.Application.MainForm.Font;
				if( Font.Size > 12 )
				{
					Font.Size = 12;
				}
			}
			
			FCanSet = false;
			
			// This step must run before FindStyle, because the style list is built from the
			// selected family.
			NameLookup.Text = TheFont.Name;
			NameLookupChange(this);
			FindStyle();
			
			UnderlineCheck.Checked = ((int) TheFont.Style & (int) System.Drawing.FontStyle.Underline) != 0;
			StrikeoutCheck.Checked = ((int) TheFont.Style & (int) System.Drawing.FontStyle.Strikeout) != 0;
			
			OutlineCheck.Checked = ((int) TheFont.DrawEffects & (int) RtRichLabel.TRtCharDrawEffects.Outline) != 0;
			ShadowCheck.Checked = ((int) TheFont.DrawEffects & (int) RtRichLabel.TRtCharDrawEffects.Shadow) != 0;
			RaisedCheck.Checked = ((int) TheFont.DrawEffects & (int) RtRichLabel.TRtCharDrawEffects.Raised) != 0;
			LoweredCheck.Checked = ((int) TheFont.DrawEffects & (int) RtRichLabel.TRtCharDrawEffects.Lowered) != 0;
			
			// The combo items are assumed to follow the order of the rendering hint enum, since
			// the index is cast straight from it.
			RenderingCombo.ItemIndex = (int) TheFont.RenderingHint;
			
			SizeEdit.Value = TheFont.Size;
			ColorPick.ActiveColor = TheFont.FillColor;
			GradientVisibleCheck.Checked = TheFont.Gradient.Visible;
			GradientFrame.Gradient = TheFont.Gradient;
			
			NameLookup.SetFocus();
			FCanSet = true;
		}
		
		public void StyleListClick(System.Object Sender)
		{
			if( FCanSet )
			{
				SetStyles();
			}
		}
		
		public void SizeEditValueChanged(System.Object Sender)
		{
			if( FCanSet )
			{
				// The size is taken as an integer from the edit, so the font is set only to whole
				// point sizes.
				TheFont.Size = (float)(SizeEdit.AsInteger);
			}
		}
		
		public void ColorPickChanged(System.Object Sender)
		{
			if( FCanSet )
			{
				TheFont.FillColor = ColorPick.ActiveColor;
				// FCanSet stays true here, so clearing these boxes can run their own handlers,
				// which turn off the gradient or reset the draw effects on TheFont.
				GradientVisibleCheck.Checked = false;
				RaisedCheck.Checked = false;
				LoweredCheck.Checked = false;
			}
		}
		
		/// <summary>
		/// The outline, raised, lowered and shadow effects are exclusive. Checking one unchecks the
		/// other three with FCanSet false, so their handlers cannot reset DrawEffects to 0 after
		/// this one sets it. Unchecking the box clears all effects.
		/// </summary>
		public void OutlineCheckClick(System.Object Sender)
		{
			if( FCanSet )
			{
				if( OutlineCheck.Checked )
				{
					FCanSet = false;
					ShadowCheck.Checked = false;
					RaisedCheck.Checked = false;
					LoweredCheck.Checked = false;
					TheFont.DrawEffects = RtRichLabel.TRtCharDrawEffects.Outline;
					FCanSet = true;
				}
				else
				{
					TheFont.DrawEffects = 0;
				}
			}
		}
		
		public void RaisedCheckClick(System.Object Sender)
		{
			if( FCanSet )
			{
				if( RaisedCheck.Checked )
				{
					FCanSet = false;
					ShadowCheck.Checked = false;
					OutlineCheck.Checked = false;
					LoweredCheck.Checked = false;
					TheFont.DrawEffects = RtRichLabel.TRtCharDrawEffects.Raised;
					FCanSet = true;
				}
				else
				{
					TheFont.DrawEffects = 0;
				}
			}
		}
		
		public void LoweredCheckClick(System.Object Sender)
		{
			if( FCanSet )
			{
				if( LoweredCheck.Checked )
				{
					FCanSet = false;
					ShadowCheck.Checked = false;
					RaisedCheck.Checked = false;
					OutlineCheck.Checked = false;
					TheFont.DrawEffects = RtRichLabel.TRtCharDrawEffects.Lowered;
					FCanSet = true;
				}
				else
				{
					TheFont.DrawEffects = 0;
				}
			}
		}
		
		public void ShadowCheckClick(System.Object Sender)
		{
			if( FCanSet )
			{
				if( ShadowCheck.Checked )
				{
					FCanSet = false;
					LoweredCheck.Checked = false;
					RaisedCheck.Checked = false;
					OutlineCheck.Checked = false;
					TheFont.DrawEffects = RtRichLabel.TRtCharDrawEffects.Shadow;
					FCanSet = true;
				}
				else
				{
					TheFont.DrawEffects = 0;
				}
			}
		}
		
		public void GradientVisibleCheckClick(System.Object Sender)
		{
			if( FCanSet )
			{
				TheFont.Gradient.Visible = GradientVisibleCheck.Checked;
			}
		}
		
		public void RenderingComboChange(System.Object Sender)
		{
			if( FCanSet )
			{
				TheFont.RenderingHint = (RtRichLabel.TRtTextRenderingHint) RenderingCombo.ItemIndex;
			}
		}
		
		public void FormKeyDown(System.Object Sender, ref UInt16 Key, TShiftState Shift)
		{
			if( Key == VK_F1 )
			{
				HelpBtn.Click();
			}
		}
		
		/// <summary>
		/// Adds Regular, Bold, Italic and Bold Italic, each only if the family supports it. The
		/// FontStyle value is stored as the item's object so that FindStyle and SetStyles can
		/// compare numbers instead of captions.
		/// </summary>
		internal void UpdateStyles()
		{
			System.Drawing.FontFamily LFontFamily;
			System.Drawing.FontStyle LFontStyle;
			
			StyleList.Items.Clear();
			if( NameList.ItemIndex >= 0 )
			{
				LFontFamily = (System.Drawing.FontFamily) NameList.Items.get_Objects(NameList.ItemIndex);
				
				LFontStyle = System.Drawing.FontStyle.Regular;
				if( LFontFamily.IsStyleAvailable(LFontStyle) )
				{
					StyleList.Items.AddObject("Regular", LFontStyle);
				}
				
				LFontStyle = System.Drawing.FontStyle.Bold;
				if( LFontFamily.IsStyleAvailable(LFontStyle) )
				{
					StyleList.Items.AddObject("Bold", LFontStyle);
				}
				
				LFontStyle = System.Drawing.FontStyle.Italic;
				if( LFontFamily.IsStyleAvailable(LFontStyle) )
				{
					StyleList.Items.AddObject("Italic", LFontStyle);
				}
				
				LFontStyle = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic;
				if( LFontFamily.IsStyleAvailable(LFontStyle) )
				{
					StyleList.Items.AddObject("Bold Italic", LFontStyle);
				}
				
				FindStyle();
			}
		}
		
		internal void FindStyle()
		{
			Int32 i;
			Int32 LTheStyle;
			Boolean LFound;
			
			// Only the Bold and Italic bits are kept, because underline and strikeout are set
			// through their own check boxes. For example, Bold|Underline (1|4=5) masked with 3
			// gives 1, which selects the Bold entry.
			LTheStyle = (int) TheFont.Style;
			LTheStyle &= ((int) System.Drawing.FontStyle.Bold | (int) System.Drawing.FontStyle.Italic);
			
			LFound = false;
			for( i = 0; i < StyleList.Count; i += 1 )
			{
				if( ((int) StyleList.Items.get_Objects(i)) == LTheStyle )
				{
					StyleList.ItemIndex = i;
					LFound = true;
					break;
				}
			}
			
			// If the family lacks the font's current style, the first listed style is chosen
			// instead.
			if( !LFound )
			{
				StyleList.ItemIndex = 0;
			}
		}
		
		/// <summary>
		/// Builds the style from the selected list entry, or Regular if nothing is selected. The
		/// underline and strikeout bits are then added from the check boxes, so the whole style is
		/// replaced on each call.
		/// </summary>
		internal void SetStyles()
		{
			System.Drawing.FontStyle LStyle;
			
			LStyle = System.Drawing.FontStyle.Regular;
			if( StyleList.ItemIndex >= 0 )
			{
				switch( (int) StyleList.Items.get_Objects(StyleList.ItemIndex) )
				{
					case (int) System.Drawing.FontStyle.Regular:
					{
						LStyle = System.Drawing.FontStyle.Regular;
						break;
					}
					
					case (int) System.Drawing.FontStyle.Bold:
					{
						LStyle = System.Drawing.FontStyle.Bold;
						break;
					}
					
					case (int) System.Drawing.FontStyle.Italic:
					{
						LStyle = System.Drawing.FontStyle.Italic;
						break;
					}
					
					case (int) System.Drawing.FontStyle.Bold | (int) System.Drawing.FontStyle.Italic:
					{
						LStyle = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic;
						break;
					}
				}
			}
			
			if( UnderlineCheck.Checked )
			{
				LStyle |= System.Drawing.FontStyle.Underline;
			}
			
			if( StrikeoutCheck.Checked )
			{
				LStyle |= System.Drawing.FontStyle.Strikeout;
			}
			
			TheFont.Style = (TFontStyles) LStyle;
		}
		
		internal RtRichLabel.TRtFont GetFont()
		{
			RtRichLabel.TRtFont result;
			
			if( SampleLab != null )
			{
				result = SampleLab.get_Font();
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		internal void SetFont(RtRichLabel.TRtFont Value)
		{
			if( SampleLab != null )
			{
				SampleLab.get_Font().Assign(Value);
			}
		}
		
		/// <summary>
		/// Reads and writes the sample label's own font object. Reads give null when there is no
		/// sample label. Writes copy the value with Assign, so the caller's object is not kept.
		/// </summary>
		internal RtRichLabel.TRtFont TheFont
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
		
		/// <summary>
		/// Switches between two fixed pixel layouts. With the gradient group shown, the sample
		/// moves below it and is shorter, and the buttons and form shift right (width 514 instead
		/// of 402).
		/// </summary>
		public void SetGradient(Boolean Visible)
		{
			GradientGroup.Visible = Visible;
			if( Visible )
			{
				SampleGroup.Top = 199;
				SampleGroup.Height = 99;
				
				CancelBtn.Left = 407;
				OkBtn.Left = 407;
				ApplyBtn.Left = 407;
				HelpBtn.Left = 407;
				Width = 514;
			}
			else
			{
				SampleGroup.Top = 8;
				SampleGroup.Height = 177;
				
				CancelBtn.Left = 267;
				OkBtn.Left = 267;
				ApplyBtn.Left = 267;
				HelpBtn.Left = 267;
				Width = 402;
			}
		}
		
		/// <summary>
		/// Places OK and Cancel at the top of a button column, followed by Apply and then Help if
		/// shown. The row spacing is tighter when all four buttons are visible.
		/// </summary>
		public void SetButtons(Boolean Apply, Boolean Help, TNotifyEvent OnApply, TNotifyEvent OnHelp)
		{
			ApplyBtn.Visible = Apply;
			ApplyBtn.OnClick = OnApply;
			HelpBtn.Visible = Help;
			HelpBtn.OnClick = OnHelp;
			if( !Apply && !Help )
			{
				OkBtn.Top = 219;
				CancelBtn.Top = 259;
			}
			
			if( Apply && !Help )
			{
				OkBtn.Top = 205;
				CancelBtn.Top = 239;
				ApplyBtn.Top = 273;
			}
			
			if( !Apply && Help )
			{
				OkBtn.Top = 205;
				CancelBtn.Top = 239;
				HelpBtn.Top = 273;
			}
			
			if( Apply && Help )
			{
				OkBtn.Top = 192;
				CancelBtn.Top = 223;
				ApplyBtn.Top = 254;
				HelpBtn.Top = 285;
			}
		}
		
		public TRtFontDialogForm(Component AOwner) : base(AOwner)
		{
		}
		
		[TIdentifierAttribute("CreateNew")]
		public TRtFontDialogForm(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.__n42ae3995bb5a27f8201ec102)0)] Borland.Vcl.__n42ae3995bb5a27f8201ec102 Discriminator) : base(AOwner, Dummy, Discriminator)
		{
		}
	}
}
