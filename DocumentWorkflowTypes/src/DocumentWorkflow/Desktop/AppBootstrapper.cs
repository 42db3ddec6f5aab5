/*
 * Bootstraps the desktop application on Caliburn.Micro and sends all of the framework's service
 * lookups and property injection to one SimpleInjector container. Configure registers a singleton
 * user-key holder. Unless the ServerUri setting equals the NoServerUri sentinel, it also registers
 * a singleton HTTP client built for that address, and then it verifies the container. The
 * parameterless constructor starts the framework at once. The culture constructor only records
 * broker mode and a culture, which OnStartup later applies to the startup thread. Static flags
 * hold process-wide connection state that any code may read or set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Caliburn.Micro;
using DocumentWorkflow.Desktop.Helpers;
using DocumentWorkflow.Desktop.Infrastructure;
using DocumentWorkflow.Desktop.Utils;
using DocumentWorkflow.Utils;
using SimpleInjector;


namespace DocumentWorkflow.Desktop
{
    public class AppBootstrapper : BootstrapperBase
    {
        /// <summary>
        /// Shared by every instance and only ever set to true, by the culture constructor; read
        /// through IsInBrokerMode.
        /// </summary>
        private static bool brokerMode = false;
        private static string brokerCulture;
        private static bool _isErpXlConnected = false;
        private static bool _isOptimaConnected = false;
        private static bool _isAltumConnected = false;
        private static bool _isCEEConnected = false;
        private const string NoServerUri = "brak";
        public readonly Container ContainerInstance = new Container();
        private string serverUri;
        

        /// <summary>
        /// Passing true has the base bootstrapper hook the WPF application events, and Start then
        /// runs Configure immediately.
        /// </summary>
        public AppBootstrapper() : base(true)
        {
            Start();
        }
       
        /// <summary>
        /// Does not call Start, so the container stays unconfigured until the host starts the
        /// bootstrapper.
        /// </summary>
        public AppBootstrapper(string culture) : base(false)
        {
            brokerMode = true;
            brokerCulture = culture;
        }

        public static bool IsInBrokerMode => brokerMode;

        public static bool IsErpXlConnected
        {
            get { return _isErpXlConnected; }
            set { _isErpXlConnected = value; }
        }

        public static bool IsOptimaConnected
        {
            get { return _isOptimaConnected; }
            set { _isOptimaConnected = value; }
        }

        public static bool IsAltumConnected
        {
            get { return _isAltumConnected; }
            set { _isAltumConnected = value; }
        }

        public static bool IsCEEConnected
        {
            get { return _isCEEConnected; }
            set { _isCEEConnected = value; }
        }

        protected override IEnumerable<Assembly> SelectAssemblies()
        {
            return new[]
            {
                Assembly.GetAssembly(typeof (AppBootstrapper)),
            };
        }

        protected override void Configure()
        {
            ContainerInstance.RegisterSingleton<IUserKeyInfo, UserKeyInfo>();
            var uri = DmsConfigurationManager.GetSetting("ServerUri");
            serverUri = uri.Last() == '/' ? uri : uri + "/";
            // When the setting is the sentinel, with or without trailing slashes, no HttpClientEx
            // is registered, so later attempts to resolve it fail in the container.
            if (!IsNoServerUri(serverUri)) ContainerInstance.RegisterSingleton<HttpClientEx>(RestClientProvider.GetClient(serverUri));
            // Checks every registration once configuration is complete; the container accepts no
            // further registrations after this.
            ContainerInstance.Verify();
        }

        private bool IsNoServerUri(string uri)
        {
            return !string.IsNullOrEmpty(uri) && uri.TrimEnd('/') == NoServerUri;
        }

        protected override IEnumerable<object> GetAllInstances(System.Type service)
        {
            return ContainerInstance.GetAllInstances(service);
        }

        protected override object GetInstance(System.Type service, string key)
        {
            // The key argument is ignored; services are looked up by type only.
            return ContainerInstance.GetInstance(service);
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            if (!string.IsNullOrEmpty(brokerCulture))
            {
                LanguageService.ChangeCulture(brokerCulture);
            }
        }

        protected override void BuildUp(object instance)
        {
            // Gets or creates the registration for the runtime type and runs the container's
            // initialization on an object the container did not create.
            ContainerInstance.GetRegistration(instance.GetType(), true).Registration.InitializeInstance(instance);
        }

        protected override void OnExit(object sender, System.EventArgs e)
        {
        }
    }
}
