/*
 * Declares the handler signature for delete notifications carrying EditableObjectEventArgs.
 */
namespace PluginArchitecture {
	public delegate void DeleteEventHandler(EditableObjectEventArgs pDeleteEventArgs);
}	//	namespace PluginArchitecture
