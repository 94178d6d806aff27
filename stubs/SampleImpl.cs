// Stand-in for the host framework: the base implementations that a product extends.
using System.Collections.Generic;

namespace Melmedex.Prireza.AddinProductBase.SampleImpl
{
    /// <summary>
    /// The base of a product's definition
    /// </summary>
    public abstract class ProductDefinition : IProductDefinition
    {
        public string ProductName { get; set; }
        public string ProductExeName { get; set; }
        public string ProductImage { get; set; }
        public string ProjectFileExtension { get; set; }
        public List<string> LegacyExtensions { get; } = new List<string>();
        public Dictionary<string, bool> Features { get; } = new Dictionary<string, bool>();
        public List<SystemDefinition> SystemDefinitions { get; } = new List<SystemDefinition>();

        /// <summary>
        /// Adds an older project file extension that the product still owns
        /// </summary>
        public void AddLegacyExt(string ext)
        {
            LegacyExtensions.Add(ext);
        }

        public void SetFeature(string feature, bool enabled)
        {
            Features[feature] = enabled;
        }

        public abstract string ResultsFolderPath(string projectPath);
        public abstract List<string> AdditionalProjectOwnedFilesAndFoldersForDelete(string projPath);
        public abstract bool DoRegisterFileType();
    }

    /// <summary>
    /// A named group of transfer input definitions, each with its count
    /// </summary>
    public class SystemComponentInputDefinitionGroup
    {
        public SystemComponentInputDefinitionGroup(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        public string Name { get; }
        public string DisplayName { get; }
        public bool Enabled { get; set; }
        public Dictionary<AbstractTransferInputDefinition, int> Inputs { get; } = new Dictionary<AbstractTransferInputDefinition, int>();
    }
}
