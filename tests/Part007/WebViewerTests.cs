/*
 * Renders the sample web viewer page in a hosted ASP.NET application. The test copies the web
 * folder into a fresh temp folder, adds a bin folder with the reporting and test assemblies, and
 * creates a PageHost inside that application. It then requests Default.aspx through the host and
 * checks that the HTML holds the first person's row and the "Unregistered" text.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace CYVETO.Tests.Part007
{
    public class WebViewerTests
    {
        /// <summary>Runs pages of an ASP.NET application in its own application domain.</summary>
        public class PageHost : MarshalByRefObject
        {
            /// <summary>
            /// SimpleWorkerRequest writes the response into the StringWriter, whose text is
            /// returned. Because PageHost is a MarshalByRefObject, the test calls it through a
            /// proxy from its own domain.
            /// </summary>
            public string Get(string page, string query)
            {
                var w = new StringWriter();
                HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, query, w));
                return w.ToString();
            }
        }

        [Fact]
        public void ShortPageShowsRenderedReportWithPager()
        {
            string web = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../007_JalveVex/web"));
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rep007web_" + Path.GetRandomFileName())).FullName;
            Directory.CreateDirectory(Path.Combine(dir, "bin"));
            foreach (string f in Directory.GetFiles(web))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            // The test assembly is copied too, because CreateApplicationHost loads the PageHost
            // type from the application's bin folder.
            foreach (string f in new[] { "JalveVex.Reporting.dll", "MSExcel.dll", "CYVETO.Tests.dll", "xunit.core.dll", "xunit.abstractions.dll", "xunit.assert.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(dir, "bin", f));
            var host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", dir);
            string html = host.Get("Default.aspx", "");
            Assert.Contains("Osoba 1", html);
            Assert.Contains("Unregistered", html);
        }
    }
}
