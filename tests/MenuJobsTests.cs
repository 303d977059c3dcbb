/*
 * Drives a Game through scripted commands (frames to run, clicks on named controls, a screen dump)
 * and checks the dumped text and values read by path with Get. Most cases begin from Started,
 * which leaves a first run at the menu; the others use a fresh Game to see what the first run
 * shows. A check after Restart shows what lasted into a new run, and the reward case reaches into
 * the running iGUICode_World by reflection to move its time back.
 */
using System.Reflection;
using Xunit;

namespace Tests
{
    /// <summary>The menu's language, settings, daily reward, game modes and dialogs, each from the start.</summary>
    public class MenuJobsTests
    {
        /// <summary>A first run past the language prompt (OK, English) and the daily reward it then gives.</summary>
        static Game Started()
        {
            Game game = new Game();
            // The 200 frames carry the splash through to the menu; after button61, three frames
            // let the reward screen come up, and button87 is the click that closes it in the
            // reward case.
            game.Run("frames 200", "click button61", "frames 3", "click button87", "frames 1");
            return game;
        }

        [Fact]
        public void FlagsSwitchTheTextsAndTheChoiceLasts()
        {
            using (Game game = new Game())
            {
                // A flag picked on the prompt changes the texts at once: image44, the one picked,
                // carries no opacity while image43 is dimmed to 0.35.
                string shown = game.Run("frames 200", "click image44", "frames 1", "screen");
                Assert.Contains("button98 \"Play\"", shown);
                Assert.Contains("image43 opacity=0.35", shown);
                Assert.DoesNotContain("image44 opacity", shown);
                // OK brings the daily reward, which button87 closes; button7 then shows the
                // language setting named after the flag picked before OK.
                shown = game.Run("click button61", "frames 3", "click button87", "click button7", "frames 1", "screen");
                Assert.Contains("button62 \"Язык: Русский\"", shown);
                // button62 brings the prompt back, image70 picks another flag and button61 closes
                // it, so container25, the prompt's container, is gone.
                shown = game.Run("click button62", "click image70", "click button61", "frames 1", "screen");
                Assert.Contains("button62 \"Idioma: Español\"", shown);
                Assert.DoesNotContain("container25", shown);

                game.Restart();
                // On the same day no reward comes after a restart, so button7 is clicked straight
                // after the splash; the choice is kept as the code SPA.
                shown = game.Run("frames 200", "click button7", "frames 1", "screen");
                Assert.Contains("button62 \"Idioma: Español\"", shown);
                Assert.Equal("SPA", game.Get("XML_DB.g_str_Lang"));
            }
        }

        [Fact]
        public void OkWithoutAFlagGivesTheDefaultEnglish()
        {
            using (Game game = Started())
            {
                Assert.Equal("ENG", game.Get("XML_DB.g_str_Lang"));
                Assert.Contains("button62 \"Language: English\"", game.Run("click button7", "frames 1", "screen"));
            }
        }

        [Fact]
        public void SettingsStepTheirValuesAndLast()
        {
            using (Game game = Started())
            {
                game.Run("click button7");
                // Four clicks from 3 give 4, 5, 1 and 2.
                for (int i = 0; i < 4; i++) game.Run("click button81");
                // One click on each of the other settings flips it from its start value, as the
                // expected texts show.
                game.Run("click button22", "click button23", "click button24", "click button25", "click button113");
                // Sensitivity starts at 3 of 5 and wraps past 5 back to 1.
                string[] expected = { "button22 \"Sound: Off", "button23 \"Vibration: Off", "button24 \"View: Front\"", "button25 \"Music: Off", "button81 \"Sensitivity: 2", "button113 \"Tilt axis: Swapped" };
                string shown = game.Run("frames 1", "screen");
                foreach (string b in expected) Assert.Contains(b, shown);
                Assert.Equal("False", game.Get("iGUI/AudioSource.isPlaying"));

                game.Restart();
                shown = game.Run("frames 200", "click button7", "frames 1", "screen");
                foreach (string b in expected) Assert.Contains(b, shown);
            }
        }

