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

    /// <summary>
    /// The program's registry helper, under the service's namespace.
    /// </summary>
    class RegistryHelper2 : SimpleDisableKey.RegistryHelper2
    {
    }
}
