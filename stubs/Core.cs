// Stand-in for the host framework: its utilities, logger, exceptions and blocks.
using System;
using System.Collections.Generic;

namespace Melmedex.Prireza.Core.Util
{
    public static class InstallationUtil
    {
        public static bool IsRunningOnWindows()
        {
            return OperatingSystem.IsWindows();
        }
    }
}

namespace Melmedex.Prireza.Core.Debug
{
    /// <summary>
    /// Writes a type's debug messages to standard error
    /// </summary>
    public class TypeLogger
    {
        private readonly Type _type;

        public TypeLogger(Type type)
        {
            _type = type;
        }

        public void Debug(string message)
        {
            Console.Error.Write("DEBUG " + _type.Name + ": " + message);
        }
    }
}

namespace Melmedex.Prireza.Core.Exceptions
{
    /// <summary>
    /// An entity has no property of the name asked for
    /// </summary>
    public class PropertyMissingException : Exception
    {
        public PropertyMissingException(string message)
            : base(message)
        {
        }
    }
}

namespace Melmedex.Prireza.CoreDotNet.IO
{
    /// <summary>
    /// A named collection of entries sent between applications
    /// </summary>
    public abstract class Block
    {
        protected Block(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// The entries, in the order they were added
        /// </summary>
        public Dictionary<string, object> Entries { get; } = new Dictionary<string, object>();

        public void Add(string key, object value)
        {
            Entries[key] = value;
        }

        /// <summary>
        /// Writes the block's fields into a block
        /// </summary>
        public abstract void InjectFieldsInto(Block block);
    }
}
