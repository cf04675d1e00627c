/*
 * Switches the game between the title, SLG, load and save scenes. A MoveTo method only records the
 * target in NextMode and overwrites CurMode with the mode the caller says it is leaving; the
 * switch itself happens when Main_0 runs. Main_0 calls the leave method on the old scene's task
 * and the enter method on the new one, then shifts CurMode into PrevMode, NextMode into CurMode
 * and resets NextMode to NO. MoveToEnd sets GV.G_Main.IsEnd instead of changing the scene.
 */
using Dd_LIB;
using Microsoft.Xna.Framework;

namespace RENSARIA
{
    /// <summary>
    /// ゲームモード
    /// </summary>
    public class GameModeController : Task
    {
        public GAMEMODE PrevMode;
        public GAMEMODE CurMode = GAMEMODE.TITLE;
        public GAMEMODE NextMode;

        public GameModeController()
        {
            MainFunc = new taskMainFunc[1];
            MainFunc[0] = Main_0;
        }

        /// <summary>
        /// メイン関数・モードからモードへの移行メインを担当
        /// </summary>
        public void Main_0()
        {
            // NO means no switch is pending; requests made before the next run overwrite each
            // other, so only the last one is carried out.
            if (NextMode != GAMEMODE.NO)
            {
                switch (NextMode)
                {
                // The title is entered with false from any mode, but the SLG scene is left only
                // when it was the current one.
                case GAMEMODE.TITLE:
                    switch (CurMode)
                    {
                    case GAMEMODE.SLG:
                        CL14G.SLGTaskForRef.LeaveFromSLG();
                        break;
                    }
                    CL14G.TitleTaskForRef.MoveToTitle(false);
                    break;
                // Entering SLG passes true when coming from the title and false from load or save;
                // from any other mode no scene method runs, but the modes below still shift.
                case GAMEMODE.SLG:
                    switch (CurMode)
                    {
                    case GAMEMODE.TITLE:
                        CL14G.TitleTaskForRef.LeaveTitle();
                        CL14G.SLGTaskForRef.MoveToSLG(true);
                        break;
                    case GAMEMODE.LOAD:
                        CL14G.DataSelectTaskForRef.LeaveSaveLoad();
                        CL14G.SLGTaskForRef.MoveToSLG(false);
                        break;
                    case GAMEMODE.SAVE:
                        CL14G.DataSelectTaskForRef.LeaveSaveLoad();
                        CL14G.SLGTaskForRef.MoveToSLG(false);
                        break;
                    }
                    break;
                case GAMEMODE.LOAD:
                    switch (CurMode)
                    {
                    case GAMEMODE.TITLE:
                        CL14G.TitleTaskForRef.LeaveTitle();
                        CL14G.DataSelectTaskForRef.MoveToLoad(true);
                        break;
                    case GAMEMODE.SLG:
                        CL14G.SLGTaskForRef.LeaveFromSLG();
                        CL14G.DataSelectTaskForRef.MoveToLoad(false);
                        break;
                    }
                    break;
                // Save is entered by leaving the SLG scene whatever CurMode is.
                case GAMEMODE.SAVE:
                    CL14G.SLGTaskForRef.LeaveFromSLG();
                    CL14G.DataSelectTaskForRef.MoveToSave();
                    break;
                }

                PrevMode = CurMode;
                CurMode = NextMode;
                NextMode = GAMEMODE.NO;
            }
        }

        /// <summary>
        /// SLGに移行
        /// </summary>
        public void MoveToSLG_Init(GAMEMODE curmode)
        {
            // Does the same as MoveToSLG.
            NextMode = GAMEMODE.SLG;
            CurMode = curmode;
        }

        public void MoveToSLG(GAMEMODE curmode)
        {
            NextMode = GAMEMODE.SLG;
            CurMode = curmode;
        }

        public void MoveToTitle(GAMEMODE curmode)
        {
            NextMode = GAMEMODE.TITLE;
            CurMode = curmode;
        }

        public void MoveToLoad(GAMEMODE curmode)
        {
            NextMode = GAMEMODE.LOAD;
            CurMode = curmode;
        }

        public void MoveToSave(GAMEMODE curmode)
        {
            NextMode = GAMEMODE.SAVE;
            CurMode = curmode;
        }

        public void MoveToEnd()
        {
            GV.G_Main.IsEnd = true;
        }
    }
}
