// Stands in for Prism 4's IRegion and Region: a named ContentControl that holds views and navigates among them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegion
    {
        string Name { get; }
        void RequestNavigate(Uri target);
    }

    public class Region : IRegion
    {
        private readonly ContentControl host;
        private readonly List<KeyValuePair<string, object>> views = new List<KeyValuePair<string, object>>();

        public Region(string name, ContentControl host)
        {
            Name = name;
            this.host = host;
        }

        public string Name { get; private set; }

        public IEnumerable<object> Views { get { return views.Select(v => v.Value); } }

        public void Activate(object view) { host.Content = view; }

        public void RequestNavigate(Uri target)
        {
            var context = new NavigationContext(target);
            var current = TargetOf(host.Content) as IConfirmNavigationRequest;
            if (current == null)
                Navigate(context);
            else
                current.ConfirmNavigationRequest(context, ok => { if (ok) Navigate(context); });
        }

        private void Add(string viewName, object view)
        {
            if (!Views.Contains(view)) views.Add(new KeyValuePair<string, object>(viewName, view));
        }

        private void Navigate(NavigationContext context)
        {
            object view = views.Where(v => v.Key == context.ViewName && (TargetOf(v.Value) == null || TargetOf(v.Value).IsNavigationTarget(context)))
                .Select(v => v.Value).FirstOrDefault();
            bool created = view == null;
            if (created)
            {
                view = ServiceLocator.Current.GetInstance<object>(context.ViewName);
                Add(context.ViewName, view);
            }
            var previous = TargetOf(host.Content);
            if (previous != null) previous.OnNavigatedFrom(context);
            var target = TargetOf(view);
            var element = view as FrameworkElement;
            if (created && target != null && target != view && element != null)
            {
                // The view models create their commands in OnNavigatedTo, so a new view takes its model only afterwards.
                // A view that is reused keeps its model bound: taking it away would empty its lists, and their
                // selections would write nulls into the document the model holds.
                element.DataContext = null;
                target.OnNavigatedTo(context);
                element.DataContext = target;
            }
            else if (target != null)
                target.OnNavigatedTo(context);
            Activate(view);
        }

        private static INavigationAware TargetOf(object view)
        {
            var element = view as FrameworkElement;
            return view as INavigationAware ?? (element == null ? null : element.DataContext as INavigationAware);
        }
    }
}
