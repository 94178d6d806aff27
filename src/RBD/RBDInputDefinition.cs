using System;
using System.Collections.Generic;
using System.Linq;

using Melmedex.Core.Commands;
using Melmedex.Prireza.AddinProductBase;
using Melmedex.Prireza.AddinProductBase.Data;
using Melmedex.Prireza.Core.Util;
using Melmedex.Prireza.Core.Debug;
using Melmedex.Core.DataModel;
using Melmedex.Prireza.Core.Exceptions;
using Melmedex.Prireza.CoreDotNet.IO;

namespace Melmedex.Prireza.SimplorerAddinPlugin.RBD
{
    /// <summary>
    /// Definition of how RBD inputs are accepted by Simplorer.
    /// </summary>
    public class RBDInputDefinition : AbstractTransferInputDefinition
    {
        private static TypeLogger LOG = new TypeLogger(typeof(RBDInputDefinition));

        public RBDInputDefinition()
            : base("MechanicalSetup")
        {
        }

        /// <summary>
        /// Creates the block that will be sent to the daemon running Simplorer. The data may contain anything 
        /// in any structure. Any downstream application will need to know what will be populated into the block.
        /// IPayloadsManagerApi.configTransferForApp contains the name of the downstream application and can be used
        /// here to communicate with any desired downstream application.
        /// </summary>
        /// <param name="context">This is the query context in which an RBD daemon request originated. Great attention must be paid
        /// when interacting with DataModel. Specifically, use InvokeRead and InvokeWrite methods, with read or copy lockBehavior 
        /// as appropriate</param>
        /// <param name="transferEntityRef">the DataReference to the RBD file that needs to be transferred</param>
        /// <param name="system">the ISystem being upstreamed</param>
        /// <param name="strDownstreamSystem">the name of the app into which the upload is being performed</param>
        /// <returns>The block that the daemon will send</returns>
        public override Block CreatBlockForDesktop(
            IQueryContext context,
            DataReference transferEntityRef,
            ISystemForProducts system,
            string strDownstreamSystem
            )
        {
            LOG.Debug("Extracting properties from " + transferEntityRef.ToString() + " to create InputDefinition from RBD transfer\n");

            var properties = DataEntityUtil.GetEntityProperties(context, transferEntityRef);
            string strRBDPath = null;
            try
            {
                // A missing "TransferFile" property throws PropertyMissingException, which is
                // caught below and turned into an empty path.
                var prop = DataEntityUtil.GetProperty<DataReference>(properties, "TransferFile");
                // Reading the project property needs a read lock on the container that owns the
                // referenced entity.
                using (context.ContainerReadLock(prop.Container))
                {
                    strRBDPath = context.Project.GetProperty(prop, "Location") as String;
                }

                if (strRBDPath == null)
                {
                    LOG.Debug("Property \"TransferFile\" exists but is null. Setting to empty string\n");
                    // The block never carries a null model path; a missing or null location is
                    // sent as an empty string.
                    strRBDPath = "";
                }
            }
            catch (PropertyMissingException ex)
            {
                LOG.Debug("RBD Transfer input. Could not find property \"TransferFile\" of type DataReference sending empty string for mbd file path" + ex.ToString() + "\n");
                strRBDPath = "";
            }

            string strImagePath = null;
            try
            {
                DataReferenceSet auxFilesRef = DataEntityUtil.GetProperty<DataReferenceSet>(properties, "AuxiliaryFiles");
                // If "AuxiliaryFiles" is null, strImagePath stays null and is passed on as null
                // rather than as an empty string.
                if (auxFilesRef != null)
                {
                    foreach (var df in auxFilesRef)
                    {
                        using (context.ContainerReadLock(df.Container))
                        {
                            strImagePath = context.Project.GetProperty(df, "Location") as String;
                            // Only the first auxiliary file is used as the image; the loop stops
                            // after reading one location, whether that location is null or not.
                            break;
                        }
                    }

                    // This also covers an empty set, where the loop body never runs and no
                    // location is read.
                    if (strImagePath == null)
                    {
                        LOG.Debug("Property \"AuxiliaryFiles\" exists but location is null. Setting to empty string\n");
                        strImagePath = "";
                    }
                }
            }
            catch (PropertyMissingException ex)
            {
                LOG.Debug("RBD Transfer input. Could not find property \"AuxiliaryFiles\" of type DataReferenceSet sending empty string for imagePath " + ex.ToString() + "\n");
                strImagePath = "";
            }

            // Each path falls back to an empty string on its own, so a missing image does not
            // affect the model path or the other way round.
            return new RBDDataBlock(strRBDPath, strImagePath);
        }

        /// <summary>
        /// A transfer may need additional arguments when uploading results
        /// </summary>
        /// <param name="context">the query context</param>
        /// <param name="transferEntityRef">the dataref</param>
        /// <param name="system">the system whose node is being acquired to</param>
        /// <returns>custom arguments to use when executing an acquire node</returns>
        public override Dictionary<string, object> ExtraArgumentsForUpstreamAcquire(IQueryContext context, DataReference transferEntityRef, ISystemForProducts system)
        {
            Dictionary<String, Object> extras = new Dictionary<string, object>();
            // The upstream acquire is told to fetch the input file data.
            extras["DataType"] = "InputFile";

            return extras;
        }
    }
}
