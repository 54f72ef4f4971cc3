// Stands in for Prism 4's navigation contracts: INavigationAware, IConfirmNavigationRequest, NavigationContext.
using System;

namespace Microsoft.Practices.Prism.Regions
{
    public interface INavigationAware
    {
        bool IsNavigationTarget(NavigationContext navigationContext);
        void OnNavigatedTo(NavigationContext navigationContext);
        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IConfirmNavigationRequest : INavigationAware
    {
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }

    public class NavigationContext
    {
        /// <summary>
        /// Prism's constructor also takes the navigation service and exposes Uri; this one keeps
        /// only the view name and parameters.
        /// </summary>
        public NavigationContext(Uri uri)
        {
            string target = uri.OriginalString;
            int i = target.IndexOf('?');
            ViewName = i < 0 ? target : target.Substring(0, i);
            Parameters = new UriQuery(i < 0 ? null : target.Substring(i + 1));
        }

        public UriQuery Parameters { get; private set; }
        internal string ViewName { get; private set; }
    }
}
