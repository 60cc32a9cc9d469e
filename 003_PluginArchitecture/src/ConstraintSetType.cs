/*
 * Enumerates constraint set kinds with None as zero; underscored members keep their underscores
 * when converted to strings.
 */
namespace PluginArchitecture {
	using System;
	
	#region ConstraintSetType (Enum)
	[Serializable]
	public enum ConstraintSetType {
		None,
		Assignments,
		Adjustments,
		Call_Filtering,
		Call_Ranking,
		Call_Priority,
		Exceptions,
		Limit_Processing,
		Timeframe
	}	//	enum
	#endregion	//	Constraint Set Type (Enum)
}	//	namespace PluginArchitecture...
