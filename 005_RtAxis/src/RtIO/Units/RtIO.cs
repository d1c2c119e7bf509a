/*
 * Saves and restores drawing style objects for simple lines, lines, gradients, fill areas and
 * fonts in three forms: a fixed binary stream layout, XML child nodes with attributes, and dotted
 * keys in an INI section. Each To/From pair must keep the same field order and sizes. Area and
 * font settings hand their nested gradient to the gradient overloads, and the binary simple-line
 * layout does too. String helpers write length-prefixed text and encode text for INI values.
 * Component helpers build a dotted reference by walking the Owner chain and resolve one by
 * searching data modules, then forms, then nested FindComponent calls.
 */
using Borland.Vcl;
using RtGDI.Units;
using RtIO.Units;
using RtLocalize.Units;
using RtRichLabel.Units;
using RtStringFunctions.Units;
using RtStyles.Units;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Text;
using System.Runtime.CompilerServices;

namespace RtIO.Units
{
    /// <summary>
    /// All members are static and no fields are declared, so the helpers share no state and can be
    /// called in any order once the type is initialized.
    /// </summary>
    public sealed class RtIO
    {
        #region constructor
        /// <summary>
        /// Runs once, before the first access to any static member of RtIO, as the runtime does for
        /// every static constructor.
        /// </summary>
        static RtIO()
        {
            // RunClassConstructor makes the runtime run each listed type's static constructor now
            // if it has not run yet. This way the Delphi system, VCL and Rt units that these
            // helpers call into are initialized before any of them is used. When none has run yet,
            // they initialize in the order listed.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtStyles.Units.RtStyles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtStringFunctions.Units.RtStringFunctions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            // ub, declared at the end of this class, has an empty body.
            RtIO.ub();
        }
        #endregion

        /// <summary>
        /// Returns Path.GetTempPath() unchanged; the .NET call ends the path with a directory
        /// separator, so a caller can append a file name directly.
        /// </summary>
        public static string GetTemporaryPath()
        {
            string GetTemporaryPath = "";
            GetTemporaryPath = System.IO.Path.GetTempPath();
            return GetTemporaryPath;
        }

        /// <summary>
        /// DotPos comes from LastPointPos. When it is positive, the result is what
        /// __n96faef23f3f411bd0cf79c45 returns for Ref with the arguments 1 and DotPos - 1. When it
        /// is zero or less the result is empty, which RefOwner treats as meaning the application.
        /// For a Ref of length 10 with DotPos 6, the arguments are 1 and 5.
        /// </summary>
        public static string OwnerName(string Ref)
        {
            string OwnerName = "";
            int DotPos = 0;
            DotPos = RtStringFunctions.Units.RtStringFunctions.LastPointPos(Ref);
            if (DotPos > 0)
            {
                OwnerName = ((string)(((object)(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45((Ref), 1, (DotPos - 1))))));
            }
            else
            {
                OwnerName = "";
            }

            return OwnerName;
        }

        /// <summary>
        /// Uses the same DotPos as OwnerName. When it is positive, Ref goes to
        /// __n96faef23f3f411bd0cf79c45 with DotPos + 1 and Length - DotPos; otherwise Ref itself is
        /// returned. With length 10 and DotPos 6 the arguments are 7 and 4. A null Ref counts as
        /// length 0 in the second argument.
        /// </summary>
        public static string ComponentName(string Ref)
        {
            string ComponentName = "";
            int DotPos = 0;
            DotPos = RtStringFunctions.Units.RtStringFunctions.LastPointPos(Ref);
            if (DotPos > 0)
            {
                ComponentName = ((string)(((object)(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45((Ref), (DotPos + 1), ((Ref != null ? Ref.Length : 0) - DotPos))))));
            }
            else
            {
                ComponentName = Ref;
            }

            return ComponentName;
        }

        /// <summary>
        /// If OwnerName yields an empty string, the VCL Application object is returned, so
        /// references without an owner part hang off the application. Otherwise the owner part is
        /// looked up with GetComponentFromRef, which gives null when no matching data module, form
        /// or nested component exists.
        /// </summary>
        public static System.ComponentModel.Component RefOwner(string Ref)
        {
            System.ComponentModel.Component RefOwner = null;
            string fname = "";
            fname = OwnerName(Ref);
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(fname, "") == 0)
            {
                RefOwner = Borland.Vcl.Units.Forms.Application;
            }
            else
            {
                RefOwner = GetComponentFromRef(fname);
            }

            return RefOwner;
        }

        /// <summary>
        /// Builds StartName plus a counter starting at 1. With a non-null owner, it keeps raising
        /// the counter while FindComponent on AOwner still finds a component of that name. Only
        /// components owned by AOwner are checked. Example: with Line1 and Line2 under AOwner and
        /// StartName Line, the loop tests Line1 and Line2, then returns Line3. With a null owner no
        /// lookup happens and the result is always StartName followed by 1.
        /// </summary>
        public static string UniqueName(System.ComponentModel.Component AOwner, string StartName)
        {
            string UniqueName = "";
            int i = 0;

            i = 1;
            UniqueName = StartName + Borland.Vcl.Units.SysUtils.IntToStr(i);
            if (!ReferenceEquals(AOwner, null))
            {
                while (!ReferenceEquals(Borland.Vcl.TComponentHelper.FindComponent(AOwner, UniqueName), null))
                {
                    i++;
                    UniqueName = StartName + Borland.Vcl.Units.SysUtils.IntToStr(i);
                }
            }

            return UniqueName;
        }

