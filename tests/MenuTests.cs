/*
 * Runs a fresh Game to the menu and checks the first run: the language prompt container25 over a
 * passive container2, label55 showing $8,888 and the AORQ.DAT save. After a flag click and
 * Restart, the prompt is gone and the language read back is the one chosen.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void SplashLeadsToTheMenuWhichSavesAndReadsBackItsState()
        {
            using (Game game = new Game())
            {
                string shown = game.Run("frames 200", "screen");
                Assert.Contains("container2 passive", shown);
                Assert.Contains("container25", shown);
                Assert.Contains("label55 \"$8,888\"", shown);
                Assert.True(File.Exists(Path.Combine(game.SaveDir, "AORQ.DAT")));

                game.Run("click image43", "frames 2");
                string language = game.Get("XML_DB.g_str_Lang");
                game.Restart();
                shown = game.Run("frames 200", "screen");
                Assert.DoesNotContain("container25", shown);
                Assert.Contains("container2", shown);
                Assert.Contains("label55 \"$8,888\"", shown);
                Assert.Equal(language, game.Get("XML_DB.g_str_Lang"));
            }
        }
    }
}
