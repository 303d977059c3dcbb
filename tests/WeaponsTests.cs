/*
 * Races on track 0 from the menu and checks weapons, traps, treasure, auto-drive, reposition, race
 * results and the Facebook share. Each test starts from Racing, which fails unless the player's
 * run stage is 1. The test then fires, triggers or collides objects by name through Game.Run. Car,
 * All and Hud read state straight from the scene: a car's CarAI_CKIT from the race's car array,
 * every object of a type, or a HUD label's text. Lap and Press wrap command sequences. Object
 * counts are taken before and after each action, because earlier steps can leave bullets, mines or
 * hit effects behind. Trap waits for the random drop in a bounded loop.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The race's weapons, traps and treasure, auto-drive and reposition, race end and result, Facebook share.</summary>
    public class WeaponsTests
    {
        /// <summary>A first run from the menu into track 0, racing after the countdown: Time Attack (button13, track
        /// select) or the quick race (button12).</summary>
        static Game Racing(string mode = "button13")
        {
            Game game = new Game().AtMenu();
            game.Run("click button98", "click " + mode, "frames 2");
            // Time Attack needs two more clicks in the track select. The 320 frames cover the
            // countdown.
            if (mode == "button13") game.Run("click button16", "click button29");
            game.Run("frames 320");
            // Fails early if the race has not started, so each test begins from a running race.
            Assert.Equal(1, Car(0).g_nRunStage);
            return game;
        }

        /// <summary>
        /// Goes through the static Example.Host, so it needs no Game argument. Index 0 is the
        /// player.
        /// </summary>
        static CarAI_CKIT Car(int i) { return ((GameObject)Example.Host.Get("iGUICode_Scence0.instance.gobjs_Car." + i)).GetComponent<CarAI_CKIT>(); }

        /// <summary>
        /// Counts of this array before and after an action show what the action made or removed.
        /// </summary>
        static T[] All<T>() where T : Object { return (T[])Object.FindObjectsOfType(typeof(T)); }

        static string Hud(Game game, string name) { return game.Get("iGUICode_Scence0.instance." + name + ".label.text"); }

        /// <summary>Car i passes every sensor of the lap in order; track 0 races one lap, so it finishes.</summary>
        static void Lap(Game game, int i)
        {
            // Runs Count + 1 times, and the modulo wraps the last step to SB_000, which crosses
            // the line. With 20 waypoints it triggers SB_000 to SB_019, then SB_000 again.
            for (int s = 0; s <= gDat_Battle.lis_WayPoint.Count; s++)
                game.Run("trigger iGUICode_Scence0.instance.gobjs_Car." + i + " SB_" + (s % gDat_Battle.lis_WayPoint.Count).ToString("000"));
        }

        /// <summary>
        /// The key is held one frame, then five frames let the game act on it.
        /// </summary>
        static void Press(Game game, string key) { game.Run("key " + key + " down", "frames 1", "key " + key + " up", "frames 5"); }

        /// <summary>The player passes block 10; then CreateTraps drops traps by its odds: the first one's name.</summary>
        static string Trap(Game game)
        {
            // Triggers SB_000 through SB_011.
            for (int s = 0; s < 12; s++) game.Run("trigger Car_0(Clone) SB_" + s.ToString("000"));
            // Waits at most 40 × 61 frames. If no trap came, indexing the empty array fails the
            // test.
            for (int n = 0; n < 40 && All<traps>().Length == 0; n++) game.Run("frames 61");
            return All<traps>()[0].name;
        }

        [Fact]
        public void GunMissileAndMineSpendAnItemFireAndHitTheCarTheyMeet()
        {
            using (Game game = Racing())
            {
                CarAI_CKIT player = Car(0), rival = Car(1);
                // Puts the rival at a fixed spot the player's shots can target.
                game.Run("move Car_1(Clone) 148 1.2 6");
                int guns = player.g_nItem_Gun, rockets = player.g_nItem_Missile, mines = player.g_nItem_Mine;
                // F fires the gun. The bullet's target is a child of Car_1, hence the parent's
                // name.
                Press(game, "F");
                Assert.Equal(guns - 1, player.g_nItem_Gun);
                Assert.Equal((guns - 1).ToString(), Hud(game, "label54"));
                Assert.Equal("Car_1(Clone)", game.Get("Bullet(Clone)/bullet.g_obj_Target.transform.parent.name"));
                int bullets = All<bullet>().Length, hits = All<Hit000>().Length;
                // Hitting the rival's caa collider removes the bullet and adds a Hit000 effect.
                // The brake count, 10 at the hit in the next test, is one less after this frame.
                game.Run("collide Car_1(Clone)/caa Bullet(Clone)", "frames 1");
                Assert.Equal(bullets - 1, All<bullet>().Length);
                Assert.Equal(hits + 1, All<Hit000>().Length);
                Assert.Equal(9, rival.g_n_Hit_Brake_Count);

                // image57 is the missile's touch button, with the same spend, target and hit
                // checks as the gun.
                game.Run("touch image57 down", "frames 1", "touch image57 up", "frames 5");
                Assert.Equal(rockets - 1, player.g_nItem_Missile);
                Assert.Equal("Car_1(Clone)", game.Get("Missile(Clone)/Missile.gobj_Target.transform.parent.name"));
                int missiles = All<Missile>().Length;
                game.Run("collide Car_1(Clone)/caa Missile(Clone)", "frames 1");
                Assert.Equal(missiles - 1, All<Missile>().Length);
                Assert.Equal(hits + 2, All<Hit000>().Length);

                // button13 in the race GUI drops a mine, and its own text shows the mines left.
                game.Run("click button13", "frames 5");
                Assert.Equal(mines - 1, player.g_nItem_Mine);
                Assert.Equal((mines - 1).ToString(), Hud(game, "button13"));
                // No mines left: a press spends nothing and drops nothing.
                while (player.g_nItem_Mine > 0) Press(game, "V");
                int dropped = All<Mine>().Length;
                Press(game, "V");
                Assert.Equal(0, player.g_nItem_Mine);
                Assert.Equal(dropped, All<Mine>().Length);
                Assert.Equal("0", Hud(game, "label56"));

                // The rivals (1000 of each) fire at the code's odds.
                for (int n = 0; n < 60 && Enumerable.Range(1, 3).All(i => Car(i).g_nItem_Gun + Car(i).g_nItem_Missile == 2000); n++) game.Run("frames 50");
                Assert.Contains(Enumerable.Range(1, 3), i => Car(i).g_nItem_Gun + Car(i).g_nItem_Missile < 2000);
            }
        }

        [Fact]
        public void HitsBrakeLiftAndBlinkAsEachWeaponSays()
        {
            using (Game game = Racing())
            {
                CarAI_CKIT player = Car(0), rival = Car(1);
                // The blink component on the rival's Body child holds its blink timer.
                blink body = rival.transform.Find("Body").GetComponent<blink>();
                game.Run("move Car_1(Clone) 148 1.2 6");
                // The yaw is read before the hit to show that the bullet turns the car.
                float yaw = rival.transform.eulerAngles.y;
                Press(game, "F");
                game.Run("collide Car_1(Clone)/caa Bullet(Clone)");
                // Read straight after the collision, with no frame run: brake count 10, blink 30,
                // a changed yaw and no lift.
                Assert.Equal(10, rival.g_n_Hit_Brake_Count);
                Assert.Equal(30, body.g_nBlinkTime);
                Assert.NotEqual(yaw, rival.transform.eulerAngles.y);
                Assert.Equal(0f, rival.rigidbody.Force.y);

                // A missile lifts eight times as hard as a mine, at a point by the car, and holds off a reposition for 120 ticks.
                Press(game, "R");
                // R fires a missile. Colliding it with the player's own caa makes the player the
                // car that is hit.
                game.Run("collide Car_0(Clone)/caa Missile(Clone)");
                Assert.InRange((player.rigidbody.ForcePoint - player.transform.position).magnitude, 0f, 0.75f);
                // Passing SB_000 and then standing still would allow a reposition, but the
                // missile's hold keeps the car where it was moved.
                game.Run("trigger Car_0(Clone) SB_000", "move Car_0(Clone) 0 1 0", "frames 40");
                // 1440000 is 8 × 180000, the mine's unit below.
                Assert.Equal(1440000f, player.rigidbody.Force.y);
                Assert.Contains(All<followObj>(), f => f.follow_GObj == player.gameObject);
                game.Run("touch button19 down", "frames 1", "touch button19 up");
                Assert.Equal(new Vector3(0, 1, 0), player.transform.position);

                // Cleared so the mine's lift is read on its own.
                rival.rigidbody.Force = Vector3.zero;
                Press(game, "V");
                int mines = All<Mine>().Length;
                // A mine goes off only on a car's collider ("caa") or a bullet.
                game.Run("collide Car_1(Clone) Mine(Clone)", "frames 1");
                Assert.Equal(mines, All<Mine>().Length);
                game.Run("collide Car_1(Clone)/caa Mine(Clone)", "frames 1");
                Assert.Equal(mines - 1, All<Mine>().Length);
                // After one frame: 2 × 180000 upward, applied within 0.75 of the car, blink 90 and
                // brake count 2.
                Assert.Equal(2 * 180000f, rival.rigidbody.Force.y);
                Assert.InRange((rival.rigidbody.ForcePoint - rival.transform.position).magnitude, 0f, 0.75f);
                Assert.Equal(90, body.g_nBlinkTime);
                Assert.Equal(2, rival.g_n_Hit_Brake_Count);
            }
        }

        [Fact]
        public void TrapsAndTreasureComePastBlockTenAndCostLifeOrGiveItems()
        {
            using (Game game = Racing())
            {
                CarAI_CKIT player = Car(0);
                // 400 frames of racing without passing block 10 drop no traps.
                game.Run("frames 400");
                Assert.Empty(All<traps>());
                // Time Attack: a trap costs 100 - 10 x armour (car 0: 1) and brakes; the trap blows up.
                string trap = Trap(game);
                int count = All<traps>().Length;
                game.Run("collide Car_0(Clone)/caa " + trap, "frames 1");
                // 500 starting life (as the quick race keeps) minus (100 − 10 × 1) = 410.
                Assert.Equal(410, player.g_nLife);
                Assert.Equal(9, player.g_n_Hit_Brake_Count);
                Assert.Equal(count - 1, All<traps>().Length);
                Assert.NotEmpty(All<Hit000>());

                // Waits the same bounded way for a treasure.
                for (int n = 0; n < 40 && All<treasure>().Length == 0; n++) game.Run("frames 61");
                int items = player.g_nItem_Gun + player.g_nItem_Missile + player.g_nItem_Mine + player.g_nItem_Speed;
                // Collecting it raises the item total, and label54 follows the gun count.
                game.Run("collide Car_0(Clone)/caa " + All<treasure>()[0].name, "frames 10");
                Assert.True(player.g_nItem_Gun + player.g_nItem_Missile + player.g_nItem_Mine + player.g_nItem_Speed > items);
                Assert.Equal(player.g_nItem_Gun.ToString(), Hud(game, "label54"));
            }
        }

        [Fact]
        public void TrapsCostLifeOnlyInTimeAttackAndNoLifeEndsTheRace()
        {
            using (Game game = Racing("button12"))
            {
                // In the quick race the trap costs no life but still sets the brake count to 10.
                game.Run("collide Car_0(Clone) " + Trap(game));
                Assert.Equal(500, Car(0).g_nLife);
                Assert.Equal(10, Car(0).g_n_Hit_Brake_Count);
            }
            using (Game game = Racing())
            {
                // The car's own body (not its collider "caa") leaves the trap whole, so it is met again and again.
                string trap = Trap(game);
                // Five hits at 90 each: 500 − 450 = 50, and the car is still running. A sixth
                // reads 0 life, stops the car and shows container2.
                for (int i = 0; i < 5; i++) game.Run("collide Car_0(Clone) " + trap);
                Assert.Equal(50, Car(0).g_nLife);
                Assert.True(Car(0).g_bRun);
                game.Run("collide Car_0(Clone) " + trap, "frames 10");
                Assert.Equal(0, Car(0).g_nLife);
                Assert.False(Car(0).g_bRun);
                Assert.Contains("container2\n", game.Run("screen"));
            }
        }

        [Fact]
        public void AutoDriveSpendsASpeedItemAndRepositionShowsWhenStuck()
        {
            using (Game game = Racing())
            {
                CarAI_CKIT player = Car(0);
                int speeds = player.g_nItem_Speed;
                // image55 starts auto-drive. It spends a speed item and sets g_n_AnitSlipOut to 1.
                game.Run("touch image55 down", "frames 1", "touch image55 up", "frames 1");
                Assert.Equal(speeds - 1, player.g_nItem_Speed);
                Assert.Equal(1, player.g_n_AnitSlipOut);
                Assert.Equal((speeds - 1).ToString(), Hud(game, "label57"));
                Assert.Contains("label58 \"14\"", game.Run("frames 5", "screen"));
                while (player.g_nItem_Speed > 0) Press(game, "E");
                float left = player.g_float_Auto_Driving_RemainTime;
                Press(game, "E");
                Assert.Equal(0, player.g_nItem_Speed);
                Assert.True(player.g_float_Auto_Driving_RemainTime < left);

                // Not stuck before a block is passed: button19 stays hidden and a touch there moves nothing.
                game.Run("move Car_0(Clone) 0 1 0", "frames 40");
                Assert.DoesNotContain("button19\n", game.Run("screen"));
                game.Run("touch button19 down", "frames 1", "touch button19 up");
                Assert.Equal(new Vector3(0, 1, 0), player.transform.position);
                // After SB_000, 40 still frames show button19. A touch then puts the car 2 above
                // waypoint 0's centre.
                game.Run("trigger Car_0(Clone) SB_000", "frames 40");
                Assert.Contains("button19\n", game.Run("screen"));
                game.Run("touch button19 down", "frames 1", "touch button19 up");
                Assert.Equal(gDat_Battle.lis_WayPoint[0].v3Centre + new Vector3(0, 2, 0), player.transform.position);
            }
        }

        [Fact]
        public void TheLastLapShowsTheRankAndPrizeAndTheMenuShowsTheCoinsScoreAndTrack()
        {
            using (Game game = Racing())
            {
                // Track 0 runs one lap, so the player finishes first.
                Lap(game, 0);
                string result = game.Run("frames 10", "screen");
                foreach (string s in new[] { "label6 \"1\"", "label5 \"1\"", "label8 \"3000\"", "label22 \"New track unlocked!\"", "button3 \"Menu\"" })
                    Assert.Contains(s, result);
                // The result camera (view 3) turns round to face the car from the front.
                game.Run("frames 50");
                // DeltaAngle handles the wrap at 360. The camera's yaw must be within 1 degree of
                // the car's yaw + 180.
                Assert.InRange(Mathf.DeltaAngle(GameObject.Find("Main Camera").transform.eulerAngles.y, Car(0).transform.eulerAngles.y + 180f), -1f, 1f);
                string menu = game.Run("click button3", "frames 200", "screen");
                Assert.Contains("label67 \"New arcade score\"", menu);
                Assert.Contains("label2 \"3000\"", menu);
                // The restart reads the saves: 8888 + 3000 = 11888 coins, track 1 unlocked (nLock
                // 0) and best rank 1 on track 0.
                game.Restart();
                game.Run("frames 200");
                Assert.Equal("11888", game.Get("iGUI/iGUICode_World.g_obs_nMoney"));
                Assert.Equal("0", game.Get("iGUI/iGUICode_World.lis_SceneData.1.nLock"));
                Assert.Equal("1", game.Get("iGUI/iGUICode_World.lis_SceneData.0.nRank"));
            }
        }

        [Fact]
        public void RanksOneToThreePayTheTracksPrizeUnlockAndKeepTheBestRank()
        {
            using (Game game = Racing())
            {
                // Fourth: no prize, nothing unlocked; retry (button4) races afresh.
                for (int i = 1; i <= 3; i++) Lap(game, i);
                Lap(game, 0);
                string result = game.Run("frames 10", "screen");
                Assert.Contains("label6 \"4\"", result);
                Assert.DoesNotContain("label8", result);
                Assert.DoesNotContain("label22", result);
                string[] prizes = { "2000", "3000", "1000" };
                // On retry r, ahead[r] rivals finish first, so the player ranks ahead[r] + 1:
                // second for 2000, first for 3000, third for 1000.
                int[] ahead = { 1, 0, 2 };
                for (int r = 0; r < 3; r++)
                {
                    game.Run("click button4", "frames 320");
                    Assert.Equal(1, Car(0).g_nRunStage);
                    for (int i = 1; i <= ahead[r]; i++) Lap(game, i);
                    Lap(game, 0);
                    result = game.Run("frames 10", "screen");
                    Assert.Contains("label6 \"" + (ahead[r] + 1) + "\"", result);
                    Assert.Contains("label8 \"" + prizes[r] + "\"", result);
                    // label5 keeps the best rank: 2 after second place, then 1 from the first win
                    // on, even after a third place.
                    Assert.Contains("label5 \"" + (r == 0 ? 2 : 1) + "\"", result);
                }
                // Each save went to the menu's file: 8888 + 2000 + 3000 + 1000 coins; next track (button5) opens track 1.
                game.Run("click button5", "frames 3");
                Assert.Equal("3", game.Get("Application.loadedLevel"));
                Assert.Equal("14888", game.Get("iGUICode_Scence0.instance.g_obs_nMoney"));
            }
        }

        [Fact]
        public void TheResultIsSharedOnFacebookAndShowsTheProfilePicture()
        {
            using (Game game = Racing())
            {
                Lap(game, 0);
                // button18 logs in and shows the profile picture image34, and its text turns to
                // "Hide my photo".
                game.Run("frames 10", "click button18", "frames 2");
                Assert.Contains("image34\n", game.Run("screen"));
                Assert.Contains("button18 \"Hide my photo\"", game.Run("screen"));
                game.Run("click button16");
                // A second click straight after posting does nothing. After 62 frames the button
                // is back.
                Assert.Contains("button16 did nothing", game.Run("click button16"));
                Assert.Contains("button16 \"Share on Facebook\"", game.Run("frames 62", "screen"));
                Assert.Contains("label23 \"Shared!", game.Run("click button16", "frames 2", "screen"));
                // Single fails unless exactly one post was made.
                Assert.StartsWith("image by 100000000000001", FacebookSNS.Posts.Single());
            }
            // With no Facebook user the login fails and the button goes back; the post fails and is retried.
            System.Environment.SetEnvironmentVariable("GAME_FB_USER_ID", "");
            try
            {
                using (Game game = Racing())
                {
                    Lap(game, 0);
                    string shown = game.Run("frames 10", "click button18", "frames 2", "screen");
                    Assert.Contains("button18 \"Show my photo\"", shown);
                    Assert.DoesNotContain("image34\n", shown);
                    // Each post fails, the button offers a retry, and no post is kept.
                    shown = game.Run("click button16", "frames 62", "click button16", "frames 3", "screen");
                    Assert.Contains("button16 \"Retry posting ( ", shown);
                    Assert.Empty(FacebookSNS.Posts);
                }
            }
            finally { System.Environment.SetEnvironmentVariable("GAME_FB_USER_ID", null); }
        }
    }
}
