/*
 * Checks data that the controls display. The track history for a document is read through
 * FeedSource after its activity rows are inserted. A process's attachment types and recorded files
 * are read through MasterWCFagent, where a document can be recorded only once it has a DocId.
 */
using System.Collections.ObjectModel;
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
        public void TrackHistoryFromTheFeedCarriesTheNameOfEachStep()
        {
            var server = TestServer.Start();
            // Document 5 gets two rows, at steps 11 and 12; the empty callback drops the reply
            // because the history is read from the feed instead.
            new CommonWCFAgent().WorkFlowActivityInsert(new ObservableCollection<dbmlWorkFlowActivityView>
            {
                new dbmlWorkFlowActivityView { DocId = 5, WorkFlowId = 11, StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus() },
                new dbmlWorkFlowActivityView { DocId = 5, WorkFlowId = 12, StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus() },
            }, (s, e) => { });
            // The inserted rows set no BPId, yet the history is looked up under process 1191, and
            // each row must carry its step's name in order.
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

            // Document 3 starts with no recorded files.
            Assert.Empty(agent.DocumentGetByBPIdDocId(1080, 3).objdbmlDocument);
            var unsaved = new dbmlDocument { BPId = 1080, DocumentTypeId = 6, FileName = "a.pdf", FilePath = "Documents/a.pdf" };
            // The first insert has no DocId and must fail. The same object with DocId 3 then
            // succeeds, and its row is the one row that the read finds.
            Assert.Equal((int)EnumStatus.Failure, agent.DocumentInsert(unsaved).objdbmlStatus.StatusId);
            unsaved.DocId = 3;
            var documents = agent.DocumentInsert(unsaved).objdbmlDocument;
            Assert.Equal("a.pdf", documents.Single().FileName);
            Assert.Equal(documents.Single().DocumentId, agent.DocumentGetByBPIdDocId(1080, 3).objdbmlDocument.Single().DocumentId);
        }
    }
}
