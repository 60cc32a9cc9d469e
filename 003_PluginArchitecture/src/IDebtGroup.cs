namespace PluginArchitecture {
	using System.Collections.Generic;
	using System.Data.SqlClient;
	
	/// <summary>
	/// Interface for accessing Debt Group Definitions
	/// </summary>
	public interface IDebtGroup {
		/// <summary>
		/// A group holds debt classes under one grouping name.
		/// </summary>
		void Add(IDebtClass dc);
		bool Contains(IDebtClass idc);
		string GroupingName {
			get;
			set;
		}
		List<IDebtClass> ClassList {
			get;
			set;
		}
		
	}	//	public interface IDebtGroup
}	//	namespace PluginArchitecture
