/*
 * Acts as the host from the command line. It prints every field of the plug-in's product
 * definition, then builds a small project data model whose transfer entity points at the given
 * model and image files. It then walks every system, component, input group and input, printing
 * the desktop block and the upstream-acquire arguments that each input produces for that transfer.
 * The transfer's properties must be set before the inputs read them, since the blocks are built
 * from those properties.
 */
using System;
using System.Collections.Generic;

using Melmedex.Core.Commands;
using Melmedex.Core.DataModel;
using Melmedex.Prireza.SimplorerAddinPlugin;

namespace Melmedex.Prireza.SimplorerAddinPlugin.Example
{
    /// <summary>
    /// Does the host's part: loads the plug-in and runs its jobs on the files named on the command line
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The project path is the only required argument; without it nothing else runs and the
            // exit code is 1.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- PROJECT [MODEL_FILE [IMAGE_FILE]]");
                return 1;
            }

            var product = new Plugin().ProductDefinition;
            Console.WriteLine($"product {product.ProductName}, executable {product.ProductExeName}, image {product.ProductImage}");
            Console.WriteLine($"project extension {product.ProjectFileExtension}, legacy {string.Join(", ", product.LegacyExtensions)}");
            foreach (var feature in product.Features)
            {
                Console.WriteLine($"feature {feature.Key} = {feature.Value}");
            }
            Console.WriteLine($"registers file type: {product.DoRegisterFileType()}");
            // The results folder and the delete list are both derived from the project path given
            // as the first argument.
            Console.WriteLine($"results folder: {product.ResultsFolderPath(args[0])}");
            Console.WriteLine($"deleted with the project: {string.Join(", ", product.AdditionalProjectOwnedFilesAndFoldersForDelete(args[0]))}");

            var project = new ProjectDataModel();
            // The transfer entity is created even when no model file is given; it then has no
            // properties, and the tests show the block then carries empty paths.
            var transfer = new DataReference("transfers", "rbd");
            if (args.Length > 1)
            {
                var model = new DataReference("files", "model");
                project.SetProperty(model, "Location", args[1]);
                // TransferFile holds a reference to the file entity rather than the path itself,
                // so the path is reached through that entity's Location property.
                project.SetProperty(transfer, "TransferFile", model);
            }
            if (args.Length > 2)
            {
                var image = new DataReference("files", "image");
                project.SetProperty(image, "Location", args[2]);
                // AuxiliaryFiles is a set of file references; with one image given, it holds just
                // that entity.
                project.SetProperty(transfer, "AuxiliaryFiles", new DataReferenceSet { image });
            }
            // The context wraps the same data model instance, and it creates a read lock for a
            // container the first time that container is read.
            var context = new QueryContext(project);

            foreach (var system in product.SystemDefinitions)
            {
                Console.WriteLine($"system {system.DesignType}: abbreviation {system.SystemAbbreviation}, image {system.Image}, toolbox {system.ToolboxName}, default name {system.DefaultSystemName}");
                foreach (var component in system.Components)
                {
                    Console.WriteLine($"  component {component.Type}: image {component.Image}, tooltip {component.EditRequiredTooltip}");
                    foreach (var group in component.TransferInputDefinitionGroups)
                    {
                        Console.WriteLine($"    input group {group.Name} ({group.DisplayName}), enabled {group.Enabled}");
                        foreach (var input in group.Inputs)
                        {
                            Console.WriteLine($"      input {input.Key.Name} x{input.Value}");
                            // No host system exists here, so null is passed for it, and the
                            // product name stands as the downstream system.
                            var block = input.Key.CreatBlockForDesktop(context, transfer, null, product.ProductName);
                            Print($"block {block.Name}", block.Entries);
                            Print("upstream acquire", input.Key.ExtraArgumentsForUpstreamAcquire(context, transfer, null));
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Each value is printed in quotes, so an empty or null value shows as two quote marks
        /// instead of vanishing from the output.
        /// </summary>
        private static void Print(string title, Dictionary<string, object> entries)
        {
            Console.WriteLine($"        {title}:");
            foreach (var entry in entries)
            {
                Console.WriteLine($"          {entry.Key} = \"{entry.Value}\"");
            }
        }
    }
}
