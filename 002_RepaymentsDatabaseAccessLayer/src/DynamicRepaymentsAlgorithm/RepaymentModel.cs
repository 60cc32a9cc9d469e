using System;
using System.Data;

using PluginArchitecture;
using RepaymentsDatabaseAccessLayer;

namespace DynamicRepaymentsAlgorithm
{
    /// <summary>
    /// Summary description for RepaymentModel.
    /// </summary>
    [Serializable()]
    public class RepaymentModel : MarshalByRefObject , IRepaymentModel
    {
        // Indicates whether the model is currently executing.
        private bool _Running = false;

        // Requests that the executing plugin stop.
        private bool _Abort = false;

        // This holds the definition of the IRepaymentsalgorithm class which operates this Remote Object.
        private IRepaymentsAlgorithm algorithm = null;

        // This holds the running state information for the currently executing plugin.
        private IRepaymentRuntimeContext runtimeContext = null;

        // This object handles database access.
        private Repayments_Database Rdb = null;

		/// <summary>
		/// Status monitor taken from the database layer; Initialize seeds its starting values once
		/// the study data is loaded.
		/// </summary>
		private IRepaymentStatus status = null;

        public RepaymentModel()
        {
        }

        /// <summary>
        /// Using the following connection string, load the study data, set up the runtime context and
        /// pick up the repayment algorithm plugin that executes the model.
        /// </summary>
        public void Initialize(string connStr , int StudyID , string UserID)
        {
			// Declared outside the try so the status seeding after the try block can read the
			// study parameters.
			IRepaymentContext studyContext = null;

            // Part 1 -->    Load the Study Data Set, and StudyID.....
            try
            {
                Rdb = new Repayments_Database(connStr);               
                Rdb.UserID = UserID;
                Rdb.StudyID = StudyID;

				studyContext = Rdb.GetStudyDataContext();
				status = Rdb.StatusMonitor;
				runtimeContext = new RepaymentRuntimeContext(studyContext , status);

				// The plugin is looked up only when the model data initializes; otherwise algorithm
				// stays null and Run does nothing.
				if(runtimeContext.InitializeModelData())
				{
                    // Each level of the nested plugin table is checked for a key and a non-null
                    // value before indexing, because a missing key would throw. Only the first
                    // Execute plugin registered for RepaymentModel is used.
                    if(runtimeContext.Plugins != null)
                        if(runtimeContext.Plugins.ContainsKey(PluginContext.Repayment_Model) &&
                            runtimeContext.Plugins[PluginContext.Repayment_Model] != null)
                            if(runtimeContext.Plugins[PluginContext.Repayment_Model].ContainsKey(PluginOperation.Algorithm) &&
                                runtimeContext.Plugins[PluginContext.Repayment_Model][PluginOperation.Algorithm] != null)
                                if (runtimeContext.Plugins[PluginContext.Repayment_Model][PluginOperation.Algorithm].Count > 0)
                                    algorithm = (IRepaymentsAlgorithm) runtimeContext.Plugins[PluginContext.Repayment_Model][PluginOperation.Algorithm][0];
				}

                _Running = false;
                _Abort = false;
            }
            catch(Exception e)
            {
                throw e;
            }

			// Seeded only when both the study context and the status monitor were obtained. Year
			// counters and amounts start at zero, and the current fiscal year starts at the
			// study's start year.
			if(studyContext != null && status != null)
			{
				((IStatusState) status)["StartModelYear"]			= studyContext.StudyParams.StartFiscalYear;
				((IStatusState) status)["EndModelYear"]			= studyContext.StudyParams.EndFiscalYear;
				((IStatusState) status)["CurrentStudyYear"]		= 0;
				((IStatusState) status)["CurrentStudyFiscalYear"]	= studyContext.StudyParams.StartFiscalYear;
				((IStatusState) status)["MaxStudyYears"]			= studyContext.StudyParams.NumberOfStudyYears;
				((IStatusState) status)["ActionYear"]				= 0;
				((IStatusState) status)["ActionSurplus"]			= 0.0m;
				((IStatusState) status)["ShortfallYear"]			= 0;
				((IStatusState) status)["ShortfallAmount"]		= 0.0m;
			}
        }

        /// <summary>
        /// Method to execute the remote object... makes sure the object is available to execute, and then it calls the model.
        /// </summary>
        public void Run()
        {
            // only run when an algorithm plugin has been loaded
            if(algorithm != null)
            {
                try
                {
                    // Cleared before every run so an abort request from an earlier run does not
                    // stop this one.
                    _Abort = false;

                  algorithm.Initialize(runtimeContext);
                    // set the state to running once Initialize has reset the algorithm, so an
                    // abort sent while Running reads true reaches the run
                    _Running = true;
                  // The context returned by Execute replaces runtimeContext, so RuntimeContext and
                  // SaveResults see the algorithm's result context after a run.
                  runtimeContext = algorithm.Execute();
                  // The algorithm fills Results through the indexer; handing them back through the
                  // setter marks the study context as holding summary results for SaveResults.
                  runtimeContext.Results = runtimeContext.Results;
                    
                    // work is done, release
                    _Running = false;
                }
                catch(Exception e)
                {
                    // Cleared on failure so the object does not keep reporting itself as running
                    // after an exception.
                    _Running = false;
                    // and rethrow the exception so that the caller knows
                    // something went wrong
                    throw e;
                }
            }
        }

        /// <summary>
        /// Retrieves the state of the object.
        /// </summary>
        public bool Running
        {
            get
            {
                // indicate whether this object is executing a component request
                return _Running;
            }
        }


        public bool Abort
        {
            get
            {
                return _Abort;
            }
            // Setting true passes the stop request straight to the loaded plugin; setting false
            // only clears the flag.
            set
            {
                _Abort = value;
                if(_Abort && algorithm != null)
                {
                    algorithm.StopExecution();
                }
            }
        }

        public IRepaymentRuntimeContext RuntimeContext
        {
            get
            {
                return runtimeContext;
            }
        }
		public IRepaymentStatus RuntimeStatus
		{
			get
			{
				return status;
			}
		}

        /// <summary>
        /// This function will take the current results and save them to the database in bulk.
        /// </summary>
        /// <returns>The runtime id of the saved results, or -1 when nothing was saved.</returns>
        public int SaveResults()
        {
            int runid = -1;
            // Returns -1 when Initialize has not created the database object or when the bulk save
            // reports failure.
            if(Rdb != null)
            {
                string runtimeName = runtimeContext.StudyContext.StudyParams.StudyName;
                string runtimeDesc = runtimeContext.StudyContext.StudyParams.StudyDescription;

				// The study context must also implement IRepaymentsDataSet, or this cast throws
				// InvalidCastException.
				Rdb.DataSet = (IRepaymentsDataSet) runtimeContext.StudyContext;

                if(Rdb.SaveResultsBulk(runtimeName , runtimeDesc))
                    runid = Rdb.RuntimeID;
            }
            return runid;
        }
        /// <summary>
        /// Want Remote Object's lifetime to be forever.
        /// </summary>
        /// <returns>System.Null</returns>
        /// <remarks>Over ride for MarshalByRefObject - want this object to live forever.</remarks>
        public override object InitializeLifetimeService()
        {
            // A null lease never expires, so remoting keeps this object alive as long as its
            // application domain lives.
            return null;
        }
    }
}
