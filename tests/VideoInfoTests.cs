/*
 * Probes the clips that Media makes with ffmpeg and checks the fields VideoInfo fills for an
 * accepted HEVC movie, for a refused codec and for a file that is no movie, plus how the duration
 * text is read.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace SelreVia.Tests
{
    public class VideoInfoTests
    {
        [Fact]
        public void AcceptsHevcAndReadsItsStreams()
        {
            VideoInfo info = new VideoInfo();

            Assert.Equal("Ok", info.getAudioVideoInfo(Media.HevcClip));
            Assert.Equal("HEVC", info.codec);
            Assert.Equal(64, info.width);
            // The clip is coded 1088 high, so 1080 shows the snapped height.
            Assert.Equal(1080, info.height);
            Assert.Equal("00:00:01:00", info.duration);
            // durationMS counts hundredths: one second gives 100, just as 00:01:23.50 gives 8350
            // below.
            Assert.Equal(100d, info.durationMS);
            // A one-second file's overall rate, in kbit/s.
            Assert.Equal(new FileInfo(Media.HevcClip).Length * 8 / 1000, info.bitrate);
            Assert.Equal("AAC", info.audioCodec);
            Assert.Equal("hevc clip", info.filename);
        }

        [Fact]
        public async Task ReadsAProbeOutputLongerThanThePipeHolds()
        {
            VideoInfo info = new VideoInfo();
            // The probe runs on the thread pool so that a hang can't block the test itself.
            Task<string> probe = Task.Run(() => info.getAudioVideoInfo(Media.LongCommentClip));

            // A probe that hangs loses the race to the delay.
            Assert.Same(probe, await Task.WhenAny(probe, Task.Delay(TimeSpan.FromMinutes(1))));
            Assert.Equal("Ok", await probe);
        }

        [Fact]
        public void RefusesOtherCodecsAndReportsNoAudio()
        {
            VideoInfo info = new VideoInfo();

            // A refused codec returns the localized IDS_TXT_UNSUPPORTED text and still fills
            // codec.
            Assert.Equal(InternationalLanguages.getInstance().IDS_TXT_UNSUPPORTED, info.getAudioVideoInfo(Media.H264Clip));
            Assert.Equal("H264", info.codec);
            Assert.Equal("None", info.audioCodec);
        }

        [Fact]
        public void RefusesAFileThatIsNoMovie()
        {
            VideoInfo info = new VideoInfo();

            Assert.Equal(InternationalLanguages.getInstance().IDS_TXT_UNSUPPORTED, info.getAudioVideoInfo(Media.NoMovie));
            Assert.Equal("00:00:00:00", info.duration);
            // A failed probe leaves filename null and duration at zero.
            Assert.Null(info.filename);
        }

        [Fact]
        public void ReadsTheDurationTextAsHundredths()
        {
            VideoInfo info = new VideoInfo();

            // The setter accepts a dot before the hundredths, and the getter gives them back after
            // a colon.
            info.duration = "00:01:23.50";

            Assert.Equal(8350d, info.durationMS);
            Assert.Equal("00:01:23:50", info.duration);
        }
    }
}
