/*
 * Describes one dynamic constraint: its context, operator ID, targeted debt property name, a
 * string value, a start and end year with an interval, and the debt class names it applies to.
 */
namespace PluginArchitecture {
	using System.Collections.Generic;
	using System.Data.SqlClient;

	#region IConstraintInfo
	public interface IConstraintInfo : IEditableObject, IPluginArg {
		#region Properties
		int DynamicConstraintID {
			get;
			set;
		}
		ConstraintSetType Context {
			get;
			set;
		}
		int OperatorID {
			get;
			set;
		}
		string DebtPropertyName {
			get;
			set;
		}
		string ConstraintModifierName {
			get;
			set;
		}
		string ConstraintValue {
			get;
			set;
		}
		int StartYear {
			get;
			set;
		}
		int EndYear {
			get;
			set;
		}
		int IntervalYears {
			get;
			set;
		}
		#endregion	//	Properties
		#region Methods
		void AddClassName(string classname);
		void ClearClassNames();
		void RemoveClassName(string classname);
		#endregion	//	Methods
		#region Additional Properties
		/// <summary>
		/// Has no setter; the three class-name methods are the interface's own way to edit this
		/// list.
		/// </summary>
		List<string> DebtClassNames {
			get;
		}
		Dictionary<string, IMatchCondition> MatchCollection {
			get;
			set;
		}
		#endregion	//	Additional Properties
		#region Methods
		/// <summary>
		/// ApplyConstraint returns a bool for one debt object, while CountMatching returns an int
		/// over a whole list.
		/// </summary>
		bool ApplyConstraint(IDebtObject obj);
		int CountMatching(List<IDebtObject> DebtList);
		#endregion	//	Methods
		#region Additional Properties
		int NumFilters {
			get;
		}
		int NumAffected {
			get;
			set;
		}
		#endregion	//	Additional Properties
	}	//	interface IConstraintInfo...
	#endregion	//	IConstraintInfo
}	//	namespace PluginArchitecture...
