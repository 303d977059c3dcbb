using UnityEngine;
using System.Collections.Generic;
using iGUI;

/// <summary>
/// The multiplayer screen (root2), opened by the menu's button112: Google Play Games sign-in, the
/// quick game, and the room, where the members, their status and the host show, the players chat,
/// get ready and the host starts the fight. The room logic is work_ggs's; this screen calls it and
/// shows its state.
/// </summary>
public class iGUICode_ggs : MonoBehaviour
{
	[HideInInspector]
	public static iGUIRoot root2;

	// Sign-in
	[HideInInspector]
	public iGUIContainer container36;
	[HideInInspector]
	public iGUIButton button114;

	// Quick game: the player's name, today's and total online scores, the play service's last message
	[HideInInspector]
	public iGUIContainer container37;
	[HideInInspector]
	public iGUIButton button115;
	[HideInInspector]
	public iGUILabel label251;
	[HideInInspector]
	public iGUILabel label252;
	[HideInInspector]
	public iGUILabel label253;
	[HideInInspector]
	public iGUILabel label254;

	// The room: six member rows (name, status, picture, host mark), the chat, the car and the track,
	// ready and fight
	[HideInInspector]
	public iGUIContainer container38;
	[HideInInspector]
	public iGUILabel label255;
	[HideInInspector]
	public iGUILabel label256;
	[HideInInspector]
	public iGUILabel label257;
	[HideInInspector]
	public iGUILabel label258;
	[HideInInspector]
	public iGUILabel label259;
	[HideInInspector]
	public iGUILabel label260;
	[HideInInspector]
	public iGUILabel label261;
	[HideInInspector]
	public iGUILabel label262;
	[HideInInspector]
	public iGUILabel label263;
	[HideInInspector]
	public iGUILabel label264;
	[HideInInspector]
	public iGUILabel label265;
	[HideInInspector]
	public iGUILabel label266;
	[HideInInspector]
	public iGUIImage image263;
	[HideInInspector]
	public iGUIImage image264;
	[HideInInspector]
	public iGUIImage image265;
	[HideInInspector]
	public iGUIImage image266;
	[HideInInspector]
	public iGUIImage image267;
	[HideInInspector]
	public iGUIImage image268;
	[HideInInspector]
	public iGUIImage image269;
	[HideInInspector]
	public iGUIImage image270;
	[HideInInspector]
	public iGUIImage image271;
	[HideInInspector]
	public iGUIImage image272;
	[HideInInspector]
	public iGUIImage image273;
	[HideInInspector]
	public iGUIImage image274;
	[HideInInspector]
	public iGUILabel label267;
	[HideInInspector]
	public iGUILabel label268;
	[HideInInspector]
	public iGUILabel label269;
	[HideInInspector]
	public iGUILabel label270;
	[HideInInspector]
	public iGUILabel label271;
	[HideInInspector]
	public iGUITextfield textfield2;
	[HideInInspector]
	public iGUIButton button116;
	[HideInInspector]
	public iGUILabel label272;
	[HideInInspector]
	public iGUILabel label273;
	[HideInInspector]
	public iGUIImage image275;
	[HideInInspector]
	public iGUIButton button117;
	[HideInInspector]
	public iGUIButton button118;
	[HideInInspector]
	public iGUIButton button119;

	// Back to the menu
	[HideInInspector]
	public iGUIButton button120;

	List<iGUILabel>		g_lis_lbl_Name;
	List<iGUILabel>		g_lis_lbl_Status;
	List<iGUIImage>		g_lis_img_Pic;
	List<iGUIImage>		g_lis_img_Host;
	List<iGUILabel>		g_lis_lbl_Chat;

	void Start()
	{
		g_lis_lbl_Name = new List<iGUILabel> { label255, label256, label257, label258, label259, label260 };
		g_lis_lbl_Status = new List<iGUILabel> { label261, label262, label263, label264, label265, label266 };
		g_lis_img_Pic = new List<iGUIImage> { image263, image264, image265, image266, image267, image268 };
		g_lis_img_Host = new List<iGUIImage> { image269, image270, image271, image272, image273, image274 };
		g_lis_lbl_Chat = new List<iGUILabel> { label267, label268, label269, label270, label271 };
	}

