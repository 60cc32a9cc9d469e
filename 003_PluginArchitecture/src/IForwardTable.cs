/*
 * Identifies a rate table by an integer ID and a display name.
 */
namespace PluginArchitecture
{
    public interface IForwardTable
    {
        int ID { get; set; }
        string Name { get; set; }
    }
}
