/*
 * Spawns falling traps and treasure ahead of the player along the battle waypoints and mirrors
 * each local spawn to other multiplayer participants. Update first handles any pending network
 * spawn held in the static g_Net_ fields. Then, about every 61 frames once spawning is enabled, it
 * may place a prefab near a waypoint 5 to 14 blocks past the player's reached block. Local spawns
 * call SendTransform2Other, which in game mode 10 packs the prefab name and transform into a
 * string, wraps it with Convert2JSON and broadcasts it through Net_Msg_Send_Reliable.
 * CreateTrapsNet accepts the same prefab names.
 */
using UnityEngine;
using System.Globalization;


public class CreateTraps : MonoBehaviour {

	//data
	public static bool		g_b_Allow = false;
	/// <summary>
	/// Waypoint block the player has reached; spawn targets are counted from it, and spawning stays
	/// off until it exceeds 10.
	/// </summary>
	public static int		g_n_Player_Rech_Block = 0;
	/// <summary>
	/// Latches true the first time the reached block exceeds 10 and is never cleared here, so
	/// spawning continues even if the block index later drops.
	/// </summary>
	bool					g_b_run_allow;

	//runtime
	int						g_nRunCount				= 0;

	//setup
	public GameObject		g_go_traps000;
	public GameObject		g_go_traps001;
	public GameObject		g_go_traps002;
	public GameObject		g_go_traps003;
	public GameObject		g_go_treasure0;
	

    // Multi-Play Related
    public static bool g_Net_b_ReqCreate = false;
    /// <summary>
    /// Pending remote spawn: while g_Net_b_ReqCreate is true, the next Update passes this name,
    /// g_Net_v3_pos and g_Net_Qua_Rot to CreateTrapsNet, then clears the flag.
    /// </summary>
    public static string g_Net_str_Traps = string.Empty;
    public static Vector3 g_Net_v3_pos = Vector3.zero;
    public static Quaternion g_Net_Qua_Rot = Quaternion.identity;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
    {
        if (g_Net_b_ReqCreate)
        {
            CreateTrapsNet(g_Net_str_Traps, g_Net_v3_pos, g_Net_Qua_Rot);

            g_Net_b_ReqCreate = false;
        }

		g_nRunCount++;

		if(g_n_Player_Rech_Block>10){

			if(g_b_run_allow==false){
				g_b_run_allow = true;
			}
		}

		// The counter keeps rising while spawning is disallowed, so the first attempt after
		// enabling can come on the very next frame.
		if(g_nRunCount>60 && g_b_Allow && g_b_run_allow)
		{
			g_nRunCount = 0;

			int nTotBlock = gDat_Battle.lis_WayPoint.Count;

			//Random Find Probe Gate
			int nTargetBlock = Random.Range(g_n_Player_Rech_Block+5,g_n_Player_Rech_Block+15);
			// Integer Random.Range excludes its maximum, so the pick is 5 to 14 blocks ahead; past
			// the end it wraps once, e.g. with 100 waypoints and reach 95 a pick of 103 becomes 3.
			if(nTargetBlock >= nTotBlock){
				nTargetBlock-= nTotBlock;
			}			

			// A spawn needs a value of 0 or 1, so the chance per attempt is 2 in (8 minus scene
			// ID), e.g. 2 in 5 for scene 3; game mode 10 fixes it at 2 in 8.
			int nRandomProbe = Random.Range(0,8-gDat_Battle.g_s_nSceneID);

			//Game Mode is check
			if(work_ggs.g_n_GameMode==10){
				nRandomProbe = Random.Range(0,8);
			}

			if(nTargetBlock>=0 && nTargetBlock<nTotBlock && nRandomProbe<=1){

				Vector3 vTar_Centre			= gDat_Battle.lis_WayPoint[nTargetBlock].v3Centre;
				Vector3 vTar_Left_Dir	= gDat_Battle.lis_WayPoint[nTargetBlock].v3Left_Dir; 
				Vector3 vTar_Right_Dir		= gDat_Battle.lis_WayPoint[nTargetBlock].v3Right_Dir; 

				{
						Vector3 v3GenPos			= vTar_Centre;
						Vector3 v3Pos				= vTar_Centre;
						v3Pos.y+=2.0f;
	
						// Offset runs -5 to 4: negative values move along the left direction by
						// the absolute value, positive ones along the right direction; at 0 the
						// unlifted centre is kept, so the spawn sits 1 above centre instead of 3.
						int nRandomX = Random.Range(0,10)-5;
						if(nRandomX<0){
							v3GenPos = v3Pos - vTar_Left_Dir*nRandomX;
						}else
						if(nRandomX>0){
							v3GenPos = v3Pos + vTar_Right_Dir*nRandomX;
						}
		
						v3GenPos.y += 1;
		
						Vector3 vTur = new Vector3(270.0f,0.0f,0.0f);
						Quaternion qua = Quaternion.Euler(vTur);
	
						int nRand = Random.Range(0,7);
		
						// Values 0 to 3 pick a trap prefab, 4 and 5 the treasure prefab, and 6
						// spawns nothing this attempt.
						if(nRand >= 0 && nRand < 6){
		
							switch(nRand){
							case 0:
								// Each spawn gets a downward push so it drops onto the track, then
								// its name and transform are broadcast.
								GameObject go000 = Instantiate(g_go_traps000, v3GenPos, qua) as GameObject;										
								go000.rigidbody.AddForce (Vector3.down*100.0f);
                                SendTransform2Other("traps000", v3GenPos, qua);
								break;
							case 1:
								GameObject go001 = Instantiate(g_go_traps001, v3GenPos, qua) as GameObject;										
								go001.rigidbody.AddForce (Vector3.down*100.0f);
                                SendTransform2Other("traps001", v3GenPos, qua);
								break;
                            case 2:
                                GameObject go002 = Instantiate(g_go_traps002, v3GenPos, qua) as GameObject;
                                go002.rigidbody.AddForce(Vector3.down * 100.0f);
                                SendTransform2Other("traps002", v3GenPos, qua);
                                break;
                            case 3:
                                GameObject go003 = Instantiate(g_go_traps003, v3GenPos, qua) as GameObject;
                                go003.rigidbody.AddForce(Vector3.down * 100.0f);
                                SendTransform2Other("traps003", v3GenPos, qua);
                                break;
							case 4:
								GameObject goTrea0 = Instantiate(g_go_treasure0, v3GenPos, qua) as GameObject;										
								goTrea0.rigidbody.AddForce (Vector3.down*100.0f);
                                SendTransform2Other("treasure0", v3GenPos, qua);
								break;
                            case 5:
                                GameObject goTrea1 = Instantiate(g_go_treasure0, v3GenPos, qua) as GameObject;
                                goTrea1.rigidbody.AddForce(Vector3.down * 100.0f);
                                SendTransform2Other("treasure0", v3GenPos, qua);
                                break;
                            case 6:
                                GameObject goTrea2 = Instantiate(g_go_treasure0, v3GenPos, qua) as GameObject;
                                goTrea2.rigidbody.AddForce(Vector3.down * 100.0f);
                                SendTransform2Other("treasure0", v3GenPos, qua);
                                break;
							}
						}
				}
				}
			}
		}


