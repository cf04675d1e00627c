/*
 * Checks the in-game option window, saving to a slot and loading from the title or from inside the
 * game, all through GameDriver clicks. SaveToSlot records every stronghold's troops at the moment
 * of saving so a later load can be compared against them. The save files under data/save are read
 * directly and through CL14G.SaveLoadCtr.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace RENSARIA.Tests
{
    public class OptionSaveLoadTests
    {
        static void OpenOptionWindow(GameDriver game)
        {
            game.Click(GameDriver.OptionButton);
            game.WaitFor(() => CL14G.OpInterface.CurMode == OptionInterface.MODE.NORMAL);
        }

        /// <summary>Saves through the option window; returns every stronghold's troops as saved.</summary>
        static int[] SaveToSlot(GameDriver game, int slot)
        {
            // The option window must reach NORMAL before its buttons take clicks.
            OpenOptionWindow(game);
            game.Click(GameDriver.OptionWindowButton(0));
            game.WaitFor(() => CL14G.DataSelectTaskForRef.FuncNumber == 1);
            game.Wait(1);
            // The troops are read after the save screen is open and before the slot is clicked, so
            // they match what gets written.
            int[] troops = GAMEGLOBAL.MapPointDataList.Select(p => p.Heiryoku).ToArray();
            game.Click(GameDriver.DataSlot(slot));
            game.WaitFor(() => CL14G.SLGTaskForRef.FuncNumber == 3);
            game.Wait(1);
            return troops;
        }

        static void OpenLoadFromTitle(GameDriver game)
        {
            // A title-menu driver reaches the load screen through its second button, with the
            // data-select task at step 2.
            game.ToTitleMenu();
            game.Click(GameDriver.TitleButton(1));
            game.WaitFor(() => CL14G.DataSelectTaskForRef.FuncNumber == 2);
            game.Wait(1);
        }

        [Fact]
        public void OptionWindowClosesOnRightClickAndGoesBackToTitle()
        {
            GameDriver game = new GameDriver();
            game.StartGame(0);
            OpenOptionWindow(game);
            // A right click closes the option window without choosing anything.
            game.RightClick();
            game.WaitFor(() => !CL14G.OpInterface.IsCurOptionInterface());

            OpenOptionWindow(game);
            game.Click(GameDriver.OptionWindowButton(2));
            // A right click during the fade keeps the chosen way out.
            game.RightClick();
            game.ToTitleMenu();
            Assert.Equal(0, CL14G.SLGTaskForRef.FuncNumber);
        }

        [Fact]
        public void SaveWritesTheSlotShowsDateAndFactionAndTheGameResumes()
        {
            GameDriver game = new GameDriver();
            game.StartGame(0);
            SaveToSlot(game, 4);
            // A written save file starts with the line "SaveData".
            Assert.Equal("SaveData", File.ReadAllLines("data/save/4.dat")[0]);
            SaveLoad.SaveDataSet slot = CL14G.SaveLoadCtr.DataList[4];
            Assert.False(slot.IsNewData);
            // A filled slot shows a real date rather than dashes.
            Assert.DoesNotContain("--", slot.GetDateString());
            Assert.Equal("勢力：" + GAMEGLOBAL.SeiryokuDataList[0].Name, slot.GetSeiryokuNameString());
            Assert.False(CL14G.OpInterface.IsCurOptionInterface());
            Assert.Equal(3, CL14G.SLGTaskForRef.FuncNumber);
        }

        [Fact]
        public void LoadFromTheTitleRestoresTheSavedGameButNotAnEmptySlot()
        {
            GameDriver game = new GameDriver();
            game.StartGame(3);
            int player = GAMEGLOBAL.PlayerSeiryoku;
            int[] saved_troops = SaveToSlot(game, 0);

            // The program is started again.
            game = new GameDriver(keep_saves: true);
            OpenLoadFromTitle(game);
            // Slot 5 was never saved, so clicking it loads nothing and the player's faction stays
            // unset.
            game.Click(GameDriver.DataSlot(5));
            game.ToTitleMenu();
            Assert.Equal(CL14C.SEIRYOKUNUM_NO, GAMEGLOBAL.PlayerSeiryoku);

            OpenLoadFromTitle(game);
            game.Click(GameDriver.DataSlot(0));
            // The data-select task returns to step 0 once the load is done, and the restored state
            // is checked before the game task reaches step 3.
            game.WaitFor(() => CL14G.DataSelectTaskForRef.FuncNumber == 0);
            Assert.Equal(player, GAMEGLOBAL.PlayerSeiryoku);
            Assert.Equal(saved_troops, GAMEGLOBAL.MapPointDataList.Select(p => p.Heiryoku).ToArray());
            game.WaitFor(() => CL14G.SLGTaskForRef.FuncNumber == 3);
        }

        [Fact]
        public void LoadScreenOpenedFromTheGameGoesBackToTheGame()
        {
            GameDriver game = new GameDriver();
            game.StartGame(0);
            OpenOptionWindow(game);
            // The option window's second button opens the load screen; its back button returns to
            // the running game.
            game.Click(GameDriver.OptionWindowButton(1));
            game.WaitFor(() => CL14G.DataSelectTaskForRef.FuncNumber == 2);
            game.Wait(1);
            game.Click(GameDriver.DataBackButton);
            game.WaitFor(() => CL14G.SLGTaskForRef.FuncNumber == 3);
            Assert.Equal(0, CL14G.DataSelectTaskForRef.FuncNumber);
        }
    }
}
