/*
 * Loads the game's data tables (cars, items, scenes and car details) from XML text assets into
 * static lists, fills a table of base integer and string values, and creates one AudioSource per
 * listed sound. Update runs a staged start-up through g_n_Get_UDID. Stage 0 waits for a usable
 * device id and hashes it into a save-file name. Stage 1 creates the lists once and fills them,
 * stage 2 builds the sounds and raises g_bLoad_Done, and stage 3 does nothing. Every result lives
 * in static fields that other scripts read, so the data outlives this component and those lists
 * stay null until stage 1 runs. A second group of methods reads and writes the same kinds of
 * records as '#'-separated strings through ES2.
 */
using System.Text; 
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


/// <summary>
/// The component must be on an active GameObject so that Update drives start-up. Create_List_snd
/// adds every AudioSource to this component's own GameObject.
/// </summary>
public class XML_DB : MonoBehaviour {

  /// <summary>
  /// Create_List_snd moves each new AudioSource to this object's position, so the field must be
  /// assigned before stage 2. Otherwise that step throws on every frame.
  /// </summary>
  public GameObject g_obj_camera;

  /// <summary>
  /// BaseValue_2_Game fills exactly 13 entries here, and ES2_BaseValue_Load adds one entry per '#'
  /// field. The list is null until stage 1 of Update creates it.
  /// </summary>
  public static List< clsBaseIntValue > g_lis_BaseValue_I ;
  /// <summary>
  /// After BaseValue_2_Game this list holds 260 entries. EBaseValue numbers and other scripts index
  /// straight into it, so entry positions must stay fixed.
  /// </summary>
  public static List< clsBaseStringValue > g_lis_BaseValue_S ;
  
  /// <summary>
  /// Create_List_snd loads this as Resources/xml/&lt;name&gt;. The order of its SND entries sets
  /// the index of each sound in g_audio.
  /// </summary>
  public string g_snd_table_name = "SND_World";
  
  /// <summary>
  /// This value is appended after the device id in the text that is hashed into g_obs_SaveFile.
  /// Changing it changes the derived save-file name on every device.
  /// </summary>
  private string g_str_file_key = "YOUR_FILE_KEY";
  
  /// <summary>
  /// Holds one AudioSource per SND entry, in table order. SndEffect_Play selects from it by index.
  /// </summary>
  public static List<AudioSource> g_audio;
  
  /// <summary>
  /// XML_LOAD_Car_T2 fills this list in RECORD order and stops adding once it holds g_n_Max_Car
  /// cars.
  /// </summary>
  public static List<clsCars> g_lis_Car;
  public static int g_n_Max_Car = 4;
  
  public static List<clsItem> g_lis_Item;
  
  
  /// <summary>
  /// XML_LOAD_Scene_T2 fills this list in RECORD order, up to g_n_Max_Scene scenes.
  /// </summary>
  public static List<clsScene> g_lis_Scene;
  public static int g_n_Max_Scene = 8;

  /// <summary>
  /// Stage 2 sets this to false before building sounds and to true after. If that step throws, it
  /// stays false.
  /// </summary>
  public static bool g_bLoad_Done = false;
  
  public static string g_str_Lang = "ENG";
  
  public static bool g_b_req_lang_sel = true;
  
  /// <summary>
  /// Both SndEffect_Play overloads play only when this equals 1. Any other value mutes them.
  /// </summary>
  public static int g_nSet_SW_Snd = 1;
  
  public static string g_msg = "none";
  
  /// <summary>
  /// Holds the start-up stage: 0 waits for the device id, 1 loads tables, 2 builds sounds, 3 is
  /// finished. Because the field is static, a new XML_DB created later still sees 3.
  /// </summary>
  private static int g_n_Get_UDID = 0;
  public static ObscuredString g_obs_UDID = string.Empty;
  /// <summary>
  /// Stage 0 sets this to "AOR_" followed by 64 hex digits and then ".dat".
  /// </summary>
  public static ObscuredString g_obs_SaveFile = string.Empty;
  
  /// <summary>
  /// XML_LOAD_Car_Detail adds one entry per DETAIL element, with no upper limit.
  /// </summary>
  public static List<clsCarDetail> g_lis_cardetail;
  
  public static int g_nSet_3D_Quality = 0; //0:very low 1:low 2:medium 3:higher
  
  /// <summary>
  /// This flag makes the static lists get created only once per run. Later passes through stage 1
  /// reuse them, and each loader clears its own list.
  /// </summary>
  public static bool g_b_InitCreate = false;
  
  /// <summary>
  /// Wraps one base integer in an ObscuredInt. It is assigned from a plain int by implicit
  /// conversion.
  /// </summary>
  public class clsBaseIntValue{
    public ObscuredInt nValue;
  }
  
  /// <summary>
  /// Wraps one base string in an ObscuredString. It is assigned from a plain string.
  /// </summary>
  public class clsBaseStringValue{
    public ObscuredString sValue;
  }
  
  //sound ids: the order of SND_World
  public enum ES_Snd_Effect{
    /// <summary>
    /// Cast this to int for SndEffect_Play. BT_OK selects g_audio[0], the first SND entry loaded.
    /// </summary>
    BT_OK = 0,
  }
  
  //indexes into g_lis_BaseValue_S as BaseValue_2_Game fills it
  public enum EBaseValue{
    S_RootObj_Track = 79,               //Show: Scene_Action refreshes the track's buy buttons
    S_Anim_Track_Show = 80,             //PriceOnly
    S_Anim_Track_GoLeft = 81,           //PricePlatform
    /// <summary>
    /// Members 93 to 101 and 113 to 158 select field-name strings, such as "UID" and "name".
    /// Members 184 to 192 select whole endpoint strings. Each number must equal the index that
    /// BaseValue_2_Game assigns.
    /// </summary>
    FB_POST_FIELD_UID = 93,
    FB_POST_FIELD_UDID = 94,
    FB_POST_FIELD_NAME = 95,
    FB_POST_FIELD_MONEY = 96,           //nCoins
    FB_POST_FIELD_PTYPE = 97,           //Platform
    FB_POST_FIELD_TRANSACTION_ID = 98,  //orderID
    FB_POST_FIELD_PRODUCT_ID = 99,
    FB_POST_FIELD_UTC_TIME = 100,       //PurchaseTime
    FB_POST_FIELD_PURCHASE_PVERSION = 101, //szVer
    FB_POST_FIELD_TYPE = 113,           //nType
    FB_POST_FIELD_INDIV_REQTYPE = 132,  //strType
    FB_POST_FIELD_PVERSION = 136,       //Version
    FB_POST_FIELD_INIT_MONEY = 137,     //MY
    FB_POST_FIELD_ADVCLICK = 138,       //AD
    FB_POST_FIELD_FBSHARE = 139,        //FB
    FB_POST_FIELD_INSTALL_VER = 140,    //V0
    FB_POST_FIELD_BATTLECOUNT = 141,    //V1
    FB_POST_FIELD_ACC_MONEY_ADD = 142,  //V2
    FB_POST_FIELD_ARCADE_SCORE = 143,   //V3
    FB_POST_FIELD_INDIV_TOTAL = 144,    //nTotal
    FB_POST_FIELD_INDIV_DAILY = 145,    //nDaily
    FB_POST_FIELD_HASH = 146,
    FB_POST_FIELD_SCORE_MONEY = 151,    //MoneyNow
    FB_POST_FIELD_FILE_UDID = 152,
    FB_POST_FIELD_DEVICE_UDID = 153,
    FB_POST_FIELD_APP_VERSION = 154,
    FB_POST_FIELD_TOTAL_SCORE = 155,    //TScore
    FB_POST_FIELD_DAILY_SCORE = 156,    //DScore
    FB_POST_FIELD_CAR_ID = 157,
    FB_POST_FIELD_TEXT = 158,           //strtext
    FB_NOTIFY_DATA_SCORE_T3 = 184,      //postScoreT3.php
    FB_POST_FIELD_TOTAL_2_MONEY = 185,  //V5
    FB_NOTIFY_DATA_ADDCOINS = 186,      //postAddCoins.php
    FB_NOTIFY_DATA_PURCHASED = 187,     //postPurchased_T2.php
    FB_NOTIFY_DATA_INDIV = 188,         //postIndiv3.php
    FB_NOTIFY_DATA_GAME_INIT = 189,     //InitGameRun2.php
    FB_NOTIFY_DATA_ENTRY = 190,         //postText.php
    FB_NOTIFY_DATA_SECURITY = 192,      //postUDID_T2.php
    FB_KEY_POST_PASSWORD = 204,
    FB_KEY_POST_PASSWORD_COMP = 205,
  }
  
