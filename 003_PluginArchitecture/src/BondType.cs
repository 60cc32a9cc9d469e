namespace PluginArchitecture {
	using System;
	using System.ComponentModel;
	
	/// <summary>
	/// Only NegativeBond has a display text that differs from its stored string.
	/// </summary>
	[Serializable]
	public enum BondType {
		/// <summary>
		/// No Bond Type Specified
		/// </summary>
		None,
		/// <summary>
		/// Regular Bond with positive cash flows
		/// </summary>
		[Description("Bond")][DefaultValue(typeof(string), "Bond")]
		Bond,
		/// <summary>
		/// Expense with expenditures
		/// </summary>
		[Description("Expense")][DefaultValue(typeof(string), "Expense")]
		Expense,
		/// <summary>
		/// Negative Bond, which results in a creation of money
		/// </summary>
		[Description("Negative Bond")][DefaultValue(typeof(string), "NegativeBond")]
		NegativeBond,
		/// <summary>
		/// Note, never callable or rollable
		/// </summary>
		[Description("Note")][DefaultValue(typeof(string), "Note")]
		Note,
		/// <summary>
		/// Law, never callable or rollable
		/// </summary>
		[Description("Law")][DefaultValue(typeof(string), "Law")]
		Law,
		/// <summary>
		/// Fixed bond, a candidate for calls
		/// </summary>
		[Description("Fixed")][DefaultValue(typeof(string), "Fixed")]
		Fixed
	}	//	public enum BondType...
}	//	namespace PluginArchitecture...
