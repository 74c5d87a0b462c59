/*
 * Checks how a conversion task builds its output path from GlobalStrings.outputFolder, the probed
 * source's file name and the extension that the preset gives for the chosen resolution. The test
 * assigns outputFormat again after each change of folder and resolution.
 * originalOutputFullFilename keeps the first path.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace SelreVia.Tests
{
    public class ConversionTaskTests
    {
        [Fact]
        public void NamesTheOutputAfterTheSourceAndMovesItWithTheFolder()
        {
            VideoInfo info = new VideoInfo();
            // Probing sets filename to "hevc clip", which both expected paths reuse.
            info.getAudioVideoInfo(Media.HevcClip);
            OutputPresets preset = new OutputPresets(new Dictionary<string, string> { { "1080p", ".mp4" }, { "2160p", ".mkv" } });
            ConversionTask task = new ConversionTask();
            task.videoInfo = info;
            task.outputResolution = "1080p";

            // outputFolder is static, so this value stays in place for every later test in the
            // run.
            GlobalStrings.outputFolder = Path.Combine(Media.Folder, "first");
            task.outputFormat = preset;
            string first = Path.Combine(Media.Folder, "first", "hevc clip.mp4");
            Assert.Equal(first, task.outputFullFilename);
            Assert.Equal(first, task.originalOutputFullFilename);

            // The extension follows the resolution; the original name stays the first one.
            GlobalStrings.outputFolder = Path.Combine(Media.Folder, "second");
            task.outputResolution = "2160p";
            task.outputFormat = preset;
            Assert.Equal(Path.Combine(Media.Folder, "second", "hevc clip.mkv"), task.outputFullFilename);
            Assert.Equal(first, task.originalOutputFullFilename);
        }
    }
}
