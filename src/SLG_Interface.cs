/*
 * Builds and draws the side interface of the strategy screen: the background, an option button,
 * two speed buttons with the current speed digit, four order panels, and the force status text.
 * The constructor creates every sprite and button and assigns their source rectangles with
 * SetTexUV. Draw runs once per frame and chooses the map point and, when one is hovered or
 * selected, the arrow whose panels are shown. It changes GAMEGLOBAL.GameSpeed on speed presses,
 * and on a panel press it stores the slot and its OrderPanelParam in public fields and opens
 * CL14G.PanelSet_Interface. Resources are freed by End, not by Dispose, which is empty.
 */
using System;

namespace RENSARIA
{
    //SLG処理中のインターフェース関連をまとめたクラス.
    public class SLG_Interface : IDisposable
    {
        Dd_LIB_SECOND.DsMultiTex BackTex;                   //ゲームのベースとなるインターフェース画像.

        Dd_LIB.DdButton OptionButton;                       //オプションボタン.

        Dd_LIB.DdButton[] SpeedButton;                      //ゲームの速度変更ボタン(0が遅く、1が早くする).
        Dd_LIB.Tex2D SpeedButtonTextTex;                    //ゲームの速度変更ボタンの記号画像.

        Dd_LIB.DdOrgTextDraw InfoText;                      //勢力の情報をインターフェース上に表示するためのもの.

        /// <summary>
        /// Draw selects the frame using GAMEGLOBAL.GameSpeed, which the speed buttons keep within 0
        /// to 4.
        /// </summary>
        Dd_LIB.Tex2D SpeedSuujiTex;                         //ゲームの速度を表示する数字画像.


        /// <summary>
        /// There is one button per slot, so the hover and press states of the four slots stay
        /// separate.
        /// </summary>
        Dd_LIB.DdButton[] PanelButton;                          //拠点・矢印の命令パネルのボタン.
        public Dd_LIB.DdButton[] PanelButtonForBlank;           //拠点・矢印の命令パネルのボタン(空パネル用).
        /// <summary>
        /// Drawn in place of a button for orders whose TotalCount is -1 or less, so those panels
        /// cannot be pressed.
        /// </summary>
        Dd_LIB.Tex2D PanelButonTexForWait;                      //押下できない命令パネルの画像.
        /// <summary>
        /// Holds six frames chosen by DrawPanelAndGetInput: 0 to 3 for remaining counts, 4 for
        /// orders with TotalCount at or below -1, and 5 when MaxTotalCount is -1.
        /// </summary>
        Dd_LIB.Tex2D PanelNumTex;                               //命令パネルに残り日数を表示する数字画像.
        /// <summary>
        /// Draw receives the order's CurTimer as its value.
        /// </summary>
        Dd_LIB.DdGage PanelTurnGage;                            //命令パネルに進行までの時間を表示するゲージ.
        public Dd_LIB.Tex2D[] PanelOrderNameTex;                //命令の名前を表示する画像.

        /// <summary>
        /// Built in the constructor over its own ten-frame digit texture and released in End.
        /// </summary>
        public Dd_LIB_SECOND.DsSuuji PanelKoudouSuuji;          //行動値/ポイントを出すための数字クラス.

        //参照アイテム.
        public bool CurSetMapPanel = true;                  //表示中のパネルが拠点のものであるかどうか。そうでなければ矢印のものになる.
        /// <summary>
        /// Set to the pressed slot, 0 to 3, in Draw; -1 means no slot has been chosen.
        /// </summary>
        public int CurSetPanelNumForAreaPanel = -1;         //選択されたパネル番号.
        /// <summary>
        /// The constructor resets it to -1, which means none.
        /// </summary>
        public int CurSetPanelNumForDetail = -1;            //詳細メニューを出したときのパネル番号.
        /// <summary>
        /// Holds a reference to the pressed slot's OrderPanelParam, taken from the point or the
        /// arrow; null until a panel is pressed.
        /// </summary>
        public OrderPanelParam PanelForSetRef;              //選択された命令パネルの情報.

