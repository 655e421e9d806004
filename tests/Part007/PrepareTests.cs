/*
 * Checks Prepare twice: once with its own progress window, and once with a test render site. The
 * Site class keeps the error passed to ShowError and signals an event when progress ends, which
 * the second test waits on. That test breaks the Title binding with an expression that cannot
 * compile. It expects the error to reach the site, no unhandled exception carrying that same
 * error, and a generator that is not prepared.
 */
using System;
using System.Threading;
using JalveVex.Reporting.Components;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Rendering;
using Xunit;

namespace CYVETO.Tests.Part007
{
    [Collection("Part007 WinForms")]
    public class PrepareTests
    {
        /// <summary>Prepare renders on its own thread while the modal progress window is open.</summary>
        [Fact]
        public void PrepareRendersBehindTheProgressWindow()
        {
            var generator = new ReportGenerator { Template = SampleReport.Template() };
            generator.DataSources = new ObjectPointerCollection(new[] { "DataSource" }, new object[] { SampleReport.People(50) });
            // IsPrepared is checked right after the call, so the document must be finished by the
            // time Prepare returns.
            generator.Prepare();
            Assert.True(generator.IsPrepared);
        }

        /// <summary>
        /// A minimal IRenderSite. Most members do nothing, and CancelRender ignores its handlers,
        /// so this site never asks for a cancel.
        /// </summary>
        class Site : IRenderSite
        {
            public Exception Error;
            /// <summary>
            /// The event starts unset; ProgressEnd sets it, which releases the test thread waiting
            /// below.
            /// </summary>
            public readonly ManualResetEvent Ended = new ManualResetEvent(false);
            public void ProgressStart() { }
            public void ProgressEnd() { Ended.Set(); }
            public void ShowProgress(string state, string subState) { }
            public void ShowError(Exception e) { Error = e; }
            public void DocumentCreated(Document document) { }
            public void DocumentCompleted(Document document) { }
            public event EventHandler CancelRender { add { } remove { } }
            public void HandleException(Exception e) { }
        }

        /// <summary>A script that does not compile ends a render on its own thread with the error shown to the site, and the program goes on.</summary>
        [Fact]
        public void ScriptErrorEndsThreadedRenderAndShowsTheError()
        {
            var template = SampleReport.Template();
            // The trailing plus leaves the expression incomplete, so the report script does not
            // compile.
            template.ControlByName("Title").DataBindings.Add(new ReportDataBinding { PropertyName = "Text", Expression = "\"Seznam\" +" });
            var generator = new ReportGenerator { Template = template };
            generator.DataSources = new ObjectPointerCollection(new[] { "DataSource" }, new object[] { SampleReport.People(5) });
            var site = new Site();
            object unhandled = null;
            // Only an unhandled exception that is the very object shown to the site is recorded;
            // any other is ignored.
            UnhandledExceptionEventHandler watch = (s, e) => { if (e.ExceptionObject == site.Error) unhandled = e.ExceptionObject; };
            AppDomain.CurrentDomain.UnhandledException += watch;
            try
            {
                generator.Prepare(site);
                // Waits up to 60 seconds for the render thread to end its progress. A false result
                // fails the test.
                Assert.True(site.Ended.WaitOne(60000));
                // The pause gives the render thread time to raise any exception after ProgressEnd,
                // while the handler is still attached.
                Thread.Sleep(500);
            }
            finally
            {
                // The handler is removed in finally, so it does not stay attached if the wait
                // fails.
                AppDomain.CurrentDomain.UnhandledException -= watch;
            }
            Assert.NotNull(site.Error);
            Assert.Null(unhandled);
            Assert.False(generator.IsPrepared);
        }
    }
}
