// Stands in for DevExpress 13.1's DevExpress.Xpf.Core.ServerMode.WcfInstantFeedbackDataSource: runs its query off the UI thread and fills Data with read-only row proxies.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using DevExpress.Data.Async.Helpers;

namespace DevExpress.Xpf.Core.ServerMode
{
    public class WcfInstantFeedbackDataSource : FrameworkElement
    {
        public static readonly DependencyProperty DataServiceContextProperty = DependencyProperty.Register("DataServiceContext", typeof(DataServiceContext), typeof(WcfInstantFeedbackDataSource));
        public static readonly DependencyProperty QueryProperty = DependencyProperty.Register("Query", typeof(IQueryable), typeof(WcfInstantFeedbackDataSource),
            new PropertyMetadata(null, (d, e) => ((WcfInstantFeedbackDataSource)d).Load()));
        readonly ObservableCollection<object> rows = new ObservableCollection<object>();
        int load;

        public WcfInstantFeedbackDataSource() { Visibility = Visibility.Collapsed; }
        public DataServiceContext DataServiceContext { get => (DataServiceContext)GetValue(DataServiceContextProperty); set => SetValue(DataServiceContextProperty, value); }
        public IQueryable Query { get => (IQueryable)GetValue(QueryProperty); set => SetValue(QueryProperty, value); }
        public string KeyExpression { get; set; }
        public object Data => rows;

        /// <summary>
        /// Unlike DevExpress, which fetches rows from the service in portions as the grid needs
        /// them, this stub loads the whole query at once. KeyExpression and DataServiceContext are
        /// not used.
        /// </summary>
        void Load()
        {
            int current = ++load;
            rows.Clear();
            var query = (IEnumerable)Query;
            if (query == null) return;
            Task.Run(() => query.Cast<object>().ToList()).ContinueWith(t => Dispatcher.BeginInvoke(new Action(() =>
            {
                if (current != load) return;
                if (t.IsFaulted) { Trace.TraceError("WcfInstantFeedbackDataSource: " + t.Exception.GetBaseException().Message); return; }
                foreach (var row in t.Result) rows.Add(new ReadonlyThreadSafeProxyForObjectFromAnotherThread(row));
            })));
        }
    }
}