        public SLG_Interface()
        {
            // Every sprite below is built the same way: create it, then give each frame or button
            // state its source rectangle through SetTexUV.
            BackTex = new Dd_LIB_SECOND.DsMultiTex(
                3, 1, Dd_LIB_SECOND.DS_MUTLITEZX_TYPE.NORMAL, 128, 512, 64, 512);
            BackTex.SetTexUV(0, 384, 160);

            OptionButton = new Dd_LIB.DdButton(
                3, 0, 0, 256, 32, 160, 30, (Dd_LIB.Sound)null);
            // NORMAL, READY and PUSH share one image, so only the NO_USE state looks different.
            OptionButton.SetTexUV(Dd_LIB.DdButton.ButtonStatus.NO_USE, 384, 672);
            OptionButton.SetTexUV(Dd_LIB.DdButton.ButtonStatus.NORMAL, 384, 704);
            OptionButton.SetTexUV(Dd_LIB.DdButton.ButtonStatus.READY, 384, 704);
            OptionButton.SetTexUV(Dd_LIB.DdButton.ButtonStatus.PUSH, 384, 704);

            // Index 0 lowers the speed and index 1 raises it, matching the two frames of
            // SpeedButtonTextTex drawn over them.
            SpeedButton = new Dd_LIB.DdButton[2];
            for (int i = 0; i < 2; i++)
            {
                SpeedButton[i] = new Dd_LIB.DdButton(3, 0, 0, 128, 64, 86, 33, (Dd_LIB.Sound)null);
                SpeedButton[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.NO_USE, 384, 736);
                SpeedButton[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.NORMAL, 384, 800);
                SpeedButton[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.READY, 384, 800);
                SpeedButton[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.PUSH, 384, 800);
            }

            SpeedButtonTextTex = new Dd_LIB.Tex2D(3, 2, 0, 0, 64, 16);
            SpeedButtonTextTex.SetTexUV(0, 485, 112, 64, 16);
            SpeedButtonTextTex.SetTexUV(1, 485, 96, 64, 16);

            SpeedSuujiTex = new Dd_LIB.Tex2D(3, 10, 0, 0, 16, 32);
            for (int i = 0; i < 10; i++)
            {
                // Frames sit left to right 16 pixels apart, and Draw selects frame GameSpeed.
                SpeedSuujiTex.SetTexUV(i, 768 + 16 * i, 1024 + 128, 16, 32);
            }

            PanelButton = new Dd_LIB.DdButton[4];
            for (int i = 0; i < 4; i++)
            {
                PanelButton[i] = new Dd_LIB.DdButton(
                    3, 0, 0, 256, 64, 178, 64, (Dd_LIB.Sound)null);
                PanelButton[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.NO_USE, 384, 1024 + 160);
                PanelButton[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.NORMAL, 384, 1024 + 224);
                PanelButton[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.READY, 384, 1024 + 224);
                PanelButton[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.PUSH, 384, 1024 + 224);
            }

            // Empty slots use their own button set with different images, so a slot switching
            // between empty and filled does not share state with the other set.
            PanelButtonForBlank = new Dd_LIB.DdButton[4];
            for (int i = 0; i < 4; i++)
            {
                PanelButtonForBlank[i] = new Dd_LIB.DdButton(
                    3, 0, 0, 256, 64, 178, 64, (Dd_LIB.Sound)null);
                PanelButtonForBlank[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.NO_USE, 384, 1024 + 288);
                PanelButtonForBlank[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.NORMAL, 384, 1024 + 352);
                PanelButtonForBlank[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.READY, 384, 1024 + 352);
                PanelButtonForBlank[i].SetTexUV(Dd_LIB.DdButton.ButtonStatus.PUSH, 384, 1024 + 352);
            }

            PanelButonTexForWait = new Dd_LIB.Tex2D(3, 1, 0, 0, 256, 64);
            PanelButonTexForWait.SetTexUV(0, 800, 1024 + 192, 256, 64);

            PanelNumTex = new Dd_LIB.Tex2D(3, 6, 0, 0, 32, 32);
            // Six frames are allocated, but this loop fills only 0 to 3; frames 4 and 5 are set on
            // the next two lines.
            for (int i = 0; i < 4; i++)
            {
                PanelNumTex.SetTexUV(i, 640 + 32 * i, 1024 + 192, 32, 32);
            }
            PanelNumTex.SetTexUV(4, 704, 1024 + 224, 32, 32);
            PanelNumTex.SetTexUV(5, 736, 1024 + 224, 32, 32);

            // A single text drawer is shared by all five status lines that Draw writes each frame.
            InfoText = new Dd_LIB.DdOrgTextDraw(CL14G.FontData, 0, 0, 
                new Microsoft.Xna.Framework.Color(125, 50, 125), 50);

            PanelTurnGage = new Dd_LIB.DdGage(3, 1, 0, 0, 163, 12, 100);
            PanelTurnGage.SetTexUV(0, 641, 1024 + 224, 16, 16);

            // Index 0 holds stronghold (NAISEI) order names and index 1 arrow (ACTION) order names,
            // with 15 names each, selected by the order's CL14Num.
            PanelOrderNameTex = new Dd_LIB.Tex2D[2];
            for (int i = 0; i < 2; i++)
            {
                // Frame j of set i comes from column 576 + 128*i and row 32*j, so only CL14Num
                // values 0 to 14 have a frame.
                PanelOrderNameTex[i] = new Dd_LIB.Tex2D(3, 15, 0, 0, 128, 32);
                for (int j = 0; j < 15; j++)
                {
                    PanelOrderNameTex[i].SetTexUV(j, 576 + 128 * i, 32 * j, 128, 32);
                }
            }

            //初期化.
            CurSetPanelNumForAreaPanel = -1;
            CurSetPanelNumForDetail = -1;
            // Panel selection starts out cleared.
            PanelForSetRef = null;

            //行動ポイント表示用数字画像.
            Dd_LIB.Tex2D work_number_tex = new Dd_LIB.Tex2D(3, 10, 0, 0, 16, 32);
            for (int i = 0; i < 10; i++)
            {
                work_number_tex.SetTexUV(i, 768 + 16 * i, 1024 + 160, 16, 32);
            }
            // work_number_tex is kept only inside PanelKoudouSuuji, which End releases.
            PanelKoudouSuuji = new Dd_LIB_SECOND.DsSuuji(work_number_tex, 10);
        }


