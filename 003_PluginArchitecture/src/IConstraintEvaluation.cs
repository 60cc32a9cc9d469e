/*
 * Records a constraint evaluation's outcome as debt objects split into included and excluded
 * lists, each keyed by string.
 */
namespace PluginArchitecture {
	using System.Collections.Generic;
	using System.Data.SqlClient;

	public interface IConstraintEvaluation {
		Dictionary<string, List<IDebtObject>> IncludedObligations {
			get;
			set;
		}
		Dictionary<string, List<IDebtObject>> ExcludedObligations {
			get;
			set;
		}
	}
}	//	namespace PluginArchitecture...
