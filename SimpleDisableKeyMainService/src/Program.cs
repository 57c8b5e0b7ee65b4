using System.ServiceProcess;

namespace SimpleDisableKeyMainService
{
    static class Program
    {
        /// <summary>
        /// The service's start: the host (the service control manager, or mono-service) runs it.
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new SimpleDisableKeyMainService.Main() });
        }
    }
}
