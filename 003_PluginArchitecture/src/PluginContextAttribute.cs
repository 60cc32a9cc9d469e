using System;
namespace PluginArchitecture
{
    // This attribute determines the context where a Plugin will be used
    [Serializable()]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class PluginContextAttribute : Attribute
    {
        /// <summary>
        /// Only one context is allowed per class, since AllowMultiple is false.
        /// </summary>
        private PluginContext _Context;
        /// <summary>
        /// PluginFinder reads this attribute to decide which context a plugin class is listed
        /// under.
        /// </summary>
        public PluginContextAttribute(PluginContext C)
        {
            this._Context = C;
        }
        public PluginContext Context
        {
            get { return this._Context; }
        }
    }
}
