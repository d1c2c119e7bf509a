namespace RtPieGeneralSettingsFrm.Units
{
    /// <summary>
    /// The unit class of RtPieGeneralSettingsFrm. Its classes run its class constructor before they are used; the
    /// unit keeps no state and declares no members.
    /// </summary>
    public sealed class RtPieGeneralSettingsFrm
    {
    }
}
