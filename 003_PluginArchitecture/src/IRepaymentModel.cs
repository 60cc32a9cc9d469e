/*
 * Initialize with a connection string, study ID and user before calling Run; Running, Abort and
 * RuntimeStatus expose the run, and SaveResults returns an int.
 */
using System;

namespace PluginArchitecture
{
    public interface IRepaymentModel
    {
        void Initialize(string connStr, int StudyID, string UserID);
        void Run();
        Boolean Running { get; }
        Boolean Abort { get; set; }
        IRepaymentRuntimeContext RuntimeContext { get; }
        IRepaymentStatus RuntimeStatus { get; }
        int SaveResults();
    }
}
