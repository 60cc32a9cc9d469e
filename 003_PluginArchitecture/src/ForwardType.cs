namespace PluginArchitecture {
	using System;
	
	/// <summary>
	/// This tells apart forward tables of rates from forward tables of spreads.
	/// </summary>
	[Serializable]
	public enum ForwardType {
		None,
		Rates,
		Spreads
	}	//	public enum ForwardType...
}	//	namespace PluginArchitecture...
