// Stand-in for System.Deployment.Application.ApplicationDeployment (ClickOnce), which Mono lacks.
// A program started here is never a ClickOnce deployment, so IsNetworkDeployed is false and
// CurrentDeployment refuses, as the framework's class does outside a deployment.
using System;

namespace System.Deployment.Application
{
    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("Application identity is not set."); }
        }

        public string DataDirectory
        {
            get { throw new InvalidDeploymentException("Application identity is not set."); }
        }
    }

    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message)
            : base(message)
        {
        }
    }
}