  /// <summary>
  /// Reads one '#'-separated string from the GBase_0.bytes resource under tag ALL. Every 16
  /// consecutive fields become one car, in the order of the assignments below. The list is cleared
  /// first. If int.Parse or float.Parse rejects a field, an exception escapes and only the cars
  /// added so far remain.
  /// </summary>
  void CAR_ES2_LOAD(){
    
    g_lis_Car.Clear();
    
    string sz_str = ES2.Load<string>("GBase_0.bytes?tag=ALL&savelocation=resources");
    string [] szTmp;
    
    // Split keeps empty fields, so "1##2" gives three fields. An empty field in a numeric slot
    // makes int.Parse throw a FormatException.
    szTmp = sz_str.Split('#');
    
    // Integer division drops an incomplete final record. For example, 35 fields give nCount 2, and
    // the last 3 fields are ignored.
    int nCount = szTmp.Length /16;
    
    print("car total  "+nCount);
    
    for(int i = 0 ; i < nCount ; i ++){
      
      clsCars tmpCars = new clsCars();
      
      tmpCars.CarID = int.Parse(szTmp[0+(16*i)]);
      
      tmpCars.Price = int.Parse(szTmp[1+(16*i)]);
      
      tmpCars.nColor = int.Parse(szTmp[2+(16*i)]);
      tmpCars.strColor_P = szTmp[3+(16*i)];
      
      tmpCars.Speed = int.Parse(szTmp[4+(16*i)]);
      
      tmpCars.Acc = int.Parse(szTmp[5+(16*i)]);
      
      tmpCars.Control = int.Parse(szTmp[6+(16*i)]);
      
      // float.Parse follows the current culture. Under a culture that uses a comma as the decimal
      // separator, "1.5" is not read as one and a half.
      tmpCars.fHeadPoint = float.Parse(szTmp[7+(16*i)]);
      
      tmpCars.PreFabName = szTmp[8+(16*i)];
      
      tmpCars.nam_eng = szTmp[9+(16*i)];
      tmpCars.nam_big5 = szTmp[10+(16*i)];
      tmpCars.nam_gb = szTmp[11+(16*i)];
      
      tmpCars.PriceT0 = szTmp[12+(16*i)];
      tmpCars.PriceT1 = szTmp[13+(16*i)];
      tmpCars.Price_IOS = szTmp[14+(16*i)];
      tmpCars.Price_PLAY = szTmp[15+(16*i)];
      
      g_lis_Car.Add(tmpCars);
      
    }
    
  }
  
  void CAR_XML_2_ES2(){
    
  }
  
  //--------item load -save-------------------------------
  void ITEM_ES2_LOAD(){
    
    // Reads GBase_1.bytes under tag ALL in groups of 4 fields: ItemID, Name, Price, Quantity. For
    // example, 9 fields make 2 items, and the ninth field is ignored.
    g_lis_Item.Clear();
    
    string sz_str = ES2.Load<string>("GBase_1.bytes?tag=ALL&savelocation=resources");
    string [] szTmp;
    
    szTmp = sz_str.Split('#');
    
    // Integer division means leftover fields that do not fill a whole item are skipped.
    int nCount = szTmp.Length /4;
    
    print("total item "+nCount);
    
    for(int i = 0 ; i < nCount ; i ++){
      
      clsItem tmpItem = new clsItem();

      tmpItem.ItemID = int.Parse(szTmp[0+(4*i)]);
      
      tmpItem.Name = szTmp[1+(4*i)];

      tmpItem.Price =  int.Parse(szTmp[2+(4*i)]);
      
      tmpItem.Quantity = int.Parse(szTmp[3+(4*i)]);

      g_lis_Item.Add(tmpItem);
      
    }
    
  }
  
  void ITEM_XML_2_ES2(){
    
  }
  
  //-----------SCENE--------------
  void SCENE_ES2_LOAD(){
    
    // Reads GBase_2.bytes under tag ALL in groups of 14 fields, one scene per group, in the order
    // of the assignments below. No g_n_Max_Scene cap is applied here, unlike XML_LOAD_Scene_T2.
    g_lis_Scene.Clear();
    
    string sz_str = ES2.Load<string>("GBase_2.bytes?tag=ALL&savelocation=resources");
    string [] szTmp;
    
    szTmp = sz_str.Split('#');
    
    // For example, 30 fields give 2 scenes, and the last 2 fields are ignored.
    int nCount = szTmp.Length / 14;
    
    print("total scene "+nCount);
    
    for(int i = 0 ; i < nCount ; i ++){
      clsScene tmpScene = new clsScene();
      
      tmpScene.SceneID = int.Parse(szTmp[0+(14*i)]);
      
      tmpScene.Price = int.Parse(szTmp[1+(14*i)]);
      
      tmpScene.NPC_Car = szTmp[2+(14*i)];
      
      tmpScene.Car_LineID = szTmp[3+(14*i)];
      
      tmpScene.PrizeType0 = szTmp[4+(14*i)];
      tmpScene.PrizeType1 = szTmp[5+(14*i)];
      tmpScene.PrizeType2 = szTmp[6+(14*i)];
      
      tmpScene.PosMapName = szTmp[7+(14*i)];
      
      // This field is parsed with the current culture, the same as fHeadPoint in CAR_ES2_LOAD.
      tmpScene.PosMapSize = float.Parse(szTmp[8+(14*i)]);
      
      tmpScene.AntiSODir = int.Parse(szTmp[9+(14*i)]);
      
      tmpScene.PriceT0 = szTmp[10+(14*i)];
      tmpScene.PriceT1 = szTmp[11+(14*i)];
      tmpScene.Price_IOS = szTmp[12+(14*i)];
      tmpScene.Price_PLAY = szTmp[13+(14*i)];
      
      g_lis_Scene.Add(tmpScene);
      
    }
    
  }
  
