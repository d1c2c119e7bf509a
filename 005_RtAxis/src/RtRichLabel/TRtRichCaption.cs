/*
 * Declares a unique type modifier aliased to string; GetImplType returns typeof(string) as the
 * type it stands for.
 */
using System;
using Borland.Delphi;

namespace RtRichLabel
{
    [TAlias(typeof(string))]
    public class TRtRichCaption : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            Type result = typeof(string);
            return result;
        }
        public TRtRichCaption()
        {
        }
    }
}
