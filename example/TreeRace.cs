using System;
using System.Collections.Generic;
using iGUI;

namespace Example
{
    public static partial class Tree
    {
        /// <summary>The race screen's widget tree (build indexes 2 + track), worked out from iGUICode_Scence0: the
        /// HUD that the countdown, the inputs and the per-frame updates touch (container1), the result
        /// (container2, with the online result container5), the pause menu (container3), the opening cover that
        /// fades (container4) and the notice that the online room closed (container6).</summary>
        public const string Race =
            "root1: container1 container2 container3 container4 container6\n" +
            "container1: label1 label2 label3 label4 label18 label54 label55 label56 label57 label58 button8 button9 button10 button11 button12 button13 button19 progressBar2 image2 image3 image4 image5 image6 image7 image8 image9 image11 image12 image13 image14 image15 image16 image17 image18 image19 image20 image21 image22 image29 image35 image37 image41 image55 image56 image57 image58 image60 image61 image62 image63 image64 image65\n" +
            "container2: container5 label5 label6 label7 label8 label19 label22 label23 label25 label26 label27 label28 button3 button4 button5 button16 button18 image27 image28 image33 image34 image38 image49\n" +
            "container3: label29 button6 button14 button15 button20 button22\n" +
            "container4: image1\n" +
            "container5: image67 image68 image69 image70 image71 image72 label39 label40 label41 label42 label43 label44 label45 label46 label47 label48 label49 label50\n" +
            "container6: button21\n";

        /// <summary>What the race scene holds switched off until its code shows it: the result, pause and notice
        /// containers, the countdown and GO images, the wrong-way sign, the reposition button, the turbo cooling
        /// bar, and the result's picture and messages.</summary>
        public const string RaceHidden = "container2 container3 container5 container6 image11 image12 image35 button19 progressBar2 image33 image34 label22 label23";

        /// <summary>Switches off the named elements, as the scene file holds them.</summary>
        public static void Hide(iGUIRoot root, string names)
        {
            Dictionary<string, iGUIElement> all = Elements(root);
            foreach (string name in names.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                iGUIElement e = Find(all, name);
                if (e != null) e.setEnabled(false);
            }
        }
    }
}
