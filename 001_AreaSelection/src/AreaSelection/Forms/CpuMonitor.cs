using System.Windows.Forms;
using System.Management;
using System.Diagnostics;
using Microsoft.Win32;


namespace AreaSelection.Forms
{
	public class CpuMonitor
	{
			
		/// <summary>
		/// The counter is created once and shared by all reads, so each reading measures from the
		/// previous one.
		/// </summary>
		private static PerformanceCounter cpuCounter= new PerformanceCounter("Processor","% Processor Time","_Total");
		public static bool IsHighCpu
		{			
			get
			{				
				// The first read of a fresh counter is always 0, so the value is read twice and
				// the second one is kept.
				int cpu = (int)cpuCounter.NextValue();		
				cpu = (int)cpuCounter.NextValue();				
																
				bool app_not_responding = !Process.GetCurrentProcess().Responding;				
				// Readings of 80 percent or more count as high.
				bool cpu_too_high_for_user = (cpu >= 80 ? true : false);				
				
				return (cpu_too_high_for_user ? true : false);
			}
		}
	}
}