  void SCENE_XML_2_ES2(){
    
  }
  //============================
  void CarDetail_ES2_LOAD(){
    
    // Reads GBase_3.bytes under tag ALL in groups of 5 fields: nT, strType, nLv, nP, strContent.
    // This is the same order that CarDetail_XML_2_ES2 writes.
    g_lis_cardetail.Clear();

    string sz_str = ES2.Load<string>("GBase_3.bytes?tag=ALL&savelocation=resources");
    string [] szTmp;
    
    szTmp = sz_str.Split('#');
    
    // For example, 10 fields give 2 details. A partial last group is dropped.
    int nCount = szTmp.Length / 5;
    
    print("total CarDetail "+nCount);
    
    for(int i = 0 ; i < nCount ; i ++){

            clsCarDetail _clsCarDetail = new clsCarDetail();
            
            _clsCarDetail.nT = int.Parse(szTmp[0+5*i]);
            _clsCarDetail.strType = szTmp[1+5*i];
            _clsCarDetail.nLv = int.Parse(szTmp[2+5*i]);
            _clsCarDetail.nP = int.Parse(szTmp[3+5*i]);
            _clsCarDetail.strContent = szTmp[4 + 5 * i];
            g_lis_cardetail.Add(_clsCarDetail);
    }
    
  }
  
  void CarDetail_XML_2_ES2(){
    
    // Writes the inverse of CarDetail_ES2_LOAD: 5 fields per entry, with '#' between fields and
    // between entries. Two entries therefore produce 10 fields. Reading entry 0 first means an
    // empty g_lis_cardetail throws an ArgumentOutOfRangeException.
    int i;
    
    string str_save = g_lis_cardetail[0].nT + "#" +g_lis_cardetail[0].strType+"#"+ g_lis_cardetail[0].nLv+ "#" + g_lis_cardetail[0].nP +"#"+ g_lis_cardetail[0].strContent;
    
    for(i = 1 ; i < g_lis_cardetail.Count ; i ++){
      str_save += "#";
      // A '#' inside strType or strContent becomes an extra field on reload. That shifts every
      // later record by one slot and breaks the int.Parse calls.
      str_save += g_lis_cardetail[i].nT + "#" + g_lis_cardetail[i].strType+"#"+ g_lis_cardetail[i].nLv+ "#" + g_lis_cardetail[i].nP +"#"+ g_lis_cardetail[i].strContent;
    }

    print(str_save);
    // CarDetail_ES2_LOAD reads the same file name and tag.
    ES2.Save<string> ( str_save , "GBase_3.bytes?tag=ALL" );
    
  }
  
  /// <summary>
  /// CAR_ES2_LOAD and XML_LOAD_Car_T2 each set all 16 fields. Price, Speed and the four price
  /// strings are stored in obscured types and assigned from plain values by implicit conversion.
  /// </summary>
  public class clsCars{
    public int CarID;
    public ObscuredInt Price;
    
    public int nColor;
    public string strColor_P;
    
    public ObscuredInt Speed;
    public int Acc;
    public int Control;
    public float fHeadPoint;
    public string PreFabName;
    
    public string nam_eng;
    public string nam_big5;
    public string nam_gb;
    
    public ObscuredString PriceT0;
    public ObscuredString PriceT1;
    public ObscuredString Price_IOS;
    public ObscuredString Price_PLAY;
  }
  
  /// <summary>
  /// ItemID, Name, Price and Quantity come either from the four ES2 fields or from the RECORD child
  /// elements of the same names.
  /// </summary>
  public class clsItem{
    public int ItemID;
    public string Name;
    public ObscuredInt Price;
    public int Quantity;
  }
  
  /// <summary>
  /// Filled from 14 ES2 fields or from RECORD elements. XML_LOAD_Scene_T2 takes SceneID from the
  /// SceneID element, not from ID.
  /// </summary>
  public class clsScene{
    public int SceneID;
    public ObscuredInt Price;
    
    public string NPC_Car;
    public string Car_LineID;
    
    public string PrizeType0;
    public string PrizeType1;
    public string PrizeType2;
    
    public string PosMapName;
    public float PosMapSize;
    public int AntiSODir;
    
    public ObscuredString PriceT0;
    public ObscuredString PriceT1;
    
    public ObscuredString Price_IOS;
    public ObscuredString Price_PLAY;
  }
  
  /// <summary>
  /// All five values are obscured. In the XML, PRICE maps to nP, LV to nLv and TYPE to strType.
  /// </summary>
  public class clsCarDetail{
    public ObscuredString strType;
    public ObscuredInt nLv;
    public ObscuredInt nP;
    public ObscuredInt nT;
    public ObscuredString strContent;
  }
  
  public static void SndEffect_Play(int _ID){
    // Plays g_audio[_ID] only when the index is below the list count and the sound switch is 1. A
    // higher index does nothing. Before stage 1, g_audio is null and this check throws a
    // NullReferenceException.
    if( _ID < g_audio.Count && g_nSet_SW_Snd == 1){
      g_audio[_ID].Play();
    }
  }
  public static void SndEffect_Play(int _ID,float fVol){
    // The volume is set right after Play and stays on that AudioSource. A later call of the
    // one-argument overload therefore plays at the last volume set.
    if( _ID < g_audio.Count &&  g_nSet_SW_Snd == 1){
      g_audio[_ID].Play();
      g_audio[_ID].volume = fVol;
    }
  }
  
  /// <summary>
  /// Each SND element gets its own AudioSource on this GameObject, with clip snd/&lt;NAME&gt;
  /// loaded from Resources. Stage 2 of Update calls this, and it runs again after Start sends the
  /// stage back to 2.
  /// </summary>
  void Create_List_snd(){
    g_audio.Clear();
    // Resources.Load returns null when no such asset exists, and the ToString call below then
    // throws.
    TextAsset txtAsset_xml = (TextAsset)Resources.Load("xml/"+g_snd_table_name, typeof(TextAsset));
    int nAddCount = 0;
    string szXML = txtAsset_xml.ToString ();
    XMLInStream instream = new XMLInStream (szXML);
    
    instream.List("SND",entryStream =>{
      string tmpSndName;
      
      entryStream.Attribute("NAME",out tmpSndName);
      
      AudioSource tmp_audiosource = (AudioSource) this.gameObject.AddComponent("AudioSource");
      // A missing clip leaves Resources.Load returning null. The source is still added, but it has
      // nothing to play.
      AudioClip tmp_audioclip = (AudioClip) Resources.Load( "snd/"+tmpSndName , typeof( AudioClip ) );
      
      tmp_audiosource.clip = tmp_audioclip;
      // With logarithmic rolloff, volume begins to fall beyond 5 units from the listener. Beyond
      // 500 units it stops changing.
      tmp_audiosource.minDistance = 5;
      tmp_audiosource.maxDistance = 500;
      tmp_audiosource.rolloffMode = AudioRolloffMode.Logarithmic;
      tmp_audiosource.volume = 1f;
      // Every AudioSource on this GameObject shares its transform. This line therefore moves the
      // whole GameObject to the camera position, once for each sound.
      tmp_audiosource.transform.position = g_obj_camera.transform.position;
      g_audio.Add(tmp_audiosource);
      nAddCount++;
      
      print("snd  "+tmpSndName);
    });
  }
  
  void ES2_BaseValue_Load(){
    // Reads integers from tag TBV and strings from tag TBT of the GameBase.bytes resource. Both
    // counts follow the stored data rather than the fixed sizes set in BaseValue_2_Game.
    g_lis_BaseValue_I.Clear();
    g_lis_BaseValue_S.Clear();
    
    string sz_str = ES2.Load<string>("GameBase.bytes?tag=TBV&savelocation=resources");
    string [] szTmp;
    // An empty stored string splits into one empty field. int.Parse rejects it, so the integer
    // list is left empty and the strings are not read.
    szTmp = sz_str.Split('#');
    for( int i = 0 ; i < szTmp.Length ; i ++){
      clsBaseIntValue tmpBaseIntValue = new clsBaseIntValue();
      
      tmpBaseIntValue.nValue = int.Parse(szTmp[i]);
      
      g_lis_BaseValue_I.Add(tmpBaseIntValue);
    }
    
    sz_str = ES2.Load<string>("GameBase.bytes?tag=TBT&savelocation=resources");
    string [] szTmp1;

    szTmp1 = sz_str.Split('#');
    for( int i = 0 ; i < szTmp1.Length ; i ++){
      clsBaseStringValue tmpBaseStringValue = new clsBaseStringValue();
      
      tmpBaseStringValue.sValue = szTmp1[i];
      
      g_lis_BaseValue_S.Add(tmpBaseStringValue);
    }
  }
  
