/*
 * In-game options window with save, load and back-to-title buttons, the clear condition text and
 * the bases still needed. CurMode is a state machine advanced by Draw, which the owner calls each
 * frame: StartInterface begins FADEIN, which raises Alpha to 255 and enters NORMAL; EndInterface
 * or a right click fades back to NODRAW. A button pressed in NORMAL starts a MOVE_TO state that
 * fades the window while whitening the screen, then Draw returns 0, 1 or 2 for save, load or
 * title; otherwise it returns -1.
 */
using Dd_LIB;

namespace RENSARIA
{
    /// <summary>
    /// 設定で選ぶインターフェースクラス
    /// </summary>
    public class OptionInterface : System.IDisposable
    {
        public enum MODE
        {
            NODRAW,
            FADEIN,
            NORMAL,
            FADEOUT,
            MOVE_TO_SAVE,
            MOVE_TO_LOAD,
            MOVE_TO_TITLE
        }

        /// <summary>
        /// 背景の描画
        /// </summary>
        Tex2D BackTex;
        /// <summary>
        /// セーブロード選択ボタン
        /// </summary>
        DdButton[] OptionButtons;

        /// <summary>
        /// セーブデータのボタン表面
        /// </summary>
        Tex2D ButtonFrontTex;
        /// <summary>
        /// クリア条件
        /// </summary>
        DdOrgTextDraw InfoText;

        /// <summary>
        /// 現在の状態
        /// </summary>
        public MODE CurMode;

        /// <summary>
        /// Window opacity on a 0 to 255 scale, shared by the background, text and buttons.
        /// </summary>
        public float Alpha;

        /// <summary>
        /// Alpha of the white overlay drawn through DrawDirect. In fade and NORMAL states it
        /// follows Alpha as Alpha / 255 * 100, so it tops out at 100; MOVE_TO states raise it
        /// further, up to 255.
        /// </summary>
        public float BackWhiteAlpha;

