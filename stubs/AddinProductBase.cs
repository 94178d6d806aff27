// Stand-in for the host framework: what a product add-in hands the host.
using System.Collections.Generic;

using Melmedex.Core.Commands;
using Melmedex.Core.DataModel;
using Melmedex.Prireza.AddinProductBase.SampleImpl;
using Melmedex.Prireza.CoreDotNet.IO;

namespace Melmedex.Prireza.AddinProductBase
{
    /// <summary>
    /// A plug-in that hands the host one product
    /// </summary>
    public interface IProductAddinPlugin
    {
        IProductDefinition ProductDefinition { get; }
    }

    /// <summary>
    /// What the host reads of a product
    /// </summary>
    public interface IProductDefinition
    {
        string ProductName { get; }
        string ProductExeName { get; }
        string ProductImage { get; }
        string ProjectFileExtension { get; }
        List<string> LegacyExtensions { get; }
        Dictionary<string, bool> Features { get; }
        List<SystemDefinition> SystemDefinitions { get; }
        string ResultsFolderPath(string projectPath);
        List<string> AdditionalProjectOwnedFilesAndFoldersForDelete(string projPath);
        bool DoRegisterFileType();
    }

    /// <summary>
    /// A system of the host, passed to a transfer
    /// </summary>
    public interface ISystemForProducts
    {
    }

    /// <summary>
    /// A system that a product offers, made of components
    /// </summary>
    public class SystemDefinition
    {
        public string DesignType { get; set; }
        public string SystemAbbreviation { get; set; }
        public string Image { get; set; }
        public string ToolboxName { get; set; }
        public string DefaultSystemName { get; set; }

        /// <summary>
        /// The components, in the order they were added
        /// </summary>
        public List<SystemComponentDefinition> Components { get; } = new List<SystemComponentDefinition>();

        public void AddComponent(SystemComponentDefinition component)
        {
            Components.Add(component);
        }
    }

    /// <summary>
    /// The types of a system's components
    /// </summary>
    public static class ComponentType
    {
        public enum Type
        {
            SETUP,
            SOLUTION
        }
    }

    /// <summary>
    /// A component of a system
    /// </summary>
    public class SystemComponentDefinition
    {
        public SystemComponentDefinition(ComponentType.Type type)
        {
            Type = type;
        }

        public ComponentType.Type Type { get; }
        public string EditRequiredTooltip { get; set; }
        public string Image { get; set; }

        /// <summary>
        /// The groups of transfer inputs that the component accepts
        /// </summary>
        public List<SystemComponentInputDefinitionGroup> TransferInputDefinitionGroups { get; } = new List<SystemComponentInputDefinitionGroup>();
    }

    /// <summary>
    /// How a component accepts one kind of transfer input
    /// </summary>
    public abstract class AbstractTransferInputDefinition
    {
        protected AbstractTransferInputDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// The block sent to the product's desktop for a transfer entity
        /// </summary>
        public abstract Block CreatBlockForDesktop(IQueryContext context, DataReference transferEntityRef, ISystemForProducts system, string strDownstreamSystem);

        /// <summary>
        /// The extra arguments of an upstream acquire
        /// </summary>
        public abstract Dictionary<string, object> ExtraArgumentsForUpstreamAcquire(IQueryContext context, DataReference transferEntityRef, ISystemForProducts system);
    }
}
