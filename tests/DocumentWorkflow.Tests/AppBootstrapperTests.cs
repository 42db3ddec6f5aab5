using System.Globalization;
using System.Threading;
using Caliburn.Micro;
using DocumentWorkflow.Desktop;
using DocumentWorkflow.Desktop.Infrastructure;
using DocumentWorkflow.Desktop.Utils;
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
                new AppBootstrapper("en-US");
                Assert.True(AppBootstrapper.IsInBrokerMode);
                new AppBootstrapper();

                Assert.Equal(TestEnvironment.ServerUri + "/", IoC.Get<HttpClientEx>().ServerUri);
                Assert.Same(IoC.Get<IUserKeyInfo>(), IoC.Get<IUserKeyInfo>());
                Assert.Equal("en-US", LanguageService.CurrentCulture);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
