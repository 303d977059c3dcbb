/*
 * Holds the state of one MonoBehaviour: many references to iGUI widgets (labels, images, buttons,
 * containers, one text field, two scroll views, two progress bars and a drop-down list), a static
 * root reference, and a large set of counters, flags, timing values, strings, arrays and lists.
 * The widget references are public but hidden from the Inspector. Most of the plain state is
 * private, so Unity does not serialize it and each instance starts from C# defaults. A few fields
 * are public static, so one value is shared by every instance and any type can reach it without an
 * instance. No methods are declared here, so nothing in this file reads or writes these fields.
 */
using UnityEngine;
using System.Collections.Generic;
using iGUI;
public partial class iGUICode_World : MonoBehaviour 
{
	/// <summary>
	/// HideInInspector only removes the field from the Inspector view. Unity still serializes a
	/// public field of a serializable type, so a value saved with the scene or prefab is restored
	/// on load even though it cannot be seen or edited there. Renaming or retyping such a field
	/// drops that saved value, so the names of the widget fields that follow should be kept stable.
	/// </summary>
	[HideInInspector]
	public iGUILabel label250;
	[HideInInspector]
	public iGUILabel label249;
	[HideInInspector]
	public iGUILabel label248;
	[HideInInspector]
	public iGUILabel label247;
	[HideInInspector]
	public iGUILabel label246;
	[HideInInspector]
	public iGUILabel label245;
	[HideInInspector]
	public iGUILabel label244;
	[HideInInspector]
	public iGUILabel label243;
	[HideInInspector]
	public iGUILabel label242;
	[HideInInspector]
	public iGUILabel label241;
	[HideInInspector]
	public iGUILabel label240;
	[HideInInspector]
	public iGUILabel label239;
	[HideInInspector]
	public iGUILabel label238;
	[HideInInspector]
	public iGUILabel label237;
	[HideInInspector]
	public iGUILabel label236;
	[HideInInspector]
	public iGUILabel label235;
	[HideInInspector]
	public iGUILabel label234;
	[HideInInspector]
	public iGUILabel label233;
	[HideInInspector]
	public iGUILabel label232;
	[HideInInspector]
	public iGUILabel label231;
	[HideInInspector]
	public iGUILabel label230;
	[HideInInspector]
	public iGUILabel label229;
	[HideInInspector]
	public iGUILabel label228;
	[HideInInspector]
	public iGUILabel label227;
	[HideInInspector]
	public iGUILabel label226;
	[HideInInspector]
	public iGUILabel label225;
	[HideInInspector]
	public iGUILabel label224;
	[HideInInspector]
	public iGUILabel label223;
	[HideInInspector]
	public iGUILabel label222;
	[HideInInspector]
	public iGUILabel label221;
	[HideInInspector]
	public iGUILabel label220;
	[HideInInspector]
	public iGUILabel label219;
	[HideInInspector]
	public iGUILabel label218;
	[HideInInspector]
	public iGUILabel label217;
	[HideInInspector]
	public iGUILabel label216;
	[HideInInspector]
	public iGUILabel label215;
	[HideInInspector]
	public iGUILabel label214;
	[HideInInspector]
	public iGUILabel label213;
	[HideInInspector]
	public iGUILabel label212;
	[HideInInspector]
	public iGUILabel label211;
	[HideInInspector]
	public iGUILabel label210;
	[HideInInspector]
	public iGUILabel label209;
	[HideInInspector]
	public iGUILabel label208;
	[HideInInspector]
	public iGUILabel label207;
	[HideInInspector]
	public iGUILabel label206;
	[HideInInspector]
	public iGUILabel label205;
	[HideInInspector]
	public iGUILabel label204;
	[HideInInspector]
	public iGUILabel label203;
	[HideInInspector]
	public iGUILabel label202;
	[HideInInspector]
	public iGUILabel label201;
	[HideInInspector]
	public iGUILabel label200;
	[HideInInspector]
	public iGUILabel label199;
	[HideInInspector]
	public iGUILabel label198;
	[HideInInspector]
	public iGUILabel label197;
	[HideInInspector]
	public iGUILabel label196;
	[HideInInspector]
	public iGUILabel label195;
	[HideInInspector]
	public iGUILabel label194;
	[HideInInspector]
	public iGUILabel label193;
	[HideInInspector]
	public iGUILabel label192;
	[HideInInspector]
	public iGUILabel label191;
	[HideInInspector]
	public iGUILabel label190;
	[HideInInspector]
	public iGUILabel label189;
	[HideInInspector]
	public iGUILabel label188;
	[HideInInspector]
	public iGUILabel label187;
	[HideInInspector]
	public iGUILabel label186;
	[HideInInspector]
	public iGUILabel label185;
	[HideInInspector]
	public iGUILabel label184;
	[HideInInspector]
	public iGUILabel label183;
	[HideInInspector]
	public iGUILabel label182;
	[HideInInspector]
	public iGUILabel label181;
	[HideInInspector]
	public iGUILabel label180;
	[HideInInspector]
	public iGUILabel label179;
	[HideInInspector]
	public iGUILabel label178;
	[HideInInspector]
	public iGUILabel label177;
	[HideInInspector]
	public iGUILabel label176;
	[HideInInspector]
	public iGUILabel label175;
	[HideInInspector]
	public iGUILabel label174;
	[HideInInspector]
	public iGUILabel label173;
	[HideInInspector]
	public iGUILabel label172;
	[HideInInspector]
	public iGUILabel label171;
	[HideInInspector]
	public iGUILabel label170;
	[HideInInspector]
	public iGUILabel label169;
	[HideInInspector]
	public iGUILabel label168;
	[HideInInspector]
	public iGUILabel label167;
	[HideInInspector]
	public iGUILabel label166;
	[HideInInspector]
	public iGUILabel label165;
	[HideInInspector]
	public iGUILabel label164;
	[HideInInspector]
	public iGUILabel label163;
	[HideInInspector]
	public iGUILabel label162;
	[HideInInspector]
	public iGUILabel label161;
	/// <summary>
	/// The numbers in these names do not run in one sequence: this group jumps from 161 down to 31,
	/// and later groups skip values. A field's number says nothing about its position, and the
	/// declarations alone give no mapping from number to widget.
	/// </summary>
	[HideInInspector]
	public iGUILabel label31;
	[HideInInspector]
	public iGUILabel label30;
	[HideInInspector]
	public iGUILabel label29;
	[HideInInspector]
	public iGUILabel label28;
	[HideInInspector]
	public iGUILabel label27;
	[HideInInspector]
	public iGUILabel label26;
	[HideInInspector]
	public iGUILabel label22;
	[HideInInspector]
	public iGUILabel label20;
	[HideInInspector]
	public iGUILabel label13;
	[HideInInspector]
	public iGUILabel label7;
	[HideInInspector]
	public iGUILabel label160;
	[HideInInspector]
	public iGUILabel label159;
	[HideInInspector]
	public iGUILabel label158;
	[HideInInspector]
	public iGUILabel label157;
	[HideInInspector]
	public iGUILabel label156;
	[HideInInspector]
	public iGUILabel label155;
	[HideInInspector]
	public iGUILabel label154;
	[HideInInspector]
	public iGUILabel label153;
	[HideInInspector]
	public iGUILabel label152;
	[HideInInspector]
	public iGUILabel label151;
	[HideInInspector]
	public iGUILabel label149;
	[HideInInspector]
	public iGUILabel label148;
	[HideInInspector]
	public iGUILabel label147;
	[HideInInspector]
	public iGUILabel label146;
	[HideInInspector]
	public iGUILabel label145;
	[HideInInspector]
	public iGUILabel label144;
	[HideInInspector]
	public iGUILabel label143;
	[HideInInspector]
	public iGUILabel label142;
	[HideInInspector]
	public iGUILabel label141;
	[HideInInspector]
	public iGUILabel label140;
	[HideInInspector]
	public iGUILabel label138;
	[HideInInspector]
	public iGUILabel label137;
	[HideInInspector]
	public iGUILabel label136;
	[HideInInspector]
	public iGUILabel label135;
	[HideInInspector]
	public iGUILabel label134;
	[HideInInspector]
	public iGUILabel label133;
	[HideInInspector]
	public iGUILabel label132;
	[HideInInspector]
	public iGUILabel label131;
	[HideInInspector]
	public iGUILabel label130;
	[HideInInspector]
	public iGUILabel label129;
	[HideInInspector]
	public iGUILabel label128;
	[HideInInspector]
	public iGUILabel label127;
	[HideInInspector]
	public iGUILabel label126;
	[HideInInspector]
	public iGUILabel label125;
	[HideInInspector]
	public iGUILabel label124;
	[HideInInspector]
	public iGUILabel label123;
	[HideInInspector]
	public iGUILabel label122;
	[HideInInspector]
	public iGUILabel label121;
	[HideInInspector]
	public iGUILabel label120;
	[HideInInspector]
	public iGUILabel label119;
	[HideInInspector]
	public iGUILabel label118;
	[HideInInspector]
	public iGUILabel label117;
	[HideInInspector]
	public iGUILabel label116;
	[HideInInspector]
	public iGUILabel label115;
	[HideInInspector]
	public iGUILabel label114;
	[HideInInspector]
	public iGUILabel label107;
	[HideInInspector]
	public iGUILabel label106;
	[HideInInspector]
	public iGUILabel label105;
	[HideInInspector]
	public iGUILabel label104;
	[HideInInspector]
	public iGUILabel label103;
	[HideInInspector]
	public iGUILabel label102;
	[HideInInspector]
	public iGUILabel label101;
	[HideInInspector]
	public iGUILabel label100;
	[HideInInspector]
	public iGUILabel label99;
	[HideInInspector]
	public iGUILabel label98;
	[HideInInspector]
	public iGUILabel label97;
	[HideInInspector]
	public iGUILabel label96;
	[HideInInspector]
	public iGUILabel label95;
	[HideInInspector]
	public iGUILabel label94;
	[HideInInspector]
	public iGUILabel label93;
	[HideInInspector]
	public iGUILabel label92;
	[HideInInspector]
	public iGUILabel label91;
	[HideInInspector]
	public iGUILabel label90;
	[HideInInspector]
	public iGUILabel label89;
	[HideInInspector]
	public iGUILabel label88;
	[HideInInspector]
	public iGUILabel label87;
	[HideInInspector]
	public iGUILabel label86;
	[HideInInspector]
	public iGUILabel label85;
	[HideInInspector]
	public iGUILabel label84;
	[HideInInspector]
	public iGUILabel label83;
	[HideInInspector]
	public iGUILabel label82;
	[HideInInspector]
	public iGUILabel label81;
	[HideInInspector]
	public iGUILabel label80;
	[HideInInspector]
	public iGUILabel label79;
	[HideInInspector]
	public iGUILabel label78;
	[HideInInspector]
	public iGUILabel label77;
	[HideInInspector]
	public iGUILabel label76;
	[HideInInspector]
	public iGUILabel label75;
	[HideInInspector]
	public iGUILabel label74;
	[HideInInspector]
	public iGUILabel label73;
	[HideInInspector]
	public iGUILabel label72;
	[HideInInspector]
	public iGUILabel label71;
	[HideInInspector]
	public iGUILabel label70;
	[HideInInspector]
	public iGUILabel label69;
	[HideInInspector]
	public iGUILabel label68;
	[HideInInspector]
	public iGUILabel label67;
	[HideInInspector]
	public iGUILabel label66;
	[HideInInspector]
	public iGUILabel label65;
	[HideInInspector]
	public iGUILabel label64;
	[HideInInspector]
	public iGUILabel label63;
	[HideInInspector]
	public iGUILabel label62;
	[HideInInspector]
	public iGUILabel label61;
	[HideInInspector]
	public iGUILabel label60;
	[HideInInspector]
	public iGUILabel label59;
	[HideInInspector]
	public iGUILabel label58;
	[HideInInspector]
	public iGUILabel label57;
	[HideInInspector]
	public iGUILabel label56;
	[HideInInspector]
	public iGUILabel label55;
	[HideInInspector]
	public iGUILabel label54;
	[HideInInspector]
	public iGUILabel label53;
	[HideInInspector]
	public iGUILabel label52;
	[HideInInspector]
	public iGUILabel label51;
	[HideInInspector]
	public iGUILabel label50;
	[HideInInspector]
	public iGUILabel label49;
	[HideInInspector]
	public iGUILabel label48;
	[HideInInspector]
	public iGUILabel label47;
	[HideInInspector]
	public iGUILabel label46;
	[HideInInspector]
	public iGUILabel label43;
	[HideInInspector]
	public iGUILabel label42;
	[HideInInspector]
	public iGUILabel label41;
	[HideInInspector]
	public iGUILabel label39;
	[HideInInspector]
	public iGUILabel label38;
	[HideInInspector]
	public iGUILabel label37;
	[HideInInspector]
	public iGUILabel label35;
	[HideInInspector]
	public iGUILabel label34;
	[HideInInspector]
	public iGUILabel label25;
	[HideInInspector]
	public iGUILabel label24;
	[HideInInspector]
	public iGUILabel label23;
	[HideInInspector]
	public iGUILabel label21;
	[HideInInspector]
	public iGUILabel label19;
	[HideInInspector]
	public iGUILabel label18;
	[HideInInspector]
	public iGUILabel label17;
	[HideInInspector]
	public iGUILabel label16;
	[HideInInspector]
	public iGUILabel label15;
	[HideInInspector]
	public iGUILabel label14;
	[HideInInspector]
	public iGUILabel label12;
	[HideInInspector]
	public iGUILabel label11;
	[HideInInspector]
	public iGUILabel label10;
	[HideInInspector]
	public iGUILabel label9;
	[HideInInspector]
	public iGUILabel label8;
	[HideInInspector]
	public iGUILabel label6;
	[HideInInspector]
	public iGUILabel label5;
	[HideInInspector]
	public iGUILabel label4;
	[HideInInspector]
	public iGUILabel label3;
	[HideInInspector]
	public iGUILabel label2;
	[HideInInspector]
	public iGUILabel label1;
	/// <summary>
	/// The image references follow the same pattern as the labels: public, hidden in the Inspector,
	/// and null unless a serialized value or an assignment fills them.
	/// </summary>
	[HideInInspector]
	public iGUIImage image262;
	[HideInInspector]
	public iGUIImage image261;
	[HideInInspector]
	public iGUIImage image260;
	[HideInInspector]
	public iGUIImage image259;
	[HideInInspector]
	public iGUIImage image258;
	[HideInInspector]
	public iGUIImage image257;
	[HideInInspector]
	public iGUIImage image256;
	[HideInInspector]
	public iGUIImage image255;
	[HideInInspector]
	public iGUIImage image254;
	[HideInInspector]
	public iGUIImage image253;
	[HideInInspector]
	public iGUIImage image252;
	[HideInInspector]
	public iGUIImage image251;
	[HideInInspector]
	public iGUIImage image250;
	[HideInInspector]
	public iGUIImage image249;
	[HideInInspector]
	public iGUIImage image248;
	[HideInInspector]
	public iGUIImage image247;
	[HideInInspector]
	public iGUIImage image246;
	[HideInInspector]
	public iGUIImage image245;
	[HideInInspector]
	public iGUIImage image244;
	[HideInInspector]
	public iGUIImage image243;
	[HideInInspector]
	public iGUIImage image242;
	[HideInInspector]
	public iGUIImage image241;
	[HideInInspector]
	public iGUIImage image240;
	[HideInInspector]
	public iGUIImage image239;
	[HideInInspector]
	public iGUIImage image238;
	[HideInInspector]
	public iGUIImage image237;
	[HideInInspector]
	public iGUIImage image236;
	[HideInInspector]
	public iGUIImage image235;
	[HideInInspector]
	public iGUIImage image234;
	[HideInInspector]
	public iGUIImage image233;
	[HideInInspector]
	public iGUIImage image232;
	[HideInInspector]
	public iGUIImage image231;
	[HideInInspector]
	public iGUIImage image217;
	[HideInInspector]
	public iGUIImage image216;
	[HideInInspector]
	public iGUIImage image203;
	[HideInInspector]
	public iGUIImage image201;
	[HideInInspector]
	public iGUIImage image191;
	[HideInInspector]
	public iGUIImage image190;
	[HideInInspector]
	public iGUIImage image189;
	[HideInInspector]
	public iGUIImage image188;
	[HideInInspector]
	public iGUIImage image182;
	[HideInInspector]
	public iGUIImage image181;
	[HideInInspector]
	public iGUIImage image178;
	[HideInInspector]
	public iGUIImage image177;
	[HideInInspector]
	public iGUIImage image174;
	[HideInInspector]
	public iGUIImage image165;
	[HideInInspector]
	public iGUIImage image156;
	[HideInInspector]
	public iGUIImage image146;
	[HideInInspector]
	public iGUIImage image143;
	[HideInInspector]
	public iGUIImage image142;
	[HideInInspector]
	public iGUIImage image126;
	[HideInInspector]
	public iGUIImage image125;
	[HideInInspector]
	public iGUIImage image117;
	[HideInInspector]
	public iGUIImage image113;
	[HideInInspector]
	public iGUIImage image109;
	[HideInInspector]
	public iGUIImage image108;
	[HideInInspector]
	public iGUIImage image107;
	[HideInInspector]
	public iGUIImage image105;
	[HideInInspector]
	public iGUIImage image104;
	[HideInInspector]
	public iGUIImage image103;
	[HideInInspector]
	public iGUIImage image102;
	[HideInInspector]
	public iGUIImage image101;
	[HideInInspector]
	public iGUIImage image100;
	[HideInInspector]
	public iGUIImage image99;
	[HideInInspector]
	public iGUIImage image98;
	[HideInInspector]
	public iGUIImage image97;
	[HideInInspector]
	public iGUIImage image96;
	[HideInInspector]
	public iGUIImage image95;
	[HideInInspector]
	public iGUIImage image94;
	[HideInInspector]
	public iGUIImage image93;
	[HideInInspector]
	public iGUIImage image92;
	[HideInInspector]
	public iGUIImage image91;
	[HideInInspector]
	public iGUIImage image90;
	[HideInInspector]
	public iGUIImage image89;
	[HideInInspector]
	public iGUIImage image88;
	[HideInInspector]
	public iGUIImage image87;
	[HideInInspector]
	public iGUIImage image86;
	[HideInInspector]
	public iGUIImage image85;
	[HideInInspector]
	public iGUIImage image84;
	[HideInInspector]
	public iGUIImage image82;
	[HideInInspector]
	public iGUIImage image77;
	[HideInInspector]
	public iGUIImage image76;
	[HideInInspector]
	public iGUIImage image75;
	[HideInInspector]
	public iGUIImage image71;
	[HideInInspector]
	public iGUIImage image70;
	[HideInInspector]
	public iGUIImage image69;
	[HideInInspector]
	public iGUIImage image68;
	[HideInInspector]
	public iGUIImage image67;
	[HideInInspector]
	public iGUIImage image66;
	[HideInInspector]
	public iGUIImage image64;
	[HideInInspector]
	public iGUIImage image63;
	[HideInInspector]
	public iGUIImage image62;
	[HideInInspector]
	public iGUIImage image61;
	[HideInInspector]
	public iGUIImage image60;
	[HideInInspector]
	public iGUIImage image59;
	[HideInInspector]
	public iGUIImage image58;
	[HideInInspector]
	public iGUIImage image57;
	[HideInInspector]
	public iGUIImage image56;
	[HideInInspector]
	public iGUIImage image55;
	[HideInInspector]
	public iGUIImage image54;
	[HideInInspector]
	public iGUIImage image50;
	[HideInInspector]
	public iGUIImage image49;
	[HideInInspector]
	public iGUIImage image48;
	[HideInInspector]
	public iGUIImage image47;
	[HideInInspector]
	public iGUIImage image46;
	[HideInInspector]
	public iGUIImage image44;
	[HideInInspector]
	public iGUIImage image43;
	[HideInInspector]
	public iGUIImage image42;
	[HideInInspector]
	public iGUIImage image39;
	[HideInInspector]
	public iGUIImage image37;
	[HideInInspector]
	public iGUIImage image18;
	[HideInInspector]
	public iGUIImage image17;
	[HideInInspector]
	public iGUIImage image16;
	[HideInInspector]
	public iGUIImage image15;
	[HideInInspector]
	public iGUIImage image14;
	[HideInInspector]
	public iGUIImage image13;
	[HideInInspector]
	public iGUIImage image12;
	[HideInInspector]
	public iGUIImage image11;
	[HideInInspector]
	public iGUIImage image10;
	[HideInInspector]
	public iGUIImage image9;
	[HideInInspector]
	public iGUIImage image8;
	[HideInInspector]
	public iGUIImage image7;
	[HideInInspector]
	public iGUIImage image6;
	[HideInInspector]
	public iGUIImage image5;
	[HideInInspector]
	public iGUIImage image4;
	[HideInInspector]
	public iGUIImage image3;
	[HideInInspector]
	public iGUIImage image2;
	[HideInInspector]
	public iGUIImage image1;
	/// <summary>
	/// Each button reference, like the other widget fields, is null until something binds it. Any
	/// use before that throws a NullReferenceException, or, for a destroyed Unity object, a
	/// MissingReferenceException.
	/// </summary>
	[HideInInspector]
	public iGUIButton button113;
	[HideInInspector]
	public iGUIButton button112;
	[HideInInspector]
	public iGUIButton button111;
	[HideInInspector]
	public iGUIButton button110;
	[HideInInspector]
	public iGUIButton button100;
	[HideInInspector]
	public iGUIButton button99;
	[HideInInspector]
	public iGUIButton button98;
	[HideInInspector]
	public iGUIButton button97;
	[HideInInspector]
	public iGUIButton button96;
	[HideInInspector]
	public iGUIButton button95;
	[HideInInspector]
	public iGUIButton button94;
	[HideInInspector]
	public iGUIButton button93;
	[HideInInspector]
	public iGUIButton button92;
	[HideInInspector]
	public iGUIButton button91;
	[HideInInspector]
	public iGUIButton button90;
	[HideInInspector]
	public iGUIButton button88;
	[HideInInspector]
	public iGUIButton button87;
	[HideInInspector]
	public iGUIButton button85;
	[HideInInspector]
	public iGUIButton button84;
	[HideInInspector]
	public iGUIButton button83;
	[HideInInspector]
	public iGUIButton button82;
	[HideInInspector]
	public iGUIButton button81;
	[HideInInspector]
	public iGUIButton button78;
	[HideInInspector]
	public iGUIButton button77;
	[HideInInspector]
	public iGUIButton button74;
	[HideInInspector]
	public iGUIButton button73;
	[HideInInspector]
	public iGUIButton button72;
	[HideInInspector]
	public iGUIButton button71;
	[HideInInspector]
	public iGUIButton button70;
	[HideInInspector]
	public iGUIButton button69;
	[HideInInspector]
	public iGUIButton button68;
	[HideInInspector]
	public iGUIButton button67;
	[HideInInspector]
	public iGUIButton button66;
	[HideInInspector]
	public iGUIButton button64;
	[HideInInspector]
	public iGUIButton button63;
	[HideInInspector]
	public iGUIButton button62;
	[HideInInspector]
	public iGUIButton button61;
	[HideInInspector]
	public iGUIButton button60;
	[HideInInspector]
	public iGUIButton button57;
	[HideInInspector]
	public iGUIButton button55;
	[HideInInspector]
	public iGUIButton button54;
	[HideInInspector]
	public iGUIButton button53;
	[HideInInspector]
	public iGUIButton button52;
	[HideInInspector]
	public iGUIButton button51;
	[HideInInspector]
	public iGUIButton button50;
	[HideInInspector]
	public iGUIButton button49;
	[HideInInspector]
	public iGUIButton button48;
	[HideInInspector]
	public iGUIButton button47;
	[HideInInspector]
	public iGUIButton button43;
	[HideInInspector]
	public iGUIButton button42;
	[HideInInspector]
	public iGUIButton button41;
	[HideInInspector]
	public iGUIButton button40;
	[HideInInspector]
	public iGUIButton button39;
	[HideInInspector]
	public iGUIButton button38;
	[HideInInspector]
	public iGUIButton button37;
	[HideInInspector]
	public iGUIButton button36;
	[HideInInspector]
	public iGUIButton button35;
	[HideInInspector]
	public iGUIButton button34;
	[HideInInspector]
	public iGUIButton button33;
	[HideInInspector]
	public iGUIButton button32;
	[HideInInspector]
	public iGUIButton button31;
	[HideInInspector]
	public iGUIButton button30;
	[HideInInspector]
	public iGUIButton button29;
	[HideInInspector]
	public iGUIButton button28;
	[HideInInspector]
	public iGUIButton button25;
	[HideInInspector]
	public iGUIButton button24;
	[HideInInspector]
	public iGUIButton button23;
	[HideInInspector]
	public iGUIButton button22;
	[HideInInspector]
	public iGUIButton button21;
	[HideInInspector]
	public iGUIButton button20;
	[HideInInspector]
	public iGUIButton button19;
	[HideInInspector]
	public iGUIButton button18;
	[HideInInspector]
	public iGUIButton button17;
	[HideInInspector]
	public iGUIButton button16;
	[HideInInspector]
	public iGUIButton button15;
	[HideInInspector]
	public iGUIButton button14;
	[HideInInspector]
	public iGUIButton button13;
	[HideInInspector]
	public iGUIButton button12;
	[HideInInspector]
	public iGUIButton button11;
	[HideInInspector]
	public iGUIButton button10;
	[HideInInspector]
	public iGUIButton button9;
	[HideInInspector]
	public iGUIButton button8;
	[HideInInspector]
	public iGUIButton button7;
	[HideInInspector]
	public iGUIButton button6;
	[HideInInspector]
	public iGUIButton button5;
	[HideInInspector]
	public iGUIButton button4;
	[HideInInspector]
	public iGUIButton button3;
	[HideInInspector]
	public iGUIButton button2;
	[HideInInspector]
	public iGUIButton button1;
	/// <summary>
	/// The container references have the same rules as the other widget fields. Nothing in the
	/// declarations shows which widgets a container holds.
	/// </summary>
	[HideInInspector]
	public iGUIContainer container35;
	[HideInInspector]
	public iGUIContainer container34;
	[HideInInspector]
	public iGUIContainer container33;
	[HideInInspector]
	public iGUIContainer container32;
	[HideInInspector]
	public iGUIContainer container31;
	[HideInInspector]
	public iGUIContainer container30;
	[HideInInspector]
	public iGUIContainer container29;
	[HideInInspector]
	public iGUIContainer container28;
	[HideInInspector]
	public iGUIContainer container27;
	[HideInInspector]
	public iGUIContainer container26;
	[HideInInspector]
	public iGUIContainer container25;
	[HideInInspector]
	public iGUIContainer container24;
	[HideInInspector]
	public iGUIContainer container23;
	[HideInInspector]
	public iGUIContainer container22;
	[HideInInspector]
	public iGUIContainer container21;
	[HideInInspector]
	public iGUIContainer container20;
	[HideInInspector]
	public iGUIContainer container19;
	[HideInInspector]
	public iGUIContainer container15;
	[HideInInspector]
	public iGUIContainer container12;
	[HideInInspector]
	public iGUIContainer container11;
	[HideInInspector]
	public iGUIContainer container10;
	[HideInInspector]
	public iGUIContainer container9;
	[HideInInspector]
	public iGUIContainer container8;
	[HideInInspector]
	public iGUIContainer container7;
	[HideInInspector]
	public iGUIContainer container6;
	[HideInInspector]
	public iGUIContainer container5;
	[HideInInspector]
	public iGUIContainer container4;
	[HideInInspector]
	public iGUIContainer container3;
	[HideInInspector]
	public iGUIContainer container2;
	[HideInInspector]
	public iGUIContainer container1;
	[HideInInspector]
	public iGUITextfield textfield1;
	/// <summary>
	/// Two scroll views are held separately. Only scrollView2 has a matching Rect field below,
	/// g_rect_ScrollView2.
	/// </summary>
	[HideInInspector]
	public iGUIScrollView scrollView2;
	[HideInInspector]
	public iGUIScrollView scrollView1;
	[HideInInspector]
	public iGUIProgressBar progressBar2;
	[HideInInspector]
	public iGUIProgressBar progressBar1;
	[HideInInspector]
	public iGUIDropDownList dropDownList1;
	/// <summary>
	/// Unity never serializes static fields, so this reference is not restored from scene data and
	/// stays null until code assigns it. Being static, it is shared by every instance of the class
	/// and keeps its value across scene loads for the life of the app domain.
	/// </summary>
	[HideInInspector]
	public static iGUIRoot root1;
	
