using System;
using System.Threading;
using System.Windows.Threading;
using Common.SmartePDSService;

namespace Common.ServiceAgent
{
    /// <summary>Where the agents send their calls: the service contract, and the address of the data service feed.</summary>
    public static class ServiceChannel
    {
        public static ISmartePDSService Current { get; set; }
        public static Uri DataServiceUri { get; set; } = new Uri("http://127.0.0.1:8731/DataService.svc/");

        /// <summary>
        /// Calls the contract and hands the result, or the error, to an event handler on the caller's thread. On a WPF
        /// dispatcher the handler runs later, as a generated proxy's completed event does, so that it never runs inside
        /// the caller's own event (a grid committing its row flushes the dispatcher down to data binding, hence the
        /// lower priority; a search window still open).
        /// </summary>
        public static void Raise<TArgs, TResult>(Func<ISmartePDSService, TResult> call, EventHandler<TArgs> handler, object sender)
            where TArgs : CompletedEventArgs<TResult>
        {
            TResult result = default(TResult);
            Exception error = null;
            try { result = call(Current); }
            catch (Exception ex) { error = ex; }
            if (handler == null) return;
            var args = (TArgs)Activator.CreateInstance(typeof(TArgs), result, error);
            if (SynchronizationContext.Current is DispatcherSynchronizationContext)
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => handler(sender, args)));
            else handler(sender, args);
        }
    }
}
