/*
 * Serves an assembly stored as a manifest resource of the executing assembly, plus the resources
 * inside it. The static constructor hooks the app domain's AssemblyResolve and ResourceResolve
 * events first, then loads the assembly named after the host plus '&', a request the
 * AssemblyResolve handler answers from the embedded bytes. Calling the empty Initialize is enough
 * to run that setup once.
 */
using System;
using System.IO;
using System.Reflection;
namespace AreaSelection.Forms
{
	class EmbeddedAssemblyLoader
	{
		static readonly Assembly resourceAssembly;

		static EmbeddedAssemblyLoader()
		{
			AppDomain.CurrentDomain.ResourceResolve+=new ResolveEventHandler(OnResourceResolve);
			AppDomain.CurrentDomain.AssemblyResolve+=new ResolveEventHandler(OnAssemblyResolve);
            Assembly loaded = Assembly.GetExecutingAssembly();
			String resourceName = GetResourceName(loaded);
			resourceAssembly=Assembly.Load(resourceName);
        }
		internal static void Initialize()
		{
		}
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
            Assembly executing = Assembly.GetExecutingAssembly();
			String text=GetResourceName(executing);
			if(args.Name.StartsWith(text))
			{
                Stream manifestResourceStream = executing.GetManifestResourceStream(text);
				byte[] data=StreamHelper.A(97L,manifestResourceStream);
                return Assembly.Load(data);
            }
			return null;
        }
		private static string GetResourceName(Assembly assembly)
		{
			String text = assembly.FullName;
			int num=text.IndexOf(',');
			if(num>=0)
				text=text.Substring(0,num);
			text = text + '&';
			return text;
        }
		private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
		{
			if (resourceAssembly != null)
			{
				foreach (String text in resourceAssembly.GetManifestResourceNames())
					if (text == args.Name)
						return resourceAssembly;
				return null;
			}
			return resourceAssembly;
		}
	}
}
