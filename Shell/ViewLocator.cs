using System;
using System.Collections.Generic;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;

namespace Shell
{
    /// <summary>
    /// Resolves through MvvmLight's container. A view asked for by name is made anew each time, as Prism's navigation
    /// expects, so that each business process gets a screen of its own; the region reuses the ones it holds.
    /// </summary>
    class ViewLocator : ServiceLocatorImplBase
    {
        protected override object DoGetInstance(Type serviceType, string key)
        {
            return key == null ? SimpleIoc.Default.GetInstance(serviceType) : SimpleIoc.Default.GetInstanceWithoutCaching(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType) { return SimpleIoc.Default.GetAllInstances(serviceType); }
    }
}