	/// <summary>
	/// The list is static and has no initializer, so it is null until assigned. Once filled, every
	/// instance sees the same list, and a change made through one instance is visible to all.
	/// </summary>
	public static List<clsLang> g_lis_Lang;
	/// <summary>
	/// The explicit false equals the default for bool. Because the field is private it is not
	/// serialized, so every new instance starts with it false.
	/// </summary>
	bool g_b_Disable_Admob = false;
	
	//FB_Login
	string _userId ;
	
	/// <summary>
	/// These ints have no initializer and are private, so each new instance starts them at 0,
	/// whatever values an earlier instance or run held.
	/// </summary>
	int g_n_daily_reward_speed;
	int g_n_daily_reward_mine;
	int g_n_daily_reward_gun;
	int g_n_daily_reward_missile;
	/// <summary>
	/// This field is declared long, unlike its int neighbours, so it can hold values past int's
	/// 2,147,483,647 limit. Copying it into one of the int fields needs an explicit cast, which
	/// keeps only the low 32 bits.
	/// </summary>
	long g_nLastTime_DailyReward;
	int g_n_DailyReward_Stage;
	
	/// <summary>
	/// Plain private int counters, each starting at 0 for every new instance.
	/// </summary>
	int g_n_BattleCount;
	int g_n_Acc_AdvFBsCoins;
	int g_nCheck_Run;
	
