/*
 * Starts the client in a fixed order. It takes the user from the settings, builds the data service
 * over the Seed folder and serves it as a feed at DataServiceAddress, starts the file server over
 * FtpRoot, loads the business processes, then initialises the module and opens the main window.
 * The feed and the file server are kept as disposables and stopped on exit.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows;
using Common;
using Common.ServiceAgent;
using Common.ServiceAgent.MasterWCFAgent;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using DataServer;
using FtpServer;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using WnMModule;

namespace Shell
{
    public partial class App : Application
    {
        IDisposable feed, fileServer;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var settings = ConfigurationManager.AppSettings;
            SignIn.Apply(settings);
            ServiceChannel.Current = new DataService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seed"));
            // Must be set before any DataServiceEntities exists, because that context reads this
            // address when it is constructed.
            ServiceChannel.DataServiceUri = new Uri(settings["DataServiceAddress"]);
            feed = DataFeed.Start((DataService)ServiceChannel.Current, ServiceChannel.DataServiceUri);
            fileServer = FileServer.Start(new Uri(settings["FTPServer"]), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FtpRoot"), settings["FTPUserName"], settings["FTPUserPassword"]);
            // Loaded before MainWindow is built, because the window binds this collection once, in
            // its constructor.
            commonStatic.dbmlBusinessProcessList = new MasterWCFagent().BusinessProcessGetAll().objdbmlBusinessProcess;
            var regionManager = new RegionManager();
            var locator = new ViewLocator();
            ServiceLocator.SetLocatorProvider(() => locator);
            SimpleIoc.Default.Register<IRegionManager>(() => regionManager);
            new WeightsAndMeasuresModule(regionManager, new EventAggregator()).Initialize();
            MainWindow = new MainWindow(regionManager);
            MainWindow.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (feed != null) feed.Dispose();
            if (fileServer != null) fileServer.Dispose();
            base.OnExit(e);
        }
    }
}
