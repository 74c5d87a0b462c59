using System;
using Xunit;

namespace SelreVia.Tests
{
    /// <summary>
    /// Runs the example as a user would, so that the texts come from the language of its LANG.
    /// </summary>
    public class ExampleTests
    {
        static string[] RunExample(string lang, params string[] paths)
        {
            string output = Media.Run("mono", "SelreVia.Example.exe \"" + string.Join("\" \"", paths) + "\"", lang);
            // Mono notes, once, that PresentationFramework (named by the ThemeInfo attribute) is
            // not on this machine.
            return Array.FindAll(output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries), line => !line.StartsWith("Can't find custom attr"));
        }

        [Fact]
        public void AcceptsOnlyTheHevcClipAndNamesItsOutput()
        {
            string[] lines = RunExample("fr_FR.UTF-8", Media.HevcClip, Media.H264Clip, Media.NoMovie);

            Assert.Equal(Media.HevcClip + ": Ok (HEVC 64x1080, 00:00:01:00)", lines[0]);
            Assert.StartsWith("  output: ", lines[1]);
            Assert.EndsWith("hevc clip.mp4", lines[1]);
            Assert.StartsWith(Media.H264Clip + ": Format non pris en charge", lines[2]);
            Assert.StartsWith(Media.NoMovie + ": Format non pris en charge", lines[3]);
        }

        [Theory]
        [InlineData("zh_CN.UTF-8", "不支持的格式")]
        [InlineData("ko_KR.UTF-8", "지원하지 않는 포맷")]
        [InlineData("de_DE.UTF-8", "Unsupported Format")]
        public void GivesTheTextsInTheLanguageOfTheSystem(string lang, string unsupported)
        {
            string[] lines = RunExample(lang, Media.NoMovie);

            Assert.Equal(new[] { Media.NoMovie + ": " + unsupported + " ( 0x0, 00:00:00:00)" }, lines);
        }
    }
}