	/// <summary>
	/// Nothing in the declarations ties this int to g_lis_Lang. If one is ever used to index the
	/// other, the value must stay between 0 and Count - 1, or the List indexer throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	int g_nLang;
	
	//audio
	public AudioSource bgmMusic;
	
	/// <summary>
	/// Three separate int values sit beside the three long fields declared below with matching
	/// suffixes. Their declarations do not link the pairs.
	/// </summary>
	int g_n_InterAdv_Stage;
	int g_n_InterAdv_Vungle_Stage;
	int g_n_InterAdv_Chartboost_Stage;
	
	/// <summary>
	/// These ints are private and unserialized, so their values are lost when the instance is
	/// destroyed. Keeping them between runs would need explicit storage.
	/// </summary>
	int g_n_ForceClose;
	int g_n_Total2Money;
	int g_n_CS0_Color;
	int g_n_CS1_Engine;
	int g_n_CS2_Turbo;
	int g_n_CS3_Gear;
	int g_n_CS4_Wheel;
	int g_n_CS5_brake;
	int g_n_CS6_susp;
	/// <summary>
	/// Private ints that default to 0. Zero is therefore the value seen before any assignment.
	/// </summary>
	int g_n_FB_Logon;
	int g_n_Gift_UploadReq;
	int g_nRec_GIFT_Total;
	int g_nRec_GIFT_Daily;
	/// <summary>
	/// The field is static, so one reference is shared across every instance, and it is null until
	/// assigned. Unity overloads == for its objects, so after the referenced component is
	/// destroyed, instance == null is true even though the static still points at the C# object.
	/// </summary>
	static iGUICode_World instance;
	/// <summary>
	/// The three longs default to 0. Used in arithmetic with int values, the int operand is widened
	/// to long, so such expressions do not overflow at the int limit.
	/// </summary>
	long g_l_interstitalAdv;
	long g_l_interstitalAdvVungle;
	long g_l_interstitalAdvChartboost;
	/// <summary>
	/// Defaults to false for each new instance, since the field is private and has no initializer.
	/// </summary>
	bool g_b_InterAdvShowing;
	
