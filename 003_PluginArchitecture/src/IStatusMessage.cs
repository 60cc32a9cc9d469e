/*
 * Named string messages, read and written by string key.
 */
namespace PluginArchitecture
{
    public interface IStatusMessage
    {
        string this[string Name] { get; set; }

    }
}
