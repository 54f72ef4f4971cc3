using System;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Linq;
using Common;
using Common.ServiceAgent.CommonWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DataServer;
using Xunit;

namespace WnM.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void TrackAsksTheFeedForTheHistoryOfTheDocumentWhichCarriesTheStepsBusinessProcess()
        {
            var query = new MasterWCFagent().DSWorkFlowActivityGetByBPIdDocId(1191, 5) as DataServiceQuery;
            Assert.EndsWith("edmxWorkFlowActivityView()?$filter=(BPId eq 1191) and (DocId eq 5)&$orderby=WorkFlowActivityId", Uri.UnescapeDataString(query.RequestUri.ToString()));

            var server = TestServer.Start();
            new CommonWCFAgent().WorkFlowActivityInsert(new ObservableCollection<dbmlWorkFlowActivityView>
            {
                new dbmlWorkFlowActivityView { DocId = 5, WorkFlowId = 11, StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus() },
                new dbmlWorkFlowActivityView { DocId = 5, WorkFlowId = 12, StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus() },
            }, (s, e) => { });
            var history = new FeedSource(server).edmxWorkFlowActivityView.Where(a => a.BPId == 1191 && a.DocId == 5).ToList();
            Assert.Equal(new[] { "Application", "Inspection" }, history.Select(a => a.WorkFlowName));
        }

        [Fact]
        public void AttachmentsListTheTypesOfTheProcessAndTheFilesRecordedForASavedDocumentOnly()
        {
            TestServer.Start();
            var agent = new MasterWCFagent();
            returndbmlDocTypeDocTypeLinkView types = null;
            agent.DocumentTypeLinkGetByBusinessProcessId(1080, (s, e) => types = e.Result);
            Assert.Equal(new[] { "Inspection report", "Seizure memo" }, types.objdbmlDocTypeDocTypeLinkView.Select(t => t.DocumentTypeName));

            Assert.Empty(agent.DocumentGetByBPIdDocId(1080, 3).objdbmlDocument);
            var unsaved = new dbmlDocument { BPId = 1080, DocumentTypeId = 6, FileName = "a.pdf", FilePath = "Documents/a.pdf" };
            Assert.Equal((int)EnumStatus.Failure, agent.DocumentInsert(unsaved).objdbmlStatus.StatusId);
            unsaved.DocId = 3;
            var documents = agent.DocumentInsert(unsaved).objdbmlDocument;
            Assert.Equal("a.pdf", documents.Single().FileName);
            Assert.Equal(documents.Single().DocumentId, agent.DocumentGetByBPIdDocId(1080, 3).objdbmlDocument.Single().DocumentId);
        }

        [Fact]
        public void AddressLookupsHoldThePlacesOfTheState()
        {
            TestServer.Start();
            var masters = new MasterWCFagent().AddressMastersGetByStateId(1);
            Assert.Equal(2, masters.objdbmlDistrict.Count);
            Assert.Equal(new[] { "South Town", "River Village" }, masters.objdbmlVillageTown.Where(v => v.TehsilId == 3).Select(v => v.VillageTown));
            Assert.Equal((int)EnumStatus.Failure, new MasterWCFagent().AddressMastersGetByStateId(9).objdbmlStatus.StatusId);
        }
    }
}
