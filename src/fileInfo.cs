/*
 * Plain record for one listed file: display texts for name, audio, path, duration and status, plus
 * numeric profile, progress, resolution and video size values.
 */
namespace SelreVia
{
    public class fileInfo
    {
        public string fileName;
        public string audio;
        public string path;
        public string duration;
        public string status;
        public int profile;
        public double progressConv;

        //used to track checkboxes after deleting task by user
        public bool chckboxStatus;
        public int resolutionType;
        public int videoHeight;
        public int videoWidth;
        public int selectedResolution;
    }
}
