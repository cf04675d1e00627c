/*
 * Runs the strategy-map game phase as per-frame handlers: an opening parameter screen, a
 * faction-selection screen and the main play loop. FuncNumber picks the handler and CurMode tracks
 * the step inside it. The selection and play handlers each draw the scrollable map at MapMovePoint
 * and update the shared GAMEGLOBAL data. The play loop also drives the UI panels and the AI
 * thinking stages, then advances a timer that grows faction stats and resolves order panels on map
 * points (CalcArea) and arrows (CalcYajirushi). Those panels spend strategy points, apply income,
 * battles and transfers, and are compacted through DeletePanel. MoveToSLG enters the phase and
 * LeaveFromSLG parks it in the idle handler.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Dd_LIB;
using Dd_LIB_SECOND;
namespace RENSARIA
{
	/// <summary>
	/// Keeps only view state here (scroll offset, last cursor position, fade alpha, current mode).
	/// Map points, factions and arrows live in GAMEGLOBAL and are read and written directly by
	/// every calculation below.
	/// </summary>
	public class SLGTask : Task
	{
		//汎用のバトル結果データ（応急
		public class BattleResult : IDisposable
		{
			/// <summary>
			/// Both damage fields start at -1 and are always overwritten by the constructor.
			/// CalcBattle stores the troop loss and the defence loss here, and passes 0 defence
			/// loss for the attacking side.
			/// </summary>
			public int Heiryoku_Damage = -1; 
			public int Diffence_Damage = -1; 
			/// <summary>
			/// Set to the same map point whose B_Results list receives this object.
			/// </summary>
			public MapPointParam MapPo_Ref = null;

			public BattleResult(int heiryoku_damage,int diffence_damage,MapPointParam mappo_ref)
			{
				this.MapPo_Ref=mappo_ref;
				this.Heiryoku_Damage=heiryoku_damage;
				this.Diffence_Damage=diffence_damage;
			}
			public void Dispose() {
			}

			/// <summary>
			/// Forwards to Dispose, which has no body, so calling either one leaves the object
			/// unchanged.
			/// </summary>
			public void End() {
				Dispose();
			}
		}

		//関数の数
		const int MAX_FUNC=6;
		//メインパネルの位置
		const int MAINPANEL_NO=0;
		//画面
		public enum Mode
		{
			/// <summary>
			/// SLG_Main_3's switch handles only SLG_MAIN, SLG_OPTION and
			/// SLG_RETURN_FROM_DATASELECT. The fade-in and select pairs belong to SelectMode_1 and
			/// SelectSeiryoku_2, and LeaveFromSLG sets WAIT.
			/// </summary>
			WAIT=0,

			//最初の選択肢部分
			PARAMSET_FADEIN,//今何選んでるのか
			PARAMSET,//今何選んでるのか

			SEIRYOKUSELECT_FADEIN,
			SEIRYOKUSELECT,

			//ゲーム中
			SLG_MAIN,
			SLG_OPTION,
			SLG_SETPANEL,//パネルを置く
			SLG_PANELDETAIL,//パネル詳細

			//セーブロード、タイトルへ、用
			SLG_MOVE_TO_SAVE,//セーブ
			SLG_MOVE_TO_LOAD,//ロード
			SLG_MOVE_TO_TITLE,//タイトル
			SLG_RETURN_FROM_DATASELECT,//データセレクト画面から帰ってきた？
		}
		/// <summary>
		/// The initial value is replaced by MoveToSLG on every entry into the phase.
		/// </summary>
		private Mode CurMode= Mode.PARAMSET_FADEIN;//今何選んでるのか

		/// <summary>
		/// Stays null until Init runs. DrawMap and MoveToSLG both build it lazily when it is still
		/// null.
		/// </summary>
		DsMap MapData=null;
		/// <summary>
		/// Scroll offset passed to every map-layer draw call. DrawMap clamps it to the CL14C
		/// MAPMOVE bounds, and a new game resets it to the maximum corner.
		/// </summary>
		Point MapMovePoint;
		/// <summary>
		/// Cursor position from the previous DrawMap call. The right-drag pan moves by the
		/// difference between it and the current cursor.
		/// </summary>
		Point CurMousePoint;
		/// <summary>
		/// Written by SetMapMove from the left button state and the cursor region.
		/// </summary>
		bool IsCanMove_LeftDrag = true;

		/// <summary>
		/// Alpha of the white overlay, from 0 to 255. Fades move it by 400 per unit of
		/// GetDeltaTime, so a full 255 swing completes once the summed delta passes about 0.64.
		/// </summary>
		float FadeInOut_Alpha = 0.0f;

		public SLGTask ()
		{
			// Starts at (0,0). DrawMap overwrites it on every call, so later drag deltas are
			// measured against a real cursor position.
			this.CurMousePoint = new Point ();

			//処理関数の登録
			this.MainFunc = new taskMainFunc[MAX_FUNC];
			// The slot indices match the values written to FuncNumber elsewhere in this class: 0
			// is idle, 1 is SelectMode_1, 2 is SelectSeiryoku_2 and 3 is SLG_Main_3.
			this.MainFunc [0] = this.Wait_0;
			this.MainFunc [1] = this.SelectMode_1;
			this.MainFunc [2] = this.SelectSeiryoku_2;
			this.MainFunc [3] = this.SLG_Main_3;
			this.MainFunc [4] = this.SLG_Enemy_4;
		}

		//初期化
		public void Init(bool from_load)
		{
			// Builds a fresh map renderer on every call. Scenario data is reset to scenario 0 only
			// when not coming from a load, which leaves loaded GAMEGLOBAL state intact.
			this.MapData=new DsMap ("data/map", "map", "map_x", "_y" , 512 , 4 ,4);

			if(from_load==false)
			{
				GAMEGLOBAL.InitSenarioData (0);
			}
		}

		//マップの表示
		public void  DrawMap( bool canmap_move , bool cancursol)
		{
			// Right-drag panning works only when both flags are true and the right button reports
			// DOWN. The offset moves by the cursor delta since the previous call, so the map
			// follows the pointer. For example, a cursor move from (300,200) to (310,195) adds
			// (10,-5) before clamping.
			Point cur_point = GV.P_Input.GetCurPoint ();

			if (GV.P_Input.GetButtonData (Dd_LIB.BUTTONDATA.MOUSE_R) == Dd_LIB.BUTTONSTATUS.DOWN
			    && canmap_move == true
			    && cancursol == true) {
			
				this.MapMovePoint.X += cur_point.X - this.CurMousePoint.X;
				this.MapMovePoint.Y += cur_point.Y - this.CurMousePoint.Y;

				// Each axis is clamped on its own, so dragging into a corner still slides along
				// the free axis.
				if (this.MapMovePoint.X > CL14C.MAPMOVE_X_MAX) {
					this.MapMovePoint.X = CL14C.MAPMOVE_X_MAX;
				}
				if (this.MapMovePoint.Y > CL14C.MAPMOVE_Y_MAX) {
					this.MapMovePoint.Y = CL14C.MAPMOVE_Y_MAX;
				}
				if (this.MapMovePoint.X < CL14C.MAPMOVE_X_MIN) {
					this.MapMovePoint.X = CL14C.MAPMOVE_X_MIN;
				}
				if (this.MapMovePoint.Y < CL14C.MAPMOVE_Y_MIN) {
					this.MapMovePoint.Y = CL14C.MAPMOVE_Y_MIN;
				}
			}
			// Updated on every call, even without a drag, so a drag that starts later does not
			// jump by the distance moved while the button was up.
			this.CurMousePoint = cur_point;

			// Init(true) only builds the map and leaves scenario data untouched.
			if(this.MapData == null)
			{
				Init (true);
			}
			this.MapData.Draw( this.MapMovePoint.X , this.MapMovePoint.Y  );
		}
//マップを移動できるかどうかをチェック
		public void SetMapMove( bool ismove)
		{
			// A cursor to the right of 1080 and above 520 lies over the side interface that
			// SLG_Main_3 draws at (1088,5). In that region dragging is disabled and the button is
			// not examined.
			if (GV.P_Input.GetCurPoint().X > 1080 &&
				GV.P_Input.GetCurPoint().Y < 520) {
				this.IsCanMove_LeftDrag = false;
				return;
			}

			var button_status = GV.P_Input.GetButtonData (BUTTONDATA.MOUSE_L);
			// With the button held, a false argument leaves the previous value in place; only a
			// true argument can switch it on. Releasing the button always switches it off.
			if (button_status == BUTTONSTATUS.DOWN || button_status == BUTTONSTATUS.STAY) {
				if (ismove == true) {
					this.IsCanMove_LeftDrag = true;
				}
			} else {
				this.IsCanMove_LeftDrag = false;
			}
		}

//待機
		public void Wait_0()
		{
		}		
		//タイトルで、プレイヤーの性フォ算を選択している最中
		public void SelectMode_1()
		{
			// Taken before the switch so the overlay is drawn at the current alpha, even in modes
			// that leave the alpha unchanged.
			float fadei_alpha = this.FadeInOut_Alpha;

			//マップの表示
			this.DrawMap (false , false);

			//精霊の表示
			CL14G.MapPointDrawCont.Draw_SeiryokuSelect (this.MapMovePoint.X , this.MapMovePoint.Y , false);
			// Faction data is refreshed every frame, even while only the selection interface is
			// active.
			GAMEGLOBAL.UpdateSeiryokuData ();

			switch( this.CurMode )
			{
			// Draws the interface with input disabled while the white overlay fades out. Once the
			// alpha reaches 0 it is clamped and the mode becomes PARAMSET, which enables input.
			case Mode.PARAMSET_FADEIN:
				CL14G.FirstSelInterface.DrawSelectMode (180, 30 , false);

				this.FadeInOut_Alpha -= GV.P_Timer.GetDeltaTime()*400;
				fadei_alpha = this.FadeInOut_Alpha;
				if(this.FadeInOut_Alpha <= 0)
				{
					this.FadeInOut_Alpha=0;
					this.CurMode=Mode.PARAMSET;
				}
				break;
			case Mode.PARAMSET:
				// With input enabled, the interface reports which transition the player chose this
				// frame.
				FirstSelectInterface.Mode next_mode = CL14G.FirstSelInterface.DrawSelectMode (180, 30 , true);
				switch (next_mode)
				{
				case FirstSelectInterface.Mode.MOVE_TO_SEIRYOKUSELECT_FADEIN:
					// Remembers the player faction as it was before selection so the faction list
					// can be sorted against it.
					this.FuncNumber=2;//SelectSeiryoku_2
					this.CurMode=Mode.SEIRYOKUSELECT_FADEIN;

					CL14G.MapPointDrawCont.PrevPlayerSeiryokuNum_ForSeiryokuSelect = GAMEGLOBAL.PlayerSeiryoku;//ソートするときの対象
					break;
				case FirstSelectInterface.Mode.RETURN_TO_TITLE_FADEOUT:
					// The alpha rises on every frame the interface keeps reporting this mode. At
					// 255 or more the handler goes idle, the alpha resets to 0 and control passes
					// to the title.
					this.FadeInOut_Alpha += GV.P_Timer.GetDeltaTime()*400;
					fadei_alpha = this.FadeInOut_Alpha;
					if(this.FadeInOut_Alpha >= 255)
					{
						this.FuncNumber=0;//Wait_0
						this.FadeInOut_Alpha=0;
						CL14G.GameModeCtr.MoveToTitle (GAMEMODE.SLG);
					}

					break;
				case FirstSelectInterface.Mode.SLG:
					//ゲーム開始

					//シナリオ情報をセットする
					GAMEGLOBAL.CurSeiryoku = GAMEGLOBAL.PlayerSeiryoku;
					this.SetInitParam_GoToSLG();

					CL14G.MusicCtr.Play (CL14MusicController.MUSIC_TYPE.WORLD1, true);

					this.CurMode=Mode.SLG_MAIN;
					this.FuncNumber=3;//SLG_Main_3

					break;
				}
				break;

			}
			//フェードイン・アウト用の真っ白スクリーン
			CL14G.FadeInOutCtr.DrawCall (FadeInout.COLOR.WHITE, fadei_alpha);
		}

		//プレイヤーが精霊を選んでいる最中
		public void SelectSeiryoku_2()
		{
			// Map points react to the cursor only after the fade-in ends and only when the cursor
			// is not over the selection interface.
			bool b_cursol = false;
			if(this.CurMode == Mode.SEIRYOKUSELECT && CL14G.FirstSelInterface.IsOnCursolSelectSeiryokuInterface()==false)
			{
				b_cursol = true;
			}

			//マップの表示
			this.DrawMap (true , true);

			CL14G.MapPointDrawCont.Draw_SeiryokuSelect (this.MapMovePoint.X , this.MapMovePoint.Y , b_cursol);

			//毎フレ更新
			GAMEGLOBAL.UpdateSeiryokuData ();

			switch( this.CurMode )
			{
			case Mode.SEIRYOKUSELECT_FADEIN:
				// The handler stays in the fade-in step until the interface itself reports
				// SEIRYOKUSELECT.
				if(CL14G.FirstSelInterface.DrawSeiryokuSelect (false )== FirstSelectInterface.Mode.SEIRYOKUSELECT)
				{
					this.CurMode=Mode.SEIRYOKUSELECT;
				}
				break;
			case Mode.SEIRYOKUSELECT:
				var next_mode=CL14G.FirstSelInterface.DrawSeiryokuSelect (true );
				// Going back does not raise FadeInOut_Alpha, which is 0 by then. SelectMode_1's
				// fade-in therefore reaches 0 on its first frame, since 0 - delta*400 ≤ 0, and
				// switches to PARAMSET immediately.
				if(next_mode==FirstSelectInterface.Mode.RETURN_TO_CHOISEFIRSTCONDITION_FADEIN)
				{
					this.FuncNumber=1;//SelectMode_1
					this.CurMode=Mode.PARAMSET_FADEIN;
					CL14G.FirstSelInterface.MoveToFadeIn ();
				}
				
				break;
			}		
		}

//ゲームをプレイしている最中
		public void SLG_Main_3()
		{
			//毎フレ更新
			GAMEGLOBAL.UpdateSeiryokuData ();

			//コンディションチェック
			if (GAMEGLOBAL.CheckConditionOfClear () == 0 && CL14G.LastWindowCtr.IsCurDrawing () == false) {
				// A return value of 0 from CheckConditionOfClear is treated as cleared. The
				// IsCurDrawing guard stops the sound and the window from being restarted every
				// frame while the result window is up. SetMode(true) shows the win window, and
				// SetMode(false) below shows the loss window once the player owns no map points.
				CL14G.SoundCtr.Play_SLGSound (CL14SoundController.SOUNDTYPE_SLG.GAMECLEAR);
				CL14G.LastWindowCtr.SetMode (true);
			}
			else
			if (GAMEGLOBAL.SeiryokuDataList [GAMEGLOBAL.PlayerSeiryoku].NumMapPoint == 0 && CL14G.LastWindowCtr.IsCurDrawing () == false) {
				CL14G.LastWindowCtr.SetMode (false);
			}

			// b_cursol lets map points react to the cursor and b_cansound gates map dragging and
			// several interfaces. cursol_type is -1 when nothing blocks, 0 when a window or the
			// options block input, and 1 when the cursor is over the main interface.
			bool b_cursol = true;
			bool b_cansound = true;
			bool b_soundpush = false;
			int cursol_type = -1;
			bool b_set_cursol_ForInterface = false;
			float fadei_alpha = 0;
			bool b_draw_battle_status=false;
			// Only the first matching condition applies, and the later branches run only in
			// SLG_MAIN. The result window outranks the options, which outrank hovering the main
			// interface.
			if (this.CurMode != Mode.SLG_MAIN) {
				b_cursol = false;
			} else if (CL14G.LastWindowCtr.IsCurDrawing () == true) {
				b_cursol = false;
				b_cansound = false;
				cursol_type = 0;
				b_draw_battle_status = false;
			} else if (CL14G.OpInterface.IsCurOptionInterface () == true) {
				b_cursol = false;
				b_cansound = false;
				cursol_type = 0;
				b_draw_battle_status = true;
			} else if (CL14G.SLG_MainInterface.IsOnCursolSelectSeiryokuInterface (1088, 5) == true) {
				b_cursol = false;
				cursol_type = 1;
				b_draw_battle_status = true;
			}


			// Repeated outside the chain so input stays muted in SLG_OPTION mode, where the chain
			// above stops at its first branch.
			if (CL14G.OpInterface.IsCurOptionInterface () == true) {
				b_cansound = false;
			}
			if (CL14G.PanelSet_Interface.IsDrawing () == true) {
				b_cursol = false;
			}
			if (CL14G.PanelDetail_Interfece.IsDrawing () == true) {
				b_cursol = false;
			}

			// The map points' background drawing is turned off while the panel-set interface is
			// open, while the detail panel is open together with the battle status, or while input
			// is muted.
			bool b_bg = true;
			if (CL14G.PanelSet_Interface.IsDrawing () == true ||
				(CL14G.PanelDetail_Interfece.IsDrawing () == true && b_draw_battle_status == true) ||
				b_bg == false ||
				b_cansound == false
			) {
				b_bg = false;
			}

			//マップの表示
			this.DrawMap (true , b_cansound);

			//特殊背景
			CL14G.MapBackLightCont.DrawBackLight (this.MapMovePoint.X,this.MapMovePoint.Y);
			//プレイヤーが触っていたと認識されていたエリアの番号
			int cur_touch_name = CL14G.MapPointDrawCont.Draw_SLG (this.MapMovePoint.X , this.MapMovePoint.Y , b_cursol , b_bg , ref b_soundpush);

			// Arrow input is enabled only when no area was touched this frame and no interface or
			// muted state is claiming the cursor.
			bool can_sound_bystatus = b_cursol;
			bool can_sound_bystatus2 = b_cansound;
			if (cur_touch_name != -1 ||
			    b_draw_battle_status == true ||
			    CL14G.PanelSet_Interface.IsDrawing () == true ||
			    CL14G.PanelDetail_Interfece.IsDrawing () == true ||
			    b_cansound == false
			) {
				can_sound_bystatus = false;
				can_sound_bystatus2 = false;
			}

			//以下、2つの処理で、プレイヤーが操作していたマップを決定する
			//線を引っ張っている時の線の表示データの登録、プレイヤーが操作をしていたマップの座標の取得
			CL14G.MapYajirusiDrawCont.DrawAndGetInput (this.MapMovePoint.X , this.MapMovePoint.Y , can_sound_bystatus , can_sound_bystatus2);

			//ダメージ数字を
			CL14G.DamageDrawCont.DrawDamageSuuji (this.MapMovePoint.X , this.MapMovePoint.Y ,b_cansound);

			// Hovering the main interface (cursol_type 1) keeps it responsive even though the map
			// cursor is off. Every other cursor block also silences it.
			bool soundstatus = true;
			//カーソルがダメ
			if (b_cursol == false && cursol_type != 1) {
				soundstatus = false;
			}

			// Returns true when the main interface asks for the options window. The result is
			// acted on only in SLG_MAIN.
			b_set_cursol_ForInterface=CL14G.SLG_MainInterface.Draw (1088, 5,soundstatus,b_cansound,b_draw_battle_status);//下の画面

			CL14G.PanelSet_Interface.Draw (280, 120,b_cansound);//下の画面に重なるパネル

			CL14G.PanelDetail_Interfece.Draw (100, 100);//下の画面よりも前面にでるパネル

			// The answer is read only while in SLG_OPTION mode.
			int op_interface_answer=CL14G.OpInterface.Draw (400, 260);//オプションインターフェイス

			//1P目が動いてる間はプレイヤーを固定し、スクロールされないようにする
			this.SetMapMove (!b_soundpush);

			//ゲーム中に出る窓を描画
			CL14G.LastWindowCtr.Draw (460, 310);//勝敗

			switch( this.CurMode)
			{
			// Opening the options and selecting an area can both happen in the same frame.
			case Mode.SLG_MAIN:
				if( b_set_cursol_ForInterface==true)
				{
					//オプションインターフェイスを出す
					CL14G.OpInterface.StartInterface();
					this.CurMode=Mode.SLG_OPTION;
				}
				// Touching an area selects it and clears any arrow selection, so only one of the
				// two is active at a time.
				if(cur_touch_name!=-1)
				{
					GAMEGLOBAL.CurSelectedArea = cur_touch_name;
					GAMEGLOBAL.CurSelectedYajirusi = -1;
				}
				break;
			// When the options close, the mode returns to SLG_MAIN, but the answer switch below
			// still runs in the same frame.
			case Mode.SLG_OPTION:
				//オプションインターフェイスで、問いかけが終わったとき
				if( CL14G.OpInterface.IsCurOptionInterface()==false)
				{
					this.CurMode=Mode.SLG_MAIN;
				}
				switch (op_interface_answer)
				{
				case 0://セーブ
					CL14G.GameModeCtr.MoveToSave (GAMEMODE.SLG);
					break;
				case 1://ロード
					CL14G.GameModeCtr.MoveToLoad (GAMEMODE.SLG);
					break;
				case 2://タイトルへ
					CL14G.GameModeCtr.MoveToTitle (GAMEMODE.SLG);
					break;
				}
				break;
			// Entered from MoveToSLG when resuming, with the alpha already at 255. The white
			// overlay fades out at the same 400-per-delta rate before normal play resumes.
			case Mode.SLG_RETURN_FROM_DATASELECT:
				this.FadeInOut_Alpha -= GV.P_Timer.GetDeltaTime() * 400;
				fadei_alpha = this.FadeInOut_Alpha;
				if (this.FadeInOut_Alpha <= 0) {
					this.FadeInOut_Alpha = 0;
					this.CurMode = Mode.SLG_MAIN;
				}
				break;
			}


			//逆思考
			this.EnemyThink_All ();

			//ターンのタイマー計算
			this.SLG_TimerCalc_All(GAMEGLOBAL.GameSpeed);

			//フェードイン・アウト用の真っ白スクリーン
			CL14G.FadeInOutCtr.DrawCall (FadeInout.COLOR.WHITE, fadei_alpha);

			//勝敗の窓が閉じたら、エンディングかタイトルへ
			if( CL14G.LastWindowCtr.IsEndDrawing()==true)
			{
				// The handler goes idle before the ending or title task takes over. Init on the
				// window afterwards stops IsEndDrawing from firing again when the phase is next
				// entered.
				this.LeaveFromSLG ();
				if( CL14G.LastWindowCtr.IsEnding ==true)
				{
					CL14G.EndingTaskForRef.MoveToEnding ();
				}else{
					CL14G.TitleTaskForRef.MoveToTitle(true);
				}
				CL14G.LastWindowCtr.Init();
			}

		}

		public void SLG_Enemy_4()
		{
			
		}

		/// <summary>
		/// A true isinit starts a new game at the selection screens. False resumes play directly,
		/// for example after returning from a data-select screen.
		/// </summary>
		public void MoveToSLG(bool isinit)
		{
			// Init receives !isinit, so when a new game has to build the map, scenario data is
			// also reset here.
			if(this.MapData == null){
				this.Init (!isinit);
			}

			// A new game starts at the selection fade-in with the scroll at its maximum corner.
			// Selections are cleared and the player faction is set to the CL14C.SEIRYOKUNUM_NO
			// value.
			if (isinit == true) {
				CL14G.FirstSelInterface.InitParam ();

				this.FuncNumber = 1;//SelectMode_1
				this.CurMode = Mode.PARAMSET_FADEIN;
				this.MapMovePoint.X = CL14C.MAPMOVE_X_MAX;
				this.MapMovePoint.Y = CL14C.MAPMOVE_Y_MAX;
				GAMEGLOBAL.CurSelectedArea = -1;
				GAMEGLOBAL.CurSelectedYajirusi = -1;
				GAMEGLOBAL.PlayerSeiryoku = CL14C.SEIRYOKUNUM_NO;
			} else {
				// Resuming goes straight to the play handler in its fade-from-white step,
				// reselects the player's first area and restarts the map music.
				this.FuncNumber = 3;//SLG_Main_3
				this.CurMode = Mode.SLG_RETURN_FROM_DATASELECT;

				this.SetInitParam_GoToSLG ();

				CL14G.MusicCtr.Play (CL14MusicController.MUSIC_TYPE.WORLD1, true);
			}

			// Both paths begin fully white, and each handler fades the overlay out from here.
			this.FadeInOut_Alpha = 255;

			// For a new game the scenario is reset again after the map has been set up.
			if (isinit == true) {
				GAMEGLOBAL.InitSenarioData(0);
			}
		}

		public void LeaveFromSLG()
		{
			// The idle handler draws nothing, so the phase stays silent until MoveToSLG is called
			// again.
			this.FuncNumber = 0;//Wait_0
			this.CurMode = Mode.WAIT;

		}

		public void StartSLGForDebug(int funcnum)
		{
			
			// The caller picks the handler index directly, and the mode is forced to SLG_MAIN
			// without fades or initialisation.
			this.FuncNumber = funcnum;
			this.CurMode = Mode.SLG_MAIN;
		}

		//共通関数
		//ゲームに行くと用の必要な情報のセット
		public void SetInitParam_GoToSLG()
		{
			// Selects the lowest-index map point owned by the player. If the player owns none,
			// CurSelectedArea keeps its previous value.
			for (int i = 0; i < GAMEGLOBAL.MapPointDataList.Count; i++) {
				MapPointParam mappo = GAMEGLOBAL.MapPointDataList [i];

				if (GAMEGLOBAL.PlayerSeiryoku == mappo.CurSeiryoku) {
					GAMEGLOBAL.CurSelectedArea = i;
					GAMEGLOBAL.CurSelectedYajirusi = -1;
					break;
				}
			}
		}



		///<summary>
		///逆思考・行動決定・動き
		///</summary>
		void EnemyThink_All()
		{
			//マップポイントの数だけ、逆思考を行う
			for (int i = 0; i < GAMEGLOBAL.PoThinkList.Count; i++) {
				//マップポイントの逆思考①
				GAMEGLOBAL.PoThinkList[i].CalcForOnePoint ();
			}
			// Each thinking stage runs across every enemy or point before the next stage starts,
			// so later stages see the earlier results of all participants. Reordering these loops
			// changes what each stage can read.
			for (int i = 0; i < GAMEGLOBAL.EnemyList.Count; i++) {
				//AIの行動を逆思考
				GAMEGLOBAL.EnemyList [i].CalcForFirst ();//最初の逆思考
			}
			//マップポイントの逆思考・全マップポイントで使う
			for (int i = 0; i < GAMEGLOBAL.PoThinkList.Count; i++) {
				// Runs after every enemy's first pass, so the whole-map point evaluation sees the
				// enemies' initial decisions.
				GAMEGLOBAL.PoThinkList[i].CalcForAllPoint ();
			}

			//サーキットセット
			//全体ステータスから役割をチェック後、操作内容に変更を加える
			for (int i = 0; i < GAMEGLOBAL.EnemyList.Count; i++) {
				// Target choice is made by every enemy before the points set their strategy from
				// it.
				GAMEGLOBAL.EnemyList [i].ThinkEnemyTarget ();
			}
			for (int i = 0; i < GAMEGLOBAL.PoThinkList.Count; i++) {
				GAMEGLOBAL.PoThinkList[i].SetStrategy ();
			}

			//パネル優先事項の決定
			for (int i = 0; i < GAMEGLOBAL.EnemyList.Count; i++) {
				// The next-point, attack and diplomacy strategies are separate full passes, each
				// finishing for all enemies before the next begins.
				GAMEGLOBAL.EnemyList [i].ThinkNextPointStrategy ();
			}
			for (int i = 0; i < GAMEGLOBAL.EnemyList.Count; i++) {
				GAMEGLOBAL.EnemyList [i].ThinkEachEnemyPointStrategy_ForAttack();
			}
			for (int i = 0; i < GAMEGLOBAL.EnemyList.Count; i++) {
				GAMEGLOBAL.EnemyList [i].ThinkEachEnemyPointStrategy_ForGaikou();
			}

			//シミュレートの最後
			for (int i = 0; i < GAMEGLOBAL.EnemyList.Count; i++) {
				GAMEGLOBAL.EnemyList [i].ThinkEachMyPointStrategy ();
			}
			
			//行動順を決定する
			for (int i = 0; i < GAMEGLOBAL.EnemyList.Count; i++) {
				// The action order is decided only after every enemy has finished its own-point
				// strategy.
				GAMEGLOBAL.EnemyList [i].DecideOrder ();
			}

			//勢力に行動順を登録する
			for (int a = 0; a < GAMEGLOBAL.SeiryokuDataList.Count; a++) {
				// Called once for each index in SeiryokuDataList.
				this.EnemyThink (a);
			}
		}
		//勢力一つ一つの行動順を作る
		void EnemyThink(int enemy_num)
		{
		}


		///<summary>
		///ターンのタイマー制御
		///</summary>
		public void SLG_TimerCalc_All(int speed)
		{
			// While the options are open, the whole simulation pauses: panel timers, arrow timers,
			// stat growth and the overall timer.
			if (CL14G.OpInterface.IsCurOptionInterface () == true) {
				return;
			}

			// The game speed scales the step. For example, a delta of 0.016 at speed 2 gives
			// 0.016*2*1.5 = 0.048.
			float t_delta=GV.P_Timer.GetDeltaTime () * speed * 1.5f;

			CL14G.MapYajirusiDrawCont.TimerUpdate (t_delta);

			// Overall_Timer grows by t_delta/10, and a growth tick fires when its integer part
			// divided by 5 changes, i.e. every 50 units of t_delta. For example, 4.99 to 5.01
			// changes the value from 0 to 1 and fires once. A single step that crosses several
			// multiples still fires only once.
			int before_timer = (int)(GAMEGLOBAL.Overall_Timer / 5);
			GAMEGLOBAL.Overall_Timer+=t_delta/10;
			//5秒ごとに数値が増える
			if ((int)(GAMEGLOBAL.Overall_Timer / 5) != before_timer) {
				// On each tick every faction gains 0.1 strategy points and 50 action points, plus
				// its current Majyutu, added before Majyutu grows this tick.
				for (int i = 0; i < GAMEGLOBAL.SeiryokuDataList.Count; i++) {
					//戦略
					GAMEGLOBAL.SeiryokuDataList [i].Senryakku += 0.1f;
					//行動力（戦略とはまた別枠）
					GAMEGLOBAL.SeiryokuDataList [i].Koudou += 50;

					//行動力　魔術パラメータ
					GAMEGLOBAL.SeiryokuDataList [i].Koudou += GAMEGLOBAL.SeiryokuDataList [i].Majyutu;

					//魔術パラメータ
					if (GAMEGLOBAL.SeiryokuDataList [i].Majyutu < GAMEGLOBAL.SeiryokuDataList [i].Majyutu_Max / 3.0f) {
						// Majyutu growth slows in bands: 0.8 below a third of the maximum, 0.6
						// below about two thirds, 0.4 below the maximum and 0.2 at or above it,
						// each plus a random multiple of 0.1. Growth continues at the lowest band,
						// so Majyutu can pass Majyutu_Max.
						GAMEGLOBAL.SeiryokuDataList [i].Majyutu += 0.8f +  + DdFunc.GetRandomNum (0, 4) * 0.1f;
					} else if (GAMEGLOBAL.SeiryokuDataList [i].Majyutu < GAMEGLOBAL.SeiryokuDataList [i].Majyutu_Max * 0.666f) {
						GAMEGLOBAL.SeiryokuDataList [i].Majyutu += 0.6f + +  + DdFunc.GetRandomNum (0, 4) * 0.1f;
					} else if (GAMEGLOBAL.SeiryokuDataList [i].Majyutu < GAMEGLOBAL.SeiryokuDataList [i].Majyutu_Max) {
						GAMEGLOBAL.SeiryokuDataList [i].Majyutu += 0.4f + DdFunc.GetRandomNum (0, 4) * 0.1f;
					} else {
						GAMEGLOBAL.SeiryokuDataList [i].Majyutu += 0.2f + DdFunc.GetRandomNum (0, 4) * 0.1f;
					}
					//技術パラメータ
					if (GAMEGLOBAL.SeiryokuDataList [i].Gijyutu < GAMEGLOBAL.SeiryokuDataList [i].Gijyutu_Max / 3.0f) {
						// Gijyutu uses the same bands and random bonus as Majyutu above, and can
						// likewise pass Gijyutu_Max.
						GAMEGLOBAL.SeiryokuDataList [i].Gijyutu += 0.8f  + DdFunc.GetRandomNum (0, 4) * 0.1f;
					} else if (GAMEGLOBAL.SeiryokuDataList [i].Gijyutu < GAMEGLOBAL.SeiryokuDataList [i].Gijyutu_Max * 0.666f) {
						GAMEGLOBAL.SeiryokuDataList [i].Gijyutu += 0.6f  + DdFunc.GetRandomNum (0, 4) * 0.1f;
					} else if (GAMEGLOBAL.SeiryokuDataList [i].Gijyutu < GAMEGLOBAL.SeiryokuDataList [i].Gijyutu_Max) {
						GAMEGLOBAL.SeiryokuDataList [i].Gijyutu += 0.4f  + DdFunc.GetRandomNum (0, 4) * 0.1f;
					} else {
						GAMEGLOBAL.SeiryokuDataList [i].Gijyutu += 0.2f + DdFunc.GetRandomNum (0, 4) * 0.1f;
					}
				}			
			}

			// Map-point panels are resolved before arrow panels on every step, both with the
			// scaled delta.
			for (int point_num = 0; point_num < GAMEGLOBAL.MapPointDataList.Count; point_num++) {
				this.CalcArea (point_num , t_delta);
			}
			for (int ya_num = 0; ya_num < GAMEGLOBAL.YajirushiParam.Count; ya_num++) {
				this.CalcYajirushi (ya_num , t_delta);
			}
		}
		//パネルのタイマーによる処理
		public void CalcArea(int cl14dnum , float timedelta )
		{
			// Deletions are collected as indices and applied only after the scan, so slot
			// positions stay stable while the loop runs. setted_panel_num marks the panel that
			// DeletePanel moves into slot 0.
			OrderPanelParam[] params_array = GAMEGLOBAL.MapPointDataList [cl14dnum].OrderPanelParams;
			List<int> delete_panel_list = new List<int>();
			int setted_panel_num = -1;//特殊パネルをセットしてたらその番号を取得する

			for (int i = 0; i < params_array.Length; i++) {
				// -1 means no event for this panel this step. 0 means its effect fires. Any other
				// value makes panel i the one to keep, and the other NAISEI panels with SET_TYPE 0
				// are cleared.
				int encode = params_array [i].TimerCalc (timedelta,true);
				if (encode != -1) {
					//守備力と兵力の回復
					this.HpHealAndDiffence (cl14dnum);

					// The effect applies only if the owner faction can pay its strategy cost.
					// Otherwise panel i is queued for deletion.
					if (encode == 0) {
						//秒効果の計算
						if (this.CalcEffect_Koudou (params_array [i].BaseMapPoint_Ref.CurSeiryoku, -1, params_array [i]) == true) {
							//内政効果の付与
							this.CalcEffect_Naisei (cl14dnum, params_array [i].BaseMapPoint_Ref.CurSeiryoku, params_array [i]);

							// A panel outside slot 0 whose SET_TYPE is 0 becomes the main panel
							// and evicts every other occupied SET_TYPE 0 panel on this point.
							if (i != 0 && 
								CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.SET_TYPE, params_array [i].CL14Num) == 0) {
								setted_panel_num = i;
								for (int j = 0; j < params_array.Length; j++) {
									if (params_array [j].Type != OrderPanelParam.PANEL_TYPE.NO
									 && i != j 
									 && CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.SET_TYPE, params_array [j].CL14Num) == 0) {
										delete_panel_list.Add (j);
									}
								}
							}
							// A MaxTotalCount of -1 means unlimited. Otherwise the panel is
							// removed once TotalCount reaches the limit.
							if (params_array [i].MaxTotalCount != -1 && params_array [i].MaxTotalCount <= params_array [i].TotalCount) {
								delete_panel_list.Add (i);
							}
						} else {
							delete_panel_list.Add(i);
						}
					} else {
						setted_panel_num = i;
						//パネル自体が既にある場合はそいつだけを残して、残りは消す
						//これはオーダー式のカードがあったりして、ドローに対しての特殊処理
						for (int j = 0; j < params_array.Length; j++) {
							if (params_array [j].Type != OrderPanelParam.PANEL_TYPE.NO
							 && i != j 
							 && CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.SET_TYPE, params_array [j].CL14Num) == 0) {
								delete_panel_list.Add (j);
							}
						}
					}
				}
			}

			// Queued slots are cleared and the kept panel is swapped into slot 0. The list is
			// local, so Clear only releases its contents.
			this.DeletePanel (params_array , setted_panel_num , delete_panel_list);
			delete_panel_list.Clear ();
		}
		//守備力と兵力の回復
		public void HpHealAndDiffence(int cl14dnum)
		{
			//欠片が増えるタイマーの計算
			bool b_energe_heal=true;

			// Checks every non-null arrow next to this point. One occupied panel whose ACTION
			// IS_BATTLE_ACTION value is 1 blocks all healing; the break leaves only the inner
			// loop, and the flag stays false.
			for (int next_num = 0; next_num < GAMEGLOBAL.MapPointDataList [cl14dnum].YajirusiNextPoint_Ref.Length; next_num++) {
				var ya_cmp_ref=GAMEGLOBAL.MapPointDataList [cl14dnum].YajirusiNextPoint_Ref [next_num];
				if (ya_cmp_ref != null)
				{
					for (int i = 0; i < ya_cmp_ref.PanelParams.Length; i++) {
						//戦闘のオーダーがひとつでもあったら、回復しない
						if(ya_cmp_ref.PanelParams[i].Type != OrderPanelParam.PANEL_TYPE.NO &&
							CL14D.GetInt(FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.IS_BATTLE_ACTION , ya_cmp_ref.PanelParams [i].CL14Num) == 1)
						{
							b_energe_heal = false;
							break;
						}
					}
				}
			}

			//欠片の増え方
			if (b_energe_heal == true)
			{
				//守備力
				if (GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence > 80) {
					// Higher defence regenerates more slowly. Because the test is strictly greater
					// than 1, a 0.5 rate moves the timer 0.5, 1.0, 1.5, so the first point comes
					// on the third call and then one on every second call.
					GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence_Uptimer += 0.2f;	
				} else if (GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence > 50) {
					GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence_Uptimer += 0.5f;
				}else if (GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence > 25) {
					GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence_Uptimer += 0.75f;
				}else{
					GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence_Uptimer += 1f;
				}
				if (GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence_Uptimer > 1f) {
					GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence_Uptimer-=1f;
					GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence+=1;
					// Defence is capped at 100.
					if( GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence > 100){
						GAMEGLOBAL.MapPointDataList [cl14dnum].Diffence = 100;
					}
				}
				//兵力
				int heal_heiryoku = GAMEGLOBAL.MapPointDataList [cl14dnum].Heiryoku_HealWait / 6;
				// One sixth of the pending heal pool, in integer division, returns as troops on
				// each call. For example, 60 pending gives +10 and leaves 50; below 6 pending
				// nothing heals.
				GAMEGLOBAL.MapPointDataList [cl14dnum].Heiryoku += heal_heiryoku;
				GAMEGLOBAL.MapPointDataList [cl14dnum].Heiryoku_HealWait -= heal_heiryoku;
			}
		}
		public void CalcYajirushi(int cl14dnum , float timedelta )
		{
			// Same collect-then-delete scheme as CalcArea, but for the panels on one arrow.
			// TimerCalc receives false here instead of true.
			OrderPanelParam[] params_array = GAMEGLOBAL.YajirushiParam [cl14dnum].PanelParams;
			List<int> delete_panel_list = new List<int>();
			int setted_panel_num = -1;//特殊パネルをセットしてたらその番号を取得する
				
			for (int i = 0; i < params_array.Length; i++) {
				int encode = params_array [i].TimerCalc (timedelta, false);
				if (encode != -1) {
					// The setting faction pays the cost, and the target faction also loses its
					// SENRYAKU_POINT_ENEMY amount.
					if (encode == 0) {
						//目的効果の計算
						//戦忽点に残量があれば、動く
						if (this.CalcEffect_Koudou (params_array [i].SetSeiryoku , params_array [i].TargetSeiryoku , params_array [i]) == true) {

							//バトルとその他で別れる
							if (CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.IS_BATTLE_ACTION , params_array [i].CL14Num) == 1) {
								// Battle panels fight from the arrow's set point into its target
								// point.
								var from_map = GAMEGLOBAL.MapPointDataList [params_array [i].SetMapPoint];
								var to_map = GAMEGLOBAL.MapPointDataList [params_array [i].TargetMapPoint];
								//戦闘計算
								int b_result=this.CalcBattle (from_map, to_map , params_array [i]);

								// An attacker left with 0 troops drops the panel and skips the
								// sound, supply use, friendship-related removals and the morale
								// cut below.
								if(from_map.Heiryoku==0)
								{
									delete_panel_list.Add(i);
								}else{
									// Result 0 (player involved) plays the battle sound. Result 1
									// (player captured a point) plays the point sound only while
									// the game is not yet cleared.
									switch( b_result)
									{
									case 0:
										CL14G.SoundCtr.Play_SLGSound (CL14SoundController.SOUNDTYPE_SLG.BATTLE);
										break;
									case 1:
										if (GAMEGLOBAL.CheckConditionOfClear () != 0) {
											CL14G.SoundCtr.Play_SLGSound (CL14SoundController.SOUNDTYPE_SLG.POINT_CLEAR);
										}
										break;
									}

									// Supplies are consumed only when the battle did not capture
									// the point.
									if (b_result != 1 && b_result != 2) {

										//兵器消費
										float result_rate = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.BUSSHI_CONSUMPTION , params_array [i].CL14Num);
										// The attacker's cost is rate × troops × (1 − Gijyutu/100)
										// / 1500, truncated. For example, rate 30, 1000 troops and
										// Gijyutu 40 give 30×1000×0.6/1500 = 12. Gijyutu of 100 or
										// more makes it free.
										float cus_from = 1.0f - GAMEGLOBAL.SeiryokuDataList [from_map.CurSeiryoku].Gijyutu / 100.0f;
										if (cus_from < 0) {
											cus_from = 0.0f;
										}

										from_map.Bussi -= (int)(result_rate * from_map.Heiryoku * cus_from / 1500.0f);
										if (from_map.Bussi <= 0) {
											from_map.Bussi = 0;
										}

										// The defender's rate comes from its slot-0 panel in the
										// NAISEI table, divided by 2000 with no tech reduction.
										// Both totals are floored at 0.
										result_rate = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.BUSSHI_CONSUMPTION , to_map.OrderPanelParams [0].CL14Num);
										to_map.Bussi -= (int)(result_rate * to_map.Heiryoku / 2000.0f);
										if (to_map.Bussi <= 0) {
											to_map.Bussi = 0;
										}
									}

									//キルポイントが発動していたら、
									//全てのパネルの効果を無くす
									if (params_array [i].CL14Num == 13) {
										// Every slot on this arrow is queued, including the
										// current one.
										for (int next_num = 0; next_num < params_array.Length; next_num++) {
											delete_panel_list.Add (next_num);
										}
									}

									//最大効果数が決められていたら、カド数をチェックする
									//もし、適用回数を使い切ったらパネルを消しておく
									if (params_array [i].MaxTotalCount != -1 && params_array [i].MaxTotalCount <= params_array [i].TotalCount) {
										// Count-limited battle panels are removed once their uses
										// run out, as in CalcArea.
										delete_panel_list.Add (i);
									}


									//兵器供給・絶望　反応
									if (to_map.Bussi <= 0) {
										// A side with no supplies loses 20% of its troops,
										// truncated, each time the panel fires. For example, 55
										// drops to 44.
										to_map.Heiryoku =(int)(to_map.Heiryoku*0.8f);
									}
									//兵器供給・勇気反応
									if (from_map.Bussi <= 0) {
										from_map.Heiryoku =(int)(from_map.Heiryoku*0.8f);
									}
								}

							}else if (params_array [i].CL14Num == 11) {
								//移動
								var from_map = GAMEGLOBAL.MapPointDataList [params_array [i].SetMapPoint];
								// Half of the source troops move, truncated, and the panel is
								// cleared at once instead of being queued.
								var to_map = GAMEGLOBAL.MapPointDataList [params_array [i].TargetMapPoint];

								//兵力を送る
								this.CalcIdou (from_map , to_map);
								params_array [i].DeletePanelData ();

							}else if (params_array [i].CL14Num == 12) {
								//兵器供給
								var from_map = GAMEGLOBAL.MapPointDataList [params_array [i].SetMapPoint];
								// Half of the source supplies move, and the panel is cleared at
								// once, as with the troop move.
								var to_map = GAMEGLOBAL.MapPointDataList [params_array [i].TargetMapPoint];

								//兵器点を送る
								this.CalcBussiYusou(from_map , to_map);
								params_array [i].DeletePanelData ();
							}
							// The friendship change uses this panel's FRIEND value and is skipped
							// when the slot's panel number is -1.
							if (params_array [i].CL14Num != -1) {
								this.CalcYuukou (params_array[i].SetSeiryoku,params_array[i].TargetSeiryoku, params_array [i].CL14Num);
							}
						} else {
							// A faction that cannot pay the strategy cost loses the panel.
							delete_panel_list.Add(i);
						}
					} else {
						// Same keep-one rule as CalcArea, but it tests the ACTION table's
						// SET_TYPE.
						setted_panel_num = i;
						//パネル自体が既にある場合はそいつだけを残して、残りは消す
						for (int j = 0; j < params_array.Length; j++) {
							if (params_array [j].Type != OrderPanelParam.PANEL_TYPE.NO
							 && i != j 
							 && CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.SET_TYPE, params_array [j].CL14Num) == 0) {
								delete_panel_list.Add (j);
							}
						}
					}
				}
			}
			// Applied after the scan, so queued indices refer to positions as they were before any
			// removal.
			this.DeletePanel (params_array , setted_panel_num , delete_panel_list);
			delete_panel_list.Clear ();
		}
		//パネルの効果で、勢力間の友好度を変更する
		public void CalcYuukou(int s_num1, int s_num2 ,int order_rensaria_num)
		{
			// Adds the panel's FRIEND value to s_num1's friendship toward s_num2 only; the reverse
			// entry is not touched here.
			int up_yuukou = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.FRIEND , order_rensaria_num);

			int current_yuukou = GAMEGLOBAL.SeiryokuDataList [s_num1].YuukouList [s_num2] + up_yuukou;
			GAMEGLOBAL.SeiryokuDataList [s_num1].SetYuukoudo (s_num2, current_yuukou , true);
		}


		//内政パネルの効果の適用
		public void CalcEffect_Naisei(int base_po , int seiryoku , OrderPanelParam param )
		{
			// Non-player factions get income multiplied by 1.1 at GameLevel 3 and by 1.3 at
			// GameLevel 4. The player, and any other level, uses 1.0.
			float yokyu_gnenbai = 1.0f;
			if (seiryoku != GAMEGLOBAL.PlayerSeiryoku) {
				switch (GAMEGLOBAL.GameLevel) {
				case 3:
					yokyu_gnenbai = 1.1f;
					break;
				case 4:
					yokyu_gnenbai = 1.3f;
					break;
				}
			}


			//矢印全てで補正がかかるのは、兵、兵器、霊、魔、のみ
			float base_hp_up_rate = 1;
			// Multipliers from every panel slot of every arrow that surrounds this point and
			// reports target status 1 for this faction are multiplied together. Empty slots return
			// 1 and leave the product unchanged. For example, two panels at 120% and 50% give
			// 1.2×0.5 = 0.6.
			float base_bus_up_rate = 1;

			for (int i = 0; i < GAMEGLOBAL.YajirushiParam.Count; i++) {

				//自分に対する矢印のみで計算
				if (GAMEGLOBAL.YajirushiParam [i].IsSurroundTargetPoint (base_po)) {
					//同じ勢力のみで計算
					if (GAMEGLOBAL.YajirushiParam [i].CheckTargetSeiryokuStatus (seiryoku) == 1) {
						for (int j = 0; j < GAMEGLOBAL.YajirushiParam [i].PanelParams.Length; j++) {

							base_bus_up_rate *= this.CalcBussiRate_Action (GAMEGLOBAL.YajirushiParam [i].PanelParams [j]);
							base_hp_up_rate *= this.CalcHeiryokuRate_Action (GAMEGLOBAL.YajirushiParam [i].PanelParams [j]);
						}
					}
				}
			}

			// Income is table value × arrow multiplier × level factor / 10, truncated. For
			// example, BUSSHI_INCOME 50 with multiplier 0.6 and factor 1.3 gives 50×0.6×1.3/10 =
			// 3.9, so 3.
			var base_po_param = GAMEGLOBAL.MapPointDataList [base_po];

			//絶対値で足したり引いたりする

			//兵器
			base_po_param.Bussi += (int)(CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.BUSSHI_INCOME , param.CL14Num) * base_bus_up_rate * yokyu_gnenbai / 10);
			//兵力
			base_po_param.Heiryoku += (int)(CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.HP_INCOME , param.CL14Num) * base_hp_up_rate * yokyu_gnenbai / 10);

			// Panel numbers 2 and 3 grant larger stat boosts than the timer tick: (2 + random) × 4
			// below a third of the maximum, × 3, × 2, then × 1 at or above the maximum.
			switch (param.CL14Num) {
			case 2://強化・魔術
				if (GAMEGLOBAL.SeiryokuDataList [seiryoku].Majyutu < GAMEGLOBAL.SeiryokuDataList [seiryoku].Majyutu_Max / 3.0f) {
					GAMEGLOBAL.SeiryokuDataList [seiryoku].Majyutu += (2 + DdFunc.GetRandomNum (0, 2))*4;
				} else if (GAMEGLOBAL.SeiryokuDataList [seiryoku].Majyutu < GAMEGLOBAL.SeiryokuDataList [seiryoku].Majyutu_Max * 0.666f) {
					GAMEGLOBAL.SeiryokuDataList [seiryoku].Majyutu += (2 + DdFunc.GetRandomNum (0, 2))*3;
				} else if (GAMEGLOBAL.SeiryokuDataList [seiryoku].Majyutu < GAMEGLOBAL.SeiryokuDataList [seiryoku].Majyutu_Max) {
					GAMEGLOBAL.SeiryokuDataList [seiryoku].Majyutu += (2 + DdFunc.GetRandomNum (0, 2))*2;
				} else {
					GAMEGLOBAL.SeiryokuDataList [seiryoku].Majyutu += 2 + DdFunc.GetRandomNum (0, 2);
				}
				break;
			case 3://強化・技術
				if (GAMEGLOBAL.SeiryokuDataList [seiryoku].Gijyutu < GAMEGLOBAL.SeiryokuDataList [seiryoku].Gijyutu_Max / 3.0f) {
					GAMEGLOBAL.SeiryokuDataList [seiryoku].Gijyutu += (2 + DdFunc.GetRandomNum (0, 2))*4;
				} else if (GAMEGLOBAL.SeiryokuDataList [seiryoku].Gijyutu < GAMEGLOBAL.SeiryokuDataList [seiryoku].Gijyutu_Max * 0.666f) {
					GAMEGLOBAL.SeiryokuDataList [seiryoku].Gijyutu += (2 + DdFunc.GetRandomNum (0, 2))*3;
				} else if (GAMEGLOBAL.SeiryokuDataList [seiryoku].Gijyutu < GAMEGLOBAL.SeiryokuDataList [seiryoku].Gijyutu_Max) {
					GAMEGLOBAL.SeiryokuDataList [seiryoku].Gijyutu += (2 + DdFunc.GetRandomNum (0, 2))*2;
				} else {
					GAMEGLOBAL.SeiryokuDataList [seiryoku].Gijyutu += 2 + DdFunc.GetRandomNum (0, 2);
				}
				break;
			}
		}
		//行動勢力点での効果結果
		public bool CalcEffect_Koudou(int seiryoku_base , int seiryoku_target , OrderPanelParam param )
		{
			//戦略点
			float result_rate = CL14D.GetFloat (FORMAT.STATUS, (int)param.Type, DSTATUS.SENRYAKU_POINT , param.CL14Num);
			// A negative correction lowers the cost in proportion to base-to-target friendship
			// above 50. For example, cost 10, correction −4 and friendship 75 give 10 − 4×25/50 =
			// 8.
			float result_rate_correc = CL14D.GetFloat (FORMAT.STATUS, (int)param.Type, DSTATUS.SENRYAKU_POINT_CORRECTION , param.CL14Num);
			if (result_rate_correc < 0)
			{
				float yuukou_rate = GAMEGLOBAL.SeiryokuDataList [seiryoku_base].YuukouList [seiryoku_target];
				if (yuukou_rate > 50) {
					result_rate += result_rate_correc * (yuukou_rate - 50) / 50.0f;
				}
			}

			// The faction fails only if the cost is strictly greater than its points. An exact
			// match succeeds and drains it to 0, and a failure spends nothing.
			if (result_rate > GAMEGLOBAL.SeiryokuDataList [seiryoku_base].Senryakku) {
				return false;
			}else{
				GAMEGLOBAL.SeiryokuDataList [seiryoku_base].Senryakku -= result_rate;

				//目標点カードの場合、相手の戦略点を削る
				if (seiryoku_target != -1) {
					// The target's points are reduced without a floor here.
					result_rate = CL14D.GetFloat (FORMAT.STATUS, (int)param.Type, DSTATUS.SENRYAKU_POINT_ENEMY , param.CL14Num);
					GAMEGLOBAL.SeiryokuDataList [seiryoku_target].Senryakku -= result_rate;
				}

				return true;
			}
		}

		/// <summary>
		/// パネルの効果で、兵器補正がかかるのをチェック
		/// </summary>
		public float  CalcBussiRate_Action(OrderPanelParam param)
		{
			// An empty slot returns the neutral factor 1.
			if (param.Type == OrderPanelParam.PANEL_TYPE.NO) {
				return 1;
			}
			// Table values are percentages. A nonzero correction is added in proportion to
			// friendship at or above 50. For example, 100% with a 40% correction at friendship 80
			// gives 1.0 + 0.4×30/50 = 1.24.
			float result_rate = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.BUSSHI_INCOME , param.CL14Num)/100.0f;
			float result_rate_correc = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.BUSSHI_INCOME_CORRECTION , param.CL14Num)/100.0f;
			if (result_rate_correc != 0)
			{
				float yuukou_rate = GAMEGLOBAL.SeiryokuDataList [param.SetSeiryoku].YuukouList [param.TargetSeiryoku];
				if (yuukou_rate >= 50) {
					result_rate += result_rate_correc * (yuukou_rate - 50) / 50.0f;
				}
			}

			return result_rate;
		}
		//兵力増減
		public float  CalcHeiryokuRate_Action(OrderPanelParam param)
		{
			if (param.Type == OrderPanelParam.PANEL_TYPE.NO) {
				return 1;
			}
			// Same percentage and friendship rule as CalcBussiRate_Action, read from the HP_INCOME
			// columns.
			float result_rate = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.HP_INCOME , param.CL14Num)/100.0f;
			float result_rate_correc = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.HP_INCOME_CORRECTION , param.CL14Num)/100.0f;
			if (result_rate_correc != 0)
			{
				float yuukou_rate = GAMEGLOBAL.SeiryokuDataList [param.SetSeiryoku].YuukouList [param.TargetSeiryoku];
				if (yuukou_rate >= 50) {
					result_rate += result_rate_correc * (yuukou_rate - 50) / 50.0f;
				}
			}

			return result_rate;
		}

		/// <summary>
		/// 兵器の戦闘による消費と、兵力の戦闘による消費量の数式
		/// </summary>
		public int CalcBattle(MapPointParam set_po , MapPointParam tar_po , OrderPanelParam ya_param)
		{
			// The attacker's factors come from the arrow panel's ACTION row as percentages. The
			// defender's come from its own NAISEI panels.
			int return_result = -1;
			//特殊パネルの参照
			float atack_rate = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.ENEMY_DAMAGE , ya_param.CL14Num)/100.0f;
			float heal_rate = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.MY_DAMAGE , ya_param.CL14Num)/100.0f;
			float def_rate = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.ACTION, DSTATUS.DIFFENCE_DAMAGE , ya_param.CL14Num)/100.0f;

			//動く点にも有効なパネルがあるかチェックする
			float atack_rate_target = -1;
			// -1 marks a defender factor as unset. Attack takes the maximum over occupied slots,
			// own damage the minimum and defence the maximum. With no occupied slot all three stay
			// -1.
			float heal_rate_target = -1;
			float def_rate_target = -1;
			bool b_check_invalid = false;
			for (int i = 0; i < tar_po.OrderPanelParams.Length; i++) {
				if (tar_po.OrderPanelParams [i].Type != OrderPanelParam.PANEL_TYPE.NO) {

					// Aggregation stops after the first special panel (numbers 12, 13 or 14). Each
					// later special panel still overwrites the three factors, so the last one
					// found wins.
					if (b_check_invalid == false) {
						float tmp= CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.ENEMY_DAMAGE , tar_po.OrderPanelParams [i].CL14Num)/100.0f;

						if (atack_rate_target < tmp) {
							atack_rate_target = tmp;
						}

						tmp = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.MY_DAMAGE , tar_po.OrderPanelParams [i].CL14Num)/100.0f;
						if (heal_rate_target > tmp || heal_rate_target == -1) {
							heal_rate_target = tmp;
						}

						tmp = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.DIFFENCE_DAMAGE , tar_po.OrderPanelParams [i].CL14Num)/100.0f;
						if (def_rate_target < tmp || def_rate_target == -1) {
							def_rate_target = tmp;
						}
					}

				
					//リブレイション・キルポイント・兵器供給パネルが、移動ポイント側にあったら、
					//どのパネルよりも優先して、一番初めに参照されるパネルとして処理する
					if (tar_po.OrderPanelParams [i].CL14Num == 14 ||
						tar_po.OrderPanelParams [i].CL14Num == 13 ||
						tar_po.OrderPanelParams [i].CL14Num == 12 ) {
						atack_rate_target = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.ENEMY_DAMAGE , tar_po.OrderPanelParams [i].CL14Num)/100.0f;
						heal_rate_target = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.MY_DAMAGE , tar_po.OrderPanelParams [i].CL14Num)/100.0f;
						def_rate_target = CL14D.GetInt (FORMAT.STATUS, (int)OrderPanelParam.PANEL_TYPE.NAISEI, DSTATUS.DIFFENCE_DAMAGE , tar_po.OrderPanelParams [i].CL14Num)/100.0f;
						b_check_invalid = true;
					}
				}
			}

			// Troop counts are captured before any damage, so both damage formulas use pre-battle
			// numbers.
			float heiryoku_set = set_po.Heiryoku;
			float heiryoku_tar = tar_po.Heiryoku;

			//技術力
			float gijyutu_pow = 1.0f + GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].Gijyutu/ 90.0f;
			//魔術力
			float majyutu_pow = 1.0f - GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].Majyutu /90.0f;
			// Tech raises the damage dealt: Gijyutu 45 gives 1 + 45/90 = 1.5. Magic lowers the
			// attacker's losses: Majyutu 45 gives 0.5, clamped to 0 from 90 up.
			if (majyutu_pow < 0) {
				majyutu_pow = 0.0f;
			}

			//獲得量
			if (ya_param.MaxTotalCount == -1) {
				// Unlimited panels decay the attacker's tech and magic after the powers above are
				// computed. The rate is 0.9 + 0.005 per owned point beyond the first, capped at
				// 0.98, so 5 points give 0.92 and 17 or more give 0.98.
				float geinou_seiryoku_dec_rate = 0.9f + (GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].NumMapPoint - 1) * 0.005f;
				if (geinou_seiryoku_dec_rate > 0.98f) {
					geinou_seiryoku_dec_rate = 0.98f;
				}

				GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].Gijyutu = GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].Gijyutu * geinou_seiryoku_dec_rate;
				GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].Majyutu = GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].Majyutu * geinou_seiryoku_dec_rate;
			}

			//勇気パネルの攻撃補正
			float yuki_rate = 1;
			// Panel 10 checks neighbours owned by a third faction and keeps the one the attacker
			// is friendliest with. On ties the first one found stays.
			if (ya_param.CL14Num == 10) {
				//周りに他の勢力がいたら、その中で友好度が一番高い勢力を参照する
				//（いなかったら、-1のまま）
				int yusha_surrounds_seiryoku_num = -1;
				int matrix_seiryoku_num = -1;
				for (int i = 0; i < CL14C.MAX_NEXT_AREA; i++) {
					if (set_po.NextPointNum [i] != -1) {
						int tmp_seiryoku = GAMEGLOBAL.MapPointDataList [set_po.NextPointNum [i]].CurSeiryoku;

						if (tmp_seiryoku != -1 && tmp_seiryoku != set_po.CurSeiryoku && tmp_seiryoku != tar_po.CurSeiryoku) {
							if (yusha_surrounds_seiryoku_num == -1) {
								yusha_surrounds_seiryoku_num = tmp_seiryoku;
								matrix_seiryoku_num = set_po.NextPointNum [i];
							} else {
								//パラメータが等しい場合は、登録されてる方優先なので、＞ではなく、か等号なしで比較
								if (GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].YuukouList [yusha_surrounds_seiryoku_num] < GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].YuukouList [tmp_seiryoku]) {
									yusha_surrounds_seiryoku_num = tmp_seiryoku;
									matrix_seiryoku_num = set_po.NextPointNum [i];
								}
							}
						}
					}
				}

				//友好度が50より大きい時、周辺の兵力と友好度に応じて攻撃力に反映する
				if (yusha_surrounds_seiryoku_num != -1) {
					// Above 50 friendship the factor is neighbour troops / own troops ×
					// (friendship − 50) / 17. For example, 600 and 300 troops at friendship 84
					// give 2×34/17 = 4; at friendship 51 it would be about 0.12.
					if (GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].YuukouList [yusha_surrounds_seiryoku_num] > 50) {

						int yusha_seiryoku = set_po.Heiryoku;
						if (yusha_seiryoku <= 0) {
							yusha_seiryoku = 1;
						}
						yuki_rate = (float)GAMEGLOBAL.MapPointDataList [matrix_seiryoku_num].Heiryoku / (float)yusha_seiryoku * (GAMEGLOBAL.SeiryokuDataList [set_po.CurSeiryoku].YuukouList [yusha_surrounds_seiryoku_num] - 50) /17.0f;
					}
				}
			}//特殊勇気パネルの攻撃補正


			//守備DAMAGE
			int diff_damage = (int)(2.0f
				                * def_rate
				                * (heiryoku_set / (heiryoku_tar == 0 ? 1 : heiryoku_tar))
				                * gijyutu_pow
				                * def_rate_target
				                * yuki_rate);

			// Defence damage is 2 × def_rate × troop ratio × tech × defender factor × courage
			// factor, truncated. For example, 2×1×(500/250)×1.5×1×1 = 6. Falling below 0 clamps
			// defence to 0 and calls ChangeToTujyou on every defender slot.
			tar_po.Diffence -= diff_damage;
			if (tar_po.Diffence < 0) {
				tar_po.Diffence = 0;
				for (int i = 0; i < tar_po.OrderPanelParams.Length; i++) {
					tar_po.OrderPanelParams [i].ChangeToTujyou ();
				}
			}

			//攻撃DAMAGE
			float target_hp = heiryoku_tar;
			if (target_hp == 0)
			{
				target_hp = 1;
			}
			// Troop damage is 10 × attack × troop ratio × defender factor × tech × courage factor.
			// For example, 10×1×2×0.5×1.5 = 15. It is capped at the defender's remaining troops.
			int heal_tar_heiryoku_damage = (int)(10.0f
				* atack_rate
				* (heiryoku_set / target_hp)
				* heal_rate_target
				* gijyutu_pow
				* yuki_rate);

			if (heal_tar_heiryoku_damage > tar_po.Heiryoku) {
				heal_tar_heiryoku_damage = tar_po.Heiryoku;
				//終了
			}
			// Three quarters of the loss, in integer division, enters the heal pool that
			// HpHealAndDiffence drains a sixth at a time, so a loss of 15 adds 11.
			tar_po.Heiryoku -= heal_tar_heiryoku_damage;
			//兵力回復タイマー
			tar_po.Heiryoku_HealWait += heal_tar_heiryoku_damage*3/4;

			// A record is added to the defender's B_Results on every battle, and its damage number
			// is queued for display.
			tar_po.B_Results.Add (new BattleResult (heal_tar_heiryoku_damage, diff_damage , tar_po ));
			CL14G.DamageDrawCont.SetDamage (tar_po.DataNum, heal_tar_heiryoku_damage);


			//攻撃側の兵カダメージ
			float tmp_heiryoku_set = heiryoku_set;
			if (tmp_heiryoku_set == 0) {
				tmp_heiryoku_set = 1;
			}
			// Counter damage uses the defender's factors and the attacker's magic reduction, with
			// no tech or courage factor. Two thirds of it enters the attacker's heal pool.
			int heal_set_heiryoku_damage = (int)(10.0f
				* atack_rate_target
				* (heiryoku_tar / tmp_heiryoku_set)
				* heal_rate
				* majyutu_pow);
			if (heal_set_heiryoku_damage > set_po.Heiryoku) {
				heal_set_heiryoku_damage = set_po.Heiryoku;
				//終了
			}
			set_po.Heiryoku -= heal_set_heiryoku_damage;
			//兵力回復タイマー
			set_po.Heiryoku_HealWait += heal_set_heiryoku_damage*2/3;
			set_po.B_Results.Add (new BattleResult (heal_set_heiryoku_damage, 0 , set_po));
			CL14G.DamageDrawCont.SetDamage (set_po.DataNum, heal_set_heiryoku_damage);

			//占領して終わる
			bool b_set_territory = false;
			// Capture happens exactly when the defender's troops reach 0. ChangeSeiryoku receives
			// the attacker point's DataNum.
			if (tar_po.Heiryoku == 0) {
				tar_po.ChangeSeiryoku (set_po.DataNum);
				b_set_territory = true;
			}

			//勝敗

			if (set_po.CurSeiryoku == GAMEGLOBAL.PlayerSeiryoku || tar_po.CurSeiryoku == GAMEGLOBAL.PlayerSeiryoku) {
				// Codes: 0 when the player owns either side, 1 when the player's point captures, 2
				// for a capture not involving the player, and −1 otherwise. A capture by the
				// player overrides the 0.
				return_result = 0;
			}
			if (set_po.CurSeiryoku == GAMEGLOBAL.PlayerSeiryoku && b_set_territory == true) {
				return_result = 1;
			}
			if (return_result == -1 && b_set_territory == true) {
				return_result = 2;
			}

			return return_result;
		}
		//領土の兵力を動かす
		public void CalcIdou(MapPointParam set_po , MapPointParam tar_po)
		{
			// Half the troops move, truncated, so the source keeps the odd one. For example, 7
			// troops send 3 and keep 4.
			int result_half = (int)(set_po.Heiryoku/2);
			set_po.Heiryoku -= result_half;
			tar_po.Heiryoku += result_half;
		}
		//領土の兵器を動かす
		public void CalcBussiYusou(MapPointParam set_po , MapPointParam tar_po)
		{
			// Supplies split the same way as troops, with the source keeping the odd unit.
			int result_half = (int)(set_po.Bussi/2);
			set_po.Bussi -= result_half;
			tar_po.Bussi += result_half;
		}
		///<summary>
		///パネルの配置状況を修正
		///</summary>
		public void DeletePanel(OrderPanelParam[] param_list , int delete_panel_num)
		{
			// Clears one slot and then fills every empty slot with the next occupied slot after
			// it, so all panels end up packed at the front in their original order. An index of −1
			// clears every slot instead.
			if (delete_panel_num != -1) {
				param_list [delete_panel_num].DeletePanelData ();

				//消えて間が開いた位置に次の要素が来るように並び替える
				for (int i = 0; i < param_list.Length; i++) {
					// DataSet copies the later panel forward, and that source slot is cleared so
					// each panel exists only once.
					if (param_list [i].Type == OrderPanelParam.PANEL_TYPE.NO) {
						for (int j = i + 1; j < param_list.Length; j++) {
							if (param_list [j].Type != OrderPanelParam.PANEL_TYPE.NO) {
								param_list [i].DataSet (param_list [j]);
								param_list [j].DeletePanelData ();
								break;
							}
						}
					}
				}

			} else {
				// Every slot is cleared in place.
				for (int j = 0; j < param_list.Length; j++) {
					param_list[j].DeletePanelData ();
				}
			}
		}

		//保管
		public void DeletePanel(OrderPanelParam[] param_list , int main_panel_num ,List<int> delete_panel_num)
		{
			// Clears each listed index that still holds a panel. Duplicate indices are harmless
			// because one match is enough, and this overload does not compact the gaps.
			for (int i= 0; i < param_list.Length; i++) {

				if (param_list [i].Type != OrderPanelParam.PANEL_TYPE.NO) {
					bool check = false;
					for (int j = 0; j < delete_panel_num.Count; j++) {
						if (delete_panel_num [j] == i) {
							check = true;
						}
					}

					if (check == true) {
						param_list [i].DeletePanelData ();
					}
				}
			}

			//メインパネルを常に更新する
			if (main_panel_num != MAINPANEL_NO && main_panel_num != -1) {
				//メインパネルと0の位置を引き換える
				OrderPanelParam tmp = param_list [MAINPANEL_NO];
				// The swap keeps the displaced slot-0 panel at the main panel's old position
				// instead of dropping it. Indices of −1 or 0 leave the order unchanged.
				param_list [MAINPANEL_NO] = param_list [main_panel_num];
				param_list [main_panel_num] = tmp;
			}
		}
	}
}
