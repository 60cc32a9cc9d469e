/*
 * Holds cash flow entries fetched by integer year through Get; Keys yields the integer keys, and
 * ClassificationCode tags the whole collection with one bond classification.
 */
namespace PluginArchitecture {
	using System.Collections;
	using System.Collections.Generic;
	using System.Data.SqlClient;

	public interface ICashFlowCollection : IEditableObject, IPluginArg {
		#region Methods
		void Add(ICashFlowEntry entry);
		ICashFlowEntry Get(int Year);
		#endregion	//	Methods
		#region Properties
		IEnumerable<int> Keys {
			get;
		}
		int Count {
			get;
		}
		BondClassification ClassificationCode {
			get; set;
		}
		#endregion	//	Properties
	}	//	public interface ICashFlowCollection
}	//	namespace PluginArchitecture
