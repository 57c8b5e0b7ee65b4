/*
 * Declares an internal one-string attribute whose constructor ignores the argument.
 */
using System;
using System.Windows.Forms;

namespace AreaSelection.Forms
{
	internal class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute(string str)
		{
        }
	}
}
