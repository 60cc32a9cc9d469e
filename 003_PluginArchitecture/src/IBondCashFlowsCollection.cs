/*
 * Groups bond cash flow entries into lists keyed by name; entries go in singly through
 * AddCashFlowEntry, while the indexer and Flows let whole lists be read or replaced.
 */
namespace PluginArchitecture {
	using System.Collections.Generic;
	using System.Data.SqlClient;

	public interface IBondCashFlowsCollection {
		#region Methods
		void AddCashFlowEntry(string Name, IBondCashflowEntry Entry);
		List<IBondCashflowEntry> this[string Name] {
			get; set;
		}
		#endregion	//	Methods
		#region Properties
		Dictionary<string, List<IBondCashflowEntry>> Flows {
			get; set;
		}
		int Count {
			get;
		}
		#endregion	//	Properties
	}	//	public interface IBondCashFlowsCollection
}	//	namespace PluginArchitecture
