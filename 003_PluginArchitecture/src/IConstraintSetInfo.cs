namespace PluginArchitecture {
	using System.Collections.Generic;
	using System.Data.SqlClient;

	#region IConstraintSetInfo
	public interface IConstraintSetInfo : IEditableObject, IPluginArg {
		#region Properties
		int ConstraintSetID {
			get;
			set;
		}
		string ConstraintSetName {
			get;
			set;
		}
		string ConstraintSetDescription {
			get;
			set;
		}


		//	this bit applies upper limits constraints
		//	over all terms	--	all adjustments on down-stream constraints
		//						are evaluated against the upper-limits...
		bool IncludeUpperLimits {
			get;
			set;
		}

		//	this bit determines whether or not the member constraints contribute
		//	to the aggregated result set...
		bool IncludeAdjustments {
			get;
			set;
		}	//	bool IncludeAdjustments

		bool IncludeAssignments {
			get;
			set;
		}	//	bool IncludeAssignments

		bool IncludeCallFilters {
			get;
			set;
		}	//	bool IncludeCallFilters

		bool IncludeExceptions {
			get;
			set;
		}	//	bool IncludeExceptions

		/// <summary>
		/// This maps each set type to whether it is included, alongside the individual Include
		/// flags.
		/// </summary>
		Dictionary<ConstraintSetType, bool> ConstraintSetsIncluded {
			get;
		}
		#endregion	//	Properties
	}	//	interface IConstraintSetInfo
	#endregion	//	IConstraintSetInfo
}	//	namespace PluginArchitecture...
