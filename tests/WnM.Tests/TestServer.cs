using System;
using System.IO;
using Common;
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

    /// <summary>Puts back after each test the signed-in user and office that it found.</summary>
    public abstract class SignedInTest : IDisposable
    {
        readonly int userId = SecurityInfoClient.UserId, officeId = SecurityInfoClient.OfficeId;

        public void Dispose()
        {
            SecurityInfoClient.UserId = userId;
            SecurityInfoClient.OfficeId = officeId;
        }
    }
}