  void Load_Data(){
  }
  
  void Start(){
    // When an earlier XML_DB has already finished start-up, this sends the static stage back to 2.
    // The next Update then rebuilds the sound list on this GameObject without reloading the
    // tables.
    if(g_n_Get_UDID == 3){g_n_Get_UDID = 2;}
  }
  
  /// <summary>
  /// Hashes the ASCII bytes of input with SHA-256 and returns 64 uppercase hex digits, two per
  /// byte. For example, byte 10 becomes "0A".
  /// </summary>
  public string Md5Sum(string input)
  {
    System.Security.Cryptography.SHA256 md5 = System.Security.Cryptography.SHA256.Create();
    // Encoding.ASCII turns each non-ASCII character into '?'. Inputs that differ only in such
    // characters therefore hash the same.
    byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
    byte[] hash = md5.ComputeHash(inputBytes);
    
    StringBuilder sb = new StringBuilder();
    for (int i = 0; i < hash.Length; i++)
    {
      sb.Append(hash[i].ToString("X2"));
    }
    return sb.ToString();
  }
  
  void Update () {
    // The three stage blocks are plain ifs in sequence. When the id is accepted, stages 0, 1 and 2
    // all run in the same frame and the stage ends at 3.
    if(g_n_Get_UDID == 0){
      // The stage moves on only when the id contains at least one of these six characters. An id
      // such as "0000" keeps stage 0 and is tested again every frame.
      if(  SystemInfo.deviceUniqueIdentifier.Contains("a")
        || SystemInfo.deviceUniqueIdentifier.Contains("1")
        || SystemInfo.deviceUniqueIdentifier.Contains("f")
        || SystemInfo.deviceUniqueIdentifier.Contains("5")
        || SystemInfo.deviceUniqueIdentifier.Contains("8")
        || SystemInfo.deviceUniqueIdentifier.Contains("c")){
        
        g_obs_UDID = SystemInfo.deviceUniqueIdentifier;
          string szUDIDtmp = SystemInfo.deviceUniqueIdentifier;
          print(szUDIDtmp);
        // The hashed text is "AOR", then the device id, then g_str_file_key. The result is 4 + 64
        // + 4 = 72 characters long.
        g_obs_SaveFile = "AOR_"+Md5Sum("AOR"+szUDIDtmp+g_str_file_key)+".dat";
        print(g_obs_SaveFile);
        g_n_Get_UDID = 1;
      }
    }//======end of init read id
    
    if(g_n_Get_UDID == 1){
      
      // The lists must exist before the loaders below call Clear on them. The static flag keeps
      // them from being replaced on a later pass.
      if(!g_b_InitCreate){
        g_audio = new List<AudioSource>();
        g_lis_Car  = new List< clsCars  >();
        g_lis_Item  = new List< clsItem  >();
        g_lis_Scene  = new List< clsScene  >();
        g_lis_BaseValue_I = new List< clsBaseIntValue >();
        g_lis_BaseValue_S = new List< clsBaseStringValue >();
        g_lis_cardetail = new List<clsCarDetail>();
        
        print("xml_db init create");
        
        g_b_InitCreate = true;
      }
      
        // Each loader clears its own list before refilling it. Running stage 1 again therefore
        // replaces the data rather than appending to it.
        XML_LOAD_Car_T2();
        
        XML_LOAD_Item_T2();
        
        XML_LOAD_Scene_T2();

        XML_LOAD_Car_Detail();
      
      // This runs after the table loaders and does not read them. It rebuilds both base-value
      // lists from constants.
      BaseValue_2_Game();
      

      g_n_Get_UDID = 2;
    }
    
    if(g_n_Get_UDID == 2){
      
      
      // If Create_List_snd or Load_Data throws, g_bLoad_Done stays false and the stage stays 2.
      // The block then runs again on the next frame.
      g_bLoad_Done = false;
      
      Create_List_snd();//-----------2015/06/18  open car sound
      
      Load_Data();
      
      g_bLoad_Done = true;
      print("XML_DB ok");
      
      g_n_Get_UDID = 3;
    }
    
  }
  
  //===============================================================save and load BaseValue==================
  void BaseValue_Save(){
    
    //--------ES2-----------
    string sz_str = g_lis_BaseValue_I[0].nValue.ToString();
    
    // Writes only indices 0 to 12, joined by '#', to tag TBV. This matches the 13 integers that
    // BaseValue_2_Game creates. A shorter list throws an ArgumentOutOfRangeException.
    for(int i = 1 ; i < 13 ; i ++){
      sz_str += "#";
      sz_str += g_lis_BaseValue_I[i].nValue.ToString();
    }
    ES2.Save<string> ( sz_str , "GameBase.bytes?tag=TBV" );

    print(sz_str);
    
    // Writes every string, joined by '#', to tag TBT, and ES2_BaseValue_Load splits them back on
    // '#'. A '#' inside a value becomes an extra entry on reload, which shifts every later index
    // and EBaseValue lookup.
    sz_str = g_lis_BaseValue_S[0].sValue.ToString();
    
    for(int i = 1 ; i <  g_lis_BaseValue_S.Count ; i ++){
      sz_str += "#";
      sz_str += g_lis_BaseValue_S[i].sValue;
    }

    ES2.Save<string> ( sz_str , "GameBase.bytes?tag=TBT" );
  }

