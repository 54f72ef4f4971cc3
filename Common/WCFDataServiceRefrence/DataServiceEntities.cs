/*
 * Defines the client context for the data feed and two row types it can query. Set<T> turns a row
 * type into a query on the entity set of the same name; for example, Set<edmxEmployee>() reads the
 * set edmxEmployee.
 */
using System;
using System.Data.Services.Client;
using System.Data.Services.Common;
using Common.ServiceAgent;

namespace Common.WCFDataServiceRefrence
{
    /// <summary>The client of the server's data feed; its address comes from the settings through ServiceChannel.</summary>
    public class DataServiceEntities : DataServiceContext
    {
        /// <summary>
        /// ServiceChannel.DataServiceUri is read here, so it must be assigned before any context is
        /// created, as App.OnStartup does.
        /// </summary>
        public DataServiceEntities() : base(ServiceChannel.DataServiceUri)
        {
            // Properties the feed sends but the row class lacks are skipped instead of failing the
            // read.
            IgnoreMissingProperties = true;
        }

        public DataServiceQuery<T> Set<T>() { return CreateQuery<T>(typeof(T).Name); }
    }

    [DataServiceKey("MastersCollectionId")]
    public class edmxMastersCollection
    {
        public int MastersCollectionId { get; set; }
        public int BusinessProcessId { get; set; }
        public string Name { get; set; }
    }

    [DataServiceKey("EmployeeId")]
    public class edmxEmployee
    {
        public int EmployeeId { get; set; }
        public int DesignationId { get; set; }
        public int OfficeId { get; set; }
        public string EmployeeName { get; set; }
    }
}