        /// <summary>インターフェースを描画する.</summary>
        /// <param name="x">描画位置のX座標</param>
        /// <param name="y">描画位置のY座標</param>
        /// <param name="canclick">ボタンを押下可能かどうか。
        /// 場面切り替え中ならfalseにすること</param>
        /// <param name="cancursol">カーソル操作が可能かどうか</param>
        /// <param name="iscur_on_interface">カーソルがインターフェースと重なっているか</param>
        /// <returns>オプションボタンが押されたかどうか</returns>
        public bool Draw(int x, int y, bool canclick, bool cancursol, bool iscur_on_interface)
        {
            //他のパネルが表示中、又はカーソルがインターフェース上にある場合はカーソル位置の対象を使わない.
            bool use_cursoled_target = true;
            // Hovered targets are ignored while the detail or order-setting panel is open, or
            // while the cursor is over this interface. In those cases the panels fall back to the
            // selected point or arrow instead of following the mouse.
            if (CL14G.PanelDetail_Interfece.IsDrawing())
            {
                use_cursoled_target = false;
            }
            if (CL14G.PanelSet_Interface.IsDrawing())
            {
                use_cursoled_target = false;
            }
            if (iscur_on_interface)
            {
                use_cursoled_target = false;
            }


            MapPointParam target_point = null;
            MapYajirusiParam target_yajirushi = null;
            // A hovered point takes priority over the selected one.
            if (GAMEGLOBAL.CurCursoledArea != -1 && use_cursoled_target)
            {
                //カーソルを拠点上にしていたらパネル表示の対象を拠点にする.
                target_point = GAMEGLOBAL.MapPointDataList[GAMEGLOBAL.CurCursoledArea];
            }
            else if (GAMEGLOBAL.CurSelectedArea != -1)
            {
                //選択された拠点があったらパネル表示の対象はその拠点.
                target_point = GAMEGLOBAL.MapPointDataList[GAMEGLOBAL.CurSelectedArea];
            }

            // An arrow, whether hovered or selected, takes the panels over from the point, while
            // the point is still used for ownership and for the force information.
            if (GAMEGLOBAL.CurCursoledYajirusi != -1 && use_cursoled_target)
            {
                //カーソルを矢印の上にしていたらパネル表示の対象を矢印にする.
                target_yajirushi = GAMEGLOBAL.YajirushiParam[GAMEGLOBAL.CurCursoledYajirusi];

                //表示の設定を「矢印」に切り替える.
                CurSetMapPanel = false;
            }
            else if (GAMEGLOBAL.CurSelectedYajirusi != -1)
            {
                target_yajirushi = GAMEGLOBAL.YajirushiParam[GAMEGLOBAL.CurSelectedYajirusi];

                //表示の設定を「矢印」に切り替える.
                CurSetMapPanel = false;
            }
            else
            {
                // With no arrow, the panels come from the point.
                CurSetMapPanel = true;
            }

            // Becomes true only when the option button is pressed, and is returned as the result.
            bool destroy_flag = false;

            //□以下ゲーム画面のインターフェース.

            //背景.
            BackTex.Draw(x, y, 255f);

            //オプションボタン.
            if (OptionButton.GetButtonStatusAndDraw(x, y + 480, 255f) == Dd_LIB.DdButton.ButtonStatus.PUSH)
            {
                CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.NORMAL_BUTTON_PUSH);
                // This button is checked without canclick, unlike the speed and panel buttons.
                destroy_flag = true;
            }

