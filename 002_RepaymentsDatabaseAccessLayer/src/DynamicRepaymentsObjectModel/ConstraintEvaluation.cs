/*
 * Holds two maps from a string key to lists of debt objects, one for included obligations and one
 * for excluded ones. The constructor starts both maps empty. The setters replace a map with
 * whatever is passed, including null.
 */
using System.Collections.Generic;
using PluginArchitecture;

namespace DynamicRepaymentsObjectModel
{
    public class ConstraintEvaluation : IConstraintEvaluation
    {
        private Dictionary<string, List<IDebtObject>> _IncludedObligations;
        private Dictionary<string, List<IDebtObject>> _ExcludedObligations;

        public Dictionary<string, List<IDebtObject>> IncludedObligations
        {
            get { return _IncludedObligations; }
            set { _IncludedObligations = value; }
        }
        public Dictionary<string, List<IDebtObject>> ExcludedObligations
        {
            get { return _ExcludedObligations; }
            set { _ExcludedObligations = value; }
        }
        public ConstraintEvaluation()
        {
            _IncludedObligations = new Dictionary<string, List<IDebtObject>>();
            _ExcludedObligations = new Dictionary<string, List<IDebtObject>>();
        }

    }
}