  void BaseValue_2_Game(){

      // Clearing first discards anything ES2_BaseValue_Load put here, so the constants below are
      // the only integer values afterwards.
      g_lis_BaseValue_I.Clear();

      // The entries are assigned by index right after this loop. Adding an integer therefore means
      // raising this bound, and the bound of 13 in BaseValue_Save must be raised to keep the value
      // when saving.
      for (int i = 0; 13 > i; i++) {

              clsBaseIntValue tmpBaseIntValue = new clsBaseIntValue();
              
              g_lis_BaseValue_I.Add(tmpBaseIntValue);
      }



      // Every entry is created by the loop above. Indexing past 12 here would throw rather than
      // grow the list.
      g_lis_BaseValue_I[0].nValue = 8888            ;
      g_lis_BaseValue_I[1].nValue = 0;//0 new scene
      g_lis_BaseValue_I[2].nValue = 0;//1 advclick 1scene
      g_lis_BaseValue_I[3].nValue = 0;//2 fbshare 1scene
      g_lis_BaseValue_I[4].nValue = 0;
      g_lis_BaseValue_I[5].nValue = 50000;
      g_lis_BaseValue_I[6].nValue = 125000;
      g_lis_BaseValue_I[7].nValue = 300000;
      g_lis_BaseValue_I[8].nValue = 800000;
      g_lis_BaseValue_I[9].nValue = 1500000;
      g_lis_BaseValue_I[10].nValue = 5;//daily free coin times
      g_lis_BaseValue_I[11].nValue = 20000;//daily free coin value
      g_lis_BaseValue_I[12].nValue = 50000;//AdLimit
      //-----------------str

      g_lis_BaseValue_S.Clear();

      // All 260 strings start as "none". Indices 251 to 259 receive no assignment below and keep
      // that value. An assignment past 259 would need this bound raised.
      for (int i = 0; 260 > i; i++) {

              clsBaseStringValue tmpBaseStringValue = new clsBaseStringValue();
              tmpBaseStringValue.sValue = "none";
              g_lis_BaseValue_S.Add(tmpBaseStringValue);
      }


      
      // Each position is what EBaseValue and other scripts look up, so entries must not be
      // reordered. For example, EBaseValue.FB_POST_FIELD_MONEY is 96 and reads "nCoins".
      g_lis_BaseValue_S[0].sValue = "?tag=1"            ;
      g_lis_BaseValue_S[1].sValue = "?tag=2"            ;
      g_lis_BaseValue_S[2].sValue = "?tag=3"            ;
      g_lis_BaseValue_S[3].sValue = "?tag=4"            ;
      g_lis_BaseValue_S[4].sValue = "?tag=5"            ;
      g_lis_BaseValue_S[5].sValue = "?tag=100"          ;
      g_lis_BaseValue_S[6].sValue = "?tag=101"          ;
      g_lis_BaseValue_S[7].sValue = "?tag=102"          ;
      g_lis_BaseValue_S[8].sValue = "?tag=103"          ;
      g_lis_BaseValue_S[9].sValue = "?tag=104"          ;
      g_lis_BaseValue_S[10].sValue = "?tag=110"          ;
      g_lis_BaseValue_S[11].sValue = "?tag=111"          ;
      g_lis_BaseValue_S[12].sValue = "?tag=GLang"          ;
      g_lis_BaseValue_S[13].sValue = "?tag="          ;
      g_lis_BaseValue_S[14].sValue = "SR"          ;
      g_lis_BaseValue_S[15].sValue = "SL"          ;
      g_lis_BaseValue_S[16].sValue = "ST"          ;
      g_lis_BaseValue_S[17].sValue = "CL"          ;
      g_lis_BaseValue_S[18].sValue = "CT"          ;
      g_lis_BaseValue_S[19].sValue = "CC"          ;
      g_lis_BaseValue_S[20].sValue = "CnLG"          ;
      g_lis_BaseValue_S[21].sValue = "CnLE"          ;
      g_lis_BaseValue_S[22].sValue = "CnLW"          ;
      g_lis_BaseValue_S[23].sValue = "CnLB"          ;
      g_lis_BaseValue_S[24].sValue = "CnLN"          ;
      g_lis_BaseValue_S[25].sValue = "?tag=PlayerName"          ;
      g_lis_BaseValue_S[26].sValue = "?tag=RecScore"          ;
      g_lis_BaseValue_S[27].sValue = "?tag=RecMoneyAdd"          ;
      g_lis_BaseValue_S[28].sValue = "?tag=AdvClick"          ;
      g_lis_BaseValue_S[29].sValue = "?tag=FBShare"          ;
      g_lis_BaseValue_S[30].sValue = "?tag=NWAdvClick"          ;
      g_lis_BaseValue_S[31].sValue = "?tag=NWFBShare"          ;
      g_lis_BaseValue_S[32].sValue = "?tag=RankSelType"          ;
      g_lis_BaseValue_S[33].sValue = "?tag=112"    ;
      g_lis_BaseValue_S[34].sValue = "?tag=UID"    ;
      g_lis_BaseValue_S[35].sValue = "?tag=SysTimeDelta"    ;
      g_lis_BaseValue_S[36].sValue = "?tag=LastTimeServerInit"    ;
      g_lis_BaseValue_S[37].sValue = "?tag=DailyAddCoin"    ;
      g_lis_BaseValue_S[38].sValue = "?tag=DailyAdvClick"    ;
      g_lis_BaseValue_S[39].sValue = "?tag=DailyFBShare"    ;
      g_lis_BaseValue_S[40].sValue = "?tag=DailyCars"    ;
      g_lis_BaseValue_S[41].sValue = "?tag=DailyScene"    ;
      g_lis_BaseValue_S[42].sValue = "?tag=DailyScore"    ;
      g_lis_BaseValue_S[43].sValue = "?tag=DailyTimeStart"    ;
      g_lis_BaseValue_S[44].sValue = "?tag=LastUpdateSystemTime"    ;
      g_lis_BaseValue_S[45].sValue = "?tag=CRSEL"    ;
      g_lis_BaseValue_S[46].sValue = "?tag=ANTISO"    ;
      g_lis_BaseValue_S[47].sValue = "?tag=DeviceWarn"    ;
      g_lis_BaseValue_S[48].sValue = "?tag=VerStat"    ;
      g_lis_BaseValue_S[49].sValue = "?tag=FaceBook0"    ;
      g_lis_BaseValue_S[50].sValue = "?tag=FaceBook1"    ;
      g_lis_BaseValue_S[51].sValue = "?tag=FaceBook2"    ;
      g_lis_BaseValue_S[52].sValue = "?tag=FaceBook3"    ;
      g_lis_BaseValue_S[53].sValue = "?tag=HKOTHER"    ;
      g_lis_BaseValue_S[54].sValue = "?tag=HKFBS"    ;
      g_lis_BaseValue_S[55].sValue = "?tag=HKITEM"    ;
      g_lis_BaseValue_S[56].sValue = "?tag=HKTOTALDAILY"    ;
      g_lis_BaseValue_S[57].sValue = "?tag=HKINTERADV"    ;
      g_lis_BaseValue_S[58].sValue = "?tag=TimeInterAdv"    ;
      g_lis_BaseValue_S[59].sValue = "?tag=TimeInterAdvV"    ;
      g_lis_BaseValue_S[60].sValue = "?tag=TimeInterAdvC"    ;
      g_lis_BaseValue_S[61].sValue = "?tag=TMP3"    ;
      g_lis_BaseValue_S[62].sValue = "?tag=TMP4"    ;
      g_lis_BaseValue_S[63].sValue = "?tag=TMP5"    ;
      g_lis_BaseValue_S[64].sValue = "?tag=DR0"    ;
      g_lis_BaseValue_S[65].sValue = "?tag=DR1"    ;
      g_lis_BaseValue_S[66].sValue = "?tag=DR2"    ;
      g_lis_BaseValue_S[67].sValue = "?tag=DR3"    ;
      g_lis_BaseValue_S[68].sValue = "?tag=DR4"    ;
      g_lis_BaseValue_S[69].sValue = "?tag=105"    ;
      g_lis_BaseValue_S[70].sValue = " ADc: "    ;
      g_lis_BaseValue_S[71].sValue = "  FBs: "    ;
      g_lis_BaseValue_S[72].sValue = "coins50k"    ;
      g_lis_BaseValue_S[73].sValue = "coins125k"    ;
      g_lis_BaseValue_S[74].sValue = "coins300k"    ;
      g_lis_BaseValue_S[75].sValue = "coins800k"    ;
      g_lis_BaseValue_S[76].sValue = "coins1500k"    ;
      g_lis_BaseValue_S[77].sValue = "none"    ;
      g_lis_BaseValue_S[78].sValue = "car"    ;
      g_lis_BaseValue_S[79].sValue = "Show"    ;
      g_lis_BaseValue_S[80].sValue = "PriceOnly"    ;
      g_lis_BaseValue_S[81].sValue = "PricePlatform"    ;
      g_lis_BaseValue_S[82].sValue = "http://www.WellaDor.example/"    ;
      g_lis_BaseValue_S[83].sValue = "https://www.facebook.com/pages/WellaDor/000000000000000"    ;
      g_lis_BaseValue_S[84].sValue = "?tag=PP0"    ;
      g_lis_BaseValue_S[85].sValue = "?tag=FBNEW"    ;
      g_lis_BaseValue_S[86].sValue = "?tag=PP1"    ;
      g_lis_BaseValue_S[87].sValue = "?tag=PP2"    ;
      g_lis_BaseValue_S[88].sValue = "?tag=201"    ;
      g_lis_BaseValue_S[89].sValue = "?tag=PP3"    ;
      g_lis_BaseValue_S[90].sValue = "?tag=PP4"    ;
      g_lis_BaseValue_S[91].sValue = "?tag=PP5"    ;
      g_lis_BaseValue_S[92].sValue = "?tag=PP6"    ;
      g_lis_BaseValue_S[93].sValue = "UID"    ;
      g_lis_BaseValue_S[94].sValue = "UDID"    ;
      g_lis_BaseValue_S[95].sValue = "name"    ;
      g_lis_BaseValue_S[96].sValue = "nCoins"    ;
      g_lis_BaseValue_S[97].sValue = "Platform"    ;
      g_lis_BaseValue_S[98].sValue = "orderID"    ;
      g_lis_BaseValue_S[99].sValue = "productID"    ;
      g_lis_BaseValue_S[100].sValue = "PurchaseTime"    ;
      g_lis_BaseValue_S[101].sValue = "szVer"    ;
      g_lis_BaseValue_S[102].sValue = "?tag=KH0"    ;
      g_lis_BaseValue_S[103].sValue = "?tag=CRBAT"    ;
      g_lis_BaseValue_S[104].sValue = "?tag=TKBAT"    ;
      g_lis_BaseValue_S[105].sValue = "TCareer"    ;
      g_lis_BaseValue_S[106].sValue = "DCareer"    ;
      g_lis_BaseValue_S[107].sValue = "?tag=10"    ;
      g_lis_BaseValue_S[108].sValue = "?tag=200"    ;
      g_lis_BaseValue_S[109].sValue = " "    ;
      g_lis_BaseValue_S[110].sValue = "?tag=lang"    ;
      g_lis_BaseValue_S[111].sValue = "?tag=ShaderLevel"    ;
      g_lis_BaseValue_S[112].sValue = " "    ;
      g_lis_BaseValue_S[113].sValue = "nType"    ;
      g_lis_BaseValue_S[114].sValue = "Buy"    ;
      g_lis_BaseValue_S[115].sValue = "RankShow"    ;
      g_lis_BaseValue_S[116].sValue = "Scenes"    ;
      g_lis_BaseValue_S[117].sValue = "cars"    ;
      g_lis_BaseValue_S[118].sValue = "addcoins"    ;
      g_lis_BaseValue_S[119].sValue = "advclicks"    ;
      g_lis_BaseValue_S[120].sValue = "fbshares"    ;
      g_lis_BaseValue_S[121].sValue = "Shop"    ;
      g_lis_BaseValue_S[122].sValue = "Track"    ;
      g_lis_BaseValue_S[123].sValue = "Car"    ;
      g_lis_BaseValue_S[124].sValue = "com.wellador.aor.coins1500k"    ;
      g_lis_BaseValue_S[125].sValue = "com.wellador.aor.coins800k"    ;
      g_lis_BaseValue_S[126].sValue = "com.wellador.aor.coins300k"    ;
      g_lis_BaseValue_S[127].sValue = "com.wellador.aor.coins125k"    ;
      g_lis_BaseValue_S[128].sValue = "com.wellador.aor.coins50k"    ;
      g_lis_BaseValue_S[129].sValue = "main"    ;
      g_lis_BaseValue_S[130].sValue = "limit"    ;
      g_lis_BaseValue_S[131].sValue = "strGet"    ;
      g_lis_BaseValue_S[132].sValue = "strType"    ;
      g_lis_BaseValue_S[133].sValue = "strType2"    ;
      g_lis_BaseValue_S[134].sValue = "strTypeTime"    ;
      g_lis_BaseValue_S[135].sValue = "BaseTimeStart"    ;
      g_lis_BaseValue_S[136].sValue = "Version"    ;
      g_lis_BaseValue_S[137].sValue = "MY"    ;
      g_lis_BaseValue_S[138].sValue = "AD"    ;
      g_lis_BaseValue_S[139].sValue = "FB"    ;
      g_lis_BaseValue_S[140].sValue = "V0"    ;
      g_lis_BaseValue_S[141].sValue = "V1"    ;
      g_lis_BaseValue_S[142].sValue = "V2"    ;
      g_lis_BaseValue_S[143].sValue = "V3"    ;
      g_lis_BaseValue_S[144].sValue = "nTotal"    ;
      g_lis_BaseValue_S[145].sValue = "nDaily"    ;
      g_lis_BaseValue_S[146].sValue = "hash"    ;
      g_lis_BaseValue_S[147].sValue = "nScenes"    ;
      g_lis_BaseValue_S[148].sValue = "nCars"    ;
      g_lis_BaseValue_S[149].sValue = "nAdv"    ;
      g_lis_BaseValue_S[150].sValue = "nFB"    ;
      g_lis_BaseValue_S[151].sValue = "MoneyNow"    ;
      g_lis_BaseValue_S[152].sValue = "FileUDID"    ;
      g_lis_BaseValue_S[153].sValue = "DeviceUDID"    ;
      g_lis_BaseValue_S[154].sValue = "AppVersion"    ;
      g_lis_BaseValue_S[155].sValue = "TScore"    ;
      g_lis_BaseValue_S[156].sValue = "DScore"    ;
      g_lis_BaseValue_S[157].sValue = "CarID"    ;
      g_lis_BaseValue_S[158].sValue = "strtext"    ;
      
      g_lis_BaseValue_S[159].sValue = "D_AddCoin"    ;
      g_lis_BaseValue_S[160].sValue = "D_AddCoinTimeInt"    ;
      g_lis_BaseValue_S[161].sValue = "Daily"    ;
      g_lis_BaseValue_S[162].sValue = "D_AdvClick"    ;
      g_lis_BaseValue_S[163].sValue = "D_AdvClickTimeInt"    ;
      g_lis_BaseValue_S[164].sValue = "D_FBShare"    ;
      g_lis_BaseValue_S[165].sValue = "D_FBShareTimeInt"    ;
      g_lis_BaseValue_S[166].sValue = "D_Cars"    ;
      g_lis_BaseValue_S[167].sValue = "D_CarsTimeInt"    ;
      g_lis_BaseValue_S[168].sValue = "D_Scene"    ;
      g_lis_BaseValue_S[169].sValue = "D_SceneTimeInt"    ;
      
      g_lis_BaseValue_S[170].sValue = "szTimeInt"    ;
      g_lis_BaseValue_S[171].sValue = "Total"    ;
      g_lis_BaseValue_S[172].sValue = "TCars"    ;
      g_lis_BaseValue_S[173].sValue = "DScoreTimeInt"    ;
      g_lis_BaseValue_S[174].sValue = "shop/bonus_nitro"    ;
      g_lis_BaseValue_S[175].sValue = "shop/bonus_ammo"    ;
      g_lis_BaseValue_S[176].sValue = "shop/bonus_rocket"    ;
      g_lis_BaseValue_S[177].sValue = "shop/bonus_mine"    ;
      g_lis_BaseValue_S[178].sValue = "Add Coins: "    ;
      g_lis_BaseValue_S[179].sValue = "  ADc: "    ;
      g_lis_BaseValue_S[180].sValue = "YOUR_GOOGLE_PLAY_PUBLIC_KEY"    ;
      g_lis_BaseValue_S[181].sValue = "PriceT0"    ;
      g_lis_BaseValue_S[182].sValue = "PriceT1"    ;
      g_lis_BaseValue_S[183].sValue = "PriceTOP"    ;
      g_lis_BaseValue_S[184].sValue = "http://www.wellador.example/app_db/aor/postScoreT3.php"    ;
      g_lis_BaseValue_S[185].sValue = "V5"    ;
      g_lis_BaseValue_S[186].sValue = "http://www.wellador.example/app_db/aor/postAddCoins.php"    ;
      g_lis_BaseValue_S[187].sValue = "http://www.wellador.example/app_db/aor/postPurchased_T2.php"    ;
      g_lis_BaseValue_S[188].sValue = "http://www.wellador.example/app_db/aor/postIndiv3.php"    ;
      g_lis_BaseValue_S[189].sValue = "http://www.wellador.example/app_db/aor/InitGameRun2.php"    ;
      g_lis_BaseValue_S[190].sValue = "http://www.wellador.example/app_db/aor/postText.php"    ;
      g_lis_BaseValue_S[191].sValue = "http://www.wellador.example/app_db/aor/getIndvDailyTotal2.php"    ;
      g_lis_BaseValue_S[192].sValue = "http://www.wellador.example/app_db/aor/postUDID_T2.php"    ;
      g_lis_BaseValue_S[193].sValue = "?tag=CarColor"    ;
      g_lis_BaseValue_S[194].sValue = "?tag=SS3_"    ;
      g_lis_BaseValue_S[195].sValue = "?tag=SS2_"    ;
      g_lis_BaseValue_S[196].sValue = "?tag=SR"    ;
      g_lis_BaseValue_S[197].sValue = "SS3_"    ;
      g_lis_BaseValue_S[198].sValue = "SS2_"    ;
      g_lis_BaseValue_S[199].sValue = "AddCoins"    ;
      g_lis_BaseValue_S[200].sValue = "?tag=SV0"    ;
      g_lis_BaseValue_S[201].sValue = "?tag=SV1"    ;
      g_lis_BaseValue_S[202].sValue = "ArmoredOffRoadRacing"    ;
      g_lis_BaseValue_S[203].sValue = "aor"    ;
      g_lis_BaseValue_S[204].sValue = "YOUR_SECRET_KEY_1"    ;
      g_lis_BaseValue_S[205].sValue = "YOUR_SECRET_KEY_2"    ;
      g_lis_BaseValue_S[206].sValue = "YOUR_SECRET_KEY_3"    ;
      g_lis_BaseValue_S[207].sValue = "?tag=GNT"    ;
      g_lis_BaseValue_S[208].sValue = "YOUR_SECRET_KEY_4"    ;
      g_lis_BaseValue_S[209].sValue = "YOUR_FILE_KEY"    ;
      g_lis_BaseValue_S[210].sValue = "YOUR_SECRET_KEY_5"    ;
      g_lis_BaseValue_S[211].sValue = "YOUR_SECRET_KEY_6"    ;
      g_lis_BaseValue_S[212].sValue = "YOUR_SECRET_KEY_7"    ;
      g_lis_BaseValue_S[213].sValue = "YOUR_SECRET_HASH"    ;
      g_lis_BaseValue_S[214].sValue = "?tag=GP0"    ;
      g_lis_BaseValue_S[215].sValue = "?tag=RecScoreC"    ;
      g_lis_BaseValue_S[216].sValue = "?tag=DailyScoreC"    ;
      g_lis_BaseValue_S[217].sValue = "?tag=TMP6"    ;
      g_lis_BaseValue_S[218].sValue = "?tag=SV2"    ;
      g_lis_BaseValue_S[219].sValue = "?tag=SV3"    ;
      g_lis_BaseValue_S[220].sValue = "?tag=SV4"    ;
      g_lis_BaseValue_S[221].sValue = "CnLS"    ;
      g_lis_BaseValue_S[222].sValue = "?tag=CS0"    ;
      g_lis_BaseValue_S[223].sValue = "?tag=CS1"    ;
      g_lis_BaseValue_S[224].sValue = "?tag=CS2"    ;
      g_lis_BaseValue_S[225].sValue = "?tag=CS3"    ;
      g_lis_BaseValue_S[226].sValue = "?tag=CS4"    ;
      g_lis_BaseValue_S[227].sValue = "?tag=CS5"    ;
      g_lis_BaseValue_S[228].sValue = "?tag=CS6"    ;
      g_lis_BaseValue_S[229].sValue = "CnBG"    ;
      g_lis_BaseValue_S[230].sValue = "CnBE"    ;
      g_lis_BaseValue_S[231].sValue = "CnBW"    ;
      g_lis_BaseValue_S[232].sValue = "CnBB"    ;
      g_lis_BaseValue_S[233].sValue = "CnBN"    ;
      g_lis_BaseValue_S[234].sValue = "CnBS"    ;
      g_lis_BaseValue_S[235].sValue = "?tag=FB0"    ;
      g_lis_BaseValue_S[236].sValue = "?tag=FB1"    ;
      g_lis_BaseValue_S[237].sValue = "?tag=FB2"    ;
      g_lis_BaseValue_S[238].sValue = "?tag=FB3"    ;
      g_lis_BaseValue_S[239].sValue = "?tag=PLF"    ;
      g_lis_BaseValue_S[240].sValue = "good"    ;
      g_lis_BaseValue_S[241].sValue = "YOUR_MERCHANT_ID."    ;
      g_lis_BaseValue_S[242].sValue = "bad"    ;
      g_lis_BaseValue_S[243].sValue = "error"    ;
      g_lis_BaseValue_S[244].sValue = "?tag=GF0"    ;
      g_lis_BaseValue_S[245].sValue = "?tag=GF1"    ;
      g_lis_BaseValue_S[246].sValue = "?tag=GGP0"    ;
      g_lis_BaseValue_S[247].sValue = "?tag=GGP1"    ;
      g_lis_BaseValue_S[248].sValue = "?tag=MS0"    ;
      g_lis_BaseValue_S[249].sValue = "?tag=MS1"    ;
      g_lis_BaseValue_S[250].sValue = "?tag=AAS"    ;
 
  }
  //------------------------------------------
  
