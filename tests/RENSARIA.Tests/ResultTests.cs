/*
 * Plays a game to victory or defeat by changing stronghold owners directly, then follows the
 * result window to the ending or the title screen. CloseResultWindow holds the shared steps: it
 * waits for the window, checks whether it leads to the ending, waits and closes it.
 */
using Xunit;

namespace RENSARIA.Tests
{
    public class ResultTests
    {
        /// <summary>Waits for the result window to take input, then closes it with the right button.</summary>
        static void CloseResultWindow(GameDriver game, bool isending)
        {
            // The window is first waited for, and the Wait(3) below lets it start taking input
            // before the right click.
            game.WaitFor(() => CL14G.LastWindowCtr.IsCurDrawing());
            Assert.Equal(isending, CL14G.LastWindowCtr.IsEnding);
            game.Wait(3);
            game.RightClick();
        }

        [Fact]
        public void VictoryShowsTheResultWindowThenTheEndingThenTheTitle()
        {
            GameDriver game = new GameDriver();
            // Clear condition 1 is set on the setup screen before the game starts.
            game.StartGame(0, GameDriver.ConditionButton(1));
            Assert.False(CL14G.LastWindowCtr.IsCurDrawing());

            // A quarter of the map is three strongholds; the player takes a third.
            GAMEGLOBAL.MapPointDataList[2].ChangeSeiryoku(1);
            CloseResultWindow(game, true);
            game.WaitFor(() => CL14G.EndingTaskForRef.FuncNumber == 1);
            Assert.Equal(0, CL14G.SLGTaskForRef.FuncNumber);
            // The ending gets up to 30 to run to its end.
            game.WaitFor(() => CL14G.EndingTaskForRef.FuncNumber == 0, 30);
            game.ToTitleMenu();
        }

        [Fact]
        public void DefeatShowsTheResultWindowThenTheTitle()
        {
            GameDriver game = new GameDriver();
            game.StartGame(0);
            // Giving away both of the player's strongholds is what brings on defeat here.
            GAMEGLOBAL.MapPointDataList[0].ChangeSeiryoku(4);
            GAMEGLOBAL.MapPointDataList[1].ChangeSeiryoku(5);
            CloseResultWindow(game, false);
            // After a defeat the title task starts up, and the ending task never runs.
            game.WaitFor(() => CL14G.TitleTaskForRef.FuncNumber != 0);
            game.ToTitleMenu();
            Assert.Equal(0, CL14G.SLGTaskForRef.FuncNumber);
            Assert.Equal(0, CL14G.EndingTaskForRef.FuncNumber);
            Assert.False(CL14G.LastWindowCtr.IsCurDrawing());
        }
    }
}
