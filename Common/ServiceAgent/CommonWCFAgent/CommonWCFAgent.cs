/*
 * Sends a document's workflow activity rows to the service for insert or edit, and
 * ServiceChannel.Raise passes each result or error to the completed handler with this agent as
 * sender.
 */
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.CommonWCFAgent
{
    /// <summary>The agent of the workflow history that every document keeps.</summary>
    public class CommonWCFAgent
    {
        public void WorkFlowActivityInsert(ObservableCollection<dbmlWorkFlowActivityView> rows, EventHandler<WorkFlowActivityInsertCompletedEventArgs> completed)
        {
            // If completed is null the call still runs and its result is dropped.
            ServiceChannel.Raise(s => s.WorkFlowActivityInsert(rows), completed, this);
        }

        public void WorkFlowActivityEdit(ObservableCollection<dbmlWorkFlowActivityView> rows, EventHandler<WorkFlowActivityEditCompletedEventArgs> completed)
        {
            ServiceChannel.Raise(s => s.WorkFlowActivityEdit(rows), completed, this);
        }
    }
}