	void Update()
	{
		if (!root2.enabled)
			return;

		// Signed in: ask for the player's info (work_ggs's Google+ id and name come with it).
		if (GoogleGPGSListener.g_n_logon == 1)
		{
			GoogleGPGSListener.g_n_logon = 2;
			GoogleGPGS.Instance().GetUserInfo();
		}

		// The room is ready to start: enter it; work_ggs runs the room from here (2).
		if (GoogleGPGSListener.g_n_Allow2Room == 1)
		{
			GoogleGPGSListener.g_n_Allow2Room = 2;
		}

		// A member left or the room was lost: leave the room.
		if (work_ggs.g_n_RoomCloseReq == 1)
		{
			work_ggs.g_n_RoomCloseReq = 0;
			Leave_Room();
		}

		// The fight has begun: the menu takes over while the race loads (and saves the game mode).
		work_ggs.clsRoomMember self = Self_Member();
		if (work_ggs.g_n_ReqFightNow == 2 && self != null && self.strStatus == "Fight")
		{
			root2.setEnabled(false);
			iGUICode_World.root1.setEnabled(true);
			return;
		}

		bool bInRoom = GoogleGPGSListener.g_n_Allow2Room == 2;
		container36.setEnabled(GoogleGPGSListener.g_n_logon == 0);
		container37.setEnabled(GoogleGPGSListener.g_n_logon != 0 && !bInRoom);
		container38.setEnabled(bInRoom);

		label251.label.text = work_ggs.g_str_self_GooglePlus_Name;
		label252.label.text = work_ggs.g_nRec_Daily_Score_Multi.ToString();
		label253.label.text = work_ggs.g_nRec_Acc_Score_Multi.ToString();
		label254.label.text = GoogleGPGSListener.g_gpgs_Msg;
		// A quick game is under way until its room is ready.
		button115.passive = work_ggs.g_n_RoomHost != 0;

		if (bInRoom)
			Room_Update(self);
	}

	/// <summary>
	/// The members' rows, the chat's latest lines (newest first), the car and track, and which of
	/// ready, fight and the track choice the player may press.
	/// </summary>
	void Room_Update(work_ggs.clsRoomMember self)
	{
		int i;
		int nUse = 0;
		for (i = 0; i < work_ggs.g_lis_RoomMemeber.Count && i < g_lis_lbl_Name.Count; i++)
		{
			work_ggs.clsRoomMember mem = work_ggs.g_lis_RoomMemeber[i];
			if (mem.bUse)
				nUse++;
			g_lis_lbl_Name[i].label.text = mem.bUse ? mem.strName : string.Empty;
			g_lis_lbl_Status[i].label.text = mem.bUse ? mem.strStatus : string.Empty;
			g_lis_img_Pic[i].image = mem.TexProfilePic;
			g_lis_img_Pic[i].setEnabled(mem.bUse && mem.nGetProfilePicStage == 5);
			g_lis_img_Host[i].setEnabled(mem.bUse && mem.nHost == 1);
		}

		for (i = 0; i < g_lis_lbl_Chat.Count; i++)
		{
			work_ggs.clsChatMsg chat = work_ggs.g_lis_ChatMsg[i];
			g_lis_lbl_Chat[i].label.text = chat.strMsg == string.Empty ? string.Empty : chat.strName + ": " + chat.strMsg;
		}

		if (work_ggs.g_n_Req_SceneIconUpdate == 1 || image275.image == null)
		{
			work_ggs.g_n_Req_SceneIconUpdate = 0;
			Scene_Update();
		}
		label272.label.text = Car_Name(iGUICode_World.g_nCarSel);

		// Ready once the host is known, so that the host's ready carries its track to the others.
		bool bWait = self != null && self.strStatus == "Wait" && work_ggs.g_n_RoomHost >= 2;
		button117.setEnabled(work_ggs.g_n_RoomHost == 3 && bWait);
		button118.setEnabled(bWait);
		button119.setEnabled(work_ggs.g_n_RoomHost == 3 && nUse >= 2 && work_ggs.GetReadyCount() == nUse);
	}