    /// <summary>
    /// Any name other than the five listed spawns nothing.
    /// </summary>
    void CreateTrapsNet(string _strTrap, Vector3 vPos, Quaternion quaRot)
    {
        switch(_strTrap)
        {
            case "traps000":
                    GameObject go000 = Instantiate(g_go_traps000, vPos, quaRot) as GameObject;
                    go000.rigidbody.AddForce(Vector3.down * 100.0f);
                break;

            case "traps001":
                   GameObject go001 = Instantiate(g_go_traps001, vPos, quaRot) as GameObject;
                   go001.rigidbody.AddForce(Vector3.down * 100.0f);
                break;
            case "traps002":
                   GameObject go002 = Instantiate(g_go_traps002, vPos, quaRot) as GameObject;
                   go002.rigidbody.AddForce(Vector3.down * 100.0f);
                break;

            case "traps003":
                    GameObject go003 = Instantiate(g_go_traps003, vPos, quaRot) as GameObject;
                    go003.rigidbody.AddForce(Vector3.down * 100.0f);
                break;

            case "treasure0":
                GameObject goTrea0 = Instantiate(g_go_treasure0, vPos, quaRot) as GameObject;
                goTrea0.rigidbody.AddForce(Vector3.down * 100.0f);
                break;
            default:
                return;
        }
    }

    void SendTransform2Other(string _strTraps, Vector3 v3Pos, Quaternion quaRot)
    {
        if (work_ggs.g_n_GameMode != 10)
        {
            return;
        }

        string strTraps = _strTraps;
        // Invariant culture keeps '.' as the decimal separator on every locale; the layout is
        // name_x_y_z_w_x_y_z, e.g. position (1.5, 3, -2) starts "traps001_1.5_3_-2_", followed by
        // rotation w, x, y, z.
        strTraps = strTraps + "_" + v3Pos.x.ToString(CultureInfo.InvariantCulture) ;
        strTraps = strTraps + "_" + v3Pos.y.ToString(CultureInfo.InvariantCulture) ;
        strTraps = strTraps + "_" + v3Pos.z.ToString(CultureInfo.InvariantCulture) ;
        strTraps = strTraps + "_" + quaRot.w.ToString(CultureInfo.InvariantCulture) ;
        strTraps = strTraps + "_" + quaRot.x.ToString(CultureInfo.InvariantCulture) ;
        strTraps = strTraps + "_" + quaRot.y.ToString(CultureInfo.InvariantCulture) ;
        strTraps = strTraps + "_" + quaRot.z.ToString(CultureInfo.InvariantCulture) ;

        // Field a carries "130", b is empty, c the sender's own participant ID and d the packed
        // transform.
        string strJSON = Convert2JSON("130", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), strTraps);

        Net_Msg_Send_Reliable(strJSON); 
    }

    public static void Net_Msg_Send_Reliable(string strOut)
    {
        GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
        if (room != null)
        {
            string myParticipant = GoogleGPGS.Instance().GetSelfParticipantId();
            // Nothing is sent without a room, a known own ID and at least one participant.
            if (myParticipant != null && room.participants != null && room.participants.Count > 0)
            {
                byte[] arrData = System.Text.Encoding.UTF8.GetBytes(strOut);

                for (int i = 0; i < room.participants.Count; i++)
                {
                    GoogleParticipant participant = room.participants[i];

                    if (participant != null)
                    {
                        // Only participants whose status equals 2 receive the message, and the
                        // sender is skipped by ID comparison.
                        if (participant.status == 2){
                            string pId = participant.participantId;
                            if (pId != null && !pId.Equals(myParticipant))
                            {
                                GoogleGPGS.Instance().SendReliableMessage(room.roomId, pId, arrData);
                            }
                        }
                    }
                }

            }
        }

    }

    public static string Convert2JSON(string _a, string _b, string _c, string _d)
    {
        JSONOutStream jsonObject = new JSONOutStream();
        jsonObject.Content("a", _a).Content("b", _b).Content("c", _c).Content("d", _d).End();

        return jsonObject.Serialize();
    }

}
