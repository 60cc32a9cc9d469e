/*
 * Enumerates call premium computation methods with None as zero; each named member has a display
 * Description and a short DefaultValue code.
 */
namespace PluginArchitecture {
	using System;
	using System.ComponentModel;
	
	[Serializable]
	public enum CallPremiumComputationMethod {
		None,
		[Description("Callable At Par")][DefaultValue(typeof(string), "AtPar")]
		AtPar,
		/// <summary>
		/// Several codes such as CSD, Flat, SOF and Table differ from the member names, so parsing
		/// a code as an enum name fails.
		/// </summary>
		[Description("Coupon Scale Down")][DefaultValue(typeof(string), "CSD")]
		CouponScaleDown,
		[Description("Fixed")][DefaultValue(typeof(string), "Fixed")]
		Fixed,
		[Description("Flat Fee")][DefaultValue(typeof(string), "Flat")]
		FlatFee,
		[Description("NPV MakeWhole")][DefaultValue(typeof(string), "NPV")]
		NPV,
		[Description("SOF MakeWhole")][DefaultValue(typeof(string), "SOF")]
		SumOfTheFaces,
		[Description("Table Lookup")][DefaultValue(typeof(string), "Table")]
		TableLookup
	}	//	public enum CallPremiumComputationMethod...
}	//	namespace PluginArchitecture...
