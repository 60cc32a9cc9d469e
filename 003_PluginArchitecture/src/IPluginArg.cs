/*
 * Gives each plugin argument an integer Position, which IEditableObject and IDebtObject inherit.
 */
namespace PluginArchitecture
{
    public interface IPluginArg
    {
        int Position { get; set; }
    }
}
