/*
 * Checks where DmsConfigurationManager reads its settings from. In this process that is the
 * per-user file that TestEnvironment writes under APPDATA, where a missing key gives an empty
 * string. In a separate AppDomain with no such file it is that domain's own .config, where a
 * missing key gives null.
 */
using System;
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
            var domain = TestEnvironment.DomainWithOwnConfig("http://127.0.0.1:8090/");
            try
            {
                // The callback runs in the other AppDomain, which has its own statics, so its
                // results come back through SetData and GetData.
                domain.DoCallBack(ReadOwnConfig);
                Assert.Equal("http://127.0.0.1:8090/", domain.GetData("ServerUri"));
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
