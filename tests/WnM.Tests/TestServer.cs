using System;
using System.IO;
using Common.ServiceAgent;
using DataServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WnM.Tests
{
    /// <summary>Points the agents at a fresh server replacement seeded from its shipped data, as the start does.</summary>
    public static class TestServer
    {
        public static DataService Start()
        {
            var server = new DataService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seed"));
            ServiceChannel.Current = server;
            return server;
        }
    }
}
