using System;
using System.IO;
using DocumentWorkflow.Utils;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void PerUserFileUnderAppDataIsReadWhenItExists()
        {
            TestEnvironment.Init();
            Assert.Equal(TestEnvironment.ServerUri, DmsConfigurationManager.GetSetting("ServerUri"));
            Assert.Equal(string.Empty, DmsConfigurationManager.GetSetting("Missing"));
        }

        [Fact]
        public void ProgramsOwnConfigIsReadWithoutPerUserFile()
        {
            TestEnvironment.Init();
            var config = Path.Combine(TestEnvironment.AppData, "own.config");
            File.WriteAllText(config,
                "<configuration><appSettings><add key=\"ServerUri\" value=\"brak\" /></appSettings></configuration>");
            var domain = AppDomain.CreateDomain("own-config", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
            try
            {
                domain.DoCallBack(ReadOwnConfig);
                Assert.Equal("brak", domain.GetData("ServerUri"));
                Assert.Null(domain.GetData("Missing"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ReadOwnConfig()
        {
            DmsConfigurationManager.AppAssemblyName = "NoPerUserFile";
            AppDomain.CurrentDomain.SetData("ServerUri", DmsConfigurationManager.GetSetting("ServerUri"));
            AppDomain.CurrentDomain.SetData("Missing", DmsConfigurationManager.GetSetting("Missing"));
        }
    }
}
