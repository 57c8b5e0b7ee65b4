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
		private static bool counterStarted = false;
		public static bool IsHighCpu
		{			
			get
			{				
				// The first read of a fresh counter is always 0, so that read alone is taken twice
				// and the second one kept; every later read measures from the one before it.
				int cpu = (int)cpuCounter.NextValue();		
				if (!counterStarted) { counterStarted = true; cpu = (int)cpuCounter.NextValue(); }
																
				// Readings of 80 percent or more count as high.
				return cpu >= 80;
			}
		}
	}
}
