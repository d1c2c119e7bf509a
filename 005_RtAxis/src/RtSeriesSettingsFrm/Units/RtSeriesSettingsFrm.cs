/*
 * Declares an empty sealed class with no members or behavior.
 */
namespace RtSeriesSettingsFrm.Units {
	public sealed class RtSeriesSettingsFrm {

	}
}
