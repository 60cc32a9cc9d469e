/*
 * Enumerates business lines with None as zero; each named member carries a display Description and
 * a DefaultValue string matching the member name.
 */
namespace PluginArchitecture {
	using System;
	using System.ComponentModel;
	
	[Serializable]
	public enum BusinessLine {
		None,
		[Description("Generation")][DefaultValue(typeof(string), "Generation")]
		Generation,
		[Description("Transmission")][DefaultValue(typeof(string), "Transmission")]
		Transmission,
		[Description("Generation and Transmission")][DefaultValue(typeof(string), "GenerationAndTransmission")]
		GenerationAndTransmission
	}	//	public enum BusinessLine...
}	//	namespace PluginArchitecture...
