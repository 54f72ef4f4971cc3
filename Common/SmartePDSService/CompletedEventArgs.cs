/*
 * Supplies the argument types that ServiceChannel.Raise hands to completed handlers. A generic
 * base stores the call's result and any error. Its Result property throws when an error was
 * captured, so a handler must check Error first. Each named subclass fixes the result type for one
 * service operation and exposes the two-argument constructor that Raise invokes through
 * Activator.CreateInstance.
 */
using System;
using System.ComponentModel;

namespace Common.SmartePDSService
{
    /// <summary>
    /// Built on AsyncCompletedEventArgs, so handlers read Error, Cancelled and UserState in the
    /// usual event-based pattern. Here Cancelled is always false and UserState is always null.
    /// </summary>
    public class CompletedEventArgs<T> : AsyncCompletedEventArgs
    {
        /// <summary>
        /// When Error is set, this holds default(T), the value Raise kept after the call threw.
        /// </summary>
        private readonly T result;

        /// <summary>
        /// Raise creates subclasses by passing exactly (result, error). A subclass without a public
        /// constructor taking those two types makes Activator.CreateInstance throw
        /// MissingMethodException, which escapes Raise to the agent's caller because it lies
        /// outside Raise's try.
        /// </summary>
        public CompletedEventArgs(T result, Exception error) : base(error, false, null)
        {
            this.result = result;
        }

        /// <summary>
        /// When the call failed, RaiseExceptionIfNecessary throws a TargetInvocationException with
        /// Error as its inner exception. A handler that reads Result without checking Error gets
        /// that exception here.
        /// </summary>
        public T Result { get { RaiseExceptionIfNecessary(); return result; } }
    }

