// Stands in for Prism 4's IRegionManager, IRegionCollection and RegionManager with its RegionName attached property.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }
        void Add(IRegion region);
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
        void RequestNavigate(string regionName, Uri source);
    }

    public class RegionManager : IRegionManager
    {
        // Setting it on a ContentControl adds a region of that name to the IRegionManager of the service locator.
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        private readonly RegionCollection regions = new RegionCollection();

        public static string GetRegionName(DependencyObject element) { return (string)element.GetValue(RegionNameProperty); }

        public static void SetRegionName(DependencyObject element, string value) { element.SetValue(RegionNameProperty, value); }

        public IRegionCollection Regions { get { return regions; } }

        public void RequestNavigate(string regionName, Uri source)
        {
            Regions[regionName].RequestNavigate(source);
        }

        private static void OnRegionNameChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            // Only a ContentControl can host a region here, and the cast throws for any other
            // element; Prism also adapts ItemsControl and Selector hosts through its region
            // adapters.
            if (!DesignerProperties.GetIsInDesignMode(element))
                ServiceLocator.Current.GetInstance<IRegionManager>().Regions.Add(new Region((string)e.NewValue, (ContentControl)element));
        }

        private class RegionCollection : IRegionCollection
        {
            private readonly Dictionary<string, IRegion> regions = new Dictionary<string, IRegion>();

            public IRegion this[string regionName] { get { return regions[regionName]; } }

            public void Add(IRegion region) { regions.Add(region.Name, region); }
        }
    }
}
