/*
 * Checks the error popup texts of single languages without depending on the OS language.
 */
using System.Reflection;
using Xunit;

namespace SelreVia.Tests
{
    public class InternationalLanguagesTests
    {
        /// <summary>
        /// Fills the texts of one language, as getInstance does for the language of the OS.
        /// </summary>
        static InternationalLanguages TextsOf(string lang)
        {
            InternationalLanguages texts = new InternationalLanguages();
            // setAllText is non-public, so reflection calls it with the language code. Renaming it
            // or changing its parameters breaks this helper.
            typeof(InternationalLanguages).GetMethod("setAllText", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(texts, new object[] { lang });
            return texts;
        }

        [Theory]
        [InlineData("cn")]
        [InlineData("fr")]
        public void TheErrorPopupAsksToSkipAndNamesTheError(string lang)
        {
            InternationalLanguages texts = TextsOf(lang);

            // The class accepts both the ASCII and the full-width question mark, so the Chinese
            // text passes too.
            Assert.Matches("[?？]$", texts.IDS_TXT_POPUP_WANTTOSKIP);
            Assert.NotEqual(texts.IDS_TXT_POPUP_UNEXPECTEDREMOVE, texts.IDS_TXT_POPUP_ERROR);
        }
    }
}
