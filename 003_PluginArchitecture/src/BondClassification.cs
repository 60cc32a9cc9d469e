/*
 * Enumerates bond classifications with None as zero; each named member carries a display
 * Description and a DefaultValue string matching the member name.
 */
namespace PluginArchitecture {
	using System;
	using System.ComponentModel;
	
	[Serializable]
	public enum BondClassification {
		None,
		[Description("Federal")][DefaultValue(typeof(string), "Federal")]
		Federal,
		[Description("Non-Federal")][DefaultValue(typeof(string), "NonFederal")]
		NonFederal,
		[Description("Indirect")][DefaultValue(typeof(string), "Indirect")]
		Indirect
	}	//	public enum BondClassification...
}	//	namespace PluginArchitecture...
