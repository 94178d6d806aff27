// Stand-in for the host framework: the query context over the project's data model.
using System;
using System.Collections.Concurrent;
using System.Threading;

using Melmedex.Core.DataModel;

namespace Melmedex.Core.Commands
{
    /// <summary>
    /// The context in which a query runs
    /// </summary>
    public interface IQueryContext
    {
        /// <summary>
        /// The project's data model
        /// </summary>
        ProjectDataModel Project { get; }

        /// <summary>
        /// Takes a read lock on a container until the result is disposed
        /// </summary>
        IDisposable ContainerReadLock(string container);
    }

    /// <summary>
    /// The host's query context, with one read-write lock a container
    /// </summary>
    public class QueryContext : IQueryContext
    {
        private readonly ConcurrentDictionary<string, ReaderWriterLockSlim> _locks = new ConcurrentDictionary<string, ReaderWriterLockSlim>();

        public QueryContext(ProjectDataModel project)
        {
            Project = project;
        }

        public ProjectDataModel Project { get; }

        public IDisposable ContainerReadLock(string container)
        {
            var containerLock = _locks.GetOrAdd(container, _ => new ReaderWriterLockSlim());
            containerLock.EnterReadLock();
            return new ReadLock(containerLock);
        }

        private class ReadLock : IDisposable
        {
            private readonly ReaderWriterLockSlim _lock;

            public ReadLock(ReaderWriterLockSlim containerLock)
            {
                _lock = containerLock;
            }

            public void Dispose()
            {
                _lock.ExitReadLock();
            }
        }
    }
}
