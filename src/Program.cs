/*
 * Shows the install dialog, prints the chosen directory and exits 0 on confirmation, otherwise
 * exits 1.
 */
using System;

namespace AscInstaller;

public static class Program
{
    [STAThread]
    public static int Main()
    {
        var window = new InstallWindow();
        // A false or null dialog result both fall through to exit code 1.
        if (window.ShowDialog() == true)
        {
            Console.WriteLine(window.SelectedDirectory);
            return 0;
        }

        return 1;
    }
}
