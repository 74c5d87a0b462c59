using System.Diagnostics;
namespace SelreVia
{
    /// <summary>
    ///  This class combines an input video file information with
    ///  an output file information in a single conversion task.
    /// </summary>
    public class ConversionTask
    {
        //Position in list.
        public int listID { get; set; }

        public bool IsConversionEnabled { get; set; }

        private OutputPresets _outputFormat;
        public OutputPresets outputFormat
        {
            get { return _outputFormat; }
            set
            {
                _outputFormat = value;
                // Without an existing name, the default is the output folder plus the source file
                // name without its extension.
                if (string.IsNullOrEmpty(this.outputFullFilename))
                {
                    //Set default folder and file name.
                    this.outputFullFilename = System.IO.Path.Combine(GlobalStrings.outputFolder, videoInfo.filename);
                }
                else
                {
                    //Update folder name and keep the file name.
                    this.outputFullFilename = System.IO.Path.Combine(GlobalStrings.outputFolder,
                        System.IO.Path.GetFileNameWithoutExtension(this.outputFullFilename));
                }

                // Set only once, so it keeps the first name chosen, extension included.
                if (string.IsNullOrWhiteSpace(this.originalOutputFullFilename))
                {
                    this.originalOutputFullFilename = this.outputFullFilename + System.IO.Path.GetExtension(_outputFormat.GetOutputFormat(this.outputResolution));
                }

                // Relies on outputResolution being set before outputFormat, since the extension
                // depends on it.
                this.outputFullFilename += _outputFormat.GetOutputFormat(this.outputResolution);
            }
        }

        public string originalOutputFullFilename { get; set; }

        public string outputFullFilename { get; set; }
        
        public VideoInfo videoInfo;

        public Process proc { get; set; }

        public ConversionStatus status { get; set; }

        public double progress { get; set; }

        public string errorOcurred { get; set; }

        public string outputResolution { get; set; }
    }
}
