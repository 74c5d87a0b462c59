using System;
using System.Diagnostics;
using System.IO;

namespace SelreVia.Tests
{
    /// <summary>
    /// Movies that ffmpeg makes once per run, and a runner for the programs that the tests start.
    /// </summary>
    static class Media
    {
        public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "selrevia-tests-" + Guid.NewGuid().ToString("N"))).FullName;

        // Coded 1088 high, which VideoInfo snaps to 1080.
        static readonly Lazy<string> hevc = new Lazy<string>(() => Make("hevc clip.mp4",
            "-f lavfi -i testsrc=size=64x1088:rate=10 -f lavfi -i sine -t 1 -c:v libx265 -x265-params log-level=error -c:a aac"));
        static readonly Lazy<string> h264 = new Lazy<string>(() => Make("h264.mp4",
            "-f lavfi -i testsrc=size=160x120:rate=10 -t 1 -c:v libx264"));
        // Its comment makes ffprobe print more than a pipe holds.
        static readonly Lazy<string> longComment = new Lazy<string>(() => Make("long comment.mp4",
            "-f lavfi -i testsrc=size=64x64:rate=10 -t 1 -c:v libx265 -x265-params log-level=error -metadata comment=" + new string('x', 100000)));
        static readonly Lazy<string> noMovie = new Lazy<string>(() =>
        {
            string path = Path.Combine(Folder, "notes.txt");
            File.WriteAllText(path, "This is no movie.");
            return path;
        });

        public static string HevcClip { get { return hevc.Value; } }
        public static string H264Clip { get { return h264.Value; } }
        public static string LongCommentClip { get { return longComment.Value; } }
        public static string NoMovie { get { return noMovie.Value; } }

        static string Make(string name, string arguments)
        {
            string path = Path.Combine(Folder, name);
            Run("ffmpeg", "-loglevel error -y " + arguments + " \"" + path + "\"", null);
            return path;
        }

        /// <summary>
        /// Runs a program from the tests' folder to its end, with LANG set when lang is given, and
        /// returns what it printed.
        /// </summary>
        public static string Run(string program, string arguments, string lang)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.StandardOutputEncoding = System.Text.Encoding.UTF8;
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            if (lang != null)
            {
                start.EnvironmentVariables.Remove("LC_ALL");
                start.EnvironmentVariables.Remove("LC_MESSAGES");
                start.EnvironmentVariables["LANG"] = lang;
            }
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(program + " " + arguments + " exited with " + process.ExitCode);
                return output;
            }
        }
    }
}
