namespace PluginArchitecture {
	using System.Data.SqlClient;

	/// <summary>
	/// This records the year in which a bond within a set rolls.
	/// </summary>
	public interface IBondRollEntry {

		int BondID {
			get;
			set;
		}
		int SetID {
			get;
			set;
		}
		int RollYear {
			get;
			set;
		}
	}	//	Bond Roll Entry Interface
}	//	namespace PluginArchitecture
