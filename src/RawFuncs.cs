using System;
using System.Text;
using System.Runtime.InteropServices;
namespace wsdlIT
{
#pragma warning disable IDE1006 // Naming Styles

    /// <summary>
    /// Wraps Win32 calls as static members; nothing here keeps state.
    /// </summary>
    class RawFuncs
    {
        private const int MAX_PATH = 255;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
          [MarshalAs(UnmanagedType.LPTStr)]
           string path,
          [MarshalAs(UnmanagedType.LPTStr)]
           StringBuilder shortPath,
           int shortPathLength);

        public static String GetShortPath(String path)
        {
            // The buffer holds MAX_PATH characters; when the call fails or the short path does not
            // fit, the path is returned as given.
            StringBuilder shortPath = new StringBuilder(MAX_PATH);
            int length = GetShortPathName(path, shortPath, MAX_PATH);
            return length > 0 && length < MAX_PATH ? shortPath.ToString() : path;
        }

    }
#pragma warning restore IDE1006 // Naming Styles

}
