/*
 * Walks through the new-game setup screen with GameDriver: choosing the level and clear condition,
 * refusing to start without a faction, choosing a faction on the map and starting the game, and
 * going back to the title. The checks read GAMEGLOBAL and the task objects' FuncNumber values.
 */
using Xunit;

namespace RENSARIA.Tests
{
    public class NewGameTests
    {
        [Fact]
        public void SetupScreenSetsLevelAndConditionAndRefusesAStartWithoutFaction()
        {
            GameDriver game = new GameDriver();
            game.ToSetupScreen();
            Assert.Equal(0, CL14G.TitleTaskForRef.FuncNumber);

            game.Click(GameDriver.LevelButton(3));
            game.Click(GameDriver.ConditionButton(4));
            Assert.Equal(3, GAMEGLOBAL.GameLevel);
            Assert.Equal(4, GAMEGLOBAL.ClearCondition);

            // Pressing start with no faction chosen must leave the SLG task at step 1 and the
            // player's faction unset.
            game.Click(GameDriver.SetupButton(1));
            game.Wait(1);
            Assert.Equal(1, CL14G.SLGTaskForRef.FuncNumber);
            Assert.Equal(CL14C.SEIRYOKUNUM_NO, GAMEGLOBAL.PlayerSeiryoku);
        }

        [Fact]
        public void ChosenFactionStartsTheMapGameOnItsFirstStronghold()
        {
            GameDriver game = new GameDriver();
            game.ToSetupScreen();
            // Choosing stronghold 3 makes whoever owns it the player's faction.
            game.ChooseFaction(3);
            int owner = GAMEGLOBAL.MapPointDataList[3].CurSeiryoku;
            Assert.Equal(owner, GAMEGLOBAL.PlayerSeiryoku);

            game.Click(GameDriver.SetupButton(1));
            game.WaitFor(() => CL14G.SLGTaskForRef.FuncNumber == 3);
            Assert.Equal(owner, GAMEGLOBAL.CurSeiryoku);
            // The selection opens on the lowest-numbered stronghold the faction owns.
            int first = GAMEGLOBAL.MapPointDataList.FindIndex(p => p.CurSeiryoku == owner);
            Assert.Equal(first, GAMEGLOBAL.CurSelectedArea);
            // A faction has up to five starting strongholds in the SEIRYOKU table, where -1 marks
            // an unused entry. Their troop counts sit at HP_AREA1 + 2b.
            for (int b = 0; b < 5; ++b)
            {
                int kyoten = CL14D.GetInt(FORMAT.SEIRYOKU, 0, DSEIRYOKU.AREA1 + b, owner);
                if (kyoten != -1)
                {
                    Assert.Equal(owner, GAMEGLOBAL.MapPointDataList[kyoten].CurSeiryoku);
                    Assert.Equal(CL14D.GetInt(FORMAT.SEIRYOKU, 0, DSEIRYOKU.HP_AREA1 + b * 2, owner), GAMEGLOBAL.MapPointDataList[kyoten].Heiryoku);
                }
            }
            Assert.Equal("natsuironocampus.mp3", Dd_LIB.GV.P_Music.CurFilePath);
        }

        [Fact]
        public void BackFromTheSetupScreenReturnsToTheTitleMenu()
        {
            GameDriver game = new GameDriver();
            game.ToSetupScreen();
            game.Click(GameDriver.SetupButton(2));
            game.ToTitleMenu();
            Assert.Equal(0, CL14G.SLGTaskForRef.FuncNumber);
        }
    }
}
