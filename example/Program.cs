using System;
using System.Collections.Generic;

namespace SelreVia.Example
{
    /// <summary>
    /// Probes each movie named on the command line and prints the verdict with codec, size and
    /// duration; for an accepted movie, also the output file name of a conversion task. Run it from
    /// its own output folder, where FFMpegBinaries/ffprobe.exe sits.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // UTF-8, so that Korean and Chinese texts print whichever locales this machine has generated.
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            foreach (string path in args)
            {
                VideoInfo info = new VideoInfo();
                string verdict = info.getAudioVideoInfo(path);
                Console.WriteLine("{0}: {1} ({2} {3}x{4}, {5})", path, verdict, info.codec, info.width, info.height, info.duration);

                if (verdict == "Ok")
                {
                    ConversionTask task = new ConversionTask();
                    task.videoInfo = info;
                    task.outputResolution = "Original";
                    task.outputFormat = new OutputPresets(new Dictionary<string, string> { { "Original", ".mp4" } });
                    Console.WriteLine("  output: " + task.outputFullFilename);
                }
            }
        }
    }
}
