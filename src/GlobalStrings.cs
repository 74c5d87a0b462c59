using System;

namespace SelreVia
{
    public static class GlobalStrings
    {
        /// <summary>
        /// Output folder (IDS_TXTFLD_OUTPUTFOLDER) that the caller sets; starts as the user's Videos folder.
        /// </summary>
        public static string outputFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
    }
}
