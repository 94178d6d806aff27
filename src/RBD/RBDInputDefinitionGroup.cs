using Melmedex.Prireza.AddinProductBase.SampleImpl;

namespace Melmedex.Prireza.SimplorerAddinPlugin.RBD
{
    /// <summary>
    /// Defines a group of transfer inputs accepted by a Simplorer system component.
    /// </summary>
    public class RBDInputDefinitionGroup : SystemComponentInputDefinitionGroup
    {
        /// <summary>
        /// Constructs a group with only one input definition
        /// </summary>
        /// <param name="bEnable">whether the definition is enabled</param>
        public RBDInputDefinitionGroup(bool bEnable)
            : base("RBDInputFile", "RBD Data")
        {
            // This sets whether the single RBD input definition in the group accepts transfers.
            Enabled = bEnable;

            // One RBDInputDefinition is registered with a count of 1 under the group name
            // "RBDInputFile", which other code uses to identify this input.
            Inputs.Add(new RBDInputDefinition(), 1);
        }
    }
}
