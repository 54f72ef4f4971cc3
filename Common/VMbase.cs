using GalaSoft.MvvmLight;
using Common.SmartePDSService;

namespace Common
{
    /// <summary>Base of the module's view models: change notices in both forms and the business process shown.</summary>
    public class VMbase : ViewModelBase
    {
        public dbmlBusinessProcess CurrentItem { get; set; }
    }
}
