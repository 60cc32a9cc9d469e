namespace PluginArchitecture
{
    // this interface is a simple way for plugins or models to share complicated (e.g. collections)
    // information via named messages.
    public interface IStatusState
    {
        /// <summary>
        /// Values are typed as object, so a reader must cast them to the type stored under that
        /// name.
        /// </summary>
        object this[string Name] { get; set; }
    }
}