            //ゲームスピード.
            //速度を下げる.
            if (SpeedButton[0].GetButtonStatusAndDraw(x + 7, y + 435, 255f) == Dd_LIB.DdButton.ButtonStatus.PUSH && canclick)
            {
                // GetButtonStatusAndDraw is called before canclick is tested, so the button is
                // still drawn while clicks are disabled. The sound also plays when the clamp below
                // leaves the speed unchanged.
                CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.SPEEDBUTTON);
                // The lowest speed depends on GameLevel: 0 at levels up to 2, 1 at level 3, and 2
                // above that. Example: at level 4 and speed 2, pressing down gives 1, which is
                // clamped back to 2.
                GAMEGLOBAL.GameSpeed--;
                //難易度ごとの最低速度を下回らないよう補正しておく.

                if (GAMEGLOBAL.GameLevel <= 2)
                {
                    if (GAMEGLOBAL.GameSpeed < 0)
                    {
                        GAMEGLOBAL.GameSpeed = 0;
                    }
                }
                else if (GAMEGLOBAL.GameLevel == 3)
                {
                    if (GAMEGLOBAL.GameSpeed < 1)
                    {
                        GAMEGLOBAL.GameSpeed = 1;
                    }
                }
                else
                {
                    if (GAMEGLOBAL.GameSpeed < 2)
                    {
                        GAMEGLOBAL.GameSpeed = 2;
                    }
                }
            }

