// Stand-in for the server's OData feed: the in-memory tables served as a WCF Data Service on this machine (runs on Windows).
using System;
using System.Collections.Generic;
using System.Data.Services;
using System.Data.Services.Common;
using System.Linq;
using System.ServiceModel;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace DataServer
{
    /// <summary>The entity sets of the feed, each read from a table of the server's replacement.</summary>
    public partial class FeedSource
    {
        readonly DataService server;

        public FeedSource(DataService server) { this.server = server; }

        public IQueryable<edmxEmployee> edmxEmployee { get { return Set<dbmlEmployee, edmxEmployee>(); } }

        public IQueryable<edmxMastersCollection> edmxMastersCollection { get { return Set<dbmlMastersCollection, edmxMastersCollection>(); } }

        /// <summary>The rows of a table as feed entities: properties of the same name are copied.</summary>
        IQueryable<TEntity> Set<TRow, TEntity>() where TRow : class, new() where TEntity : new()
        {
            var pairs = typeof(TEntity).GetProperties().Select(p => new { To = p, From = typeof(TRow).GetProperty(p.Name) }).Where(p => p.From != null).ToList();
            var entities = new List<TEntity>();
            foreach (TRow row in server.Select<TRow>(r => true)) // copied under the server's lock: requests run beside the window's thread
            {
                var entity = new TEntity();
                foreach (var pair in pairs) pair.To.SetValue(entity, pair.From.GetValue(row, null), null);
                entities.Add(entity);
            }
            return entities.AsQueryable();
        }
    }

    public class Feed : DataService<FeedSource>
    {
        internal static DataService Server;

        public static void InitializeService(DataServiceConfiguration config)
        {
            config.SetEntitySetAccessRule("*", EntitySetRights.AllRead);
            config.DataServiceBehavior.MaxProtocolVersion = DataServiceProtocolVersion.V2;
        }

        protected override FeedSource CreateDataSource() { return new FeedSource(Server); }
    }

    public static class DataFeed
    {
        /// <summary>Opens the feed at the given address, on this machine; dispose the result to close it.</summary>
        public static IDisposable Start(DataService server, Uri address)
        {
            Feed.Server = server;
            var host = new DataServiceHost(typeof(Feed), new[] { address });
            // The exact address, not WCF's default wildcard host (http://+:port/...), so that the README's urlacl
            // reservation of this address lets a user who is not an administrator open it.
            host.AddServiceEndpoint(typeof(IRequestHandler), new WebHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
            // Opened from the start, WCF would run every request on the window's thread, and a screen that reads the
            // feed on that thread (the history grid, a list bound to a query) would wait for itself.
            host.Description.Behaviors.Find<ServiceBehaviorAttribute>().UseSynchronizationContext = false;
            host.Open();
            return host;
        }
    }
}