	/// <summary>
	/// A long and a string declared together. The string starts as null, not as an empty string, so
	/// calling a member such as Length on it before assignment throws.
	/// </summary>
	long g_l_purchasedTimeLocal;
	string g_str_purchasedProductID;
	
	/// <summary>
	/// A private, unserialized GameObject reference, so it is null on every new instance until code
	/// sets it. Unity's overloaded null check also reports it as null once the object is destroyed.
	/// </summary>
	GameObject gobjs_Car ;
	
	/// <summary>
	/// Private int state that resets to 0 for each new instance.
	/// </summary>
	int g_nStage;
	int g_nRunCount ;
	int g_nRunClickCount ;
	int g_nSel ;
	/// <summary>
	/// As a public static, this value is shared by all instances and readable from any type. It is
	/// not reset when a new instance or scene loads; it keeps its last value until the app domain
	/// reloads.
	/// </summary>
	public static int g_nGameMode ;
	/// <summary>
	/// Also static and unserialized, so it starts false once per app domain and afterwards holds
	/// whatever was last written from anywhere.
	/// </summary>
	public static bool g_bReqSave ;
	
	/// <summary>
	/// Seven private ints and a bool, all starting at 0 or false. Unity stores none of them, so any
	/// saved values must be written back into them explicitly.
	/// </summary>
	int g_nSet_Disp ;
	int g_nSet_Accelero_Axis_Swap;
	int g_nSet_View ;
	int g_nSet_Ctrl ;
	int g_nSet_3D_Quality ;
	int g_nSet_SW_fog ;
	int g_nSet_viewrange ;
	bool g_b_newbie;
		
