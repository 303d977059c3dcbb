namespace Example
{
    public static partial class Tree
    {
        /// <summary>The menu's widget tree (build index 1), worked out from which screen each element's code belongs to.</summary>
        public const string Menu =
            "root1: container1 container2 container3 container4 container5 container6 container7 container8 container9 container10 container11 container15 container19 container20 container21 container22 container23 container24 container25 container26 container27 container28 container29 container30 container34\n" +
            "container1: progressBar2\n" +
            "container2: button98 button4 button5 button6 button7 button8 button9 button10 button57 button88 image105 image177 image178 label55 label57 label99\n" +
            "container3: button19 button20 image14 label62\n" +
            "container4:\n" +
            "container5: button21\n" +
            "container6: button11 button12 button13 button14 button112 button70\n" +
            "container7: button22 button23 button24 button25 button81 button113 button62 button28 button29\n" +
            "container8:\n" +
            "container9: button33 button34 button50 button51 button52 button53 image66 image67 image68 image69 label8 label9 label10 label11 label12\n" +
            "container10: button54 button55 image88 image89 image90 image91 image92 image93 image94 label14 label158\n" +
            "container11: container12 button15 button16 button17 button18 button68 button69 image99 image107 image108 image109 image113 label19 label20 label21 label22 label23 label24 label25 label58 label123\n" +
            "container12:\n" +
            "container15: container31 container32 container33 container35 button73 label5 label38 label39 label41 label42 label47\n" +
            "container31: button30 button31 button32 button66 button67 button74 image8 image142 image143 image146 label122\n" +
            "container32: button90 button91 button92 button93 button96 button97 button3 button94\n" +
            "container33: button95 image95 image96 image97 image100\n" +
            "container35: scrollView1 label6\n" +
            "scrollView1: button84 button99 button100 button110 button111 label35\n" +
            "container19: textfield1 button41 image188 image203 label2 label3 label51 label52 label53 label54 label67 label68 label69 label70 label71 label72\n" +
            "container20: scrollView2 dropDownList1 button42 button43 button47 button48 button49 image201 label17 label18 label43 label46 label50 label56 label78 label79\n" +
            "scrollView2: label161 label162 label163 label164 label165 label166 label167 label168 label169 label170 label171 label172 label173 label174 label175 label176 label177 label178 label179 label180 label181 label182 label183 label184 label185 label186 label187 label188 label189 label190 label191 label192 label193 label194 label195 label196 label197 label198 label199 label200 label201 label202 label203 label204 label205 label206 label207 label208 label209 label210 label211 label212 label213 label214 label215 label216 label217 label218 label219 label220 label221 label222 label223 label224 label225 label226 label227 label228 label229 label230 label231 label232 label233 label234 label235 label236 label237 label238 label239 label240 label241 label242 label243 label244 label245 label246 label247 label248 label249 label250 image233 image234 image235 image236 image237 image238 image239 image240 image241 image242 image243 image244 image245 image246 image247 image248 image249 image250 image251 image252 image253 image254 image255 image256 image257 image258 image259 image260 image261 image262\n" +
            "container21: button35 button36 button37 button38 button39 button40 label125\n" +
            "container22: progressBar1\n" +
            "container23:\n" +
            "container24: button60 label115 label116\n" +
            "container25: button61 image43 image44 image46 image47 image48 image49 image50 image70 image71 image75 image76\n" +
            "container26: button63 button64\n" +
            "container27: button71 button72 label126 label127 label128 label129\n" +
            "container28: button77 button78 image62 image63 label132 label133 label134 label135 label136\n" +
            "container29: button82 button83 button85\n" +
            "container30: button87 label141 label142 label143 label144 label145\n" +
            "container34: button1 button2\n";

        /// <summary>The multiplayer screen's widget tree (root2, iGUICode_ggs): sign-in (container36), the quick game
        /// (container37), the room (container38: the member rows' names, statuses, pictures and host marks, the chat,
        /// the car and the track, ready and fight); the back button stays under the root.</summary>
        public const string Lobby =
            "root2: container36 container37 container38 button120\n" +
            "container36: button114\n" +
            "container37: button115 label251 label252 label253 label254\n" +
            "container38: label255 label256 label257 label258 label259 label260 label261 label262 label263 label264 label265 label266 " +
            "image263 image264 image265 image266 image267 image268 image269 image270 image271 image272 image273 image274 " +
            "label267 label268 label269 label270 label271 textfield2 button116 label272 label273 image275 button117 button118 button119\n";
    }
}
