/*
 * Runs one workflow through the COM API from the command line. An optional first argument sets the
 * service port, then it sends two reader parameters, executes the workflow and prints the results.
 */
using COMAPI;
using System;

class Program
{
    static void Main(string[] args)
    {
        ICaptureManagerComAPI api = new COMAPI.COMAPI();
        if (args.Length > 0)
        {
            api.SetWCFPortNumber(args[0]);
        }
        api.LoadWorkflow("Invoice", "en-US");
        api.AddWorkflowParameter("Reader", "Path", "invoice.pdf");
        api.AddWorkflowParameter("Reader", "Pages", "2");
        Console.WriteLine("ExecuteWorkflow: " + api.ExecuteWorkflow());
        Console.WriteLine("Reader.Path: " + api.GetWorkflowResult("Reader", "Path"));
        var results = api.GetWorkflowResults();
        // Enumerating the results yields their keys, so each value is looked up by key.
        foreach (var key in results)
        {
            Console.WriteLine(key + " = " + results[key]);
        }
        ((IDisposable)api).Dispose();
    }
}