  void XML_LOAD_Car_T2(){
    
    // The lambda captures this counter, so the g_n_Max_Car limit applies across all RECORD entries
    // rather than to each one.
    int nCount = 0;
    
    g_lis_Car.Clear ();
    
    // A missing tlb_cars asset makes Resources.Load return null, and the ToString call that
    // follows throws.
    TextAsset txtAsset_xml = (TextAsset)Resources.Load("xml/tlb_cars", typeof(TextAsset));
    
    string szXML = txtAsset_xml.ToString ();
    
    XMLInStream instream = new XMLInStream (szXML);
    
    instream.List("RECORD",entryStream => {
      
      int nID;
      
      string szNAME_E;
      string szNAME_B;
      string szNAME_G;
      
      int obsPrice;
      int nColor;
      int obsSpeed;
      int nAcc;
      int nControl;
      
      int obsCarID;
      float fHeadPoint;
      string szColorP;
      string szPreFabName;

      string szPrceIAPT0;
      string szPrceIAPT1;
      string szPrceIOS;
      string szPrcePLAY;
      
      // Reads the named child elements of each RECORD into the out variables through the chained
      // calls. The car keeps CarID, while the value read from ID is not stored.
      entryStream.Content ("ID", out nID)
        .Content("NAME_ENG",out szNAME_E)
        .Content("NAME_BIG5",out szNAME_B)
        .Content("NAME_GB",out szNAME_G)
        .Content("CarID", out obsCarID)
        .Content("Price", out obsPrice)
        .Content("Color", out nColor)
        .Content("Color_P", out szColorP)
        .Content("Speed", out obsSpeed)
        .Content("Acc", out nAcc)
        .Content("Control", out nControl)
        .Content("HeadPoint" , out fHeadPoint )
        .Content("PreFabName", out szPreFabName)
        .Content("PriceT0", out szPrceIAPT0)
        .Content("PriceT1", out szPrceIAPT1)
        .Content("Price_IOS", out szPrceIOS)
        .Content("Price_PLAY", out szPrcePLAY);
      // Records after the limit are still parsed but not added. For example, 6 records with
      // g_n_Max_Car at 4 keep only the first 4 cars.
      if(nCount < g_n_Max_Car){
      clsCars tmpCar = new clsCars();
      tmpCar.CarID = obsCarID;
      
      tmpCar.nam_eng = szNAME_E;
      tmpCar.nam_big5 = szNAME_B;
      tmpCar.nam_gb = szNAME_G;
      
      tmpCar.Price = obsPrice;
      tmpCar.Speed = obsSpeed;
      tmpCar.Acc = nAcc;
      tmpCar.Control = nControl;
      tmpCar.fHeadPoint = fHeadPoint;
      tmpCar.PreFabName = szPreFabName;
      
      tmpCar.nColor = nColor;
      tmpCar.strColor_P = szColorP;
      
      tmpCar.PriceT0 = szPrceIAPT0;
      tmpCar.PriceT1 = szPrceIAPT1;
      tmpCar.Price_IOS = szPrceIOS;
      tmpCar.Price_PLAY = szPrcePLAY;
      
      g_lis_Car.Add(tmpCar);
        nCount ++;
      }
    });
    
  }
  
