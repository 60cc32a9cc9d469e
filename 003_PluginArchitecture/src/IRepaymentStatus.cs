namespace PluginArchitecture
{
    // The runtime status that models, runtime contexts and algorithms share: named messages and named state.
    public interface IRepaymentStatus : IStatusMessage, IStatusState
    {
    }
}
