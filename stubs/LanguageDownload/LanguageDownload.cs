// STAND-IN for the helper that LanguageDialog.EnsureLanguageResources starts to download a
// language's resources (arguments: the address online, the local file, the product, the language,
// the version, and whether the language is new). Its server cannot be reached from here, so it
// reports the failure and exits non-zero; the program then falls back to English.
using System;

static class LanguageDownload
{
    static int Main(string[] args)
    {
        Console.Error.WriteLine("Could not download " + (args.Length > 0 ? args[0] : "the language resources") + ": the language server cannot be reached.");
        return 1;
    }
}
