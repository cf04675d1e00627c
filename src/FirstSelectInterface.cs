/*
 * Runs the new-game setup screen, where the player picks a level and a clear condition and goes on
 * to choose a faction. It also draws the small faction window shown over the map while that choice
 * is made. Each frame the caller calls DrawSelectMode or DrawSeiryokuSelect, which draws, polls
 * the buttons and returns a Mode saying where to go next. The caller acts on that answer and calls
 * MoveToFadeIn when it brings the setup screen back. Level, clear condition and the player's
 * faction live in GAMEGLOBAL, so they are shared with the rest of the game. InitParam resets them
 * and the constructor calls it; End releases every texture, button and text drawer.
 */
using Dd_LIB;

namespace RENSARIA
{
    /// <summary>
    /// 初期選択インターフェース：新しいゲームの設定画面（レベル・クリア条件・勢力）と、
    /// 勢力選択中にマップの上に出す小さな窓
    /// </summary>
    public class FirstSelectInterface : System.IDisposable
    {
        /// <summary>
        /// These are the answers returned to the caller; this class itself only ever stores
        /// SELECTMODE or RETURN_TO_TITLE_FADEOUT in CurMode.
        /// </summary>
        public enum Mode
        {
            /// <summary>
            /// The setup screen is shown and nothing has been chosen yet.
            /// </summary>
            SELECTMODE,
            /// <summary>
            /// Returned by DrawSelectMode for the first mode button; CurMode stays SELECTMODE.
            /// </summary>
            MOVE_TO_SEIRYOKUSELECT_FADEIN,
            RETURN_TO_TITLE_FADEOUT,
            /// <summary>
            /// Returned only when the start button is pressed and GAMEGLOBAL.PlayerSeiryoku is not
            /// SEIRYOKUNUM_NO.
            /// </summary>
            SLG,
            /// <summary>
            /// The faction window is still fading in.
            /// </summary>
            SEIRYOKUSELECT_FADEIN,
            /// <summary>
            /// Returned once SeiryokuAlpha has reached 255, whether or not clicks are allowed yet.
            /// </summary>
            SEIRYOKUSELECT,
            /// <summary>
            /// Returned by DrawSeiryokuSelect when ReturnButton is pressed while canclick is true.
            /// </summary>
            RETURN_TO_CHOISEFIRSTCONDITION_FADEIN,
        }

        /// <summary>
        /// クリア条件の説明（GAMEGLOBAL.ClearCondition の順、OptionInterface と同じ文）
        /// </summary>
        static readonly string[] ConditionText =
        {
            "最大の他勢力の拠点数+10を占拠",
            "島内の1/4拠点を占拠",
            "島内の半分の拠点を占拠",
            "島内の2/3の拠点を占拠",
            "島内の全拠点を占拠",
        };

        /// <summary>
        /// 勢力選択窓の位置と大きさ（拠点の並ぶ画面左側を隠さない）
        /// </summary>
        const int SEIRYOKU_X = 1000;
        /// <summary>
        /// The same four constants drive the drawing and IsOnCursolSelectSeiryokuInterface, so the
        /// hit area always matches the window: x 1000–1260, y 20–200.
        /// </summary>
        const int SEIRYOKU_Y = 20;
        const int SEIRYOKU_W = 260;
        const int SEIRYOKU_H = 180;

        Tex2D BackTex;
        /// <summary>
        /// ゲームレベル0〜4の選択ボタン
        /// </summary>
        DdButton[] LevelButtons;
        /// <summary>
        /// クリア条件0〜4の選択ボタン
        /// </summary>
        DdButton[] ConditionButtons;
        /// <summary>
        /// 0：勢力選択へ、1：ゲーム開始、2：タイトルへ戻る
        /// </summary>
        DdButton[] ModeButtons;
        /// <summary>
        /// One drawer serves the level, condition and faction lines, which differ only in position.
        /// </summary>
        DdOrgTextDraw InfoText;

        Tex2D SeiryokuBackTex;
        DdButton ReturnButton;
        DdOrgTextDraw SeiryokuText;

        /// <summary>
        /// Only InitParam and the "back to title" branch change this.
        /// </summary>
        Mode CurMode;
        /// <summary>
        /// Opacity of the setup screen, from 0 to 255; it is reset by InitParam and MoveToFadeIn.
        /// </summary>
        float Alpha;
        /// <summary>
        /// Opacity of the faction window, kept apart from Alpha so each can fade on its own.
        /// </summary>
        float SeiryokuAlpha;