	/// <summary>
	/// If an amount is ever computed as one int times another, C#'s default unchecked arithmetic
	/// wraps past 2,147,483,647 without error. For example, 50,000 × 50,000 yields -1,794,967,296
	/// instead of 2,500,000,000.
	/// </summary>
	int g_nBuy_Qty;
	int g_nBuy_SinglePrice;
	int g_nBuy_Amount;
	
	/// <summary>
	/// A static field initializer runs once, when the type is initialized, not once per instance. A
	/// later assignment therefore replaces the 2 for every instance until the app domain reloads.
	/// </summary>
	public static int g_n_RecordAllow = 2;
	/// <summary>
	/// Private bool defaulting to false.
	/// </summary>
	bool g_b_LangUpdated;
	
	
	/// <summary>
	/// Public static int shared by every instance. It starts at 0 and is not cleared by creating a
	/// new instance.
	/// </summary>
	public static int g_n_tmp_Acc_Score_Battle_New ;
	/// <summary>
	/// Private ints that each start at 0 on a new instance.
	/// </summary>
	int g_nFBNew;
	
	int g_nRec_Device_Warn_Level;
	
	int g_n_MoneyAdd_New;
	
	/// <summary>
	/// A long like the other 64-bit fields. Storing its value in one of the int fields would need a
	/// cast that discards the high 32 bits.
	/// </summary>
	long g_nSysTimeDelta;
	
