/*
 * Enumerates bond timeline categories with None as the zero value; each named member carries
 * identical Description and DefaultValue strings.
 */
namespace PluginArchitecture {
	using System;
	using System.ComponentModel;
	
	#region Bond Timeline (Historical Projected Replacement)
	[Serializable]
	public enum BondTimeline {
		None,
		[Description("Historical")][DefaultValue(typeof(string), "Historical")]
		Historical,
		[Description("Projected")][DefaultValue(typeof(string), "Projected")]
		Projected,
		[Description("Replacement")][DefaultValue(typeof(string), "Replacement")]
		Replacement,
		/// <summary>
		/// Forecast is last, so adding new members after it keeps the existing underlying values
		/// stable.
		/// </summary>
		[Description("Forecast")][DefaultValue(typeof(string), "Forecast")]
		Forecast
	}
	#endregion	//	Bond Timeline (Historical Projected Replacement)
}	//	namespace PluginArchitecture
