/*
 * Runs the game's opening sequence and title menu as a Task whose FuncNumber picks one of three
 * per-frame handlers: an idle one, the logo sequence and the title screen. CurMode is a small
 * state machine that walks the logo through animation, a one-second hold and a fade-out. It then
 * switches FuncNumber to 2, where the title fades in, three buttons slide in from the right and
 * wait for a click. The clicked button blinks for about a second before a white fade-out hands
 * control to the game-mode controller. MoveToTitle re-enters either path from elsewhere.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Dd_LIB;
using Dd_LIB_SECOND;

namespace RENSARIA
{
    /// <summary>
    /// メインタイトル
    /// </summary>
    public class Title : Task
    {
        //------------------------------------
        //
        //   列挙子
        //
        //-----------------------------------
        public enum Mode
        {
            /// <summary>
            /// The first four modes are handled only by Logo_1 and the rest only by TitleDraw_2, so
            /// a mode set for the wrong handler is ignored by its switch.
            /// </summary>
            GAMELAUNCH = 0,     //最初の起動(ここでMusicを流してしまう)
            LOGO_ANIMATION,     //ロゴ出現アニメーション
            LOGO_STABLE,        //ロゴ静止中
            LOGO_FADEOUT,       //ロゴフェードアウト

            TITLE_FADEIN,       //タイトルへフェードイン
            TITLE_SELECT_IN,    //メニュー画面表示
            /// <summary>
            /// The only mode in which SetNoButtonClick stays false, so buttons take clicks only
            /// here.
            /// </summary>
            TITLE,
            TITLE_BUTTONBLINK,  //既定回数点滅
            TITLE_FADEOUT,      //フェードアウト
        }

        //----------------------------------------
        //
        //   変数
        //   
        //----------------------------------------
        public Mode CurMode;                                      //Titleの処理モード
        /// <summary>
        /// Holds the logo animation; CurFrame is advanced by hand in Logo_1 and reset to 0 by
        /// MoveToTitle.
        /// </summary>
        private DsEffectGra LogoEffect;                           //エフェクト
        private float Logo_Alpha = 255.0f;                        //ロゴのα値
        /// <summary>
        /// Shared between the logo hold and the button blink; each exit path zeroes it so the next
        /// phase starts from 0.
        /// </summary>
        private float WaitTimer;                                  //起動してからのタイマー
        private int BlinkCount;                                   //点滅カウント               

        /// <summary>
        /// Per-button offset added to base_x; it starts at 240, which puts the button's x at the
        /// window width, and shrinks to 0.
        /// </summary>
        List<float> ButtonList_MoveX;                             //ボタンXの移動量
        Tex2D[] TitleTex;                                         //タイトルの2D
        List<DdButton> SelectButtonList;                          //選択ボタンリスト
        List<Tex2D> ButtonNameTex;                                //Buttonに重ねる「名称」
        private float TitleBack_Alpha = 255.0f;                   //背景α値
        /// <summary>
        /// Also reused by the fade-out, which raises it back to 255; 255 is a fully white overlay,
        /// 0 is none.
        /// </summary>
        private float FadeIn_Alpha = 255.0f;                      //フェードインα値
        /// <summary>
        /// Stays -1 except during the blink, so no button is hidden outside that mode.
        /// </summary>
        private int SelectedButtonNum = -1;                       //Fadeoutへ移行する際に何番のボタンが押されたか？
        private GAMEMODE NextModeForButtonClick;                  //Fadeoutへ移行する際にどこに移行するか？

        //------------------------------------
        //
        //   コンストラクタ 
        //   ※Task系使ってはいけない
        //
        //------------------------------------
        public Title()
        {
            //------------
            //   Function
            //------------
            MainFunc = new taskMainFunc[3];
            // The index set in FuncNumber picks from these three; index 0 does nothing and is used
            // to park the title.
            MainFunc[0] = Wait_0;
            MainFunc[1] = Logo_1;
            MainFunc[2] = TitleDraw_2;
            FuncNumber = 1;

            //------------
            //   ロゴ
            //------------
            LogoEffect = new DsEffectGra(CL14G.DataPathForGameData + "effect/logo");

            //------------
            //    画像生成
            //------------
            //背景生成
            TitleTex = new Tex2D[5];
            // Entries 0 and 1 are background strips and 2 to 4 are button-sized tiles; all five
            // are drawn each frame in TitleDraw_2.
            TitleTex[0] = new Tex2D(Tex2D.TYPE.dxTex, Tex2D.CENTER.center, 0, 0, 1024, 512);
            TitleTex[0].SetTexUV(0, 0, 0, 1024, 512);

            TitleTex[1] = new Tex2D(Tex2D.TYPE.dxTex, Tex2D.CENTER.center, 0, 512, 1024, 256);
            TitleTex[1].SetTexUV(0, 0, 512, 1024, 256);

            //ボタン
            for (int i = 0; i < 3; i++)
            {
                // Each tile takes the next 256-pixel row of the same column on the sheet.
                TitleTex[2 + i] = new Tex2D(Tex2D.TYPE.dxTex, Tex2D.CENTER.center, 1024, 256 * i, 256, 256);
                TitleTex[2 + i].SetTexUV(0, 256 * i, 768, 256, 256);
            }

            //------------
            //   Button
            //------------
            SelectButtonList = new List<DdButton>();
            ButtonList_MoveX = new List<float>();

            for (int i = 0; i < 3; i++)
            {
                SelectButtonList.Add(new DdButton(0, 0, 100 + (50 * i),
                    256, 64, 240, 64, null));

                // The on and Selected states share one UV, so hover and selected look the same;
                // only Free differs.
                SelectButtonList[SelectButtonList.Count - 1].SetTexUV(DdButton.ButtonStatus.Free, 768, 768);
                SelectButtonList[SelectButtonList.Count - 1].SetTexUV(DdButton.ButtonStatus.on, 768, 832);
                SelectButtonList[SelectButtonList.Count - 1].SetTexUV(DdButton.ButtonStatus.Selected, 768, 832);

                // Matches the 240 subtracted from the window width in TitleDraw_2, so buttons
                // begin just past the right edge.
                ButtonList_MoveX.Add(240);
            }

            ButtonNameTex = new List<Tex2D>();
            // Both are list textures holding one UV slot per button, later chosen with
            // ChangeUseVertexNum(i); entry 0 is the 32-pixel-high label, entry 1 a 4-pixel strip
            // drawn below it.
            ButtonNameTex.Add(new Tex2D(Tex2D.TYPE.dxTexList, Tex2D.CENTER.leftTop, 0, 0, 256, 32));
            ButtonNameTex.Add(new Tex2D(Tex2D.TYPE.dxTexList, Tex2D.CENTER.leftTop, 0, 0, 256, 4));


            for (int i = 0; i < 3; i++)
            {
                ButtonNameTex[0].SetTexUV(i, 256 * i, 0, 256, 32);
                ButtonNameTex[1].SetTexUV(i, 256 * i, 32, 256, 4);
            }

        }


        public void Wait_0()
        {
        }

        /// <summary>
        /// Advances the logo state one step, then draws the logo every frame with the current frame
        /// and alpha, including the frame on which it hands over to the title.
        /// </summary>
        public void Logo_1()
        {
            bool InitAlpha = false;

            switch (CurMode)
            {
                //----------------
                //    起動直後
                //----------------
                //  ※Task初期化だが、まだDrawが動いていないため、Titleを初期化する場所に使える
                //----------------
                case Mode.GAMELAUNCH:
                    // GAMELAUNCH lasts exactly one call: it starts the looping title music before
                    // anything is drawn.
                    CL14G.MusicCtr.Play(CL14MusicController.MUSIC_TYPE.TITLE, true);
                    CurMode = Mode.LOGO_ANIMATION;
                    break;
                //----------------
                //    アニメーション中
                //----------------
                case Mode.LOGO_ANIMATION:
                    LogoEffect.CurFrame++;
                    if (LogoEffect.IsLastFrame())
                    {
                        CurMode = Mode.LOGO_STABLE;
                    }
                    break;
                //----------------
                //    アニメーション後
                //----------------
                case Mode.LOGO_STABLE:
                    WaitTimer += GV.P_Timer.GetDeltaTime();
                    //1秒後にフェード開始
                    if (WaitTimer > 1)
                    {
                        WaitTimer = 0;
                        CurMode = Mode.LOGO_FADEOUT;
                    }
                    break;
                //----------------
                //    フェードアウト
                //----------------
                case Mode.LOGO_FADEOUT:
                    // At 400 alpha per second, a fade from 255 takes about 0.64 seconds.
                    Logo_Alpha -= GV.P_Timer.GetDeltaTime() * 400;
                    if (Logo_Alpha <= 0)
                    {
                        Logo_Alpha = 0;
                        // The logo is still drawn once at alpha 0 below; the flag defers the reset
                        // to 255 until after that draw, so a later logo run starts opaque.
                        InitAlpha = true;
                        FadeIn_Alpha = 255.0f;

                        //Drawへ移行
                        FuncNumber = 2;
                        CurMode = Mode.TITLE_FADEIN;
                    }
                    break;
            }

            //---------------
            //    ロゴ表示
            //---------------
            LogoEffect.Draw(
                GV.P_Layout.GetCenter_X(325),
                GV.P_Layout.GetCenter_Y(70),
                LogoEffect.CurFrame,
                Logo_Alpha);

            if (InitAlpha)
            {
                Logo_Alpha = 255.0f;
            }
        }

        /// <summary>
        /// Applies the current mode's timing first, then draws the background, buttons, labels and
        /// finally the white fade overlay on top, so the overlay covers everything drawn before it.
        /// </summary>
        public void TitleDraw_2()
        {
            bool SetNoButtonClick =false;
            bool ButtonBlink = false;
            int base_x;

            // With MoveX = 240, x = Window_Width - 240 + 240 = Window_Width; with MoveX = 0 the
            // button sits 240 pixels in from the right.
            base_x = (GV.G_Main.Window_Width - 240);

            //------------
            //   毎フレーム
            //------------
            switch (CurMode)
            {
                //----------------
                //   タイトル開始
                //----------------
                case Mode.TITLE_FADEIN:
                    FadeIn_Alpha -= GV.P_Timer.GetDeltaTime() * 400;
                    SetNoButtonClick = true;

                    if (FadeIn_Alpha <= 0)
                    {
                        FadeIn_Alpha = 0;
                        CurMode = Mode.TITLE_SELECT_IN;
                    }
                    break;
                //---------------------
                //  Selectメニュー出現
                //---------------------
                case Mode.TITLE_SELECT_IN:
                    SetNoButtonClick = true;

                    // Buttons move at 850 pixels per second in a cascade: button 1 starts once
                    // button 0 has moved 70 pixels (below 170), which takes about 0.08 seconds,
                    // and button 2 follows button 1 the same way.
                    for (int i = 0; i < ButtonList_MoveX.Count; i++)
                    {
                        if (i == 0)
                        {
                            ButtonList_MoveX[i] -= GV.P_Timer.GetDeltaTime() * 850;
                        }
                        else
                        {
                            //前のボタンの移動量が170未満になったら動く
                            if (ButtonList_MoveX[i-1] < 170)
                            {
                                ButtonList_MoveX[i] -= GV.P_Timer.GetDeltaTime() * 850;
                            }
                        }

                        if (ButtonList_MoveX[i] <= 0)
                        {
                            ButtonList_MoveX[i] = 0;
                        }
                    }

                    // The exact comparison with 0 works because the value is clamped to 0 above.
                    // MoveToTitle does not reset these offsets, so on a return to the title this
                    // mode ends on its first frame.
                    if (ButtonList_MoveX[ButtonList_MoveX.Count - 1] == 0)
                    {
                        CurMode = Mode.TITLE;
                    }
                    break;
                //---------------------
                //  選んだボタン点滅中
                //---------------------
                case Mode.TITLE_BUTTONBLINK:
                    SetNoButtonClick = true;

                    WaitTimer += GV.P_Timer.GetDeltaTime();
                    // The loop catches up when one frame spans several 0.1-second steps, so the
                    // blink keeps real time on slow frames.
                    while (WaitTimer >= 0.1f)
                    {
                        BlinkCount++;
                        WaitTimer -= 0.1f;
                        // Ten steps of 0.1 seconds give about one second of blinking, five visible
                        // and five hidden phases.
                        if (BlinkCount >= 10)
                        {
                            BlinkCount = 0;
                            WaitTimer = 0;

                            // Clearing the index before the fade-out makes the chosen button stay
                            // visible while the screen whitens.
                            SelectedButtonNum = -1;
                            CurMode = Mode.TITLE_FADEOUT;
                            break;
                        }
                    }

                    //----------------
                    //   偶数で表示
                    //   奇数で非表示
                    //----------------
                    if (BlinkCount % 2 == 0)
                    {
                        ButtonBlink = true;
                    }
                    else
                    {
                        ButtonBlink = false;
                    }
                    break;
                //---------------------
                //  他へ移行する際にフェードアウト
                //---------------------
                case Mode.TITLE_FADEOUT:
                    SetNoButtonClick = true;

                    FadeIn_Alpha += GV.P_Timer.GetDeltaTime() * 400;
                    if(FadeIn_Alpha >= 255)
                    {
                        FadeIn_Alpha = 255;
                        // This dispatch runs once: the target is then cleared to NO, and later
                        // frames in this mode match no case. CurMode stays TITLE_FADEOUT until
                        // MoveToTitle sets it again.
                        switch (NextModeForButtonClick)
                        {
                            case GAMEMODE.LOAD:
                                CL14G.GameModeCtr.MoveToLoad(GAMEMODE.TITLE);
                                break;
                            case GAMEMODE.SLG:
                                CL14G.GameModeCtr.MoveToSLG_Init(GAMEMODE.TITLE);
                                break;
                            case GAMEMODE.END:
                                CL14G.GameModeCtr.MoveToEnd();
                                break;
                        }

                        NextModeForButtonClick = GAMEMODE.NO;
                    }
                    break;
            }

            //------------
            //   背景表示
            //------------
            for (int i = 0; i < TitleTex.Length; i++)
            {
                // TitleBack_Alpha is never changed here, so the background is always drawn at 255.
                TitleTex[i].Draw(TitleBack_Alpha);
            }

            //------------
            //   ボタン表示
            //------------
            for (int i = 0; i < 3; i++)
            {
                // Rows are 69 pixels apart starting at y = 35, giving 35, 104 and 173.
                SelectButtonList[i].ChangePosition(
                    base_x + (int)ButtonList_MoveX[i],
                    35 + (i * 69));

                if (!SetNoButtonClick)
                {
                    // In TITLE mode the button is drawn through this call, which also reports its
                    // state; otherwise it is drawn with OnlyDraw and never reports clicks.
                    if (SelectButtonList[i].GetButtonStatusAndDraw() == DdButton.ButtonStatus.Clicked)
                    {
                        // The button order maps to the game-mode order: 0 starts the game, 1
                        // loads, 2 ends.
                        switch (i)
                        {
                            case 0:
                                NextModeForButtonClick = GAMEMODE.SLG;
                                break;
                            case 1:
                                NextModeForButtonClick = GAMEMODE.LOAD;
                                break;
                            case 2:
                                NextModeForButtonClick = GAMEMODE.END;
                                break;
                        }

                        CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.TITLE_SELECT);

                        CurMode = Mode.TITLE_BUTTONBLINK;
                        SelectedButtonNum = i;
                    }
                }
                else
                {
                    // Only the selected button on an even blink phase is skipped; outside the
                    // blink mode ButtonBlink is false, so every button is drawn.
                    if (SelectedButtonNum == i && ButtonBlink)
                    {
                        //-------------------
                        //   Out
                        //-------------------
                    }
                    else
                    {
                        SelectButtonList[i].OnlyDraw();
                    }
                }
            }

            //------------
            //   ボタンタグ表示
            //------------
            for (int i = 0; i < 3; i++)
            {
                // Uses the same hide rule as the buttons so a label blinks together with its
                // button.
                if (SelectedButtonNum != i || !ButtonBlink)
                {
                    // The label follows its button's slide offset, shifted 6 pixels left and 14
                    // pixels lower (49 against 35); the strip sits 32 pixels below the label, at
                    // 81.
                    ButtonNameTex[0].ChangeUseVertexNum(i);
                    ButtonNameTex[0].Draw(
                        base_x + (int)ButtonList_MoveX[i] - 6,
                        49 + (i * 69));

                    ButtonNameTex[1].ChangeUseVertexNum(i);
                    ButtonNameTex[1].Draw(
                        base_x + (int)ButtonList_MoveX[i] - 6,
                        81 + (i * 69));
                }
            }

            //--------------------
            //    フェードinout
            //--------------------
            CL14G.FadeInOutCtr.DrawCall(
                        FadeInout.COLOR.WHITE,
                        FadeIn_Alpha);

        }

        /// <summary>
        /// タイトルを抜ける
        /// </summary>
        public void LeaveTitle()
        {
            // Index 0 is the empty Wait_0, so the title stops updating and drawing until
            // MoveToTitle sets a handler again.
            FuncNumber = 0;
        }

        public void MoveToTitle(bool islogo)
        {
            // True replays the whole logo sequence with its frame, alpha and timer reset; false
            // skips straight to the title fade-in.
            if(islogo)
            {
                FuncNumber = 1;
                CurMode = Mode.GAMELAUNCH;
                LogoEffect.CurFrame = 0;
                Logo_Alpha = 255.0f;
                WaitTimer = 0;
            }
            else
            {
                FuncNumber = 2;
                CurMode = Mode.TITLE_FADEIN;
            }

            // Both paths start fully white, and drawing the overlay at once covers this frame
            // before the next update runs.
            FadeIn_Alpha = 255.0f;
            CL14G.FadeInOutCtr.DrawCall(FadeInout.COLOR.WHITE,FadeIn_Alpha);

            // Restarts the title music here as well, because the false path never passes through
            // GAMELAUNCH.
            CL14G.MusicCtr.Play(CL14MusicController.MUSIC_TYPE.TITLE, true);
        }

        /// <summary>
        /// 起動してから、もしくは、ゲームシーンからデバッグでタイトルに入った時点でbreakする
        /// </summary>
        public void WaitStartForDebug()
        {
            // Same effect as LeaveTitle: parks the task on the empty handler.
            FuncNumber = 0;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public override void End()
        {
            // Releases the logo, buttons, label textures and background textures before the base
            // Task cleanup.
            LogoEffect.End();
            DdFunc.End(SelectButtonList);
            DdFunc.End(ButtonNameTex);
            DdFunc.End(TitleTex);
            base.End();
        }
    }
}