	/// <summary>
	/// Starts at 0 for each new instance, since it is private and has no initializer.
	/// </summary>
	long g_nLastTime_GetServerInit;
	
	/// <summary>
	/// These strings start as null, not as an empty string. Concatenation treats null as empty, but
	/// member calls on a null string throw NullReferenceException.
	/// </summary>
	string g_str_LB_T_17_0;
	string g_str_LB_T_17_1;
	string g_str_LB_T_17_2;
	
	/// <summary>
	/// Private strings that are null until assigned, with the same null rules as the strings above.
	/// </summary>
	string g_str_dailyTime_0;
	string g_str_dailyTime_1;
	
	/// <summary>
	/// Null by default, like the other private string fields.
	/// </summary>
	string g_str_Daily_Remain_Time;
	
	/// <summary>
	/// Rect is a struct, so this field is never null. Its default has x, y, width and height all 0,
	/// a zero-size rectangle at the origin.
	/// </summary>
	Rect g_rect_ScrollView2 ;
	
	/// <summary>
	/// Private bool that starts false.
	/// </summary>
	bool g_b_DynamCreate ;
	
	/// <summary>
	/// These fields are public and lack HideInInspector, so they appear in the Inspector and are
	/// serialized with the scene or prefab. A value set there replaces the C# default when the
	/// component loads, which means the defaults of 0 and false hold only where nothing was saved.
	/// </summary>
	public int g_nSel_PlatformID;
	public bool g_b_Hide_Add_Button;
	public bool g_b_Hide_ADC_Button;
	public bool g_b_Hide_FB_Button;
	public bool g_b_Hide_Ranking;
	public bool g_b_Hide_Game_FB;
	public bool g_b_Disable_Coins;
	
