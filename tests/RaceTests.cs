/*
 * Checks the race code through the Game driver: entering a quick race from the menu, the car
 * controller's wheel torques under touch and tilt input, lap and rank counting from sensor
 * triggers, the sound setting and the saved Facebook user, and a vehicle-switch scene. Some tests
 * reach a scene straight away with "load n" and read components from scene objects. Others go
 * through Get paths of the form object/component.field or a static path. The frame counts in each
 * Run give the countdown, the physics steps and the callbacks time to act before the asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RaceTests
    {
        [Fact]
        public void QuickRaceFromTheMenuStartsThePlayersCarAndTheTracksRivalsAfterTheCountdown()
        {
            using (Game game = new Game().AtMenu())
            {
                // button98 then button12 starts the quick race. Level 2 is track 0's scene, and
                // track 1 opens as level 3 in the weapons tests.
                game.Run("click button98", "frames 2", "click button12", "frames 3");
                Assert.Equal("2", game.Get("Application.loadedLevel"));
                game.Run("frames 1");

                // Track 0 races four cars: the player's, then the rivals its NPC_Car list names.
                string[] rivals = XML_DB.g_lis_Scene[0].NPC_Car.Split('_');
                // Rival ids come from splitting NPC_Car on '_', so the list needs three ids for
                // the four cars.
                Assert.Equal("4", game.Get("iGUICode_Scence0.instance.g_nTotalCar"));
                for (int j = 0; j < 4; j++)
                {
                    string car = "iGUICode_Scence0.instance.gobjs_Car." + j;
                    // Index 0 holds the player's Car_0 clone. Index j ≥ 1 holds the clone named by
                    // entry j-1 of the list. Only the player's AI is under player control.
                    Assert.Equal(j == 0 ? "Car_0(Clone)" : "Car_" + rivals[j - 1] + "(Clone)", game.Get(car + ".name"));
                    Assert.Equal(j == 0 ? "True" : "False", game.Get(car + ".CarAI_CKIT.g_bPlayerControl"));
                }

                // 100 frames in, the countdown still shows 3 and the run stage is 0. After 200
                // more frames the stage is 1 and the countdown image is gone.
                Assert.Contains("image11 image=CoutDown_3", game.Run("frames 100", "screen"));
                Assert.Equal("0", game.Get("Car_0(Clone)/CarAI_CKIT.g_nRunStage"));
                string shown = game.Run("frames 200", "screen");
                Assert.Equal("1", game.Get("Car_0(Clone)/CarAI_CKIT.g_nRunStage"));
                Assert.DoesNotContain("image11", shown);
                // Lap 1 of 1, since track 0 runs one lap, plus 0 in label4 and the km/h unit.
                // label2 and label54 only need to show text.
                foreach (string hud in new[] { "label1 \"1  /  1\"", "label2 \"", "label4 \"0\"", "label18 \"km/h\"", "label54 \"" })
                    Assert.Contains(hud, shown);
            }
        }

        [Fact]
        public void ThrottleBrakeTurboAndTiltSetTheWheelsAsTheCarsCodeComputes()
        {
            using (Game game = new Game())
            {
                // Loads the race level without the menu and waits 300 frames for the car to be
                // placed and running.
                game.Run("load 2", "frames 300");
                CarControllerV1_4 car = GameObject.Find("Car_0(Clone)").GetComponent<CarControllerV1_4>();
                // Full first-gear drive torque. Wheel torques are compared with it to 3 decimals.
                float full = car.EngineTorque / car.GearRatio[0];

                // button9 is the throttle.
                game.Run("touch button9 down", "frames 3");
                Assert.Equal(full, car.Wheel_FL.motorTorque, 3);
                // The lifted finger still counts on its last frame, and the wheels follow the input a physics step later.
                game.Run("touch button9 up", "frames 4");
                Assert.Equal(0f, car.Wheel_FL.motorTorque);

                // The brake on a still wheel backs the car at half torque; on a wheel past 1000 rpm it brakes.
                game.Run("touch button8 down", "frames 3");
                Assert.Equal(-full / 2, car.Wheel_FL.motorTorque, 3);
                Assert.Equal(0f, car.Wheel_FL.brakeTorque);
                // rpm is written on the wheel itself, so no real speed is needed. One frame lets
                // the controller read it.
                car.Wheel_FL.rpm = 1200f;
                game.Run("frames 1");
                Assert.Equal(0f, car.Wheel_FL.motorTorque);
                Assert.Equal(car.Brake, car.Wheel_FL.brakeTorque);
                game.Run("touch button8 up", "frames 3");

                float top = car.maxSpeed;
                // button10 is the turbo. A tap raises maxSpeed above its earlier value.
                game.Run("touch button10 down", "frames 2", "touch button10 up", "frames 1");
                Assert.True(car.maxSpeed > top);

                // A tilt of 0.4 on the first axis, with image37 clicked, turns the front-left
                // wheel to 15 degrees.
                game.Run("tilt 0.4 0 0", "click image37", "frames 2");
                Assert.Equal(15f, car.Wheel_FL.steerAngle, 3);
            }
        }

        [Fact]
        public void SensorsPassedInOrderCountTheLapAndTheRank()
        {
            using (Game game = new Game())
            {
                // Level 4 runs two laps, as label1 reads 1 / 2 before any sensor.
                game.Run("load 4", "frames 300");
                Assert.Equal("1  /  2", game.Get("iGUICode_Scence0.instance.label1.label.text"));
                // Each side's step of a waypoint points at its own edge and has its own length.
                gDat_Battle.clsWayPoint wp = gDat_Battle.lis_WayPoint[0];
                Assert.True(Vector3.Dot(wp.v3Left_Dir, wp.v3Left - wp.v3Centre) > 0);
                Assert.Equal(wp.v3Right_Dir.magnitude, wp.fLen_Right);
                // Nearly halfway round, a car still facing the start's way goes the wrong way.
                for (int i = 0; i <= 6; i++) game.Run("trigger Car_0(Clone) SB_" + i.ToString("000"));
                // The newline after the name matches the control's own line, not a longer name
                // that starts the same way.
                Assert.Contains("image35\n", game.Run("frames 2", "screen"));
                // A speed-up pad or a pickup is no block: the car is not put back.
                Vector3 at = GameObject.Find("Car_0(Clone)").transform.position;
                // Both sensors are triggered as the car would touch them.
                game.Run("trigger Car_0(Clone) Sensor_Acc_0", "trigger Car_0(Clone) Sensor_Item_0");
                // The position is compared exactly. Any reset of the car would move it.
                Assert.Equal(at, GameObject.Find("Car_0(Clone)").transform.position);
                // The remaining sensors, in order, close lap one.
                for (int i = 7; i < gDat_Battle.lis_WayPoint.Count; i++) game.Run("trigger Car_0(Clone) SB_" + i.ToString("000"));
                Assert.Equal("1", game.Get("Car_0(Clone)/CarAI_CKIT.g_nCircle"));

                // SB_000 again starts lap two. The wrong-way sign goes, label1 reads 2 / 2, and
                // the rank in label2 is 1.
                Assert.DoesNotContain("image35\n", game.Run("trigger Car_0(Clone) SB_000", "frames 10", "screen"));
                Assert.Equal("2", game.Get("Car_0(Clone)/CarAI_CKIT.g_nCircle"));
                Assert.Equal("2  /  2", game.Get("iGUICode_Scence0.instance.label1.label.text"));
                Assert.Equal("1", game.Get("iGUICode_Scence0.instance.label2.label.text"));
            }
        }

        [Fact]
        public void SoundOffReachesTheCarsAndWeaponsAndTheFacebookUserIsSavedWhereTheMenuReadsIt()
        {
            using (Game game = new Game())
            {
                // Saved before the scene loads, so the race reads its sound setting from this
                // save.
                ES2.Save("7_0#54_1#", "AORQ.DAT?tag=NN");
                game.Run("load 2", "frames 2");
                // The setting passes from gDat_Battle to each car's AI and disables the car's
                // first AudioSource.
                Assert.Equal(0, gDat_Battle.g_nSet_SW_Snd);
                GameObject car = GameObject.Find("Car_0(Clone)");
                Assert.Equal(0, car.GetComponent<CarAI_CKIT>().g_nSet_SW_Snd);
                Assert.False(car.GetComponents<AudioSource>().First().enabled);

                FacebookSNS.Instance().Login();
                game.Run("frames 1");
                // The user id is written under tag S7 of the same save file, and it must not be
                // empty.
                Assert.Equal(FacebookSNSListener.g_str_User_ID, ES2.Load<string>("AORQ.DAT?tag=S7"));
                Assert.NotEqual("", FacebookSNSListener.g_str_User_ID);
            }
        }
    

        [Fact]
        public void CarChangeButtonsDriveOneVehicleAndPointTheCameraAtIt()
        {
            using (Game game = new Game())
            {
                // Level 20 is a vehicle-switch scene whose GUI buttons the dump lists. "gui Bus"
                // presses its Bus button.
                Assert.Contains("gui button Police Car", game.Run("load 20", "frames 2", "screen"));
                game.Run("gui Bus", "frames 2");
                // Only the chosen vehicle's controller is enabled. SmoothFollow targets it, at
                // distance 12 for the bus.
                Assert.Equal("False", game.Get("Car/CarControllerV1_4.enabled"));
                Assert.Equal("True", game.Get("Bus/CarControllerV1_4.enabled"));
                Assert.Equal("Bus", game.Get("Main Camera/SmoothFollow.target.name"));
                Assert.Equal("12", game.Get("Main Camera/SmoothFollow.distance"));
                game.Run("gui Police Car", "frames 2");
                Assert.Equal("True", game.Get("PoliceCar/CarControllerV1_4.enabled"));
                Assert.Equal("False", game.Get("Bus/CarControllerV1_4.enabled"));
                Assert.Equal("PoliceCar", game.Get("Main Camera/SmoothFollow.target.name"));
            }
        }
    }
}