        [Fact]
        public void DailyRewardIsGivenOncePerDay()
        {
            using (Game game = new Game())
            {
                // With no click on button87 here, the reward screen container30 stays open for the
                // checks.
                game.Run("frames 200", "click button61", "frames 3");
                string shown = game.Run("screen");
                Assert.Contains("container30", shown);
                Assert.Contains("label145 \"Next reward in ", shown);
                // On a first run the count equals the reward shown, so its range of 10 to 20 is
                // the reward's own.
                int speed = int.Parse(game.Get("iGUI/iGUICode_World.g_nRec_Item_Speed"));
                Assert.InRange(speed, 10, 20);
                Assert.Contains("label141 \"+" + speed + "\"", shown);

                // Viewing it again shows the same reward and gives nothing more.
                shown = game.Run("click button87", "frames 1", "click button88", "frames 1", "screen");
                Assert.Contains("label141 \"+" + speed + "\"", shown);
                Assert.Equal(speed.ToString(), game.Get("iGUI/iGUICode_World.g_nRec_Item_Speed"));

                // The same day, a new run gives nothing.
                game.Restart();
                Assert.DoesNotContain("container30", game.Run("frames 200", "screen"));
                Assert.Equal(speed.ToString(), game.Get("iGUI/iGUICode_World.g_nRec_Item_Speed"));

                // A day later (the last reward's time moved a day back) a new one is given, and it lasts.
                FieldInfo last = typeof(iGUICode_World).GetField("g_nLastTime_DailyReward", BindingFlags.NonPublic | BindingFlags.Instance);
                iGUICode_World world = iGUICode_World.getInstance();
                // 86401 is one more than the 86400 seconds in a day, so the elapsed time is past a
                // full day rather than just equal to it.
                last.SetValue(world, (long)last.GetValue(world) - 86401L);
                // Two frames are enough for the running menu to see the older time and show the
                // reward again.
                shown = game.Run("frames 2", "screen");
                Assert.Contains("container30", shown);
                int later = int.Parse(game.Get("iGUI/iGUICode_World.g_nRec_Item_Speed"));
                // The new reward adds to the old one: with 15 first, the count becomes 25 to 35.
                Assert.InRange(later - speed, 10, 20);
                game.Restart();
                game.Run("frames 200");
                Assert.Equal(later.ToString(), game.Get("iGUI/iGUICode_World.g_nRec_Item_Speed"));
            }
        }

        [Fact]
        public void GameModesLeadToTheirScreensAndAskForTheRace()
        {
            using (Game game = Started())
            {
                string shown = game.Run("click button98", "frames 1", "screen");
                Assert.Contains("button12 \"Quick race\"", shown);
                Assert.Contains("container6", shown);

                // Track select: a locked track cannot be viewed; the open one leads to the start button.
                shown = game.Run("click button13", "click image109", "click button16", "frames 1", "screen");
                Assert.Contains("container11", shown);
                Assert.DoesNotContain("button29", shown);
                Assert.Equal("2", game.Get("iGUI/iGUICode_World.g_nGameMode"));
                shown = game.Run("click image108", "click button16", "frames 1", "screen");
                Assert.Contains("button29 \"Start race\"", shown);
                game.Run("click button28", "click button15");

                // Career: its start leads to the same start button, and back and home return to the menu.
                shown = game.Run("click button14", "frames 1", "screen");
                Assert.Contains("button2 \"Start career\"", shown);
                // button2 then button29 loads the scene with build index 2, and the mode becomes
                // 3.
                Assert.Contains("build index 2 loaded", game.Run("click button2", "click button29", "frames 2"));
                Assert.Equal("3", game.Get("iGUICode_World.g_nGameMode"));

                game.Restart();
                game.Run("frames 200");
                Assert.Equal("3", game.Get("iGUI/iGUICode_World.g_nGameMode"));
                // button1 and button11 are the back and home clicks that return to container2, the
                // menu.
                shown = game.Run("click button98", "click button14", "click button1", "click button11", "frames 1", "screen");
                Assert.Contains("container2", shown);
                // Quick race loads the same scene at once, with no start button, and sets mode 1.
                Assert.Contains("build index 2 loaded", game.Run("click button98", "click button12", "frames 2"));
                Assert.Equal("1", game.Get("iGUICode_World.g_nGameMode"));
            }
        }

        [Fact]
        public void HelpAboutAndExitDialogs()
        {
            using (Game game = Started())
            {
                string shown = game.Run("click button8", "frames 1", "screen");
                Assert.Contains("label62 \"Tilt to steer.", shown);
                shown = game.Run("click button20", "frames 1", "screen");
                Assert.DoesNotContain("label62", shown);
                Assert.Contains("container23", shown);
                // button19 and button9 move on to container5, whose Back is button21.
                shown = game.Run("click button19", "click button9", "frames 1", "screen");
                Assert.Contains("button21 \"Back\"", shown);
                Assert.Contains("container5", shown);

                // While the exit dialog is open the menu does not answer; Stay closes it, Quit quits.
                shown = game.Run("click button21", "click button10", "click button5", "frames 1", "screen");
                Assert.Contains("button5 did nothing", shown);
                Assert.Contains("button63 \"Quit\"", shown);
                shown = game.Run("click button64", "frames 1", "screen");
                Assert.DoesNotContain("container26", shown);
                Assert.Equal("False", game.Get("Application.HasQuit"));
                game.Run("click button10", "click button63");
                Assert.Equal("True", game.Get("Application.HasQuit"));
                Assert.True(game.Host.Quit);
            }
        }
    }
}
