// Stand-in for the host framework: its project data model, with only what the plug-in calls.
using System.Collections.Generic;

namespace Melmedex.Core.DataModel
{
    /// <summary>
    /// A reference to an entity of the project's data model
    /// </summary>
    public class DataReference
    {
        private readonly string _name;

        /// <param name="container">the container that owns the entity</param>
        /// <param name="name">the entity's name within its container</param>
        public DataReference(string container, string name)
        {
            Container = container;
            _name = name;
        }

        /// <summary>
        /// The container that owns the entity
        /// </summary>
        public string Container { get; }

        public override string ToString()
        {
            return Container + "/" + _name;
        }
    }

    /// <summary>
    /// An ordered set of entity references
    /// </summary>
    public class DataReferenceSet : List<DataReference>
    {
    }

    /// <summary>
    /// The project's data model: the properties of each entity
    /// </summary>
    public class ProjectDataModel
    {
        private readonly Dictionary<DataReference, Dictionary<string, object>> _entities = new Dictionary<DataReference, Dictionary<string, object>>();

        /// <summary>
        /// Sets a property of an entity, adding the entity if it is new
        /// </summary>
        public void SetProperty(DataReference entity, string name, object value)
        {
            if (!_entities.TryGetValue(entity, out var properties))
            {
                properties = new Dictionary<string, object>();
                _entities[entity] = properties;
            }
            properties[name] = value;
        }

        /// <summary>
        /// The properties of an entity, empty for an entity that has none
        /// </summary>
        public Dictionary<string, object> GetProperties(DataReference entity)
        {
            return _entities.TryGetValue(entity, out var properties) ? properties : new Dictionary<string, object>();
        }

        /// <summary>
        /// The value of a property of an entity, null where it is not set
        /// </summary>
        public object GetProperty(DataReference entity, string name)
        {
            return GetProperties(entity).TryGetValue(name, out var value) ? value : null;
        }
    }
}
