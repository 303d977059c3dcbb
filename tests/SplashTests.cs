/*
 * Checks the opening splash: its image shows, is at half opacity one frame later, and a few frames
 * after that the menu level 1 is loaded with GlobalParam's stage at 10. Reloading level 0 must not
 * add a second GlobalParam object.
 */
using Xunit;

namespace Tests
{
    public class SplashTests
    {
        [Fact]
        public void SplashFadesThenAsksForTheMenuAndKeepsOneGlobalParam()
        {
            using (Game game = new Game())
            {
                Assert.Contains("image1\n", game.Run("frames 2", "screen"));
                string shown = game.Run("frames 1", "screen");
                Assert.Contains("image1 opacity=0.5", shown);
                game.Run("frames 3");
                Assert.Equal("1", game.Get("Application.loadedLevel"));
                Assert.Equal("10", game.Get("GlobalParam.g_nWorldGUIStage"));

                // Matching by name also counts clones, so a count of 1 shows that no second
                // GlobalParam was made.
                game.Run("load 0", "frames 1");
                int count = 0;
                foreach (UnityEngine.GameObject go in UnityEngine.Player.Objects)
                    if (go.name.Contains("GlobalParam")) count++;
                Assert.Equal(1, count);
            }
        }
    }
}