            //速度を上げる.
            if (SpeedButton[1].GetButtonStatusAndDraw(x + 7 + 88, y + 435, 255f) == Dd_LIB.DdButton.ButtonStatus.PUSH && canclick)
            {
                CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.SPEEDBUTTON);
                GAMEGLOBAL.GameSpeed++;
                //スピードが最大値を超えると数字が狂うので補正しておく.
                if (GAMEGLOBAL.GameSpeed >= 4)
                {
                    // The cap of 4 applies at every difficulty.
                    GAMEGLOBAL.GameSpeed = 4;
                }
            }

            //速度変更ボタンの記号.
            for (int i = 0; i < 2; i++)
            {
                // Frame 0 goes over the slow button and frame 1 over the fast one, 88 pixels apart
                // like the buttons themselves.
                SpeedButtonTextTex.ChangeUseVertexNum(i);
                SpeedButtonTextTex.Draw(x + 25 + 88 * i, y + 444);
            }

            //速度の表示.
            SpeedSuujiTex.ChangeUseVertexNum(GAMEGLOBAL.GameSpeed);
            // GameSpeed is used directly as the frame index.
            SpeedSuujiTex.Draw(x + 145, y + 406, 255);


            //命令パネルの描画.
            bool this_area_is_playerseiryoku = false;
            // Ownership is checked on the territory that the panels are shown for.
            if (GAMEGLOBAL.CurSeiryoku == target_point.CurSeiryoku)
            {
                this_area_is_playerseiryoku = true;
            }
            // Slot i reads entry i of the arrow's PanelParams or of the point's OrderPanelParams,
            // so each of these holds at least four entries.
            for (int i = 0; i < 4; i++)
            {
                OrderPanelParam target_orderpanelparam = null;
                if (CurSetMapPanel == false)
                {
                    target_orderpanelparam = target_yajirushi.PanelParams[i];
                }
                else
                {
                    target_orderpanelparam = target_point.OrderPanelParams[i];
                }

                // Panels on a territory not owned by GAMEGLOBAL.CurSeiryoku are still drawn but
                // never report a press.
                if (DrawPanelAndGetInput(i, x, y, target_orderpanelparam, canclick, this_area_is_playerseiryoku) == true)
                {
                    //命令設定パネルの表示.
                    CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.NORMAL_BUTTON_PUSH);
                    // Records which slot and which order were pressed, then opens the
                    // order-setting panel, passing CurSetMapPanel so it knows whether the order
                    // belongs to a point or to an arrow.
                    CurSetPanelNumForAreaPanel = i;
                    PanelForSetRef = target_orderpanelparam;
                    CL14G.PanelSet_Interface.MoveToStart(true, CurSetMapPanel);
                }
            }

            //勢力情報詳細の表示.
            int select_seiryoku = target_point.CurSeiryoku;

            //勢力名を表示.
            GAMEGLOBAL.SeiryokuNameTex_Waku[2].ChangeUseVertexNum(target_point.CurSeiryoku);
            // The force name frame is chosen by the force number of the shown point.
            GAMEGLOBAL.SeiryokuNameTex_Waku[2].Draw(x + 32, y + 8, 255f);

            //ステータスを表示.
            InfoText.Draw("行動:" + GetSeiryokuStatusSuuji(GAMEGLOBAL.SeiryokuDataList[select_seiryoku].Koudou), x + 13, y + 33, 255f);

            InfoText.Draw("戦略:" + GetSeiryokuStatusSuuji(GAMEGLOBAL.SeiryokuDataList[select_seiryoku].Senryakku), x + 98, y + 33, 255f);

            // The player's own force shows a dash. Any other force shows the value at its index in
            // the player force's YuukouList.
            if (select_seiryoku == GAMEGLOBAL.PlayerSeiryoku)
            {
                InfoText.Draw("友好:  -", x + 13, y + 33 + 18, 255f);
            }
            else
            {
                int friendship = GAMEGLOBAL.SeiryokuDataList[GAMEGLOBAL.PlayerSeiryoku].YuukouList[select_seiryoku];
                InfoText.Draw("友好:" + GetSeiryokuStatusSuuji(friendship), x + 13, y + 33 + 18, 255f);
            }

            // Magic and technology are cast to int here and truncated again inside
            // GetSeiryokuStatusSuuji.
            int majyutu = (int)GAMEGLOBAL.SeiryokuDataList[select_seiryoku].Majyutu;
            InfoText.Draw("魔術:" + GetSeiryokuStatusSuuji(majyutu), x + 13, y + 33 + 39, 255f);
            int gijyutu = (int)GAMEGLOBAL.SeiryokuDataList[select_seiryoku].Gijyutu;
            InfoText.Draw("技術:" + GetSeiryokuStatusSuuji(gijyutu), x + 98, y + 33 + 39, 255f);

            // True means the option button was pressed this frame. Speed and panel presses are
            // handled inside Draw and are not reported here.
            return destroy_flag;
        }

        /// <summary>小数点以下を切り捨て、3桁の幅に収まるよう先頭を空白で埋めてから文字列として返す.</summary>
        /// <param name="num_f"></param>
        /// <returns></returns>
        public string GetSeiryokuStatusSuuji(float num_f)
        {
            // The cast truncates toward zero, so 9.9 becomes "  9" and 42 becomes " 42". Values of
            // 1000 or more come back wider than three characters, and negatives take the first
            // branch, so -5 gives "  -5".
            int num = (int)num_f;
            if (num < 10)
            {
                return "  " + num.ToString();
            }
            else if (num < 100)
            {
                return " " + num.ToString();
            }
            else
            {
                return num.ToString();
            }
        }

        /// <summary>命令パネルを描画する共通メソッド</summary>
        /// <param name="p_num">パネルの番号。最大4パネルまで。</param>
        /// <param name="base_x">左上の基準X座標</param>
        /// <param name="base_y">左上の基準Y座標</param>
        /// <param name="param">描画対象パネルのパラメータクラス</param>
        /// <param name="canclick">押下可能ならtrue。シーン変更中などはfalse。</param>
        /// <param name="isplayer_object">プレイヤーの勢力かどうか。falseなら押下不可</param>
        /// <returns>パネルが押されたかどうか</returns>
        public bool DrawPanelAndGetInput(int p_num, int base_x, int base_y, OrderPanelParam param, bool canclick, bool isplayer_object)
        {
            bool destroy_flag = false;

            int status_x = base_x + 4;
            // Slots stack 68 pixels apart starting at base_y + 104, so slot 2 starts at base_y +
            // 240.
            int status_y = base_y + 104 + 68 * p_num;

            // Three cases: an empty slot draws the blank button; an order with TotalCount at or
            // below -1 draws the fixed wait image and can never be pressed; any other order draws
            // the normal button.
            if (param.Type == OrderPanelParam.PANEL_TYPE.NO)
            {
                //このパネルに何も無ければ空パネルを描画し、押されたらtrueを返す.
                if (PanelButtonForBlank[p_num].GetButtonStatusAndDraw(status_x, status_y, 255f) == Dd_LIB.DdButton.ButtonStatus.PUSH && canclick && isplayer_object)
                {
                    destroy_flag = true;
                }
            }
            else if (param.TotalCount <= -1)
            {
                //期限の無い命令は押下できないパネルとして描画する.
                PanelButonTexForWait.Draw(status_x, status_y, 255);
                // Frame 4 marks a no-limit order in the count position.
                PanelNumTex.ChangeUseVertexNum(4);
                PanelNumTex.Draw(status_x + 14, status_y + 3, 255);
                PanelTurnGage.Draw(status_x + 8, status_y + 43, param.CurTimer);

                //命令名を描画.
                int pen_tex_num;
                // Orders of any type other than NAISEI use name set 1.
                if (param.Type == OrderPanelParam.PANEL_TYPE.NAISEI)
                {
                    pen_tex_num = 0;
                }
                else
                {
                    pen_tex_num = 1;
                }
                PanelOrderNameTex[pen_tex_num].ChangeUseVertexNum(param.CL14Num);
                PanelOrderNameTex[pen_tex_num].Draw(status_x + 41, status_y + 3, 255);
            }
            else
            {
                //命令パネルを描画し、押されたらtrueを返す.
                if (PanelButton[p_num].GetButtonStatusAndDraw(status_x, status_y, 255f) == Dd_LIB.DdButton.ButtonStatus.PUSH && canclick && isplayer_object)
                {
                    destroy_flag = true;
                }

                //残り回数を表示する.最大回数が無い場合は5番の画像.
                int count_max = 5;
                // A MaxTotalCount of -1 means there is no maximum and shows frame 5. Otherwise the
                // frame is the remaining count, so MaxTotalCount 3 and TotalCount 0 give 3 - 0 - 1
                // = 2; the result has to stay within PanelNumTex's frames 0 to 5.
                if (param.MaxTotalCount != -1)
                {
                    count_max = param.MaxTotalCount - param.TotalCount - 1;
                }
                PanelNumTex.ChangeUseVertexNum(count_max);
                PanelNumTex.Draw(status_x + 14, status_y + 3, 255);
                PanelTurnGage.Draw(status_x + 8, status_y + 43, param.CurTimer);

                //命令名を描画.
                int pen_tex_num;
                if (param.Type == OrderPanelParam.PANEL_TYPE.NAISEI)
                {
                    pen_tex_num = 0;
                }
                else
                {
                    pen_tex_num = 1;
                }
                PanelOrderNameTex[pen_tex_num].ChangeUseVertexNum(param.CL14Num);
                PanelOrderNameTex[pen_tex_num].Draw(status_x + 41, status_y + 3, 255);
            }

            return destroy_flag;
        }


        /// <summary>前回のマウス位置がインターフェースの領域にあればtrue</summary>
        /// <param name="x">調査対象の矩形の左辺</param>
        /// <param name="y">調査対象の矩形の上辺</param>
        /// <returns></returns>
        public bool IsOnCursolSelectSeiryokuInterface(int x, int y)
        {
            // Uses the cursor point from the previous input update, not the current one. The
            // result is true when its X is at or right of x and its Y is above the fixed limit of
            // 515.
            Microsoft.Xna.Framework.Point point_work = Dd_LIB.GV.P_Input.GetBeforeCurPoint();
            if (x <= point_work.X && point_work.Y < 515)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>Disposable型メソッド.</summary>
        /// <remarks>End()を呼び出してください。</remarks>
        public void Dispose()
        {
        }


        /// <summary>確保したリソースを解放する.</summary>
        public void End()
        {
            // Releases each field created in the constructor. Dispose does nothing, so End is the
            // call that frees them and should be made once, after the last Draw.
            Dd_LIB.DdFunc.End(PanelOrderNameTex);
            Dd_LIB.DdFunc.End(PanelTurnGage);
            Dd_LIB.DdFunc.End(PanelNumTex);
            Dd_LIB.DdFunc.End(PanelButton);
            Dd_LIB.DdFunc.End(PanelButtonForBlank);
            Dd_LIB.DdFunc.End(InfoText);
            Dd_LIB.DdFunc.End(SpeedButtonTextTex);
            Dd_LIB.DdFunc.End(SpeedButton);
            Dd_LIB.DdFunc.End(OptionButton);
            Dd_LIB.DdFunc.End(PanelButonTexForWait);
            // Objects from the second library are released through DsFunc.End instead of
            // DdFunc.End.
            Dd_LIB_SECOND.DsFunc.End(BackTex);
            Dd_LIB.DdFunc.End(SpeedSuujiTex);
            Dd_LIB_SECOND.DsFunc.End(PanelKoudouSuuji);

            Dispose();
        }
    }
}
