/*
 * Checks how AppBootstrapper sets up the IoC container. With a configured server it registers an
 * HttpClientEx for the server address and a single shared IUserKeyInfo, and keeps the broker
 * culture. Without a server setting, checked in a separate AppDomain with its own configuration,
 * it registers no client but still an IUserKeyInfo.
 */
using System;
using System.Globalization;
using System.Threading;
using Caliburn.Micro;
using DocumentWorkflow.Desktop;
using DocumentWorkflow.Desktop.Infrastructure;
using DocumentWorkflow.Desktop.Utils;
using DocumentWorkflow.Utils;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class AppBootstrapperTests
    {
        [Fact]
        public void StartBuildsContainerForServerUriAndAppliesBrokerCulture()
        {
            TestEnvironment.Init();
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The culture goes only to the broker-mode constructor. The parameterless
                // bootstrapper built afterwards is expected to keep it.
                new AppBootstrapper("en-US");
                Assert.True(AppBootstrapper.IsInBrokerMode);
                new AppBootstrapper();

                Assert.Equal(TestEnvironment.ServerUri + "/", IoC.Get<HttpClientEx>().ServerUri);
                Assert.Same(IoC.Get<IUserKeyInfo>(), IoC.Get<IUserKeyInfo>());
                Assert.Equal("en-US", LanguageService.CurrentCulture);
            }
            finally
            {
                // Restores both cultures so a culture set during the test does not carry over to
                // later tests on this thread.
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void NoServerSettingRegistersNoClient()
        {
            var domain = TestEnvironment.DomainWithOwnConfig("brak");
            try
            {
                // IoC and other static state live per AppDomain, so results come back through
                // domain data as boxed bools.
                domain.DoCallBack(StartWithoutServer);
                Assert.Equal(false, domain.GetData("HasClient"));
                Assert.Equal(true, domain.GetData("HasUserKeyInfo"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void StartWithoutServer()
        {
            DmsConfigurationManager.AppAssemblyName = "NoPerUserFile";
            var bootstrapper = new AppBootstrapper();
            AppDomain.CurrentDomain.SetData("HasClient", bootstrapper.ContainerInstance.GetRegistration(typeof(HttpClientEx)) != null);
            AppDomain.CurrentDomain.SetData("HasUserKeyInfo", IoC.Get<IUserKeyInfo>() != null);
        }
    }
}
