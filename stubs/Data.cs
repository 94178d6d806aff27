// Stand-in for the host framework: reading an entity's properties.
using System.Collections.Generic;

using Melmedex.Core.Commands;
using Melmedex.Core.DataModel;
using Melmedex.Prireza.Core.Exceptions;

namespace Melmedex.Prireza.AddinProductBase.Data
{
    /// <summary>
    /// Reads entities of the project's data model
    /// </summary>
    public static class DataEntityUtil
    {
        /// <summary>
        /// A copy of the entity's properties, read under its container's lock
        /// </summary>
        public static Dictionary<string, object> GetEntityProperties(IQueryContext context, DataReference entity)
        {
            using (context.ContainerReadLock(entity.Container))
            {
                return new Dictionary<string, object>(context.Project.GetProperties(entity));
            }
        }

        /// <summary>
        /// The value of a property, null where it is set to null
        /// </summary>
        /// <exception cref="PropertyMissingException">the property is absent</exception>
        public static T GetProperty<T>(Dictionary<string, object> properties, string name)
        {
            if (!properties.TryGetValue(name, out var value))
            {
                throw new PropertyMissingException("Property \"" + name + "\" is missing");
            }
            return (T)value;
        }
    }
}
