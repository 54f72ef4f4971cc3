// Stand-in for the server's OData feed: the dealer applications that the dealer search windows list.
using System.Linq;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace DataServer
{
    public partial class FeedSource
    {
        /// <summary>The dealer applications, each with the status of the newest row of its workflow history.</summary>
        public IQueryable<edmxDealerView> edmxDealerView
        {
            get
            {
                var rows = Set<dbmlDealer, edmxDealerView>().ToList();
                foreach (var row in rows)
                {
                    var activity = server.DocumentActivity(row.BPId, row.DealerId).FirstOrDefault();
                    if (activity != null) row.StatusPropertyId = activity.StatusPropertyId;
                }
                return rows.AsQueryable();
            }
        }
    }
}
