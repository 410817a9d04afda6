// Stand-in for the capture manager service (the maker's server and its workflow engine): executing a
// workflow turns the parameters sent for it into its results.
using Calbevex.BELVIZA.API;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace CaptureManager
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class CaptureManagerService : ICaptureManager
    {
        private string workflowName;
        private Dictionary<string, string> parameters = new Dictionary<string, string>();
        private Dictionary<string, string> results = new Dictionary<string, string>();

        public static ServiceHost Host(string port)
        {
            var host = new ServiceHost(new CaptureManagerService());
            host.AddServiceEndpoint(typeof(ICaptureManager), new BasicHttpBinding(),
                "http://localhost:" + port + "/CaptureManager");
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            var host = Host(args.Length > 0 ? args[0] : "8000");
            Console.WriteLine("Listening on " + host.Description.Endpoints[0].Address);
            Thread.Sleep(Timeout.Infinite);
        }

        public void LoadWorkflow(string workflowName, string cultureCode)
        {
            this.workflowName = workflowName;
            parameters = new Dictionary<string, string>();
            results = new Dictionary<string, string>();
        }

        public void AddWorkflowParameter(string activityName, string propertyName, string value)
        {
            parameters[activityName + "." + propertyName] = value;
        }

        public bool ExecuteWorkflow()
        {
            if (workflowName == null)
            {
                return false;
            }
            results = new Dictionary<string, string>(parameters);
            return true;
        }

        public string GetWorkflowResult(string activityName, string propertyName)
        {
            string value;
            if (!results.TryGetValue(activityName + "." + propertyName, out value))
            {
                throw new FaultException("No result for " + activityName + "." + propertyName);
            }
            return value;
        }

        public Dictionary<string, string> GetWorkflowResults()
        {
            return results;
        }
    }
}
