using System;
using System.Collections.Generic;

namespace PluginArchitecture
{
    //this interface is implemented by all plugins. It promises a set of read-only properties
    public interface IRepaymentsPlugin
    {
        PluginContext Context { get; } //context of the operation to be performed by the plugin
        PluginOperation Operation { get; } //the specific operation to be performed
        String Name { get; } //The name of the plugin, for display and debugging
        String Version { get; } //the version of the plugin, used for informational purposes only
        /// <summary>
        /// Operators lists the operator strings that this plugin can handle.
        /// </summary>
        List<String> Operators { get; } //list of "context specific" operators the plugin can handle
        /// <summary>
        /// False until the plugin has been initialized.
        /// </summary>
        Boolean Initialized { get; } //true if the plugin has been invoked and initialized
        String Type { get; } //string version of the context
    }
}
