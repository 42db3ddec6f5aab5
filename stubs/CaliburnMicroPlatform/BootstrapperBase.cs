// Stand-in for the Caliburn.Micro WPF host's BootstrapperBase (the platform package and WPF are not
// served here). It does the host's part and no more: Start points Caliburn.Micro.Core's IoC at the
// overrides, runs Configure, and in application mode raises OnStartup as the application's start would.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Caliburn.Micro
{
    public abstract class BootstrapperBase
    {
        private readonly bool useApplication;

        protected BootstrapperBase(bool useApplication = true)
        {
            this.useApplication = useApplication;
        }

        protected void Start()
        {
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            IoC.BuildUp = BuildUp;
            Configure();
            if (useApplication)
            {
                OnStartup(this, new StartupEventArgs());
            }
        }

        protected abstract IEnumerable<Assembly> SelectAssemblies();

        protected abstract void Configure();

        protected abstract object GetInstance(Type service, string key);

        protected abstract IEnumerable<object> GetAllInstances(Type service);

        protected abstract void BuildUp(object instance);

        protected abstract void OnStartup(object sender, StartupEventArgs e);

        protected abstract void OnExit(object sender, EventArgs e);
    }
}
