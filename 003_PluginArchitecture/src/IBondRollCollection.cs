/*
 * Holds roll entries in lists keyed by name, added singly through AddRollEntry or read and
 * replaced per name or wholesale through Rolls.
 */
namespace PluginArchitecture {
	using System.Collections.Generic;
	using System.Data.SqlClient;

	public interface IBondRollCollection {
		#region Methods
		void AddRollEntry(string Name, IBondRollEntry Entry);
		List<IBondRollEntry> this[string Name] {
			get; set;
		}
		#endregion	//	Methods
		#region Properties
		Dictionary<string, List<IBondRollEntry>> Rolls {
			get; set;
		}
		int Count {
			get;
		}
		#endregion	//	Properties
	}	//	public interface IBondRollCollection
}	//	namespace PluginArchitecture
