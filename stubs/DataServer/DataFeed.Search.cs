// Stand-in for the server's feed of the stamping and sealing search views.
using System.Linq;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace DataServer
{
    public partial class FeedSource
    {
        public IQueryable<edmxWMHeaderSearchView> edmxWMHeaderSearchView { get { return Set<dbmlWMHeader, edmxWMHeaderSearchView>(); } }

        public IQueryable<edmxWMHeaderRenewalView> edmxWMHeaderRenewalView { get { return Set<dbmlWMHeader, edmxWMHeaderRenewalView>().Where(h => server.Approved(h.BPId, h.WMHeaderId)); } }
    }
}
