using System;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class OnlineTests
    {
        /// <summary>The menu after its opening, with the language prompt and the daily reward closed.</summary>
        static Game Menu()
        {
            return new Game().AtMenu();
        }

        /// <summary>
        /// Reflection handle on the world GUI's private clock-offset field. SetValue on it moves
        /// the game's clock without a server round-trip.
        /// </summary>
        static readonly FieldInfo Delta = typeof(iGUICode_World).GetField("g_nSysTimeDelta", BindingFlags.NonPublic | BindingFlags.Instance);

        [Fact]
        public void ScorePostedFromTheMenuComesBackInTheRanking()
        {
            using (Game game = Menu())
            {
                // The key is held across one frame so its down and up are seen apart. The 60
                // frames leave time for the post's reply before g_nRec_UID is read.
                game.Run("key K down", "frames 1", "key K up", "frames 2", "type textfield1 Ace", "click button41", "frames 60");
                // 1 after a post, where the next test reads -1 when nothing was posted.
                Assert.Equal("1", game.Get("iGUI/iGUICode_World.g_nRec_UID"));
                // Goes through to the ranking list and picks entry 6 of the filter dropdown.
                string shown = game.Run("click button1", "click button11", "click button6", "frames 2", "select dropDownList1 6", "frames 2", "screen");
                // The first row: its name (label191) and its score (label221).
                Assert.Contains("label191 \"Ace\"", shown);
                Assert.Contains("label221 \"1000\"", shown);
                // Filter entry 7 gives a list without the posted name.
                Assert.DoesNotContain("label191 \"Ace\"", game.Run("select dropDownList1 7", "frames 2", "screen"));
                // A server error page for the list leaves the filter usable.
                WWW.Server = (url, form) => url.EndsWith("getIndvDailyTotal2.php") ? "<html>\n<b>Error</b>\n</html>" : GameServer.Answer(url, form);
                // A dropdown line marked passive in the dump would mean the error page left the
                // filter disabled.
                Assert.DoesNotMatch("dropDownList1 .*passive", game.Run("select dropDownList1 6", "frames 2", "screen"));
            }
        }

        [Fact]
        public void NameShorterThanThreeLettersIsNotPosted()
        {
            using (Game game = Menu())
            {
                // The same steps as a successful post, but with a two-letter name.
                game.Run("key K down", "frames 1", "key K up", "frames 2", "type textfield1 Al", "click button41", "frames 60");
                // container19 is still on screen and the uid stays -1, so nothing was posted.
                Assert.Contains("container19", game.Run("screen"));
                Assert.Equal("-1", game.Get("iGUI/iGUICode_World.g_nRec_UID"));
                // With the server's clock 2 hours before the UTC day's end, the game's day (8 hours ahead) has 18 left.
                long now = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                // now % 86400 is the seconds into this clock's day, so now + delta lands on
                // 22:00:30. Eight hours ahead that is 06:00:30, leaving 17 h 59 min 30 s, shown as
                // 17 and 59. The extra 30 s keep the minutes from tipping while the frame runs.
                Delta.SetValue(iGUICode_World.getInstance(), 22 * 3600 + 30 - now % 86400);
                Assert.Contains("label51 \"Day ends in 17 \" 59 '", game.Run("frames 1", "screen"));
            }
        }

        [Fact]
        public void UnpaidPurchaseAddsNoCoinsAndAPaidOneOnlyWhenTheChecksPass()
        {
            using (Game game = Menu())
            {
                // Opens the shop and starts a purchase. Before any payment the coins stay at the
                // starting 8888.
                game.Run("click button6", "click button43", "click button35", "frames 2");
                Assert.Equal("8888", game.Get("iGUI/iGUICode_World.g_obs_nMoney"));
                // Completes pending order 1 with a value the game's checks reject.
                SmartIAP.PayPending("YOUR_MERCHANT_ID.1", "bad");
                game.Run("frames 2");
                Assert.Equal("8888", game.Get("iGUI/iGUICode_World.g_obs_nMoney"));

                game.Run("click button35");
                // The second purchase is order 2. With "good" it passes, giving 8888 + 50000 =
                // 58888 coins, and label54 shows the 50000 bought.
                SmartIAP.PayPending("YOUR_MERCHANT_ID.2", "good");
                string shown = game.Run("frames 2", "screen");
                Assert.Equal("58888", game.Get("iGUI/iGUICode_World.g_obs_nMoney"));
                Assert.Contains("label54 \"50000\"", shown);
            }
        }

        [Fact]
        public void LoginKeepsTheUserAndAStoryShareIsCredited()
        {
            using (Game game = Menu())
            {
                // The login is the race's (its button18); the menu takes the user's info that arrives.
                FacebookSNS.Instance().Login();
                // One frame lets the login result reach the menu.
                game.Run("frames 1");
                Assert.Equal("Local Player", game.Get("iGUI/iGUICode_World.g_str_User_Name"));
                Assert.Equal("1", game.Get("iGUI/iGUICode_World.g_n_FB_Logon"));
                // button57 shares a story. The share count becomes 1 on screen and in
                // g_obs_Now_nFBShare.
                string shown = game.Run("click button57", "frames 2", "screen");
                Assert.Contains("label54 \"1\"", shown);
                Assert.Equal("1", game.Get("iGUI/iGUICode_World.g_obs_Now_nFBShare"));
            }
        }

        [Fact]
        public void InterstitialClickOfThirtySecondsCreditsClicksAndCoins()
        {
            using (Game game = Menu())
            {
                // A restart, then 200 frames to reach the menu again before the clicks that lead
                // to the ad.
                game.Restart();
                game.Run("frames 200", "click button5", "click button73", "click button83", "click button71", "frames 1");
                // Reports a click on the interstitial after 30 seconds. True means the click was
                // accepted.
                Assert.True(SmartAd.Click(true, 30));
                game.Run("frames 2");
                // 8888 + 20000 = 28888 coins, and the stored click count reads 5.
                Assert.Equal("28888", game.Get("iGUI/iGUICode_World.g_obs_nMoney"));
                Assert.Equal("5", game.Get("iGUI/iGUICode_World.g_obs_Now_nAdvClick"));
            }
        }

        [Fact]
        public void ServerInitRunsOnceADayAndSetsTheClockOffset()
        {
            using (Game game = Menu())
            {
                // UTC Unix seconds minus this clock's seconds since year 1, the same form the game
                // keeps. The ±2 range covers the time between the init and this read.
                long offset = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                Assert.InRange(long.Parse(game.Get("iGUI/iGUICode_World.g_nSysTimeDelta")) - offset, -2, 2);
                game.Restart();
                int inits = 0;
                // After the restart the hook counts init requests. The same day must bring none.
                WWW.Server = (url, form) =>
                {
                    if (url.EndsWith("InitGameRun2.php")) inits++;
                    return GameServer.Answer(url, form);
                };
                game.Run("frames 200");
                Assert.Equal(0, inits);
            }
            // With no answer to the init (offline), the day kept still starts at the game's midnight (8 hours
            // ahead of this clock), as far as its int holds it.
            using (Game game = new Game())
            {
                // A null reply leaves the init unanswered.
                WWW.Server = (url, form) => url.EndsWith("InitGameRun2.php") ? null : GameServer.Answer(url, form);
                game.Run("frames 200");
                // Adds 8 hours and rounds down to a multiple of 86400. For example, local 20:00
                // becomes 04:00 of the next day, so the day starts at that next midnight.
                long day = (DateTime.Now.Ticks / TimeSpan.TicksPerSecond + 8 * 3600) / 86400 * 86400;
                Assert.Equal(((int)day).ToString(), game.Get("iGUI/iGUICode_World.g_nRec_Daily_TimeStart"));
            }
        }
    }
}