    /// <summary>
    /// ActiveWMHeaderGetByWMHeaderId below uses the same result type through its own class, so
    /// handlers for the two operations are not interchangeable by type.
    /// </summary>
    public class WMHeaderGetByWMHeaderIdCompletedEventArgs : CompletedEventArgs<returndbmlWMHeader> { public WMHeaderGetByWMHeaderIdCompletedEventArgs(returndbmlWMHeader r, Exception e) : base(r, e) { } }
    public class ActiveWMHeaderGetByWMHeaderIdCompletedEventArgs : CompletedEventArgs<returndbmlWMHeader> { public ActiveWMHeaderGetByWMHeaderIdCompletedEventArgs(returndbmlWMHeader r, Exception e) : base(r, e) { } }
    public class WMHeaderGetByApplicantRegNoCompletedEventArgs : CompletedEventArgs<returndbmlWMHeader> { public WMHeaderGetByApplicantRegNoCompletedEventArgs(returndbmlWMHeader r, Exception e) : base(r, e) { } }
    public class WMInspectionGetByWMHeaderIdAckIdCompletedEventArgs : CompletedEventArgs<returndbmlWMInspection> { public WMInspectionGetByWMHeaderIdAckIdCompletedEventArgs(returndbmlWMInspection r, Exception e) : base(r, e) { } }
    public class EquipementViewGetByBPIdCompletedEventArgs : CompletedEventArgs<returndbmlEquipementView> { public EquipementViewGetByBPIdCompletedEventArgs(returndbmlEquipementView r, Exception e) : base(r, e) { } }
    public class WMHeaderViewForReportGetByWMHeaderIdCompletedEventArgs : CompletedEventArgs<returndbmlWMHeaderViewForReport> { public WMHeaderViewForReportGetByWMHeaderIdCompletedEventArgs(returndbmlWMHeaderViewForReport r, Exception e) : base(r, e) { } }
    public class WMHeaderForDuplicateLicenseViewGetByRefWMIdCompletedEventArgs : CompletedEventArgs<returndbmlWMHeaderForDuplicateLicenseView> { public WMHeaderForDuplicateLicenseViewGetByRefWMIdCompletedEventArgs(returndbmlWMHeaderForDuplicateLicenseView r, Exception e) : base(r, e) { } }
    public class WMDuplicateLicenseGetByIdCompletedEventArgs : CompletedEventArgs<returndbmlWMDuplicateLicense> { public WMDuplicateLicenseGetByIdCompletedEventArgs(returndbmlWMDuplicateLicense r, Exception e) : base(r, e) { } }
    /// <summary>
    /// All four temporary-receipt operations deliver the same returndbmlWMTempReceipt type, each
    /// through its own argument class.
    /// </summary>
    public class WMTempReceiptGetAllCompletedEventArgs : CompletedEventArgs<returndbmlWMTempReceipt> { public WMTempReceiptGetAllCompletedEventArgs(returndbmlWMTempReceipt r, Exception e) : base(r, e) { } }
    public class WMTempReceiptInsertCompletedEventArgs : CompletedEventArgs<returndbmlWMTempReceipt> { public WMTempReceiptInsertCompletedEventArgs(returndbmlWMTempReceipt r, Exception e) : base(r, e) { } }
    public class WMTempReceiptEditCompletedEventArgs : CompletedEventArgs<returndbmlWMTempReceipt> { public WMTempReceiptEditCompletedEventArgs(returndbmlWMTempReceipt r, Exception e) : base(r, e) { } }
    public class WMTempReceiptDeleteCompletedEventArgs : CompletedEventArgs<returndbmlWMTempReceipt> { public WMTempReceiptDeleteCompletedEventArgs(returndbmlWMTempReceipt r, Exception e) : base(r, e) { } }
    public class DealerGetByDealerIdCompletedEventArgs : CompletedEventArgs<returndbmlDealer> { public DealerGetByDealerIdCompletedEventArgs(returndbmlDealer r, Exception e) : base(r, e) { } }
    public class PackerGetByPackerIdCompletedEventArgs : CompletedEventArgs<returndbmlPacker> { public PackerGetByPackerIdCompletedEventArgs(returndbmlPacker r, Exception e) : base(r, e) { } }
    public class OffenceGetByOffenceIdCompletedEventArgs : CompletedEventArgs<returndbmlOffence> { public OffenceGetByOffenceIdCompletedEventArgs(returndbmlOffence r, Exception e) : base(r, e) { } }
    public class WorkFlowGetByBPIdCompletedEventArgs : CompletedEventArgs<returndbmlWorkFlow> { public WorkFlowGetByBPIdCompletedEventArgs(returndbmlWorkFlow r, Exception e) : base(r, e) { } }
    /// <summary>
    /// Insert and edit of workflow activity share one result type, returndbmlWorkFlowActivity.
    /// </summary>
    public class WorkFlowActivityInsertCompletedEventArgs : CompletedEventArgs<returndbmlWorkFlowActivity> { public WorkFlowActivityInsertCompletedEventArgs(returndbmlWorkFlowActivity r, Exception e) : base(r, e) { } }
    public class WorkFlowActivityEditCompletedEventArgs : CompletedEventArgs<returndbmlWorkFlowActivity> { public WorkFlowActivityEditCompletedEventArgs(returndbmlWorkFlowActivity r, Exception e) : base(r, e) { } }
    public class DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs : CompletedEventArgs<returndbmlDocTypeDocTypeLinkView> { public DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs(returndbmlDocTypeDocTypeLinkView r, Exception e) : base(r, e) { } }
    public class MastersCollectionGetByBusinessProcessIdCompletedEventArgs : CompletedEventArgs<returndbmlMastersCollection> { public MastersCollectionGetByBusinessProcessIdCompletedEventArgs(returndbmlMastersCollection r, Exception e) : base(r, e) { } }
    public class DealerManufecturerRepairerViewGetByApplicantRegNoCompletedEventArgs : CompletedEventArgs<returndbmlDealerManufecturerRepairerView> { public DealerManufecturerRepairerViewGetByApplicantRegNoCompletedEventArgs(returndbmlDealerManufecturerRepairerView r, Exception e) : base(r, e) { } }
    public class SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs : CompletedEventArgs<returndbmlSMS> { public SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs(returndbmlSMS r, Exception e) : base(r, e) { } }
    /// <summary>
    /// DateTime is a value type, so after a failed call the stored result is DateTime.MinValue,
    /// though Result throws before it can be read.
    /// </summary>
    public class GetServerDateCompletedEventArgs : CompletedEventArgs<DateTime> { public GetServerDateCompletedEventArgs(DateTime r, Exception e) : base(r, e) { } }
}
