/*
 * Declares the WCF contract for the capture manager service. A client loads a workflow by name and
 * culture, adds values keyed by activity and property, executes it, then reads one result or all
 * of them.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Calbevex.BELVIZA.API
{
    [ServiceContract]
    public interface ICaptureManager
    {
        [OperationContract]
        void LoadWorkflow(string workflowName, string cultureCode);

        [OperationContract]
        void AddWorkflowParameter(string activityName, string propertyName, string value);

        [OperationContract]
        bool ExecuteWorkflow();

        [OperationContract]
        string GetWorkflowResult(string activityName, string propertyName);

        [OperationContract]
        Dictionary<string, string> GetWorkflowResults();
    }
}