  void XML_LOAD_Item_T2(){
    
    // Every RECORD becomes an item, because no count limit applies here, unlike cars and scenes.
    g_lis_Item.Clear ();
    
    TextAsset txtAsset_xml = (TextAsset)Resources.Load("xml/tlb_items", typeof(TextAsset));
    
    string szXML = txtAsset_xml.ToString ();
    
    XMLInStream instream = new XMLInStream (szXML);
    
    instream.List("RECORD",entryStream => {
      int nID;
      int nItemID;
      string szName;
      int nPrice;
      int nQuantity;
      
      // Only ItemID, Name, Price and Quantity are stored. The value read from ID is not kept.
      entryStream.Content ("ID", out nID)
        .Content("ItemID", out nItemID)
        .Content("Name",out szName)
        .Content("Price", out nPrice)
        .Content("Quantity", out nQuantity);
      
      clsItem tmpItem = new clsItem();
      
      tmpItem.ItemID = nItemID;
      
      tmpItem.Name = szName;
      
      tmpItem.Price = nPrice ;
      
      tmpItem.Quantity= nQuantity;
      
      g_lis_Item.Add(tmpItem);
      
    });
    
  }
  
  void XML_LOAD_Scene_T2(){
    
    // The counter is captured by the lambda and limits the list to g_n_Max_Scene scenes across all
    // records.
    int nCount = 0;
    
    g_lis_Scene.Clear ();
    
    TextAsset txtAsset_xml = (TextAsset)Resources.Load("xml/tlb_scenes", typeof(TextAsset));
    
    string szXML = txtAsset_xml.ToString ();
    
    XMLInStream instream = new XMLInStream (szXML);
    
    instream.List("RECORD",entryStream => {
      int nID;
      int obsPrice;
      
      string szNPC;
      string szCarLine;
      string szPrize0 ;
      string szPrize1 ;
      string szPrize2 ;
      string szMap ;
      float fSize;
      int nAntiSODir ;
      
      string szPriceT0;
      string szPriceT1;
      string szPriceIOS;
      string szPricePLAY;
      
      // SceneID is read into nID after ID, so the SceneID element's value replaces the ID value
      // and becomes tmpScene.SceneID.
      entryStream.Content ("ID", out nID)
        .Content("SceneID",out nID)
        .Content("Price",out obsPrice)
        .Content("NPC_Car",out szNPC)
        .Content("Car_LineID",out szCarLine)
        .Content("PrizeType0",out szPrize0)
        .Content("PrizeType1",out szPrize1)
        .Content("PrizeType2",out szPrize2)
        .Content("PosMapName",out szMap)
        .Content("PosMapSize",out fSize)
        .Content("AntiSODir",out nAntiSODir)
        .Content("PriceT0",out szPriceT0)
        .Content("PriceT1",out szPriceT1)
        .Content("Price_IOS",out szPriceIOS)
        .Content("Price_PLAY",out szPricePLAY);
      
      // With g_n_Max_Scene at 8, a table of 10 records keeps only the first 8 scenes. The
      // remaining 2 are parsed and dropped.
      if(nCount < g_n_Max_Scene){
        clsScene tmpScene = new clsScene();
        tmpScene.SceneID = nID;
        tmpScene.Price = obsPrice;
        
        tmpScene.NPC_Car = szNPC;
        tmpScene.Car_LineID = szCarLine;
        
        tmpScene.PrizeType0 = szPrize0;
        tmpScene.PrizeType1 = szPrize1;
        tmpScene.PrizeType2 = szPrize2;
        
        tmpScene.PosMapName = szMap;
        tmpScene.PosMapSize = fSize;
        tmpScene.AntiSODir = nAntiSODir;
        
        tmpScene.PriceT0 = szPriceT0;
        tmpScene.PriceT1 = szPriceT1;
        tmpScene.Price_IOS = szPriceIOS;
        tmpScene.Price_PLAY = szPricePLAY;
        
        g_lis_Scene.Add(tmpScene);
        nCount ++;
      }
    });
    
  }
  
