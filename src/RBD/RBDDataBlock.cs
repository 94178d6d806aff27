using Melmedex.Prireza.CoreDotNet.IO;

namespace Melmedex.Prireza.SimplorerAddinPlugin.RBD
{
    /// <summary>
    /// A structured collection of data to deliver to an RBD product communicating the 
    /// absolute paths to the mbd and img files
    /// </summary>
    public class RBDDataBlock : Block
    {
        private string _rbdFileAbsPath;
        private string _imgFileAbsPath;

        /// <summary>
        /// The name of the block is our convention with RBD
        /// </summary>
        /// <param name="rbdFileAbsPath"></param>
        public RBDDataBlock(string rbdFileAbsPath, string imgFileAbsPath)
            : base("RBDInputData")
        {
            _rbdFileAbsPath = rbdFileAbsPath;
            _imgFileAbsPath = imgFileAbsPath;
            // The fields are written into this block at construction, so the two path entries are
            // present as soon as the block exists.
            InjectFieldsInto(this);
        }

        /// <summary>
        /// Injects the field values into the block
        /// </summary>
        /// <param name="block">the block to inject</param>
        public override void InjectFieldsInto(Block block)
        {
            //Path to the transfer file. may be empty
            block.Add("RBDInputFilePath", _rbdFileAbsPath);
            // Both keys are always added, even when a path is empty, so the receiving side can
            // rely on both entries being present.
            block.Add("RBDImageFilePath", _imgFileAbsPath);
        }

        /// <summary>
        /// The rbd input file path. 
        /// </summary>
        public string RBDInputFilePath { get { return _rbdFileAbsPath; } }

        public string RBDImageFilePath { get { return _imgFileAbsPath; } }
    }
}
