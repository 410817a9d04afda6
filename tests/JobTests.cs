/*
 * Tests the COM API against the stub capture manager, hosted in-process on a local port. They
 * cover a parameter round trip, the whole result set, when a port change takes effect, and how
 * failures are logged and rethrown. Each test uses its own port, and the using blocks close the
 * hosts at the end.
 */
using CaptureManager;
using COMAPI;
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Xunit;

public class JobTests
{
    [Fact]
    public void WorkflowRoundTrip()
    {
        using (var host = CaptureManagerService.Host("8101"))
        {
            ICaptureManagerComAPI api = new COMAPI.COMAPI();
            api.SetWCFPortNumber("8101");
            // The culture is left out here. The stub copies each parameter into the results, so
            // every value reads back as it was sent.
            api.LoadWorkflow("Invoice");
            api.AddWorkflowParameter("Reader", "Path", "a.pdf");
            api.AddWorkflowParameter("Ocr", "Language", "de");
            Assert.True(api.ExecuteWorkflow());
            Assert.Equal("a.pdf", api.GetWorkflowResult("Reader", "Path"));
            Assert.Equal("de", api.GetWorkflowResult("Ocr", "Language"));
        }
    }

    [Fact]
    public void GetWorkflowResultsHoldsEveryResult()
    {
        using (var host = CaptureManagerService.Host("8102"))
        {
            ICaptureManagerComAPI api = new COMAPI.COMAPI();
            api.SetWCFPortNumber("8102");
            api.LoadWorkflow("Invoice", "en-US");
            api.AddWorkflowParameter("Reader", "Path", "a.pdf");
            api.AddWorkflowParameter("Ocr", "Language", "de");
            api.ExecuteWorkflow();
            var results = api.GetWorkflowResults();
            Assert.Equal(2, results.Count);
            // Enumeration yields the keys, each built as activity and property joined by a dot.
            // The test expects them in the order they were added.
            Assert.Equal(new object[] { "Reader.Path", "Ocr.Language" }, results.Cast<object>());
            Assert.Equal("a.pdf", results["Reader.Path"]);
            Assert.Equal("de", results["Ocr.Language"]);
        }
    }

    [Fact]
    public void SetWCFPortNumberTakesEffectOnTheNextChannel()
    {
        using (var first = CaptureManagerService.Host("8103"))
        using (var second = CaptureManagerService.Host("8104"))
        {
            var api = new COMAPI.COMAPI();
            api.SetWCFPortNumber("8103");
            api.LoadWorkflow("First");
            // The open channel is expected to stay on 8103, where "First" is loaded, so this call
            // returns true. After Dispose, the next call reaches 8104, whose fresh service has no
            // workflow loaded and returns false.
            api.SetWCFPortNumber("8104");
            Assert.True(api.ExecuteWorkflow());
            api.Dispose();
            Assert.False(api.ExecuteWorkflow());
        }
    }

    [Fact]
    public void FailuresAreLoggedAndRethrownIntact()
    {
        var log = Path.Combine(Path.GetTempPath(), "COMAPI.log");
        // When the log does not exist yet, the baseline is 0, so any append passes.
        var before = File.Exists(log) ? new FileInfo(log).Length : 0;
        ICaptureManagerComAPI api = new COMAPI.COMAPI();
        api.SetWCFPortNumber("8105");
        // Nothing listens on 8105, so the call fails. The test expects the WCF exception type to
        // come through and an entry to be appended to COMAPI.log.
        var ex = Assert.Throws<EndpointNotFoundException>(() => api.LoadWorkflow("Invoice"));
        // The stack trace must not start at a COMAPI frame, which shows the original trace was
        // kept.
        Assert.DoesNotMatch(@"^\s*at COMAPI\.", ex.StackTrace);
        Assert.True(new FileInfo(log).Length > before);

        using (var host = CaptureManagerService.Host("8106"))
        {
            api = new COMAPI.COMAPI();
            api.SetWCFPortNumber("8106");
            api.LoadWorkflow("Invoice");
            // Before ExecuteWorkflow the stub holds no results and raises a fault. The test
            // expects it to reach the caller as a FaultException.
            Assert.Throws<FaultException>(() => api.GetWorkflowResult("Reader", "Path"));
        }
    }
}