        public FirstSelectInterface()
        {
            BackTex = new Tex2D(3, 1, 0, 0, 920, 660);
            BackTex.SetTexUV(0, 1088, 1024, 920, 660);

            // There are five of each, matching levels 0–4 and the five ConditionText entries.
            LevelButtons = new DdButton[5];
            ConditionButtons = new DdButton[5];
            for (int a = 0; a < 5; ++a)
            {
                LevelButtons[a] = new DdButton(3, 0, 0, 128, 64, 120, 46, null);
                ConditionButtons[a] = new DdButton(3, 0, 0, 128, 64, 120, 46, null);
            }
            ModeButtons = new DdButton[3];
            for (int a = 0; a < ModeButtons.Length; ++a)
            {
                ModeButtons[a] = new DdButton(3, 0, 0, 256, 64, 240, 64, null);
            }
            InfoText = new DdOrgTextDraw(CL14G.FontData, 0, 0, new Microsoft.Xna.Framework.Color(90, 70, 25), 130);

            SeiryokuBackTex = new Tex2D(3, 1, 0, 0, SEIRYOKU_W, SEIRYOKU_H);
            SeiryokuBackTex.SetTexUV(0, 1088, 1696, SEIRYOKU_W, SEIRYOKU_H);
            ReturnButton = new DdButton(3, 0, 0, 128, 64, 120, 46, null);
            SeiryokuText = new DdOrgTextDraw(CL14G.FontData, 0, 0, new Microsoft.Xna.Framework.Color(90, 70, 25), 130);

            // This overwrites GAMEGLOBAL.GameLevel and ClearCondition, so constructing the object
            // resets any earlier choice.
            InitParam();
        }

        /// <summary>
        /// 両画面を初期状態に戻し、レベルとクリア条件を既定値にする
        /// </summary>
        public void InitParam()
        {
            CurMode = Mode.SELECTMODE;
            Alpha = 0;
            SeiryokuAlpha = 0;
            // The defaults are level 1 and condition 2, whose ConditionText entry is the
            // half-of-the-strongholds rule.
            GAMEGLOBAL.GameLevel = 1;
            GAMEGLOBAL.ClearCondition = 2;
        }

        /// <summary>
        /// 設定画面の描画と入力。canclick が false なら描画のみ
        /// </summary>
        public Mode DrawSelectMode(int x, int y, bool canclick)
        {
            // The opacity rises by delta time × 1000 and is clamped to 255; a delta of 0.016 adds
            // 16 per frame, so full opacity takes about 16 frames.
            Alpha += GV.P_Timer.GetDeltaTime() * 1000;
            if (Alpha > 255) Alpha = 255;
            // Choices count only once the screen has faded in, and never after "back to title".
            bool can_select = canclick && Alpha >= 255 && CurMode == Mode.SELECTMODE;
            // This defaults to CurMode, so once "back to title" has been chosen every later frame
            // returns RETURN_TO_TITLE_FADEOUT again.
            Mode next_mode = CurMode;

            BackTex.Draw(x, y, Alpha);
            for (int a = 0; a < 5; ++a)
            {
                // Buttons are drawn and polled even when can_select is false, and a press is then
                // ignored. Columns sit at x+40, +170, +300, +430 and +560.
                if (LevelButtons[a].GetButtonStatusAndDraw(x + 40 + 130 * a, y + 110, Alpha) == DdButton.ButtonStatus.PUSH && can_select)
                {
                    CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.NORMAL_BUTTON_PUSH);
                    GAMEGLOBAL.GameLevel = a;
                }
                if (ConditionButtons[a].GetButtonStatusAndDraw(x + 40 + 130 * a, y + 250, Alpha) == DdButton.ButtonStatus.PUSH && can_select)
                {
                    CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.NORMAL_BUTTON_PUSH);
                    GAMEGLOBAL.ClearCondition = a;
                }
            }

            InfoText.Draw("ゲームレベル：" + GAMEGLOBAL.GameLevel.ToString(), x + 40, y + 70, Alpha);
            // The index is GAMEGLOBAL.ClearCondition, which the buttons keep in 0–4 to match the
            // array length.
            InfoText.Draw("クリア条件：" + ConditionText[GAMEGLOBAL.ClearCondition], x + 40, y + 210, Alpha);
            InfoText.Draw(GetSeiryokuString(), x + 40, y + 350, Alpha);

