/*
 * Initialize with the runtime context, then Execute, which returns a runtime context; Status
 * exposes an IRepaymentStatus.
 */
namespace PluginArchitecture
{
    public interface IRepaymentsAlgorithm : IRepaymentsPlugin
    {
        void Initialize(IRepaymentRuntimeContext context);
        IRepaymentRuntimeContext Execute();
        void StopExecution();
        IRepaymentStatus Status { get; }
    }
}
