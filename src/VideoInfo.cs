/*
 * Runs ffprobe on a video file and fills this object's fields from the stream and format sections
 * it prints. getAudioVideoInfo captures the output, extractBlocks cuts it into sections ordered
 * video, audio, then format, and extractValue pulls single key values out of one section. Duration
 * is held both as a text string and as hundredths of a second, and each setter rewrites the other.
 * The result is "Ok" only when parsing succeeds, the 32-bit height check passes and the first
 * block's codec is HEVC; otherwise it is a localized message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using NLog;


namespace SelreVia
{
    /// <summary>
    /// A simple class to call ffprobe and decode and encapsulate the information returned by ffprobe
    /// </summary>
    public class VideoInfo
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Setting the path also stores the name without folder or extension, so "clip.mkv" gives
        /// filename "clip".
        /// </summary>
        public string filePath
        {
            get { return filePathString; }
            set
            {
                filename = System.IO.Path.GetFileNameWithoutExtension(value);
                filePathString = value;
            }
        }
        private string filePathString;

        public string filename { get; set; }
        public string codec { get; set; }
        public string colorMode { get; set; }
        public string resolution { get; set; }
        public int height { get; set; }
        public int width { get; set; }
        public int bitrate { get; set; }
        /// <summary>
        /// Splits on ':' and '.', needs four numeric parts, converts them to seconds and hands that
        /// to durationMS, which rewrites the string with colons: "01:02:03.04" gives 3723.04
        /// seconds, 372304 stored, and the string becomes "01:02:03:04".
        /// </summary>
        public string duration
        {
            get { return durationString; }
            set
            {
                durationString = value;
                string[] parts = durationString.Split(":.".ToCharArray());
                durationMS = (Convert.ToUInt32(parts[0]) * 360000u + Convert.ToUInt32(parts[1]) * 6000u
                             + Convert.ToUInt32(parts[2]) * 100u + Convert.ToUInt32(parts[3])) / 100d;
            }
        }
        private string durationString;
        //in 100th of second
        public double durationMS
        {
            get { return _durationMS; }
            set
            {
                long remaining = Convert.ToInt64(value * 100d);
                long hundredths = remaining % 100L;
                remaining /= 100L;
                long seconds = remaining % 60L;
                remaining /= 60L;
                long minutes = remaining % 60L;
                remaining /= 60L;
                long hours = remaining;
                durationString = string.Format("{0:00}:{1:00}:{2:00}:{3:00}", hours, minutes, seconds, hundredths);
                _durationMS = value * 100d;
            }
        }
        private double _durationMS;

        public string audioCodec { get; set; }
        public string audioBitrate { get; set; }

        /// <summary>
        /// Fields are filled as parsing proceeds, so a failure part way leaves earlier values set.
        /// </summary>
        public string getAudioVideoInfo(string inputPath)
        {
            ProcessStartInfo cmd = new ProcessStartInfo("FFMpegBinaries/ffprobe.exe", " -show_format -show_streams -i " +
                                                         "\"" + inputPath + "\" ");
            cmd.CreateNoWindow = true;
            cmd.UseShellExecute = false;
            cmd.RedirectStandardOutput = true;
            cmd.RedirectStandardError = true;

            Process proc = new Process();

            proc.StartInfo = cmd;
            proc.Start();
            // Both pipes are read before the wait, one of them in the background, so that a probe
            // that prints more than a pipe holds never waits for this process to read it.
            Task<string> errorRead = proc.StandardError.ReadToEndAsync();
            string resultsprint = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();

            string errorprint = errorRead.Result;
            proc.Dispose();

            // After this, blocks[0] is the first video section, blocks[1] the first audio section
            // if any, and the last entry the format section.
            List<string> blocks = extractBlocks(resultsprint, @"(\[STREAM\]|\[/STREAM\]|\[FORMAT\]|\[/FORMAT\])");
            try
            {
                // A missing key makes extractValue return null, so the parse throws and the catch
                // below reports the file as unsupported.
                this.durationMS = double.Parse(extractValue(blocks[blocks.Count - 1], "duration=", "\r\n"), CultureInfo.InvariantCulture);
                
                this.codec = extractValue(blocks[0], "codec_name=", "\r\n");
                this.codec = this.codec.ToUpper();
                
                this.width = int.Parse(extractValue(blocks[0], "width=", "\r\n"), CultureInfo.InvariantCulture);
                this.height = int.Parse(extractValue(blocks[0], "height=", "\r\n"), CultureInfo.InvariantCulture);
                // Heights a few lines above a standard size map back to it, so 1088 becomes 1080;
                // other heights stay unchanged.
                this.height = (this.height == 2168 || this.height == 2176) ? 2160 : this.height;
                this.height = (this.height == 1088 || this.height == 1096) ? 1080 : this.height;
                this.height = (this.height == 728 || this.height == 736) ? 720 : this.height;
                this.height = (this.height == 488 || this.height == 496) ? 480 : this.height;

                this.bitrate = int.Parse(extractValue(blocks[blocks.Count - 1], "bit_rate=", "\r\n"), CultureInfo.InvariantCulture);
                // Integer division by 1000, so 4500999 becomes 4500; a bit_rate above int.MaxValue
                // fails the parse and lands in the catch.
                this.bitrate = bitrate / 1000;
            }
            catch (Exception e)
            {
                logger.Error("Error while parsing vedio info", e);
                // Assigning through the duration setter also resets durationMS to 0; filePath is
                // left unset on this path.
                this.duration = "00:00:00.00";
                this.codec = "";
                this.colorMode = "";
                this.resolution = "";
                this.bitrate = 0;
                logger.Error("\r\n" + resultsprint);
                return InternationalLanguages.getInstance().IDS_TXT_UNSUPPORTED;
            }
            try
            {
                // With only video and format sections, blocks[1] is the format section, so "None"
                // is stored; with a single section the index throws and the file is reported
                // unsupported.
                if (blocks[1].Contains("codec_type=audio"))
                {
                    this.audioCodec = extractValue(blocks[1], "codec_name=", "\r\n");
                    this.audioCodec = this.audioCodec.ToUpper();
                    this.audioBitrate = extractValue(blocks[1], "bit_rate=", "\r\n");
                }
                else
                {
                    this.audioCodec = "None";
                    this.audioBitrate = "None";
                }
            }
            catch (Exception e)
            {
                logger.Error("Error while parsing audio info", e);
                logger.Error("\r\n" + resultsprint);
                return InternationalLanguages.getInstance().IDS_TXT_UNSUPPORTED;
            }
            // Reached only when both parses succeeded, so filePath and filename are set just for
            // files that parsed.
            this.filePath = inputPath;
            // Checked before the codec test, so a tall non-HEVC file on a 32-bit platform gets the
            // 64-bit message.
            if (this.height > 1089 && OSInfo.OSPlatform == "32bit")
                return InternationalLanguages.getInstance().IDS_UHD_REQUIRES_64_BIT;
            
            if (codec != "HEVC")
                return InternationalLanguages.getInstance().IDS_TXT_UNSUPPORTED;

            return "Ok";
        }

        /// <summary>
        /// startString is used as a regex pattern; the result is the text after its first match up
        /// to the next endString, and an absent key makes index [1] throw, which is logged and
        /// returns null.
        /// </summary>
        private string extractValue(string sourceString, string startString, string endString)
        {
            try
            {
                string afterStart = Regex.Split(sourceString, startString)[1];
                return Regex.Split(afterStart, endString)[0];
            }
            catch (Exception e)
            {
                logger.Error(string.Format("Error while extracting value from string: {0}\r\n{1}\r\n{2}",
                                            sourceString, startString, endString), e);
            }

            return null;
        }
        /// <summary>
        /// Regex.Split keeps the captured markers as their own elements, but they hold none of the
        /// keys, so the three passes drop them while keeping each kind in output order.
        /// </summary>
        private List<string> extractBlocks(string sourceString, string separatorPattern)
        {
            string[] s;
            List<string> streams = new List<string>();
            try
            {
                s = Regex.Split(sourceString, separatorPattern);


                for (long i = 0; i < s.LongLength; i++)
                {
                    if (s[i].Contains("codec_type=video"))
                        streams.Add(s[i]);
                }
                for (long i = 0; i < s.LongLength; i++)
                {
                    if (s[i].Contains("codec_type=audio"))
                        streams.Add(s[i]);
                }
                for (long i = 0; i < s.LongLength; i++)
                {
                    if (s[i].Contains("filename="))
                        streams.Add(s[i]);
                }

                return streams;
            }
            catch (Exception e)
            {
                logger.Error("Error occured while reading extracting infromation strings form ffprobe output", e);
            }

            return null;
        }
    }
}