            for (int a = 0; a < ModeButtons.Length; ++a)
            {
                // The three mode buttons sit 300 pixels apart: x+40, +340 and +640.
                if (ModeButtons[a].GetButtonStatusAndDraw(x + 40 + 300 * a, y + 520, Alpha) != DdButton.ButtonStatus.PUSH || !can_select)
                {
                    continue;
                }
                switch (a)
                {
                case 0://勢力選択へ
                    CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.TITLE_SELECT);
                    // Clearing the window's opacity makes the faction window fade in from nothing
                    // on each visit.
                    SeiryokuAlpha = 0;
                    next_mode = Mode.MOVE_TO_SEIRYOKUSELECT_FADEIN;
                    break;
                case 1://勢力が未選択なら開始しない
                    // If no faction has been chosen the press does nothing and SELECTMODE is
                    // returned.
                    if (GAMEGLOBAL.PlayerSeiryoku != CL14C.SEIRYOKUNUM_NO)
                    {
                        CL14G.SoundCtr.Play_SLGSound(CL14SoundController.SOUNDTYPE_SLG.GAMESTART);
                        next_mode = Mode.SLG;
                    }
                    break;
                case 2://タイトルへ（フェードアウトの間は同じ答えを返し続ける）
                    CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.TITLE_SELECT);
                    // Storing the mode makes can_select false from the next frame on, so later
                    // presses are ignored.
                    CurMode = Mode.RETURN_TO_TITLE_FADEOUT;
                    next_mode = CurMode;
                    break;
                }
            }
            return next_mode;
        }

        /// <summary>
        /// 勢力選択中の窓。canclick が false の間はフェードインのみ
        /// </summary>
        public Mode DrawSeiryokuSelect(bool canclick)
        {
            // While canclick is false the window fades in, returning SEIRYOKUSELECT_FADEIN until
            // it reaches 255. While canclick is true the opacity is left unchanged.
            Mode next_mode = Mode.SEIRYOKUSELECT;
            if (!canclick)
            {
                SeiryokuAlpha += GV.P_Timer.GetDeltaTime() * 1000;
                if (SeiryokuAlpha >= 255)
                {
                    SeiryokuAlpha = 255;
                }
                else
                {
                    next_mode = Mode.SEIRYOKUSELECT_FADEIN;
                }
            }

            SeiryokuBackTex.Draw(SEIRYOKU_X, SEIRYOKU_Y, SeiryokuAlpha);
            SeiryokuText.Draw(GetSeiryokuString(), SEIRYOKU_X + 15, SEIRYOKU_Y + 40, SeiryokuAlpha);
            // The button is always drawn, but a press counts only when canclick is true.
            if (ReturnButton.GetButtonStatusAndDraw(SEIRYOKU_X + 70, SEIRYOKU_Y + 110, SeiryokuAlpha) == DdButton.ButtonStatus.PUSH && canclick)
            {
                CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.NORMAL_BUTTON_PUSH);
                next_mode = Mode.RETURN_TO_CHOISEFIRSTCONDITION_FADEIN;
            }
            return next_mode;
        }

        /// <summary>
        /// カーソルが勢力選択窓の上にあるか（窓越しに拠点を選ばないため）
        /// </summary>
        public bool IsOnCursolSelectSeiryokuInterface()
        {
            Microsoft.Xna.Framework.Point cur = GV.P_Input.GetCurPoint();
            // The bounds are inclusive, so a cursor at (1260, 200) still counts as over the
            // window.
            return SEIRYOKU_X <= cur.X && cur.X <= SEIRYOKU_X + SEIRYOKU_W &&
                   SEIRYOKU_Y <= cur.Y && cur.Y <= SEIRYOKU_Y + SEIRYOKU_H;
        }

        /// <summary>
        /// 設定画面をもう一度フェードインさせる
        /// </summary>
        public void MoveToFadeIn()
        {
            // Only the fade restarts; CurMode is left as it is, so leaving RETURN_TO_TITLE_FADEOUT
            // needs InitParam.
            Alpha = 0;
        }

        /// <summary>
        /// SEIRYOKUNUM_NO means no faction yet; any other value is used as an index into
        /// GAMEGLOBAL.SeiryokuDataList.
        /// </summary>
        string GetSeiryokuString()
        {
            if (GAMEGLOBAL.PlayerSeiryoku == CL14C.SEIRYOKUNUM_NO)
            {
                return "勢力：未選択";
            }
            return "勢力：" + GAMEGLOBAL.SeiryokuDataList[GAMEGLOBAL.PlayerSeiryoku].Name;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Releases every drawing object through DdFunc.End, then calls Dispose, which has nothing
        /// of its own to free.
        /// </summary>
        public void End()
        {
            DdFunc.End(InfoText);
            DdFunc.End(SeiryokuText);
            DdFunc.End(LevelButtons);
            DdFunc.End(ConditionButtons);
            DdFunc.End(ModeButtons);
            DdFunc.End(ReturnButton);
            DdFunc.End(BackTex);
            DdFunc.End(SeiryokuBackTex);

            Dispose();
        }
    }
}
