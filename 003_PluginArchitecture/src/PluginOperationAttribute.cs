/*
 * Marks a class with one PluginOperation value, read back through Operation; AllowMultiple is
 * false, so a class carries at most one directly.
 */
using System;
namespace PluginArchitecture
{
    // This attribute determines the operation a plugin performs
    [Serializable()]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class PluginOperationAttribute : Attribute
    {
        private PluginOperation _Operation;
        public PluginOperationAttribute(PluginOperation O)
        {
            this._Operation = O;
        }
        public PluginOperation Operation
        {
            get { return this._Operation; }
        }
    }
}
