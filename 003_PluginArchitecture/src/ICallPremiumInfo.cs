/*
 * Describes a call price for a bond on a given date, editable and passable as a plugin argument.
 */
namespace PluginArchitecture {
	using System;
	
	public interface ICallPremiumInfo : IEditableObject, IPluginArg {
		#region Properties
		int BondID {
			get; set;
		}
		DateTime CallDate {
			get; set;
		}
		decimal CallPrice {
			get; set;
		}
		#endregion	//	Properties
	}	//	CallPremiumInfo Interface
}	//	namespace PluginArchitecture
