/*
 * Checks the product definition that the plug-in returns and the single transfer input of its
 * setup component. xUnit creates a new class instance for each test, so each test reads a fresh
 * definition through _product. The Input property reaches into the first system's first
 * component's first group. The theory builds a project data model by hand for each shape of
 * transfer entity and checks both paths in the resulting desktop block.
 */
using System;
using System.IO;
using System.Linq;

using Melmedex.Core.Commands;
using Melmedex.Core.DataModel;
using Melmedex.Prireza.AddinProductBase;
using Melmedex.Prireza.SimplorerAddinPlugin;
using Xunit;

namespace Melmedex.Prireza.SimplorerAddinPlugin.Tests
{
    public class PluginTests
    {
        private readonly IProductDefinition _product = new Plugin().ProductDefinition;

        private AbstractTransferInputDefinition Input
        {
            // Single throws if the group holds zero inputs or more than one, so any change in the
            // number of inputs fails every test that uses this property.
            get { return _product.SystemDefinitions[0].Components[0].TransferInputDefinitionGroups[0].Inputs.Keys.Single(); }
        }

        [Fact]
        public void ProductDefinitionDescribesTheProduct()
        {
            Assert.Equal("Simplorer", _product.ProductName);
            // The executable name depends on the operating system, so the expected value is chosen
            // at run time in the same way.
            Assert.Equal(OperatingSystem.IsWindows() ? "ansysedt.exe" : "ansysedt", _product.ProductExeName);
            Assert.Equal("ansysedt_app", _product.ProductImage);
            Assert.Equal(".aedt", _product.ProjectFileExtension);
            Assert.Equal(new[] { ".asmp" }, _product.LegacyExtensions);
            Assert.True(_product.Features["Core.ExitNoSave"]);
            Assert.False(_product.DoRegisterFileType());
        }

        [Fact]
        public void SystemHasSetupThenSolution()
        {
            var system = Assert.Single(_product.SystemDefinitions);
            Assert.Equal(new[] { "Twin Builder", "Simplorer", "simplorer_design", "Twin Builder", "Twin Builder Design" },
                new[] { system.DesignType, system.SystemAbbreviation, system.Image, system.ToolboxName, system.DefaultSystemName });
            // Components must keep the order in which they were added: setup first, then solution.
            Assert.Equal(new[] { ComponentType.Type.SETUP, ComponentType.Type.SOLUTION }, system.Components.Select(c => c.Type));
            var setup = system.Components[0];
            Assert.Equal("prireza_setup", setup.Image);
            Assert.StartsWith("Please ensure", setup.EditRequiredTooltip);
            Assert.Equal("simplorer_solution", system.Components[1].Image);
            var group = Assert.Single(setup.TransferInputDefinitionGroups);
            Assert.Equal(("RBDInputFile", "RBD Data", true), (group.Name, group.DisplayName, group.Enabled));
            // The value stored against the input in the group's dictionary is its count, expected
            // to be 1.
            Assert.Equal(1, group.Inputs[Input]);
        }

        [Fact]
        public void ResultsFolderSitsBesideTheProject()
        {
            // "results" is appended to the full project file name: work/motor.aedt gives
            // work/motor.aedtresults.
            Assert.Equal(Path.Combine("work", "motor.aedtresults"), _product.ResultsFolderPath(Path.Combine("work", "motor.aedt")));
        }

        [Fact]
        public void DeletingTheProjectDeletesItsResultsFolder()
        {
            Assert.Equal(new[] { Path.Combine("work", "motor.aedtresults") },
                _product.AdditionalProjectOwnedFilesAndFoldersForDelete(Path.Combine("work", "motor.aedt")));
        }

        /// <summary>
        /// The first row gives the model path and only the first of two images. With neither
        /// property, or with a null model Location and a single null image Location, both paths are
        /// empty strings. An empty image set gives an empty image path, while a null set leaves the
        /// image entry null.
        /// </summary>
        [Theory]
        [InlineData(true, "m.mbd", true, new[] { "i.png", "j.png" }, "m.mbd", "i.png")]
        [InlineData(false, null, false, null, "", "")]
        [InlineData(true, null, true, new string[] { null }, "", "")]
        [InlineData(true, "m.mbd", true, new string[0], "m.mbd", "")]
        [InlineData(true, "m.mbd", true, null, "m.mbd", null)]
        public void TransferBlockCarriesTheFilePaths(bool hasTransferFile, string model, bool hasAuxiliaryFiles, string[] images, string expectedModel, string expectedImage)
        {
            var project = new ProjectDataModel();
            var transfer = new DataReference("transfers", "rbd");
            if (hasTransferFile)
            {
                var file = new DataReference("files", "model");
                project.SetProperty(file, "Location", model);
                project.SetProperty(transfer, "TransferFile", file);
            }
            if (hasAuxiliaryFiles)
            {
                // When images is null, null itself becomes the AuxiliaryFiles value, which is a
                // different case from an empty set.
                DataReferenceSet set = null;
                if (images != null)
                {
                    set = new DataReferenceSet();
                    foreach (var image in images)
                    {
                        // Entity names follow the set's running count, giving image0, image1 and
                        // so on.
                        var file = new DataReference("files", "image" + set.Count);
                        project.SetProperty(file, "Location", image);
                        set.Add(file);
                    }
                }
                project.SetProperty(transfer, "AuxiliaryFiles", set);
            }

            // The context needs no setup beyond the project, because its container locks are
            // created on first use.
            var block = Input.CreatBlockForDesktop(new QueryContext(project), transfer, null, "Simplorer");

            Assert.Equal("RBDInputData", block.Name);
            Assert.Equal(expectedModel, block.Entries["RBDInputFilePath"]);
            Assert.Equal(expectedImage, block.Entries["RBDImageFilePath"]);
        }

        [Fact]
        public void UpstreamAcquireAsksForTheInputFile()
        {
            // The project is empty and the transfer has no properties, yet the arguments must
            // still ask for the InputFile data type.
            var extras = Input.ExtraArgumentsForUpstreamAcquire(new QueryContext(new ProjectDataModel()), new DataReference("transfers", "rbd"), null);

            Assert.Equal("InputFile", extras["DataType"]);
        }
    }
}
