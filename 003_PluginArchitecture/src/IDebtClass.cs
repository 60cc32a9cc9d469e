namespace PluginArchitecture {
	using System.Collections;
	using System.Collections.Generic;
	using System.Data.SqlClient;

	/// <summary>
	/// Interface for accessing Debt Class Definitions
	/// </summary>
	public interface IDebtClass : IEditableObject, IPluginArg {
		#region Properties
		/// <summary>
		/// DebtClass Identifier
		/// </summary>
		int ID {
			get;
			set;
		}
		/// <summary>
		/// Bond Class Name
		/// </summary>
		string DebtClassName {
			get;
			set;
		}
		/// <summary>
		/// Bond Class Description
		/// </summary>
		string DebtClassDesc {
			get;
			set;
		}
		#endregion	//	Properties
		#region Methods
		/// <summary>
		/// Both a string and an enum overload exist, and the string names are expected to match the
		/// DebtClassPropertyName members.
		/// </summary>
		object GetPropertyValue(string PropertyName);
		object GetPropertyValue(DebtClassPropertyName PropertyName);
		void SetPropertyValue(string PropertyName, object Value);
		void SetPropertyValue(DebtClassPropertyName PropertyName, object Value);
		string GetPropertyType(string PropertyName);
		string GetPropertyType(DebtClassPropertyName PropertyName);
		#endregion	//	Methods
		#region Indexers
		/// <summary>
		/// The indexers duplicate GetPropertyValue and SetPropertyValue for string or enum keys.
		/// </summary>
		object this[string PropertyName] {
			get;
			set;
		}
		object this[DebtClassPropertyName PropertyName] {
			get;
			set;
		}
		#endregion	//	Indexers
		IEnumerable<DebtClassPropertyName> Properties {
			get;
		}
		#region Derivable Properties
		/// <summary>
		/// IBondInfo item to see whether there is transactional consistency.
		/// </summary>
		bool Valid {
			get;
		}	//	Valid
		#endregion	//	Derivable Properties
	}	//	public interface IDebtClass
}	//	namespace PluginArchitecture