  void XML_LOAD_Car_Detail(){
    
    g_lis_cardetail.Clear ();
    
    TextAsset txtAsset_xml = (TextAsset)Resources.Load("xml/car_detail", typeof(TextAsset));
    
    string szXML = txtAsset_xml.ToString ();
    
    XMLInStream instream = new XMLInStream (szXML);
    
    // Unlike the RECORD loaders, this reads attributes of each DETAIL element rather than child
    // elements. It applies no count limit.
    instream.List("DETAIL",entryStream => {
      string obsszType;
      int nLv;
      int obsPrice;
      int nT;
      string obsstrContetn;
      // The attribute order here differs from the ES2 field order (nT, strType, nLv, nP,
      // strContent). PRICE is stored as nP.
      entryStream.Attribute("TYPE",out obsszType)
        .Attribute("LV",out nLv)
          .Attribute("nT",out nT)
        .Attribute("PRICE",out obsPrice)
        .Attribute("CONTENT",out obsstrContetn);

      clsCarDetail tmpCarDetail = new clsCarDetail();
      tmpCarDetail.strType = obsszType;
      tmpCarDetail.nLv = nLv;
      tmpCarDetail.nP = obsPrice;
      tmpCarDetail.nT = nT;
      tmpCarDetail.strContent = obsstrContetn;
      g_lis_cardetail.Add(tmpCarDetail);
    });
  }// End of Car_Detail load
  
  
  
}