        /// <summary>
        /// Builds a dotted reference by starting from AComponent's name and prefixing each owner's
        /// name and a dot while walking up the Owner chain. The walk stops at a null owner or at
        /// Application, whose name is never included. Example: Btn owned by form Main, which is
        /// owned by Application, gives Main.Btn. A null or unnamed AComponent yields an empty
        /// string.
        /// </summary>
        public static string GetComponentRef(System.ComponentModel.Component AComponent)
        {
            string GetComponentRef = "";
            System.ComponentModel.Component O = null;

            if ((!ReferenceEquals(AComponent, null)) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.TComponentHelper.get_Name((AComponent)), "") != 0))
            {
                GetComponentRef = Borland.Vcl.TComponentHelper.get_Name((AComponent));
                O = Borland.Vcl.TComponentHelper.get_Owner((AComponent));
                while ((!ReferenceEquals(O, null)) && (!ReferenceEquals(O, Borland.Vcl.Units.Forms.Application)))
                {
                    // Any unnamed owner below Application discards the partial reference and ends
                    // the loop with an empty result, since a name-based lookup could not pass
                    // through that owner.
                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.TComponentHelper.get_Name((O)), "") == 0)
                    {
                        GetComponentRef = "";
                        break;
                    }
                    else
                    {
                        GetComponentRef = Borland.Vcl.TComponentHelper.get_Name((O)) + "." + GetComponentRef;
                        O = Borland.Vcl.TComponentHelper.get_Owner((O));
                    }
                }

                if (Borland.Delphi.Units.System.Pos(".", GetComponentRef) == 1)
                {
                    Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref GetComponentRef, 1, 1);
                }
            }
            else
            {
                GetComponentRef = "";
            }

            return GetComponentRef;
        }

        /// <summary>
        /// Resolves a dotted reference in two stages. The top-level ComponentName is taken from S
        /// by __n96faef23f3f411bd0cf79c45 with 1 and P - 1, where P is the first dot Pos finds. It
        /// is matched against Screen's data modules and, only if none matches, against Screen's
        /// forms, so a data module wins over a form of the same name. Remaining names are then
        /// resolved with FindComponent on the component found so far. Any failed match gives null.
        /// </summary>
        public static System.ComponentModel.Component GetComponentFromRef(string Ref)
        {
            System.ComponentModel.Component GetComponentFromRef = null;
            int P = 0;
            int cnt = 0;
            int i = 0;
            string S = "";
            string ComponentName = "";

            // S is what the nested lookup further down works on. With no dot in Ref, the whole
            // reference is the top-level name and S is emptied, which skips that lookup.
            S = Ref;
            GetComponentFromRef = null;
            P = Borland.Delphi.Units.System.Pos(".", S);
            if (P > 0)
            {
                ComponentName = ((string)(((object)(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45((S), 1, (P - 1))))));
                Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref S, 1, P);
            }
            else
            {
                ComponentName = S;
                S = "";
            }

            cnt = 0;
            i = cnt;
            // The guard and do-while together visit i from 0 through DataModuleCount - 1, leaving
            // at the first name match. With no data modules the guard fails and the result stays
            // null.
            System.Int32 __stop__26 = ((Borland.Vcl.Units.Forms.Screen.DataModuleCount) - 1);
            if (__stop__26 >= cnt)
            {
                __stop__26 = (__stop__26 + 1);
                do
                {
                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.Forms.Screen.get_DataModules(i).Name, ComponentName) == 0)
                    {
                        GetComponentFromRef = Borland.Vcl.Units.Forms.Screen.get_DataModules(i);
                        break;
                    }
                    else
                    {
                        i++;
                    }
                }
                while (i != __stop__26);
            }

            // Forms are searched only when no data module matched, using the same 0 to FormCount -
            // 1 loop. The cast to TControl is used to reach the form's Name.
            if (ReferenceEquals(GetComponentFromRef, null))
            {
                cnt = 0;
                i = cnt;
                System.Int32 __stop__27 = ((Borland.Vcl.Units.Forms.Screen.FormCount) - 1);
                if (__stop__27 >= cnt)
                {
                    __stop__27 = (__stop__27 + 1);
                    do
                    {
                        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((Borland.Vcl.TControl)Borland.Vcl.Units.Forms.Screen.get_Forms(i)).Name, ComponentName) == 0)
                        {
                            GetComponentFromRef = Borland.Vcl.Units.Forms.Screen.get_Forms(i);
                            break;
                        }
                        else
                        {
                            i++;
                        }
                    }
                    while (i != __stop__27);
                }
            }

            // Runs only when a top-level component was found and S is not empty. Each pass takes
            // the next name from S at the first dot Pos finds, or all of S when Pos gives 0, and
            // asks FindComponent on the current component for it. The loop ends after a pass with
            // P equal to 0, or as soon as a lookup returns null. A missing middle name therefore
            // makes the whole result null. For Main.Panel1.Btn, Panel1 is looked up in Main and
            // then Btn in Panel1.
            if ((!ReferenceEquals(GetComponentFromRef, null)) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(S, "") != 0))
            {
                do
                {
                    P = Borland.Delphi.Units.System.Pos(".", S);
                    if (P > 0)
                    {
                        ComponentName = ((string)(((object)(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45((S), 1, (P - 1))))));
                        Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref S, 1, P);
                    }
                    else
                    {
                        ComponentName = S;
                    }

                    GetComponentFromRef = Borland.Vcl.TComponentHelper.FindComponent(GetComponentFromRef, ComponentName);
                }
                while ((P != 0) && (!ReferenceEquals(GetComponentFromRef, null)));
            }

            return GetComponentFromRef;
        }

        /// <summary>
        /// Writes a 4-byte length and then exactly that many bytes from AnsiEncoding.GetBytes, the
        /// layout StringFromStream reads. The length is Value.Length, and a null Value counts as 0.
        /// A 5-character name therefore takes 9 bytes in the stream.
        /// </summary>
        public static void StringToStream(Borland.Vcl.TStream Stream, string Value)
        {
            int i = 0;
            byte[] B;

            i = (Value != null ? Value.Length : 0);
            Stream.Write(i, 4);
            B = Borland.Delphi.Units.System.AnsiEncoding.GetBytes(((string)(((object)(Value ?? "")))));
            Stream.Write(B, i);
        }

        /// <summary>
        /// Reads the 4-byte length written by StringToStream. Only when it is positive does it read
        /// that many bytes and convert them with AnsiEncoding.GetString. A length of 0 or less
        /// returns an empty string and consumes no more bytes. The reader must stay in step with
        /// the writer, because every later field in these streams is found only by its position.
        /// </summary>
        public static string StringFromStream(Borland.Vcl.TStream Stream)
        {
            string StringFromStream = "";
            int i = 0;
            byte[] B = null;

            StringFromStream = "";
            Stream.Read(ref i, 4);
            if (i > 0)
            {
                if ((object)StringFromStream == null) { StringFromStream = string.Empty; }
                if (i > StringFromStream.Length)
                {
                    StringFromStream = StringFromStream.PadRight(i);
                }
                else
                {
                    StringFromStream = StringFromStream.Substring(0, i);
                }

                B = new byte[i];
                Stream.Read(ref B, i);
                StringFromStream = ((string)(((object)(Borland.Delphi.Units.System.AnsiEncoding.GetString(B)))));
            }

            return StringFromStream;
        }

        /// <summary>
        /// The UTF8Encode result's data is turned into a string by __n295aa26e710f203661a48328 and
        /// written with StringToStream. The stored length is therefore that of the returned string,
        /// not of Value. Data written here has to be read with DecodeFromStream, which applies
        /// UTF8Decode.
        /// </summary>
        public static void EncodeToStream(Borland.Vcl.TStream Stream, string Value)
        {
            StringToStream(Stream, Borland.Delphi.Units.System.__n295aa26e710f203661a48328((Borland.Delphi.Units.System.UTF8Encode(Value)).Data));
        }

        /// <summary>
        /// Reads what EncodeToStream writes. The length-prefixed string comes from
        /// StringFromStream, __nb13b4484d67b9c3774c37499 turns it into the byte data of temp, and
        /// UTF8Decode produces the result.
        /// </summary>
        public static string DecodeFromStream(Borland.Vcl.TStream Stream)
        {
            string DecodeFromStream = "";
            Borland.Delphi.AnsiString temp = new Borland.Delphi.AnsiString();

            temp.Data = Borland.Delphi.Units.System.__nb13b4484d67b9c3774c37499(StringFromStream(Stream));
            DecodeFromStream = ((string)(((object)(Borland.Delphi.Units.System.UTF8Decode(temp)))));
            return DecodeFromStream;
        }

        /// <summary>
        /// Walks Value with a 1-based index. Each character with code 13 becomes the three
        /// characters @, backslash and r, and every other character is appended through
        /// __n52585a4b315c98648166f32b. A null or empty Value returns an empty string because the
        /// loop guard fails. Example: in a 3-character value whose middle character has code 13,
        /// that one character turns into 3.
        /// </summary>
        internal static string AddReturnTokens(string Value)
        {
            string AddReturnTokens = "";
            int i = 0;
            int cnt = 0;

            AddReturnTokens = "";
            i = 1;
            cnt = (Value != null ? Value.Length : 0);
            // cnt is raised by one so the do-while stops right after i has reached the original
            // length.
            if (cnt >= i)
            {
                cnt = (cnt + 1);
                do
                {
                    if (Value[(i) - 1] == 13)
                    {
                        AddReturnTokens = AddReturnTokens + "@\\r";
                    }
                    else
                    {
                        AddReturnTokens = AddReturnTokens + Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(Value[(i) - 1]);
                    }

                    i = (i + 1);
                }
                while (i != cnt);
            }

            return AddReturnTokens;
        }

        /// <summary>
        /// AddReturnTokens runs first so that no code-13 character is left in a value meant for a
        /// single INI line. UTF8Encode then encodes the text, and __n295aa26e710f203661a48328 turns
        /// the encoded data into the returned string.
        /// </summary>
        public static string EncodeForIni(string Value)
        {
            string EncodeForIni = "";

            EncodeForIni = ((string)(((object)(Borland.Delphi.Units.System.__n295aa26e710f203661a48328((Borland.Delphi.Units.System.UTF8Encode(AddReturnTokens(Value))).Data)))));
            return EncodeForIni;
        }

        /// <summary>
        /// Uses AnsiReplaceStr to replace every occurrence of the three bytes in TokenBytes with
        /// the single byte in Replacement. It works on byte strings so that DecodeFomIni can apply
        /// it before UTF8Decode.
        /// </summary>
        internal static Borland.Delphi.AnsiString RemoveReturnTokens(Borland.Delphi.AnsiString Value)
        {
            Borland.Delphi.AnsiString RemoveReturnTokens = new Borland.Delphi.AnsiString();

            Borland.Delphi.AnsiString Source = Value;
            Borland.Delphi.AnsiString TokenBytes = new Borland.Delphi.AnsiString();

            TokenBytes.Data = new byte[] { (byte)64, (byte)92, (byte)114 };
            Borland.Delphi.AnsiString Token = TokenBytes;
            Borland.Delphi.AnsiString Replacement = new Borland.Delphi.AnsiString();

            Replacement.Data = new byte[] { (byte)13 };
            RemoveReturnTokens = Borland.Vcl.Units.StrUtils.AnsiReplaceStr(Source, Token, Replacement); return RemoveReturnTokens;
        }

        /// <summary>
        /// Runs in the opposite order to EncodeForIni: RemoveReturnTokens works on the raw
        /// AnsiString bytes first, then UTF8Decode produces the string.
        /// </summary>
        public static string DecodeFomIni(Borland.Delphi.AnsiString Value)
        {
            string DecodeFomIni = "";

            DecodeFomIni = Borland.Delphi.Units.System.UTF8Decode(RemoveReturnTokens(Value));
            return DecodeFomIni;
        }

        /// <summary>
        /// Binary layout of 42 bytes: Color (4), Width as a 4-byte float, DashStyle (1), a flag
        /// byte written true, the 31-byte gradient block and a final flag byte written false.
        /// FromStream reads the gradient only when the first flag is true, so both methods must
        /// keep this order.
        /// </summary>
        public static void ToStream(Borland.Vcl.TStream Stream, RtStyles.TRtSimpleLineSettings Line)
        {
            Stream.Write(Line.Color, 4);
            Stream.Write(Line.Width, 4);
            // One byte is enough for DashStyle, whose .NET values run from 0 to 5.
            Stream.Write((byte)(int)Line.DashStyle, 1);
            bool AGradient = true;

            Stream.Write(AGradient, 1);
            ToStream(Stream, Line.Gradient);
            AGradient = false;
            Stream.Write(AGradient, 1);
        }

        /// <summary>
        /// Reads the fields in the order ToStream writes them. When the flag after DashStyle is
        /// false, neither the gradient block nor the trailing flag is read, so data written with a
        /// false flag takes only 10 bytes here.
        /// </summary>
        public static void FromStream(Borland.Vcl.TStream Stream, RtStyles.TRtSimpleLineSettings Line)
        {
            int i = 0;
            byte b = (byte)0;
            float tempVar = 0;
            bool AGradient = false;

            Stream.Read(ref i, 4);
            Line.Color = i;
            Stream.Read(ref tempVar, 4);
            Line.Width = tempVar;
            Stream.Read(ref b, 1);
            Line.DashStyle = (System.Drawing.Drawing2D.DashStyle)b;
            Stream.Read(ref AGradient, 1);
            if (AGradient)
            {
                FromStream(Stream, Line.Gradient);
                Stream.Read(ref AGradient, 1);
            }
        }

        /// <summary>
        /// Layout of 11 bytes: Visible (1), Color (4), Width as a float (4), DashStyle (1) and one
        /// flag byte that is always false, so no further block follows.
        /// </summary>
        public static void ToStream(Borland.Vcl.TStream Stream, RtStyles.TRtLineSettings Line)
        {
            Stream.Write(Line.Visible, 1);
            Stream.Write(Line.Color, 4);
            Stream.Write(Line.Width, 4);
            Stream.Write((byte)(int)Line.DashStyle, 1);
            bool AGradient = false;

            Stream.Write(AGradient, 1);
        }

        /// <summary>
        /// Reads the same 11 bytes in the same order. AGradient first buffers Visible and at the
        /// end consumes the trailing flag byte.
        /// </summary>
        public static void FromStream(Borland.Vcl.TStream Stream, RtStyles.TRtLineSettings Line)
        {
            int i = 0;
            byte b = (byte)0;
            float tempVar = 0;
            bool AGradient = false;

            Stream.Read(ref AGradient, 1);
            Line.Visible = AGradient;
            Stream.Read(ref i, 4);
            Line.Color = i;
            Stream.Read(ref tempVar, 4);
            Line.Width = tempVar;
            Stream.Read(ref b, 1);
            Line.DashStyle = (System.Drawing.Drawing2D.DashStyle)b;
            Stream.Read(ref AGradient, 1);
        }

        /// <summary>
        /// Gradient block of 31 bytes: Visible (1), Style (1), FirstColor, MiddleColor and
        /// LastColor (4 each), four 4-byte floats and a closing false flag. The simple-line, area
        /// and font layouts embed this block, so changing its size shifts every later field in
        /// those streams.
        /// </summary>
        public static void ToStream(Borland.Vcl.TStream Stream, RtStyles.TRtGradientSettings Gradient)
        {
            Stream.Write(Gradient.Visible, 1);
            // Style is stored in a single byte, so only its low 8 bits survive the round trip.
            Stream.Write((byte)Gradient.Style, 1);
            Stream.Write(Gradient.FirstColor, 4);
            Stream.Write(Gradient.MiddleColor, 4);
            Stream.Write(Gradient.LastColor, 4);
            Stream.Write(Gradient.LinearAngle, 4);
            Stream.Write(Gradient.LinearCenter, 4);
            Stream.Write(Gradient.RadialCenterX, 4);
            Stream.Write(Gradient.RadialCenterY, 4);
            bool AGradient = false;

            Stream.Write(AGradient, 1);
        }

        /// <summary>
        /// Mirrors the gradient writer field for field, reusing i for the three colors and tempVar
        /// for the four floats. All 31 bytes are always consumed.
        /// </summary>
        public static void FromStream(Borland.Vcl.TStream Stream, RtStyles.TRtGradientSettings Gradient)
        {
            byte b = (byte)0;
            bool AGradient = false;

            Stream.Read(ref AGradient, 1);
            Gradient.Visible = AGradient;
            Stream.Read(ref b, 1);
            Gradient.Style = (RtStyles.TRtGradientStyle)b;
            int i = 0;

            Stream.Read(ref i, 4);
            Gradient.FirstColor = i;
            Stream.Read(ref i, 4);
            Gradient.MiddleColor = i;
            Stream.Read(ref i, 4);
            Gradient.LastColor = i;
            float tempVar = 0;

            Stream.Read(ref tempVar, 4);
            Gradient.LinearAngle = tempVar;
            Stream.Read(ref tempVar, 4);
            Gradient.LinearCenter = tempVar;
            Stream.Read(ref tempVar, 4);
            Gradient.RadialCenterX = tempVar;
            Stream.Read(ref tempVar, 4);
            Gradient.RadialCenterY = tempVar;
            Stream.Read(ref AGradient, 1);
        }

        /// <summary>
        /// Layout of 43 bytes: Visible (1), ForeColor (4), BackColor (4), AreaStyle (1), a true
        /// flag, the 31-byte gradient block and a closing false flag.
        /// </summary>
        public static void ToStream(Borland.Vcl.TStream Stream, RtStyles.TRtAreaSettings Area)
        {
            Stream.Write(Area.Visible, 1);
            Stream.Write(Area.ForeColor, 4);
            Stream.Write(Area.BackColor, 4);
            Stream.Write((byte)Area.AreaStyle, 1);
            bool AGradient = true;

            Stream.Write(AGradient, 1);
            ToStream(Stream, Area.Gradient);
            AGradient = false;
            Stream.Write(AGradient, 1);
        }

        /// <summary>
        /// Reads Visible, both colors and AreaStyle, then the flag. The gradient block and trailing
        /// flag are read only when that flag is true, which gives 11 bytes for data written with a
        /// false flag and 43 otherwise.
        /// </summary>
        public static void FromStream(Borland.Vcl.TStream Stream, RtStyles.TRtAreaSettings Area)
        {
            int i = 0;
            byte b = (byte)0;
            bool AGradient = false;

            Stream.Read(ref AGradient, 1);
            Area.Visible = AGradient;
            Stream.Read(ref i, 4);
            Area.ForeColor = i;
            Stream.Read(ref i, 4);
            Area.BackColor = i;
            Stream.Read(ref b, 1);
            Area.AreaStyle = (RtGDI.TRtAreaStyle)b;
            Stream.Read(ref AGradient, 1);
            if (AGradient)
            {
                FromStream(Stream, Area.Gradient);
                Stream.Read(ref AGradient, 1);
            }
        }

        /// <summary>
        /// Font layout: the length-prefixed name, then 49 more bytes. These are the size rounded to
        /// a 4-byte integer, Style (1), a true flag, DrawEffects (1), RenderingHint (1), FillColor
        /// (4), the gradient block, a second true flag, the exact size as a 4-byte float and a
        /// closing false flag. The integer size comes first, so a reader that stops at the first
        /// flag still gets a size.
        /// </summary>
        public static void ToStream(Borland.Vcl.TStream Stream, RtRichLabel.TRtFont Font)
        {
            StringToStream(Stream, Font.Name);
            int i = 0;
            byte b = (byte)0;
            bool AGradient = false;

            // Math.Round rounds halves to the even integer, so a size of 10.5 is stored here as 10
            // and 11.5 as 12.
            i = (int)(Math.Round(((double)(Font.Size))));
            Stream.Write(i, 4);
            // Style fits in one byte. FromStream passes that byte through
            // __n6ffda8d2dab056e496fa4ef9 before casting it back to TFontStyles.
            b = (byte)(int)Font.Style;
            Stream.Write(b, 1);
            AGradient = true;
            Stream.Write(AGradient, 1);
            b = (byte)Font.DrawEffects;
            Stream.Write(b, 1);
            b = (byte)Font.RenderingHint;
            Stream.Write(b, 1);
            Stream.Write(Font.FillColor, 4);
            ToStream(Stream, Font.Gradient);
            AGradient = true;
            Stream.Write(AGradient, 1);
            float x = 0;

            x = Font.Size;
            Stream.Write(x, 4);
            AGradient = false;
            Stream.Write(AGradient, 1);
        }

        /// <summary>
        /// Reads in the writer's order with two nested flag checks. A false first flag leaves
        /// DrawEffects, RenderingHint, FillColor and Gradient untouched. A false second flag keeps
        /// the integer size instead of the float, so Size may be set twice in one call.
        /// </summary>
        public static void FromStream(Borland.Vcl.TStream Stream, RtRichLabel.TRtFont Font)
        {
            int i = 0;
            byte b = (byte)0;
            bool AGradient = false;
            float tempVar = 0;

            Font.Name = StringFromStream(Stream);
            Stream.Read(ref i, 4);
            Font.Size = (float)i;
            Stream.Read(ref b, 1);
            // The XML and INI readers restore Style and DrawEffects with the same
            // __n6ffda8d2dab056e496fa4ef9 call and arguments 1, 0, 1, 0, so all three formats
            // agree on these values.
            Font.Style = (Borland.Vcl.TFontStyles)(byte)Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9((ulong)b, 1, 0, 1, 0);
            Stream.Read(ref AGradient, 1);
            if (AGradient)
            {
                Stream.Read(ref b, 1);
                Font.DrawEffects = (RtRichLabel.TRtCharDrawEffects)(byte)Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9((ulong)b, 1, 0, 1, 0);
                Stream.Read(ref b, 1);
                Font.RenderingHint = (RtRichLabel.TRtTextRenderingHint)b;
                Stream.Read(ref i, 4);
                Font.FillColor = i;
                FromStream(Stream, Font.Gradient);
                Stream.Read(ref AGradient, 1);
                if (AGradient)
                {
                    Stream.Read(ref tempVar, 4);
                    Font.Size = tempVar;
                    Stream.Read(ref AGradient, 1);
                }
            }
        }

        /// <summary>
        /// Scans Root's child nodes from index 0 and returns true at the first whose node name
        /// gives 0 under __n5c13c701d68c16d38d30a747 with LocalName. A root without children
        /// returns false. Only direct children are checked.
        /// </summary>
        public static bool ContainsNode(Borland.Vcl.IXMLNode Root, string LocalName)
        {
            bool ContainsNode = false;
            int i = 0;
            int cnt = 0;

            ContainsNode = false;
            i = 0;
            cnt = ((Root.GetChildNodes().GetCount()) - 1);
            if (cnt >= i)
            {
                cnt = (cnt + 1);
                do
                {
                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Root.GetChildNodes().GetNode(i).GetNodeName(), LocalName) == 0)
                    {
                        ContainsNode = true;
                        break;
                    }
                    else
                    {
                        i = (i + 1);
                    }
                }
                while (i != cnt);
            }

            return ContainsNode;
        }

        /// <summary>
        /// Adds a new Line child on every call, so writing twice to one Root leaves two Line
        /// children. Color goes through ARGBToString, Width through DoubleToStr and DashStyle as
        /// its integer value, matching the parsers FromNode uses.
        /// </summary>
        public static void ToNode(Borland.Vcl.IXMLNode Root, RtStyles.TRtSimpleLineSettings Line)
        {
            Borland.Vcl.IXMLNode XLine = null;

            XLine = Root.AddChild("Line", -1);
            XLine.SetAttribute("Color", RtGDI.Units.RtGDI.ARGBToString(Line.Color, false));
            XLine.SetAttribute("Width", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Line.Width));
            XLine.SetAttribute("DashStyle", Borland.Vcl.Units.SysUtils.IntToStr((int)Line.DashStyle));
        }

        /// <summary>
        /// Reads the child named Line and parses its attributes with the counterparts of the
        /// writers: ColorToARGB, DoubleFromStr narrowed to float, and StrToInt, which raises an
        /// exception for a DashStyle that is not an integer.
        /// </summary>
        public static void FromNode(Borland.Vcl.IXMLNode Root, RtStyles.TRtSimpleLineSettings Line)
        {
            Borland.Vcl.IXMLNode XLine = null;
            double tempVar = 0;

            XLine = Root.GetChildNodes().GetNode("Line");
            Line.Color = RtGDI.Units.RtGDI.ColorToARGB(((string)(((object)(XLine.GetAttribute("Color"))))));
            tempVar = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(((string)(((object)(XLine.GetAttribute("Width"))))));
            Line.Width = (float)tempVar;
            Line.DashStyle = (System.Drawing.Drawing2D.DashStyle)Borland.Vcl.Units.SysUtils.StrToInt(((string)(((object)(XLine.GetAttribute("DashStyle")))))); ;
        }

        /// <summary>
        /// Unlike the simple-line writer, this one also stores Visible and lets the caller choose
        /// the element name, so several lines can sit under one parent. LocalName carries Line as
        /// its DefaultParameterValue for callers whose language honors that attribute.
        /// </summary>
        public static void ToNode(Borland.Vcl.IXMLNode Root, RtStyles.TRtLineSettings Line, [System.Runtime.InteropServices.DefaultParameterValue("Line")] string LocalName)
        {
            Borland.Vcl.IXMLNode XLine = null;

            XLine = Root.AddChild(LocalName, -1);
            XLine.SetAttribute("Visible", Line.Visible);
            XLine.SetAttribute("Color", RtGDI.Units.RtGDI.ARGBToString(Line.Color, false));
            XLine.SetAttribute("Width", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Line.Width));
            XLine.SetAttribute("DashStyle", Borland.Vcl.Units.SysUtils.IntToStr((int)Line.DashStyle));
        }

        /// <summary>
        /// Must be called with the same LocalName that ToNode used. Visible is read with
        /// Convert.ToBoolean on the attribute value, and the rest is parsed as in the simple-line
        /// reader.
        /// </summary>
        public static void FromNode(Borland.Vcl.IXMLNode Root, RtStyles.TRtLineSettings Line, [System.Runtime.InteropServices.DefaultParameterValue("Line")] string LocalName)
        {
            Borland.Vcl.IXMLNode XLine = null;
            double tempVar = 0;

            XLine = Root.GetChildNodes().GetNode(LocalName);
            Line.Visible = System.Convert.ToBoolean(((object)(XLine.GetAttribute("Visible"))));
            Line.Color = RtGDI.Units.RtGDI.ColorToARGB(((string)(((object)(XLine.GetAttribute("Color"))))));
            tempVar = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(((string)(((object)(XLine.GetAttribute("Width"))))));
            Line.Width = (float)tempVar;
            Line.DashStyle = (System.Drawing.Drawing2D.DashStyle)Borland.Vcl.Units.SysUtils.StrToInt(((string)(((object)(XLine.GetAttribute("DashStyle"))))));
        }

        /// <summary>
        /// The area and font writers call this with LocalName Gradient under their own element, so
        /// the gradient ends up one level below them. Style is written as its byte value in text.
        /// </summary>
        public static void ToNode(Borland.Vcl.IXMLNode Root, RtStyles.TRtGradientSettings Gradient, [System.Runtime.InteropServices.DefaultParameterValue("Gradient")] string LocalName)
        {
            Borland.Vcl.IXMLNode XGradient = null;

            XGradient = Root.AddChild(LocalName, -1);
            XGradient.SetAttribute("Visible", Gradient.Visible);
            XGradient.SetAttribute("Style", Borland.Vcl.Units.SysUtils.IntToStr((int)((byte)Gradient.Style)));
            XGradient.SetAttribute("FirstColor", RtGDI.Units.RtGDI.ARGBToString(Gradient.FirstColor, false));
            XGradient.SetAttribute("MiddleColor", RtGDI.Units.RtGDI.ARGBToString(Gradient.MiddleColor, false));
            XGradient.SetAttribute("LastColor", RtGDI.Units.RtGDI.ARGBToString(Gradient.LastColor, false));
            XGradient.SetAttribute("LinearAngle", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Gradient.LinearAngle));
            XGradient.SetAttribute("LinearCenter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Gradient.LinearCenter));
            XGradient.SetAttribute("RadialCenterX", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Gradient.RadialCenterX));
            XGradient.SetAttribute("RadialCenterY", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Gradient.RadialCenterY));
        }

        /// <summary>
        /// Reads the child named LocalName. Style is converted with Convert.ToInt32, the colors
        /// with ColorToARGB and the four floats with DoubleFromStr, each narrowed to float.
        /// </summary>
        public static void FromNode(Borland.Vcl.IXMLNode Root, RtStyles.TRtGradientSettings Gradient, [System.Runtime.InteropServices.DefaultParameterValue("Gradient")] string LocalName)
        {
            Borland.Vcl.IXMLNode XGradient = null;
            double d = 0;

            XGradient = Root.GetChildNodes().GetNode(LocalName);
            Gradient.Visible = System.Convert.ToBoolean(((object)(XGradient.GetAttribute("Visible"))));
            Gradient.Style = (RtStyles.TRtGradientStyle)(System.Convert.ToInt32(((object)(XGradient.GetAttribute("Style")))));
            Gradient.FirstColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(((object)(XGradient.GetAttribute("FirstColor"))))));
            Gradient.MiddleColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(((object)(XGradient.GetAttribute("MiddleColor"))))));
            Gradient.LastColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(((object)(XGradient.GetAttribute("LastColor"))))));
            d = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(((string)(((object)(XGradient.GetAttribute("LinearAngle"))))));
            Gradient.LinearAngle = (float)d;
            d = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(((string)(((object)(XGradient.GetAttribute("LinearCenter"))))));
            Gradient.LinearCenter = (float)d;
            d = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(((string)(((object)(XGradient.GetAttribute("RadialCenterX"))))));
            Gradient.RadialCenterX = (float)d;
            d = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(((string)(((object)(XGradient.GetAttribute("RadialCenterY"))))));
            Gradient.RadialCenterY = (float)d;
        }

        /// <summary>
        /// Creates an Area child holding Visible, the two colors and AreaStyle as a byte, then
        /// nests a Gradient child inside it. FromNode must therefore look for Gradient under Area,
        /// not under Root.
        /// </summary>
        public static void ToNode(Borland.Vcl.IXMLNode Root, RtStyles.TRtAreaSettings Area)
        {
            Borland.Vcl.IXMLNode XArea = null;

            XArea = Root.AddChild("Area", -1);
            XArea.SetAttribute("Visible", Area.Visible);
            XArea.SetAttribute("ForeColor", RtGDI.Units.RtGDI.ARGBToString(Area.ForeColor, false));
            XArea.SetAttribute("BackColor", RtGDI.Units.RtGDI.ARGBToString(Area.BackColor, false));
            XArea.SetAttribute("AreaStyle", ((byte)Area.AreaStyle));
            ToNode(XArea, Area.Gradient, "Gradient");
        }

        /// <summary>
        /// Passes the Area child, not Root, to the gradient reader, mirroring the nesting ToNode
        /// creates. AreaStyle is parsed with Convert.ToByte.
        /// </summary>
        public static void FromNode(Borland.Vcl.IXMLNode Root, RtStyles.TRtAreaSettings Area)
        {
            Borland.Vcl.IXMLNode XArea = null;

            XArea = Root.GetChildNodes().GetNode("Area");
            Area.Visible = System.Convert.ToBoolean(((object)(XArea.GetAttribute("Visible"))));
            Area.ForeColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(((object)(XArea.GetAttribute("ForeColor"))))));
            Area.BackColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(((object)(XArea.GetAttribute("BackColor"))))));
            Area.AreaStyle = (RtGDI.TRtAreaStyle)(System.Convert.ToByte(((object)(XArea.GetAttribute("AreaStyle"))))); ;
            FromNode(XArea, Area.Gradient, "Gradient");
        }

        /// <summary>
        /// Writes the name from byte data produced by __nb13b4484d67b9c3774c37499 and the size as
        /// text with full float precision, not rounded as in the stream. Style, DrawEffects and
        /// RenderingHint go in as integers, FillColor as a color string, and the gradient as a
        /// nested Gradient child.
        /// </summary>
        public static void ToNode(Borland.Vcl.IXMLNode Root, RtRichLabel.TRtFont Font)
        {
            Borland.Vcl.IXMLNode XFont = null;
            Borland.Delphi.AnsiString temp = new Borland.Delphi.AnsiString();

            XFont = Root.AddChild("Font", -1);
            temp.Data = Borland.Delphi.Units.System.__nb13b4484d67b9c3774c37499(Font.Name);
            XFont.SetAttribute("Name", temp);
            XFont.SetAttribute("Size", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Font.Size));
            XFont.SetAttribute("Style", Borland.Vcl.Units.SysUtils.IntToStr((int)Font.Style));
            XFont.SetAttribute("DrawEffects", Borland.Vcl.Units.SysUtils.IntToStr((int)((byte)Font.DrawEffects)));
            XFont.SetAttribute("RenderingHint", Borland.Vcl.Units.SysUtils.IntToStr((int)((byte)Font.RenderingHint)));
            XFont.SetAttribute("FillColor", RtGDI.Units.RtGDI.ARGBToString(Font.FillColor, false));
            ToNode(XFont, Font.Gradient, "Gradient");
        }

        /// <summary>
        /// Reads the Font child written by ToNode. Style and DrawEffects are parsed with StrToInt
        /// and narrowed to a byte before the set conversion, and the gradient comes from the
        /// Gradient child of Font.
        /// </summary>
        public static void FromNode(Borland.Vcl.IXMLNode Root, RtRichLabel.TRtFont Font)
        {
            Borland.Vcl.IXMLNode XFont = null;
            double tempVar = 0;

            XFont = Root.GetChildNodes().GetNode("Font");
            Font.Name = ((string)(((object)(XFont.GetAttribute("Name")))));
            tempVar = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(((string)(((object)(XFont.GetAttribute("Size"))))));
            Font.Size = (float)tempVar;
            Font.Style = (Borland.Vcl.TFontStyles)(byte)Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9((ulong)(uint)(byte)Borland.Vcl.Units.SysUtils.StrToInt(((string)(((object)(XFont.GetAttribute("Style")))))), 1, 0, 1, 0);
            Font.DrawEffects = (RtRichLabel.TRtCharDrawEffects)(byte)Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9((ulong)(uint)(byte)Borland.Vcl.Units.SysUtils.StrToInt(((string)(((object)(XFont.GetAttribute("DrawEffects")))))), 1, 0, 1, 0);
            Font.RenderingHint = (RtRichLabel.TRtTextRenderingHint)(((byte)Borland.Vcl.Units.SysUtils.StrToInt(((string)(((object)(XFont.GetAttribute("RenderingHint"))))))));
            Font.FillColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(((object)(XFont.GetAttribute("FillColor"))))));
            FromNode(XFont, Font.Gradient, "Gradient");
        }

        /// <summary>
        /// Stores each field under its own key, made by appending a suffix to Ident. With Ident
        /// Border, the keys are Border.Color, Border.Width and Border.DashStyle in Section.
        /// DashStyle is written with WriteInteger and the others as strings.
        /// </summary>
        public static void ToIni(Borland.Vcl.TCustomIniFile Ini, string Section, string Ident, RtStyles.TRtSimpleLineSettings Line)
        {
            Ini.WriteString(Section, Ident + ".Color", RtGDI.Units.RtGDI.ARGBToString(Line.Color, false));
            Ini.WriteString(Section, Ident + ".Width", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Line.Width));
            Ini.WriteInteger(Section, Ident + ".DashStyle", (int)Line.DashStyle);
        }

        /// <summary>
        /// Each read falls back to the value Line already holds when a key is missing. The
        /// exception is Width, whose fallback text is 1, so a missing width becomes 1 whatever Line
        /// held before.
        /// </summary>
        public static void FromIni(Borland.Vcl.TCustomIniFile Ini, string Section, string Ident, RtStyles.TRtSimpleLineSettings Line)
        {
            double tempVar = 0;

            Line.Color = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, Ident + ".Color", RtGDI.Units.RtGDI.ARGBToString(Line.Color, false)));
            tempVar = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, Ident + ".Width", "1"));
            Line.Width = (float)tempVar;
            Line.DashStyle = (System.Drawing.Drawing2D.DashStyle)Ini.ReadInteger(Section, Ident + ".DashStyle", (int)Line.DashStyle);
        }

        /// <summary>
        /// Uses the same keys as the simple-line writer plus Ident.Visible, written with WriteBool.
        /// </summary>
        public static void ToIni(Borland.Vcl.TCustomIniFile Ini, string Section, string Ident, RtStyles.TRtLineSettings Line)
        {
            Ini.WriteBool(Section, Ident + ".Visible", Line.Visible);
            Ini.WriteString(Section, Ident + ".Color", RtGDI.Units.RtGDI.ARGBToString(Line.Color, false));
            Ini.WriteString(Section, Ident + ".Width", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Line.Width));
            Ini.WriteInteger(Section, Ident + ".DashStyle", (int)Line.DashStyle);
        }

        /// <summary>
        /// Fallbacks keep the current Visible, Color and DashStyle, while a missing Width again
        /// becomes 1.
        /// </summary>
        public static void FromIni(Borland.Vcl.TCustomIniFile Ini, string Section, string Ident, RtStyles.TRtLineSettings Line)
        {
            double tempVar = 0;

            Line.Visible = Ini.ReadBool(Section, Ident + ".Visible", Line.Visible);
            Line.Color = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, Ident + ".Color", RtGDI.Units.RtGDI.ARGBToString(Line.Color, false)));
            tempVar = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, Ident + ".Width", "1"));
            Line.Width = (float)tempVar;
            Line.DashStyle = (System.Drawing.Drawing2D.DashStyle)Ini.ReadInteger(Section, Ident + ".DashStyle", (int)(Line.DashStyle));
        }

        /// <summary>
        /// Writes nine keys under Ident: Style as an integer after a byte cast, the colors via
        /// ARGBToString and the four floats via DoubleToStr.
        /// </summary>
        public static void ToIni(Borland.Vcl.TCustomIniFile Ini, string Section, string Ident, RtStyles.TRtGradientSettings Gradient)
        {
            Ini.WriteBool(Section, Ident + ".Visible", Gradient.Visible);
            Ini.WriteInteger(Section, Ident + ".Style", (int)((byte)Gradient.Style));
            Ini.WriteString(Section, Ident + ".FirstColor", RtGDI.Units.RtGDI.ARGBToString(Gradient.FirstColor, false));
            Ini.WriteString(Section, Ident + ".MiddleColor", RtGDI.Units.RtGDI.ARGBToString(Gradient.MiddleColor, false));
            Ini.WriteString(Section, Ident + ".LastColor", RtGDI.Units.RtGDI.ARGBToString(Gradient.LastColor, false));
            Ini.WriteString(Section, Ident + ".LinearAngle", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Gradient.LinearAngle));
            Ini.WriteString(Section, Ident + ".LinearCenter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Gradient.LinearCenter));
            Ini.WriteString(Section, Ident + ".RadialCenterX", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Gradient.RadialCenterX));
            Ini.WriteString(Section, Ident + ".RadialCenterY", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Gradient.RadialCenterY));
        }

        /// <summary>
        /// Missing Visible, Style and color keys keep the current values. The four floats fall back
        /// to fixed values instead: LinearAngle 90, and LinearCenter, RadialCenterX and
        /// RadialCenterY 0.5, regardless of what Gradient held before.
        /// </summary>
        public static void FromIni(Borland.Vcl.TCustomIniFile Ini, string Section, string Ident, RtStyles.TRtGradientSettings Gradient)
        {
            double tempVar = 0;

            Gradient.Visible = Ini.ReadBool(Section, Ident + ".Visible", Gradient.Visible);
            // The integer read is cast to a byte before it becomes a TRtGradientStyle. In C#'s
            // default unchecked context, a stored 260 would become 4.
            Gradient.Style = (RtStyles.TRtGradientStyle)(((byte)(Ini.ReadInteger(Section, Ident + ".Style", (int)((byte)Gradient.Style))))); ;
            Gradient.FirstColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, Ident + ".FirstColor", RtGDI.Units.RtGDI.ARGBToString(Gradient.FirstColor, false)));
            Gradient.MiddleColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, Ident + ".MiddleColor", RtGDI.Units.RtGDI.ARGBToString(Gradient.MiddleColor, false)));
            Gradient.LastColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, Ident + ".LastColor", RtGDI.Units.RtGDI.ARGBToString(Gradient.LastColor, false)));
            tempVar = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, Ident + ".LinearAngle", "90"));
            Gradient.LinearAngle = (float)tempVar;
            tempVar = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, Ident + ".LinearCenter", "0.5"));
            Gradient.LinearCenter = (float)tempVar;
            tempVar = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, Ident + ".RadialCenterX", "0.5"));
            Gradient.RadialCenterX = (float)tempVar;
            tempVar = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, Ident + ".RadialCenterY", "0.5"));
            Gradient.RadialCenterY = (float)tempVar;
        }

        /// <summary>
        /// Writes the area fields, then the gradient under Ident plus .Gradient. With Ident Fill
        /// this gives keys such as Fill.Visible and Fill.Gradient.Visible in the same section.
        /// AreaStyle uses the key Ident.Style.
        /// </summary>
        public static void ToIni(Borland.Vcl.TCustomIniFile Ini, string Section, string Ident, RtStyles.TRtAreaSettings Area)
        {
            Ini.WriteBool(Section, Ident + ".Visible", Area.Visible);
            Ini.WriteString(Section, Ident + ".ForeColor", RtGDI.Units.RtGDI.ARGBToString(Area.ForeColor, false));
            Ini.WriteString(Section, Ident + ".BackColor", RtGDI.Units.RtGDI.ARGBToString(Area.BackColor, false));
            Ini.WriteInteger(Section, Ident + ".Style", (int)((byte)Area.AreaStyle));
            ToIni(Ini, Section, Ident + ".Gradient", Area.Gradient);
        }

        /// <summary>
        /// Uses the same Ident.Gradient prefix as ToIni. Missing area keys keep the current values,
        /// and the gradient reader applies its own fallbacks.
        /// </summary>
        public static void FromIni(Borland.Vcl.TCustomIniFile Ini, string Section, string Ident, RtStyles.TRtAreaSettings Area)
        {
            Area.Visible = Ini.ReadBool(Section, Ident + ".Visible", Area.Visible);
            Area.ForeColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, Ident + ".ForeColor", RtGDI.Units.RtGDI.ARGBToString(Area.ForeColor, false)));
            Area.BackColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, Ident + ".BackColor", RtGDI.Units.RtGDI.ARGBToString(Area.BackColor, false)));
            Area.AreaStyle = (RtGDI.TRtAreaStyle)(((byte)(Ini.ReadInteger(Section, Ident + ".Style", (int)((byte)Area.AreaStyle))))); ;
            FromIni(Ini, Section, Ident + ".Gradient", Area.Gradient);
        }

        /// <summary>
        /// Font keys follow the same scheme. Ident.Name is written as is, and Ident.Size as text
        /// with full float precision. Style, DrawEffects and RenderingHint are written as integers,
        /// FillColor as a color string, and the gradient goes under Ident.Gradient.
        /// </summary>
        public static void ToIni(Borland.Vcl.TCustomIniFile Ini, string Section, string Ident, RtRichLabel.TRtFont Font)
        {
            Ini.WriteString(Section, Ident + ".Name", Font.Name);
            Ini.WriteString(Section, Ident + ".Size", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Font.Size));
            Ini.WriteInteger(Section, Ident + ".Style", (int)Font.Style);
            Ini.WriteInteger(Section, Ident + ".DrawEffects", (int)((byte)Font.DrawEffects));
            Ini.WriteInteger(Section, Ident + ".RenderingHint", (int)((byte)Font.RenderingHint));
            Ini.WriteString(Section, Ident + ".FillColor", RtGDI.Units.RtGDI.ARGBToString(Font.FillColor, false));
            ToIni(Ini, Section, Ident + ".Gradient", Font.Gradient);
        }

        /// <summary>
        /// Every font key falls back to the current property value. For Size, the fallback is the
        /// current size formatted with DoubleToStr and parsed back. Style and DrawEffects go
        /// through the same byte narrowing and __n6ffda8d2dab056e496fa4ef9 step as in the stream
        /// and XML readers.
        /// </summary>
        public static void FromIni(Borland.Vcl.TCustomIniFile Ini, string Section, string Ident, RtRichLabel.TRtFont Font)
        {
            double tempVar = 0;

            Font.Name = Ini.ReadString(Section, Ident + ".Name", Font.Name);
            tempVar = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, Ident + ".Size", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Font.Size)));
            Font.Size = (float)tempVar;
            Font.Style = (Borland.Vcl.TFontStyles)(byte)Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9(((ulong)((byte)(((int)(Ini.ReadInteger(Section, Ident + ".Style", (int)Font.Style)))))), 1, 0, 1, 0);
            Font.DrawEffects = (RtRichLabel.TRtCharDrawEffects)(byte)Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9(((ulong)((byte)(((int)(Ini.ReadInteger(Section, Ident + ".DrawEffects", (int)((byte)Font.DrawEffects))))))), 1, 0, 1, 0);
            Font.RenderingHint = (RtRichLabel.TRtTextRenderingHint)(((byte)(Ini.ReadInteger(Section, Ident + ".RenderingHint", (int)((byte)Font.RenderingHint)))));
            Font.FillColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, Ident + ".FillColor", RtGDI.Units.RtGDI.ARGBToString(Font.FillColor, false)));
            FromIni(Ini, Section, Ident + ".Gradient", Font.Gradient);
        }

        /// <summary>
        /// Empty method; the static constructor calls it after the unit initializations.
        /// </summary>
        public static void ub()

        {
        }
    }
}
