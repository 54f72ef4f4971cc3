// Stands in for Prism 4's event aggregator: IEventAggregator and EventAggregator, which the start hands to the module.
namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
    }

    public class EventAggregator : IEventAggregator
    {
    }
}
