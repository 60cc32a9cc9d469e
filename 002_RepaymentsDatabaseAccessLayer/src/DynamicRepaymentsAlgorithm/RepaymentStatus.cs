/*
 * Keeps two name-keyed stores for the algorithm's progress, one of arbitrary state objects and one
 * of text messages. Each is reachable only through an explicit interface indexer, so callers must
 * hold the object as IStatusState or IStatusMessage.
 */
using System;
using System.Collections.Generic;

namespace DynamicRepaymentsAlgorithm
{
    /// <summary>
    /// Tracks the current state of the algorithm.  
    /// </summary>
    [Serializable]
    public class RepaymentStatus : MarshalByRefObject, PluginArchitecture.IRepaymentStatus
    {
        private Dictionary<string, object> CurrentState;
        private Dictionary<string, string> StateMessages;

        public RepaymentStatus()
       {
            CurrentState = new Dictionary<string, object>();
            StateMessages = new Dictionary<string, string>();
       }

        /// <summary>
        /// An unknown name reads as an empty string. Setting a name adds its message or overwrites
        /// the existing one.
        /// </summary>
        string PluginArchitecture.IStatusMessage.this[string Name]
        {
            get 
            {
                string value = "";
                if (StateMessages.ContainsKey(Name))
                {
                    value = StateMessages[Name];
                }

                return value;
            }
            set 
            {
                StateMessages[Name] = value;
            }
        }

        /// <summary>
        /// An unknown name reads as null, which looks the same as a name stored with a null value.
        /// </summary>
        object PluginArchitecture.IStatusState.this[string Name]
        {
            get
            {
                object value = null;
                if (CurrentState.ContainsKey(Name))
                {
                    value = CurrentState[Name];
                }

                return value;
            }
            set
            {
                CurrentState[Name] = value;
            }

        }
        /// <summary>
        /// A null lifetime forces this MBR instance to never be cleaned up.  
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