	/// <summary>
	/// Private ints starting at 0 for every new instance.
	/// </summary>
	int g_n_OneByFrame_Start;
	
	/// <summary>
	/// An int, not a long like the other time-related fields above. A value that does not fit in 32
	/// bits cannot be stored here without truncation.
	/// </summary>
	int g_nRec_LastUpdateSystemTime;
	
	/// <summary>
	/// Private counter starting at 0.
	/// </summary>
	int g_n_UI_CreateCount;
	

	/// <summary>
	/// Private int selections that each start at 0.
	/// </summary>
	int g_nTrackSel;
	int g_nTrackSel_battle;
	int g_nTrackStart;
	/// <summary>
	/// Public static, so this one value is shared by every instance and survives scene loads,
	/// unlike the private g_nCarSel_battle below, which resets to 0 per instance.
	/// </summary>
	public static int g_nCarSel;
	int g_nCarSel_battle;

	/// <summary>
	/// Each of these four arrays is allocated with 10 slots when an instance is constructed. The
	/// slots start null, valid indices run 0 to 9, and index 10 throws IndexOutOfRangeException.
	/// Because the four arrays have equal lengths, one index can address matching entries in all of
	/// them.
	/// </summary>
	iGUILabel[] g_rank_iGUI_Num = new iGUILabel[10];
	iGUILabel[] g_rank_iGUI_Name = new iGUILabel[10];
	iGUILabel[] g_rank_iGUI_Value = new iGUILabel[10];
	/// <summary>
	/// Same length of 10 as the three label arrays above. Changing one length without the others
	/// breaks any loop that reads all four with one index.
	/// </summary>
	iGUIImage[] g_rank_iGUImage = new iGUIImage[10];
		
