using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>The garage, tuning, tracks and item shop, clicked as a player reaches them from the start.
    /// Cars and tracks by index (0 the first); part levels as the screen shows them (1 to 4).</summary>
    public class GarageTests
    {
        const string World = "iGUI/iGUICode_World.";

        /// <summary>A first run past the language prompt and the daily reward, on the main menu.</summary>
        static Game Menu()
        {
            return new Game().AtMenu();
        }

        /// <summary>The next run, on the main menu (a new day's reward closed if it shows).</summary>
        static void Again(Game game)
        {
            game.Restart();
            game.Run("frames 200", "click button87", "frames 2");
        }

        static int Int(Game game, string field) { return int.Parse(game.Get(World + field)); }

        /// <summary>The lock of each of the four cars or tracks: 1 locked, 0 owned.</summary>
        static string Locks(Game game, string list)
        {
            string[] locks = new string[4];
            for (int i = 0; i < 4; i++) locks[i] = game.Get(World + list + "." + i + ".nLock");
            return string.Join(" ", locks);
        }

        /// <summary>Clicks the shown banner, away long enough to count: one ad credit, then the rank dialog it opens is closed.</summary>
        static void ClickBanner(Game game)
        {
            Assert.True(SmartAd.Click(false, 5));
            game.Run("frames 1", "click image188", "frames 1");
        }

        /// <summary>An element on the screen: null when it does not show, else whether it takes clicks (not passive).</summary>
        static bool? Clickable(string screen, string name)
        {
            Match m = Regex.Match(screen, "^" + name + "(?: \"[^\"]*\")?( passive)?$", RegexOptions.Multiline);
            return m.Success ? !m.Groups[1].Success : (bool?)null;
        }

        [Fact]
        public void GarageBrowsesBuysACarWithCoinsAndKeepsTheConfirmedCar()
        {
            using (Game game = Menu())
            {
                // The tuning tabs show only after button74.
                Assert.Null(Clickable(game.Run("click button5", "screen"), "button90"));
                game.Run("click image143");
                Assert.Equal(1, Int(game, "g_nCarSel"));
                game.Run("swipe left", "frames 1");
                Assert.Equal(2, Int(game, "g_nCarSel"));
                // 15000 coins for car 2: too few; it stays locked and cannot be confirmed.
                Assert.Matches("button66 \"[^\"]*\\$15,000\" passive", game.Run("click button31", "click image8", "click button30", "screen"));
                Assert.Equal(8888, Int(game, "g_obs_nMoney"));
                Assert.Equal(1, Int(game, "lis_CarData.2.nLock"));
                Assert.Contains("container15", game.Run("screen"));

                game.Run("swipe right", "frames 1", "click button31", "frames 1");
                Assert.Equal(1, Int(game, "g_nCarSel"));
                Assert.Equal(3888, Int(game, "g_obs_nMoney"));
                Assert.Equal(0, Int(game, "lis_CarData.1.nLock"));
                string shown = game.Run("click image188", "click button30", "frames 1", "screen");
                Assert.Contains("label55 \"$3,888\"", shown);
                Assert.DoesNotContain("container15", shown);

                Again(game);
                shown = game.Run("click button5", "screen");
                Assert.Contains("label47 \"2. Raider\"", shown);
                Assert.Contains("label38 \"$3,888", shown);
                Assert.Equal(0, Int(game, "lis_CarData.1.nLock"));
                Assert.Equal(1, Int(game, "lis_CarData.2.nLock"));
            }
        }

        [Fact]
        public void CarActionSellsForCoinsOrForCoinsAndAdCredits()
        {
            using (Game game = Menu())
            {
                Again(game);
                // The garage's free-coins button: an interstitial clicked gives 5 ad credits and 20000 coins.
                game.Run("click button5", "click button73", "click button83", "click button71");
                Assert.True(SmartAd.Click(true, 10));
                game.Run("frames 1", "click button72", "click image188", "click button82", "frames 1");
                Assert.Equal(28888, Int(game, "g_obs_nMoney"));
                Assert.Equal(5, Int(game, "g_obs_Now_nAdvClick"));

                // Car 1 for 3000 coins and 5 ad credits; car 2 for 15000 coins; car 3 (40000) stays out of reach.
                game.Run("click image143", "click button67", "click image188");
                Assert.Equal(0, Int(game, "lis_CarData.1.nLock"));
                Assert.Equal(25888, Int(game, "g_obs_nMoney"));
                Assert.Equal(0, Int(game, "g_obs_Now_nAdvClick"));
                game.Run("click image143", "click button66", "click image188");
                Assert.Equal(0, Int(game, "lis_CarData.2.nLock"));
                Assert.Equal(10888, Int(game, "g_obs_nMoney"));
                string shown = game.Run("click image143", "click button66", "click button67", "screen");
                Assert.Matches("button66 \"[^\"]*\\$40,000\" passive", shown);
                Assert.Matches("button67 \"[^\"]*\\$25,000[^\"]*12\" passive", shown);
                Assert.Equal(1, Int(game, "lis_CarData.3.nLock"));

                Again(game);
                Assert.Equal(10888, Int(game, "g_obs_nMoney"));
                Assert.Equal("0 0 0 1", Locks(game, "lis_CarData"));
            }
        }

        [Fact]
        public void TuningBuysEquipsAndPaintsPartsThatLastIntoTheNextRun()
        {
            using (Game game = Menu())
            {
                game.Run("click button5", "click button74", "click button91", "click button100");
                Assert.Matches("button110 \"[^\"]*\\$1500 \\)\"", game.Run("screen"));
                game.Run("click button110");
                Assert.Equal(7388, Int(game, "g_obs_nMoney"));
                Assert.Equal(1, Int(game, "lis_CarData.0.nL_Engine"));
                Assert.Equal(1, Int(game, "lis_CarData.0.nB_Engine"));
                game.Run("click button99", "click button84");
                Assert.Equal(0, Int(game, "lis_CarData.0.nL_Engine"));
                // Level 4 costs 9000 coins, or 4500 and 5 ad credits: too few of both.
                game.Run("click button100", "click button100", "click button100", "click button110", "click button111");
                Assert.Equal(7388, Int(game, "g_obs_nMoney"));
                Assert.Equal(1, Int(game, "lis_CarData.0.nB_Engine"));
                // A colour shows on the car, but 3000 coins and 3 ad credits are needed to keep it.
                Assert.False(Clickable(game.Run("click button90", "click image96", "click button95", "screen"), "button95"));
                Assert.Equal(1, Int(game, "g_n_Cur_Sel_Car_Color"));
                Assert.Equal(0, Int(game, "lis_CarData.0.nColor"));

                Again(game);
                Assert.Equal(0, Int(game, "lis_CarData.0.nL_Engine"));
                Assert.Equal(1, Int(game, "lis_CarData.0.nB_Engine"));
                for (int i = 0; i < 8; i++) ClickBanner(game);
                Assert.Equal(8, Int(game, "g_obs_Now_nAdvClick"));
                // Brakes level 2: 1500 / 2 coins and 5 ad credits.
                game.Run("click button5", "click button74", "click button97", "click button100", "click button111");
                Assert.Equal(6638, Int(game, "g_obs_nMoney"));
                Assert.Equal(3, Int(game, "g_obs_Now_nAdvClick"));
                Assert.Equal(1, Int(game, "lis_CarData.0.nL_Brake"));
                game.Run("click button90", "click image100", "click button95");
                Assert.Equal(3638, Int(game, "g_obs_nMoney"));
                Assert.Equal(3, Int(game, "lis_CarData.0.nColor"));

                Again(game);
                Assert.Equal(3, Int(game, "lis_CarData.0.nColor"));
                Assert.Equal(1, Int(game, "lis_CarData.0.nB_Brake"));
                Assert.Contains("label38 \"$3,638  ADc: 0", game.Run("click button5", "screen"));
            }
        }

        [Fact]
        public void TracksBrowseBuyViewAndAskForTheRace()
        {
            using (Game game = Menu())
            {
                game.Run("click button98", "click button13", "click image109");
                Assert.Equal(1, Int(game, "g_nTrackSel"));
                game.Run("swipe left", "swipe left", "frames 1");
                Assert.Equal(3, Int(game, "g_nTrackSel"));
                // Track 3 costs 15000: too few coins; it stays locked and cannot be viewed.
                Assert.Matches("button68 \"[^\"]*\\$15,000\" passive", game.Run("click button17", "click button68", "click button16", "screen"));
                Assert.Equal(8888, Int(game, "g_obs_nMoney"));
                Assert.Equal(1, Int(game, "lis_SceneData.3.nLock"));

                game.Run("swipe right", "frames 1", "click button68", "click image188");
                Assert.Equal(0, Int(game, "lis_SceneData.2.nLock"));
                Assert.Equal(888, Int(game, "g_obs_nMoney"));
                string shown = game.Run("click button16", "screen");
                Assert.Contains("container7", shown);
                Assert.Contains("button29", shown);
                Assert.Contains("build index 4 loaded", game.Run("click button29", "frames 2"));

                Again(game);
                Assert.Equal(888, Int(game, "g_obs_nMoney"));
                Assert.Equal("0 1 0 1", Locks(game, "lis_SceneData"));
            }
        }

        [Fact]
        public void TrackUnlocksForCoinsAndAdCredits()
        {
            using (Game game = Menu())
            {
                Again(game);
                for (int i = 0; i < 4; i++) ClickBanner(game);
                // Track 1: 2000 coins and 4 ad credits (button69).
                game.Run("click button98", "click button13", "click image109", "click button69", "click image188");
                Assert.Equal(0, Int(game, "lis_SceneData.1.nLock"));
                Assert.Equal(6888, Int(game, "g_obs_nMoney"));
                Assert.Equal(0, Int(game, "g_obs_Now_nAdvClick"));
                Assert.Contains("button16", game.Run("screen"));
            }
        }

        [Fact]
        public void ItemShopSellsTheChosenQuantity()
        {
            using (Game game = Menu())
            {
                int missiles = Int(game, "g_nRec_Item_Missile");
                string shown = game.Run("click button4", "click image68", "click image94", "click image94", "click image93", "screen");
                Assert.Contains("label158 \"11\"", shown);
                Assert.Contains("label14 \"3300\"", shown);
                game.Run("click button54");
                Assert.Equal(5588, Int(game, "g_obs_nMoney"));
                Assert.Equal(missiles + 11, Int(game, "g_nRec_Item_Missile"));
                Assert.Contains("label10 \"" + (missiles + 11) + "\"", game.Run("screen"));

                // 19 rockets cost 5700, more than the 5588 coins left: the buy button goes.
                game.Run("click button52");
                for (int i = 0; i < 9; i++) game.Run("click image94");
                Assert.Contains("button54 did nothing", game.Run("click button54"));
                Assert.Contains("label158 \"19\"", game.Run("screen"));
                Assert.Equal(5588, Int(game, "g_obs_nMoney"));

                Again(game);
                Assert.Equal(5588, Int(game, "g_obs_nMoney"));
                Assert.Equal(missiles + 11, Int(game, "g_nRec_Item_Missile"));
            }
        }

        [Fact]
        public void APriceIsOfferedOnlyWhenTheCoinsAndTheAdCreditsCoverIt()
        {
            using (Game game = Menu())
            {
                // 8888 coins and no ad credits: the coin price of each locked car, never its coins-and-credits price.
                game.Run("click button5");
                for (int car = 0; car < XML_DB.g_lis_Car.Count; car++)
                {
                    string shown = game.Run("screen", "click image143");
                    bool locked = car > 0;
                    Assert.Equal(locked ? (int)XML_DB.g_lis_Car[car].Price <= 8888 : (bool?)null, Clickable(shown, "button66"));
                    Assert.Equal(locked ? false : (bool?)null, Clickable(shown, "button67"));
                }

                // Car 1 asks 3000 coins and 5 credits, track 1 2000 coins and 4 credits.
                Again(game);
                for (int i = 0; i < 4; i++) ClickBanner(game);
                Assert.Equal(false, Clickable(game.Run("click button5", "click image143", "screen"), "button67"));
                Assert.Equal(true, Clickable(game.Run("click image142", "click button30", "click button98", "click button13", "click image109", "screen"), "button69"));
                game.Run("click button15", "click button11");
                ClickBanner(game);
                Assert.Equal(true, Clickable(game.Run("click button5", "click image143", "screen"), "button67"));
            }
        }

        [Fact]
        public void PartLevelsRunFromOneToFourAndOnlyBoughtOnesCanBeFitted()
        {
            using (Game game = Menu())
            {
                // Engine level 3 bought (4000 coins): levels 1 and 2 are owned, 3 fitted, 4 for sale.
                game.Run("click button5", "click button74", "click button91", "click button100", "click button100", "click button110");
                Assert.Equal(2, Int(game, "lis_CarData.0.nB_Engine"));
                string[] levels = new string[5];
                game.Run("click button99", "click button99", "click button99");
                for (int lv = 0; lv < 5; lv++)
                {
                    levels[lv] = game.Run("screen");
                    game.Run("click button100");
                }
                for (int lv = 0; lv < 4; lv++)
                {
                    Assert.Equal(lv > 0 ? true : (bool?)null, Clickable(levels[lv], "button99"));
                    Assert.Equal(lv < 3 ? true : (bool?)null, Clickable(levels[lv], "button100"));
                    Assert.Equal(lv < 2 ? true : (bool?)null, Clickable(levels[lv], "button84"));
                    Assert.Equal(lv == 3 ? true : (bool?)null, Clickable(levels[lv], "button110"));
                }
                Assert.Matches("button110 \"[^\"]*\\( \\$9000 \\)\"", levels[3]);
                Assert.Matches("button111 \"[^\"]*\\( \\$4500 & ADc: 5 \\)\"", levels[3]);
                Assert.Equal(levels[3], levels[4]);
                Assert.Equal(3, Int(game, "lis_CarData.0.nSel_Engine"));
                // The engine tab again shows the fitted level 3, where the arrows and the buy then start.
                Assert.Null(Clickable(game.Run("click button91", "screen"), "button110"));
                Assert.Equal(2, Int(game, "lis_CarData.0.nSel_Engine"));

                // Another tab starts at its fitted level; the arrows still stop at level 1.
                game.Run("click button92", "click button99");
                Assert.Equal(0, Int(game, "lis_CarData.0.nSel_Turbo"));
                Assert.Null(Clickable(game.Run("screen"), "button84"));
            }
        }
    }
}
