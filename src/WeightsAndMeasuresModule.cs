/*
 * Makes six screens available by name. Initialize hands the static SimpleIoc container one factory
 * per screen, keyed by a string. When a factory runs, it builds the view and sets a new view model
 * as its DataContext, passing in the three services that the module holds. Nothing is built at
 * registration time, and the constructor only stores the region manager and event aggregator.
 */
using System;
using GalaSoft.MvvmLight.Ioc;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using WnMModule.Services;

namespace WnMModule
{
    /// <summary>The module: registers each screen under its view name, for region navigation to resolve.</summary>
    public class WeightsAndMeasuresModule : IModule
    {
        readonly IRegionManager regionManager;
        readonly IEventAggregator eventAggregator;
        readonly IDataService dataService = null;

        public WeightsAndMeasuresModule(IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            this.regionManager = regionManager;
            this.eventAggregator = eventAggregator;
        }

        public void Initialize()
        {
            // The lambda defers construction. The view and its view model are created only when
            // the container runs the factory for this key, and each run creates a new pair.
            Register("WeightandMeasuresView", () => new Views.WeightandMeasuresViews.WeightandMeasuresView { DataContext = new ViewModels.StampingandSealingRegistration.WeightandMeasuresViewModel(dataService, eventAggregator, regionManager) });
            Register("LicenseForPackagingView", () => new Views.LicenseForPackagingView { DataContext = new ViewModels.LicenseForPackagingViewModel(dataService, eventAggregator, regionManager) });
            Register("ConductProceedingsCompoundingOffenceView", () => new Views.ConductProceedingsCompoundingOffenceView { DataContext = new ViewModels.ConductProceedingsCompoundingOffenceViewModel(dataService, eventAggregator, regionManager) });
            Register("TemporaryReceiptView", () => new Views.TemporaryReceiptView { DataContext = new ViewModels.TemporaryReceiptViewModel(dataService, eventAggregator, regionManager) });
            Register("DuplicateLicenseView", () => new Views.DuplicateLicenseView { DataContext = new ViewModels.DuplicateLicenseViewModel(dataService, eventAggregator, regionManager) });
            Register("LicenceForDealerView", () => new Views.LicenceForDealerView { DataContext = new ViewModels.LicenceForDealerViewModel(dataService, eventAggregator, regionManager) });
        }

        void Register(string viewName, Func<object> createView)
        {
            // The key is the view name string, so a screen can be resolved only by exactly this
            // name. Because the factory is a Func<object>, every screen is registered under the
            // object type and is told apart from the others by its key alone.
            SimpleIoc.Default.Register(createView, viewName);
        }
    }
}