	work_ggs.clsRoomMember Self_Member()
	{
		if (work_ggs.g_lis_RoomMemeber == null)
			return null;
		string selfId = GoogleGPGS.Instance().GetSelfParticipantId();
		foreach (work_ggs.clsRoomMember mem in work_ggs.g_lis_RoomMemeber)
		{
			if (mem.bUse && mem.ParticipantId == selfId)
				return mem;
		}
		return null;
	}

	string Car_Name(int nCar)
	{
		if (nCar < 0 || nCar >= XML_DB.g_lis_Car.Count)
			return string.Empty;
		if (XML_DB.g_str_Lang == "BIG5")
			return XML_DB.g_lis_Car[nCar].nam_big5;
		if (XML_DB.g_str_Lang == "GB")
			return XML_DB.g_lis_Car[nCar].nam_gb;
		return XML_DB.g_lis_Car[nCar].nam_eng;
	}

	/// <summary>The track the room races (the host's choice): its number and map.</summary>
	void Scene_Update()
	{
		int nScene = work_ggs.g_n_Sel_Scene;
		label273.label.text = (nScene + 1).ToString();
		if (iGUICode_World.lis_SceneData != null && nScene < iGUICode_World.lis_SceneData.Count)
			image275.image = Resources.Load("track/map_" + iGUICode_World.lis_SceneData[nScene].nID.ToString() + "_2") as Texture;
	}

	void Leave_Room()
	{
		GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
		if (room != null)
			GoogleGPGS.Instance().LeaveRoom(room.roomId);
		GoogleGPGSListener.g_n_Allow2Room = 0;
		work_ggs.Reset();
	}

	// Sign in
	public void button114_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		GoogleGPGS.Instance().Login();
	}

	// Quick game: a room of the player and at least one opponent
	public void button115_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		GoogleGPGS.Instance().StartQuickGame(1, 5);
	}

	// Chat
	public void button116_ClickUp(iGUIButton caller)
	{
		if (textfield2.value == string.Empty)
			return;
		XML_DB.SndEffect_Play(0);
		work_ggs.Send_Chat_Msg(textfield2.value);
		textfield2.value = string.Empty;
	}

	// The host's track: the next one the player has unlocked
	public void button117_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		int nCount = iGUICode_World.lis_SceneData.Count;
		for (int i = 1; i <= nCount; i++)
		{
			int nScene = (work_ggs.g_n_Sel_Scene + i) % nCount;
			if (iGUICode_World.lis_SceneData[nScene].nLock == 0)
			{
				work_ggs.g_n_Sel_Scene = nScene;
				break;
			}
		}
		Scene_Update();
	}

	// Ready, with the garage's car and its colour and part levels
	public void button118_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		int nCar = iGUICode_World.g_nCarSel;
		work_ggs.g_n_Sel_Car = nCar;
		work_ggs.g_nSelf_Car_Color = iGUICode_World.lis_CarData[nCar].nColor;
		work_ggs.g_nSelf_Car_Engine = iGUICode_World.lis_CarData[nCar].nL_Engine;
		work_ggs.g_nSelf_Car_Turbo = iGUICode_World.lis_CarData[nCar].nL_Turbo;
		work_ggs.g_nSelf_Car_Gears = iGUICode_World.lis_CarData[nCar].nL_Gears;
		work_ggs.g_nSelf_Car_Wheels = iGUICode_World.lis_CarData[nCar].nL_Wheels;
		work_ggs.g_nSelf_Car_Brake = iGUICode_World.lis_CarData[nCar].nL_Brake;
		work_ggs.g_nSelf_Car_Susp = iGUICode_World.lis_CarData[nCar].nL_Susp;
		work_ggs.ReadyNow();
	}

	// Fight: the host starts the race for everyone ready
	public void button119_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		work_ggs.Send2AllFight();
	}

	// Back to the menu, leaving the room
	public void button120_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		if (GoogleGPGS.Instance().GetCurrentRoom() != null || GoogleGPGSListener.g_n_Allow2Room != 0)
			Leave_Room();
		root2.setEnabled(false);
		iGUICode_World.root1.setEnabled(true);
	}
}
