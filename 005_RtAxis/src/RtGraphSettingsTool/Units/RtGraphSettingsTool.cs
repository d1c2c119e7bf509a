namespace RtGraphSettingsTool.Units
{
    /// <summary>
    /// The unit class of RtGraphSettingsTool. Its classes run its class constructor before they are used; the
    /// unit keeps no state and declares no members.
    /// </summary>
    public sealed class RtGraphSettingsTool
    {
    }
}
