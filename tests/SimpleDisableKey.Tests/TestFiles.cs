using System;
using System.IO;

namespace SimpleDisableKey.Tests
{
    /// <summary>
    /// Settings files for the tests, in a folder of their own under the temporary folder.
    /// </summary>
    public static class TestFiles
    {
        public static readonly string Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sdk-tests-" + Guid.NewGuid().ToString("N"));

        public static string Path(string name)
        {
            Directory.CreateDirectory(Folder);
            return System.IO.Path.Combine(Folder, name);
        }

        public static string Write(string name, string text)
        {
            string file = Path(name);
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>
        /// Two rules in an older layout, without the later columns: Ctrl+A always, and F1 while
        /// notepad is in front.
        /// </summary>
        public const string TwoRules = @"<NewDataSet>
  <table><hotkey>A</hotkey><ctrl>true</ctrl><shift>false</shift><alt>false</alt><altgr>false</altgr><win>false</win><apps>false</apps>
    <disablemode>0</disablemode><dprogram /><dschedulestart /><dscheduleend /><dscheduleday /><shoulddisable>false</shoulddisable><keycode>65</keycode><state>0</state></table>
  <table><hotkey>F1</hotkey><ctrl>false</ctrl><shift>false</shift><alt>false</alt><altgr>false</altgr><win>false</win><apps>false</apps>
    <disablemode>1</disablemode><dprogram>notepad</dprogram><dschedulestart /><dscheduleend /><dscheduleday /><shoulddisable>false</shoulddisable><keycode>112</keycode><state>0</state></table>
</NewDataSet>";
    }
}
