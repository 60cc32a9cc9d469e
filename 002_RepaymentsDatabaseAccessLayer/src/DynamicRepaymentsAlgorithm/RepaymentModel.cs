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
        private IRepaymentsAlgorithm ira = null;

        // This holds the running state information for the currently executing plugin.
        private IRepaymentRuntimeContext irrc = null;

        // This object handles database access.
        private Repayments_Database Rdb = null;

		/// <summary>
		/// Status monitor taken from the database layer; Initialize seeds its starting values once
		/// the study data is loaded.
		/// </summary>
		private IRepaymentStatus irs = null;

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
			IRepaymentContext ids = null;

            // Part 1 -->    Load the Study Data Set, and StudyID.....
            try
            {
                Rdb = new Repayments_Database(connStr);               
                Rdb.UserID = UserID;
                Rdb.StudyID = StudyID;

				ids = Rdb.GetStudyDataContext();
				irs = Rdb.StatusMonitor;
				irrc = new RepaymentRuntimeContext(ids , irs);

				// The plugin is looked up only when the model data initializes; otherwise ira
				// stays null and Run does nothing.
				if(irrc.InitializeModelData())
				{
                    // Each level of the nested plugin table is checked for a key and a non-null
                    // value before indexing, because a missing key would throw. Only the first
                    // Execute plugin registered for RepaymentModel is used.
                    if(irrc.Plugins != null)
                        if(irrc.Plugins.ContainsKey(PluginContext.Repayment_Model) &&
                            irrc.Plugins[PluginContext.Repayment_Model] != null)
                            if(irrc.Plugins[PluginContext.Repayment_Model].ContainsKey(PluginOperation.Algorithm) &&
                                irrc.Plugins[PluginContext.Repayment_Model][PluginOperation.Algorithm] != null)
                                if (irrc.Plugins[PluginContext.Repayment_Model][PluginOperation.Algorithm].Count > 0)
                                    ira = (IRepaymentsAlgorithm) irrc.Plugins[PluginContext.Repayment_Model][PluginOperation.Algorithm][0];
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
			if(ids != null && irs != null)
			{
				((IStatusState) irs)["StartModelYear"]			= ids.StudyParams.StartFiscalYear;
				((IStatusState) irs)["EndModelYear"]			= ids.StudyParams.EndFiscalYear;
				((IStatusState) irs)["CurrentStudyYear"]		= 0;
				((IStatusState) irs)["CurrentStudyFiscalYear"]	= ids.StudyParams.StartFiscalYear;
				((IStatusState) irs)["MaxStudyYears"]			= ids.StudyParams.NumberOfStudyYears;
				((IStatusState) irs)["ActionYear"]				= 0;
				((IStatusState) irs)["ActionSurplus"]			= 0.0m;
				((IStatusState) irs)["ShortfallYear"]			= 0;
				((IStatusState) irs)["ShortfallAmount"]		= 0.0m;
			}
        }

        /// <summary>
        /// Method to execute the remote object... makes sure the object is available to execute, and then it calls the model.
        /// </summary>
        public void Run()
        {
            // only run when an algorithm plugin has been loaded
            if(ira != null)
            {
                try
                {
                    // Cleared before every run so an abort request from an earlier run does not
                    // stop this one.
                    _Abort = false;

                  ira.Initialize(irrc);
                    // set the state to running once Initialize has reset the algorithm, so an
                    // abort sent while Running reads true reaches the run
                    _Running = true;
                  // The context returned by Execute replaces irrc, so RuntimeContext and
                  // SaveResults see the algorithm's result context after a run.
                  irrc = ira.Execute();
                  // The algorithm fills Results through the indexer; handing them back through the
                  // setter marks the study context as holding summary results for SaveResults.
                  irrc.Results = irrc.Results;
                    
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
                if(_Abort && ira != null)
                {
                    ira.StopExecution();
                }
            }
        }

        public IRepaymentRuntimeContext RuntimeContext
        {
            get
            {
                return irrc;
            }
        }
		public IRepaymentStatus RuntimeStatus
		{
			get
			{
				return irs;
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
                string s = irrc.StudyContext.StudyParams.StudyName;
                string d = irrc.StudyContext.StudyParams.StudyDescription;

				// The study context must also implement IRepaymentsDataSet, or this cast throws
				// InvalidCastException.
				Rdb.DataSet = (IRepaymentsDataSet) irrc.StudyContext;

                if(Rdb.SaveResultsBulk(s , d)) // 6.3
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
