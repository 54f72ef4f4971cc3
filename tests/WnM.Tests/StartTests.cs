using System.Linq;
using Common.ServiceAgent.MasterWCFAgent;
using Xunit;

namespace WnM.Tests
{
    public class StartTests
    {
        [Fact]
        public void BusinessProcessListComesBackThroughTheAgentWithTheViewOfEach()
        {
            TestServer.Start();
            var result = new MasterWCFagent().BusinessProcessGetAll();
            Assert.Equal(1, result.objdbmlStatus.StatusId);
            var process = result.objdbmlBusinessProcess.Single(p => p.BusinessProcessId == 1191);
            Assert.Equal("WeightandMeasuresView", process.ViewName);
        }
    }
}
