using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("ELTADOR.Tests.CollectionOrder", "ELTADOR.Tests")]

namespace ELTADOR.Tests
{
    /// <summary>
    /// Runs the collections in a fixed order, Central's ("Device folder") before the store's: Central,
    /// the store stand-in and the device folder are singletons of the process, so each collection
    /// finds them as the one before it left them, whatever order a build's hashes would give.
    /// </summary>
    public class CollectionOrder : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
        }
    }
}
