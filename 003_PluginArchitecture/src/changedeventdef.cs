/*
 * Declares the handler signature for change notifications carrying EditableObjectEventArgs.
 */
namespace PluginArchitecture {
	public delegate void ChangedEventHandler(EditableObjectEventArgs pChangedEventArgs);
}	//	namespace PluginArchitecture