        public OptionInterface()
        {
            BackTex = new Tex2D(3, 1, 0, 0, 512, 256);
            BackTex.SetTexUV(0, 384, 864, 512, 256);
            OptionButtons = new DdButton[3];
            for (int a = 0; a < OptionButtons.Length; ++a)
            {
                // All three buttons share one set of texture states; their labels come from
                // ButtonFrontTex.
                OptionButtons[a] = new DdButton(3, 0, 0, 128, 64, 120, 46, null);
                OptionButtons[a].SetTexUV(DdButton.ButtonStatus.NORMAL, 384, 1120);
                OptionButtons[a].SetTexUV(DdButton.ButtonStatus.MFOUCUS_NOT_PRESS, 512, 1120);
                OptionButtons[a].SetTexUV(DdButton.ButtonStatus.MFOUCUS_PRESS, 512, 1120);
                OptionButtons[a].SetTexUV(DdButton.ButtonStatus.MFOCUS_PRESSED, 512, 1120);
            }
            ButtonFrontTex = new Tex2D(3, 3, 0, 0, 128, 32);
            for (int a = 0; a < 3; ++a)
            {
                // Label rows at y 1120, 1152 and 1184 for indices 0, 1 and 2, drawn over the save,
                // load and title buttons in that order.
                ButtonFrontTex.SetTexUV(a, 640, 1120 + 32 * a, 128, 32);
            }

            InfoText = new DdOrgTextDraw(CL14G.FontData, 0, 0, new Microsoft.Xna.Framework.Color(90, 70, 25), 130);

            CurMode = MODE.NODRAW;
            Alpha = 0;
            BackWhiteAlpha = 0;
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="x">左上のX</param>
        /// <param name="y">左上のY</param>
        /// <returns>次の遷移先状態</returns>
        public int Draw(int x, int y)
        {
            // Cleared in every state but NORMAL, so presses made during any fade are drawn but
            // ignored.
            bool senni_ok = true;//遷移ＯＫ
            int next_mode = -1;//遷移モード


            switch (CurMode)
            {
            case MODE.NODRAW:
                // NODRAW returns before anything is drawn, so a hidden window costs nothing and
                // cannot return a mode.
                return -1;
            case MODE.FADEIN:
                // Fades run at 1000 per second, so 0 to 255 takes about 0.26 s; MOVE_TO states use
                // 300 per second, about 0.85 s from full opacity.
                Alpha += GV.P_Timer.GetDeltaTime() * 1000;
                if (Alpha >= 255)
                {
                    Alpha = 255;
                    CurMode = MODE.NORMAL;
                }
                // Full opacity of 255 gives 255 / 255 * 100 = 100.
                BackWhiteAlpha = Alpha / 255 * 100;
                senni_ok = false;
                break;
            case MODE.FADEOUT:
                Alpha -= GV.P_Timer.GetDeltaTime() * 1000;
                if (Alpha <= 0)
                {
                    Alpha = 0;
                    CurMode = MODE.NODRAW;
                }
                BackWhiteAlpha = Alpha / 255 * 100;
                senni_ok = false;
                break;
            case MODE.NORMAL:
                BackWhiteAlpha = Alpha / 255 * 100;
                break;
            case MODE.MOVE_TO_TITLE:
                Alpha -= GV.P_Timer.GetDeltaTime() * 300;
                // The mode number is returned only on the call where Alpha drops below 0; CurMode
                // then becomes NODRAW, so later calls return -1 and the number is seen once.
                if (Alpha < 0)
                {
                    CurMode = MODE.NODRAW;
                    Alpha = 0;
                    next_mode = 2;
                }
                // The screen keeps whitening toward 255 while the window fades, so the switch
                // happens on a mostly white screen.
                BackWhiteAlpha += GV.P_Timer.GetDeltaTime() * 300;
                if (BackWhiteAlpha > 255) BackWhiteAlpha = 255;
                senni_ok = false;
                break;
            case MODE.MOVE_TO_SAVE:
                Alpha -= GV.P_Timer.GetDeltaTime() * 300;
                if (Alpha < 0)
                {
                    CurMode = MODE.NODRAW;
                    Alpha = 0;
                    next_mode = 0;
                }
                BackWhiteAlpha += GV.P_Timer.GetDeltaTime() * 300;
                if (BackWhiteAlpha > 255) BackWhiteAlpha = 255;
                senni_ok = false;
                break;
            case MODE.MOVE_TO_LOAD:
                Alpha -= GV.P_Timer.GetDeltaTime() * 300;
                if (Alpha < 0)
                {
                    CurMode = MODE.NODRAW;
                    Alpha = 0;
                    next_mode = 1;
                }
                BackWhiteAlpha += GV.P_Timer.GetDeltaTime() * 300;
                if (BackWhiteAlpha > 255) BackWhiteAlpha = 255;
                senni_ok = false;
                break;
            default:
                senni_ok = false;
                break;
            }

            // The white overlay is drawn before the window on every call, NORMAL included.
            CL14G.FadeInOutCtr.DrawDirect(FadeInout.COLOR.WHITE, BackWhiteAlpha);
            BackTex.Draw(x, y, Alpha);

            string setumei = "";
            // Same cases as CheckConditionOfClear; a value outside 0 to 4 draws empty text.
            switch(GAMEGLOBAL.ClearCondition)
            {
            case 0:
                setumei = "最大の他勢力の拠点数+10を占拠";
                break;
            case 1:
                setumei = "島内の1/4拠点を占拠";
                break;
            case 2:
                setumei = "島内の半分の拠点を占拠";
                break;
            case 3:
                setumei = "島内の2/3の拠点を占拠";
                break;
            case 4:
                setumei = "島内の全拠点を占拠";
                break;
            }
            InfoText.Draw(setumei, x + 15, y + 72, Alpha);
            int num = GAMEGLOBAL.CheckConditionOfClear();
            // Indexes SeiryokuDataList with PlayerSeiryoku, so a valid player faction must be set
            // before the window opens.
            setumei = "あと" + num.ToString() + "を占拠(" + GAMEGLOBAL.SeiryokuDataList[GAMEGLOBAL.PlayerSeiryoku].NumMapPoint.ToString() + "拠点を現在占拠)";
            InfoText.Draw(setumei, x + 15, y + 72 + 47, Alpha);


            //保存する
            if (OptionButtons[0].GetButtonStatusAndDraw(x, y + 150, Alpha) == DdButton.ButtonStatus.MFOCUS_PRESSED)
            {
                // Buttons sit 123 pixels apart at x, x + 123 and x + 246; a press acts only when
                // senni_ok is set, and the click sound plays only then too.
                if (senni_ok)
                {
                    CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.TITLE_SELECT);
                    MoveToOtherMode(MODE.MOVE_TO_SAVE);
                }
            }

            //読み込む
            if (OptionButtons[1].GetButtonStatusAndDraw(x + 123, y + 150, Alpha) == DdButton.ButtonStatus.MFOCUS_PRESSED)
            {
                if (senni_ok)
                {
                    CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.TITLE_SELECT);
                    MoveToOtherMode(MODE.MOVE_TO_LOAD);
                }
            }

