/*
 * Holds an enabled flag, true by default, and an empty label.
 */
namespace AreaSelection.Forms
{
	public class LaunchOptions
	{
		
		public bool Enabled = true;
		public string Label = "";
		
	}
}
