/*
 * Declares an empty sealed class with no members or behavior.
 */
namespace RtGraphSettingsFrm.Units
{ 
    public sealed class RtGraphSettingsFrm
    {
    }
}
