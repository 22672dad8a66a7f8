using System;
using Xunit;

namespace Iris.BatchJobs.Tests
{
    public class AboutFormTests
    {
        private static readonly string Home = TestEnvironment.Home;

        [Fact]
        public void AboutShowsNameAndDescriptionFromResourcesVersionAndCopyright()
        {
            using (var about = new AboutForm { Role = 1 })
            {
                // If a label is missing from the tree, this throws IndexOutOfRangeException at
                // [0].
                Func<string, string> text = name => about.Controls.Find(name, true)[0].Text;
                Assert.Equal("Solrivo Data Import and Export Tool", text("lblSysName"));
                Assert.Equal("Solrivo Data Import and Export Tool.", text("lblSysDescr"));
                Assert.Equal("Copyright © Evrinor", text("lblCopyright"));
                // The build date follows only with an entry assembly, which the test host lacks.
                Assert.StartsWith(typeof(AboutForm).Assembly.GetName().Version + " - ", text("lblVersion"));
            }
        }
    }
}
