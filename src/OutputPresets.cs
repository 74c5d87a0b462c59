using System.Collections.Generic;

namespace SelreVia
{
    /// <summary>
    /// One output profile: the extension, with its dot, of the file that it writes at each output
    /// resolution it offers.
    /// </summary>
    public class OutputPresets
    {
        private Dictionary<string, string> extensions;

        public OutputPresets(Dictionary<string, string> extensionByResolution)
        {
            this.extensions = extensionByResolution;
        }

        public string GetOutputFormat(string resolution)
        {
            return this.extensions[resolution];
        }
    }
}