	/// <summary>
	/// The int starts at 0 and the bool is set to false explicitly, which matches its default.
	/// </summary>
	int g_nItemTypeSel;
	bool g_b_AddValueNow = false;
	
	/// <summary>
	/// An int and a float that start at 0 and 0f for each new instance.
	/// </summary>
	int g_CMobile_nStage;
	float g_CMobile_fTime ;
	
	
	/// <summary>
	/// Private state starting at 0, false and 0f. Unity does not serialize these fields, so they
	/// reset whenever a new instance is created.
	/// </summary>
	int g_nCreateCount ;
	bool g_b_Adv_Click_Down;
	bool g_b_Adv_Hide_Banner;
	float g_f_Adv_Click_Time;
	int g_n_AdvClickDetectStage;
	/// <summary>
	/// Null until assigned. The field only holds a reference; nothing here creates or destroys a
	/// texture.
	/// </summary>
	Texture2D g_tex_FB_Picture;
	
	/// <summary>
	/// Allocated with 20 null slots per instance, so valid indices are 0 to 19. Storing a button at
	/// index 20 or above throws IndexOutOfRangeException.
	/// </summary>
	iGUIButton[] g_bank_igui_btn = new iGUIButton[20];
	
	/// <summary>
	/// Unlike the arrays above, these lists have no initializer and stay null until assigned.
	/// Calling Add or reading Count first throws NullReferenceException.
	/// </summary>
	List<iGUILabel> g_lis_igui_lbl;
	List<iGUIButton> g_lis_igui_btn;
	List<iGUIContainer> g_lis_igui_Container ;
	/// <summary>
	/// The static lists are shared by every instance and keep their contents across scene loads.
	/// The private non-static lists beside them start null on each new instance.
	/// </summary>
	public static List<clsSceneData> lis_SceneData ;
	List<clsSceneData> lis_SceneData_tmp;
	public static List<clsCarData> lis_CarData ;
	/// <summary>
	/// Private and null until assigned, like the other instance-level lists.
	/// </summary>
	List<clsRankData> lis_RankData;
	
	
	
	
	/// <summary>
	/// A plain System.Threading.Thread reference, null until assigned. Code running on such a
	/// thread must not call Unity API members that Unity restricts to its main thread, and any
	/// field it shares with the main thread is read and written from both threads.
	/// </summary>
	System.Threading.Thread m_Thread ;
	static Dictionary<string, int> cx ;
}