            //タイトルに戻る
            if (OptionButtons[2].GetButtonStatusAndDraw(x + 246, y + 150, Alpha) == DdButton.ButtonStatus.MFOCUS_PRESSED)
            {
                if (senni_ok)
                {
                    CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.TITLE_SELECT);
                    MoveToOtherMode(MODE.MOVE_TO_TITLE);
                }
            }

            //右クリックでキャンセル
            // Not once a MOVE_TO_* fade has started, so that the chosen save, load or title is kept.
            if ((CurMode == MODE.FADEIN || CurMode == MODE.NORMAL) && GV.P_Input.GetButtonData(BUTTONDATA.RIGHT) == BUTTONSTATUS.PUSH_NOW)
            {
                // Only starts FADEOUT; the window stays drawn until Alpha reaches 0.
                EndInterface();
            }

            // Labels use the same 123-pixel spacing as the buttons and are drawn after them, 7
            // pixels lower.
            for (int a = 0; a < 3; ++a)
            {
                ButtonFrontTex.ChangeUseVertexNum(a);
                ButtonFrontTex.Draw(x + 123 * a, y + 157, Alpha);
            }

            return next_mode;
        }

        /// <summary>
        /// 操作ウィンドウの表示をFADEINする
        /// </summary>
        public void StartInterface()
        {
            // Alpha is not reset, so a fade-in started partway through a fade-out continues from
            // the current Alpha.
            CurMode = MODE.FADEIN;
        }

        /// <summary>
        /// ウィンドウを消す
        /// </summary>
        public void EndInterface()
        {
            CurMode = MODE.FADEOUT;
        }

        /// <summary>
        /// ウィンドウを消して他のウィンドウを開く
        /// </summary>
        /// <param name="nextmode"></param>
        public void MoveToOtherMode(MODE nextmode)
        {
            // Any MODE value is accepted, including NODRAW or FADEIN.
            CurMode = nextmode;
        }

        /// <summary>
        /// 現在のインターフェースがオプションインターフェースかどうかを判断
        /// </summary>
        public bool IsCurOptionInterface()
        {
            // True in every state but NODRAW, including the fades, so the window counts as open
            // until it has fully faded.
            if (CurMode == MODE.NODRAW)
            {
                return false;
            }
            return true;
        }

        public void Dispose()
        {

        }
        public void End()
        {
            // Releases the text drawer, label texture, buttons and background; Draw must not run
            // afterwards.
            DdFunc.End(InfoText);
            DdFunc.End(ButtonFrontTex);
            DdFunc.End(OptionButtons);
            DdFunc.End(BackTex);

            Dispose();
        }

    }
}
