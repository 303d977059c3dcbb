/*
 * Checks the game's data tables after a real start: each test builds a Game, which runs the
 * program on a fresh save folder and drives it with console commands, then reads the static lists
 * XML_DB filled while loading. One test checks row counts and how many '_'-separated fields each
 * row splits into; the other switches sound off and on and counts plays of a clip. XML_DB is
 * static and shared, so these tests rely on the assembly setting in Game.cs that stops tests
 * running in parallel.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        [Fact]
        public void MenuLoadsTheShippedTablesWithTheFieldsTheirReadersSplit()
        {
            using (Game game = new Game())
            {
                game.Run("load 1", "frames 5");
                // Get takes the text after " = " in the get command's output, so a loaded flag
                // reads as the bool's "True".
                Assert.Equal("True", game.Get("XML_DB.g_bLoad_Done"));

                Assert.Equal(4, XML_DB.g_lis_Car.Count);
                foreach (XML_DB.clsCars car in XML_DB.g_lis_Car)
                {
                    Assert.Equal("Car_" + car.CarID, car.PreFabName);
                    // Select(int.Parse) makes each piece parse, so a non-numeric field fails the
                    // test by throwing rather than only by count.
                    Assert.Equal(2, car.strColor_P.Split('_').Select(int.Parse).Count());
                    Assert.Equal(3, ((string)car.PriceT0).Split('_').Length);
                    Assert.Equal(2, ((string)car.PriceT1).Split('_').Length);
                    Assert.Equal(2, ((string)car.Price_PLAY).Split('_').Length);
                }

                Assert.Equal(new[] { "nitro", "ammo", "rocket", "mine" }, XML_DB.g_lis_Item.Select(i => i.Name));

                Assert.InRange(XML_DB.g_lis_Scene.Count, 4, 8);
                foreach (XML_DB.clsScene scene in XML_DB.g_lis_Scene)
                {
                    // Each NPC id must index g_lis_Car, so with 4 cars every id lies in 0 to 3.
                    Assert.All(scene.NPC_Car.Split('_').Select(int.Parse), id => Assert.InRange(id, 0, XML_DB.g_lis_Car.Count - 1));
                    Assert.Equal(5, scene.NPC_Car.Split('_').Length);
                    Assert.Equal(6, scene.Car_LineID.Split('_').Select(float.Parse).Count());
                    Assert.Equal(4, scene.PrizeType0.Split('_').Length);
                }

                // One row for each part type and level, with as many fields as CarAI_CKIT reads.
                int[] fields = { 0, 3, 4, 5, 2, 1, 3 };
                // fields[0] is never read because part types start at 1; for example, type 3 at
                // any level must give 5 floats.
                for (int t = 1; t <= 6; t++)
                    for (int lv = 0; lv <= 3; lv++)
                    {
                        XML_DB.clsCarDetail d = Assert.Single(XML_DB.g_lis_cardetail, x => x.nT == t && x.nLv == lv);
                        Assert.Equal(fields[t], ((string)d.strContent).Split('_').Select(float.Parse).Count());
                    }

                Assert.True(XML_DB.g_audio.Count > 8);
            }
        }

        [Fact]
        public void SoundEffectsPlayOnlyWhileSoundIsOn()
        {
            using (Game game = new Game())
            {
                game.Run("load 1", "frames 1");
                int before = XML_DB.g_audio[(int)XML_DB.ES_Snd_Effect.BT_OK].PlayCount;
                try
                {
                    // The finally turns sound back on so later tests, which share the static
                    // switch, do not start muted.
                    XML_DB.g_nSet_SW_Snd = 0;
                    XML_DB.SndEffect_Play((int)XML_DB.ES_Snd_Effect.BT_OK);
                    Assert.Equal(before, XML_DB.g_audio[0].PlayCount);
                }
                finally { XML_DB.g_nSet_SW_Snd = 1; }
                XML_DB.SndEffect_Play((int)XML_DB.ES_Snd_Effect.BT_OK);
                Assert.Equal(before + 1, XML_DB.g_audio[0].PlayCount);
            }
        }
    }
}
