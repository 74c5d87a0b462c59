using System;

namespace SelreVia
{
    public static class OSInfo
    {
        /// <summary>
        /// "64bit" or "32bit", by the operating system.
        /// </summary>
        public static string OSPlatform
        {
            get { return Environment.Is64BitOperatingSystem ? "64bit" : "32bit"; }
        }
    }
}
