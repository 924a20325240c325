/*
 * Declares the kernel32 FreeConsole function, which detaches the process from its console.
 */
using System.Runtime.InteropServices;

namespace TrueLastLogon
{
    public class Win32
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeConsole();
    }
}
