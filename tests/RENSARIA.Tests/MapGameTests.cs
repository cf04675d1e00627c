/*
 * Plays the map game through GameDriver with simulated clicks, cursor moves and waits, then checks
 * the shared state in GAMEGLOBAL. Every test builds a fresh driver and starts a game with
 * StartGame(0). The tests cover selecting and hovering strongholds, panning, the speed limits,
 * income over time, paying for and placing order panels, a successful invasion and orders placed
 * by computer factions.
 */
using System.Linq;
using Xunit;

namespace RENSARIA.Tests
{
    public class MapGameTests
    {
        [Fact]
        public void OwnStrongholdIsSelectedAnyIsHoveredAndRightDragPans()
        {
            GameDriver game = new GameDriver();
            game.StartGame(0);
            // Clicking an own stronghold selects it.
            game.Click(GameDriver.Stronghold(1));
            Assert.Equal(1, GAMEGLOBAL.CurSelectedArea);
            // Stronghold 5 is not selectable, so the click only moves the hover while the
            // selection stays on 1.
            game.Click(GameDriver.Stronghold(5));
            Assert.Equal(1, GAMEGLOBAL.CurSelectedArea);
            Assert.Equal(5, GAMEGLOBAL.CurCursoledArea);

            game.MoveTo(600, 400);
            // Holding the right button while moving from x 600 to 500 pans the map. Stronghold 5
            // then appears 100 pixels further left, where the hover test below finds it.
            game.MoveTo(600, 400, right: true);
            game.MoveTo(500, 400, right: true);
            game.MoveTo(500, 400);
            game.MoveTo(GameDriver.Stronghold(5).X - 100, GameDriver.Stronghold(5).Y);
            Assert.Equal(5, GAMEGLOBAL.CurCursoledArea);
        }

        [Fact]
        public void SpeedButtonsStayWithinTheLevelsBounds()
        {
            GameDriver game = new GameDriver();
            // Extra buttons passed to StartGame are clicked on the setup screen; this starts at
            // level 4, where the speed begins at 2.
            game.StartGame(0, GameDriver.LevelButton(4));
            Assert.Equal(2, GAMEGLOBAL.GameSpeed);
            // The click at (1138, 456) leaves the speed at 2, and three clicks at (1226, 456)
            // raise it only to 4, which shows both bounds at this level.
            game.Click(1138, 456);
            Assert.Equal(2, GAMEGLOBAL.GameSpeed);
            for (int i = 0; i < 3; i++)
            {
                game.Click(1226, 456);
            }
            Assert.Equal(4, GAMEGLOBAL.GameSpeed);
        }

        [Fact]
        public void TimeBringsIncomeAndResearch()
        {
            GameDriver game = new GameDriver();
            game.StartGame(0);
            SeiryokuParam player = GAMEGLOBAL.SeiryokuDataList[0];
            float koudou = player.Koudou;
            float gijyutu = player.Gijyutu;
            float majyutu = player.Majyutu;
            // Stronghold 1's supplies are recorded as well, to show that the holding grows
            // alongside the faction's three values.
            int bussi = GAMEGLOBAL.MapPointDataList[1].Bussi;
            game.Wait(20);
            Assert.True(player.Koudou > koudou);
            Assert.True(player.Gijyutu > gijyutu);
            Assert.True(player.Majyutu > majyutu);
            Assert.True(GAMEGLOBAL.MapPointDataList[1].Bussi > bussi);
        }

        [Fact]
        public void StrongholdPanelIsPaidForAndSetAndRightClickClosesThePicker()
        {
            GameDriver game = new GameDriver();
            game.StartGame(0);
            // The slot object is kept by reference, so later asserts see changes made by the game.
            OrderPanelParam slot = GAMEGLOBAL.MapPointDataList[0].OrderPanelParams[1];
            game.Click(GameDriver.SidePanel(1));
            game.WaitFor(() => CL14G.PanelSet_Interface.IsDrawing());
            game.Wait(0.5f);
            // A right click closes the picker, and the slot must still be empty afterwards.
            game.RightClick();
            game.WaitFor(() => !CL14G.PanelSet_Interface.IsDrawing());
            Assert.Equal(OrderPanelParam.PANEL_TYPE.NO, slot.Type);

            float koudou = GAMEGLOBAL.SeiryokuDataList[0].Koudou;
            game.PlacePanel(1, 1);
            // Placing panel type 1 costs exactly the KOUDOU_POINT value for column 1 of the STATUS
            // table.
            Assert.Equal(koudou - CL14D.GetInt(FORMAT.STATUS, 0, DSTATUS.KOUDOU_POINT, 1), GAMEGLOBAL.SeiryokuDataList[0].Koudou);
            Assert.Equal(OrderPanelParam.PANEL_TYPE.NAISEI, slot.Type);
            Assert.Equal(1, slot.CL14Num);
        }

        [Fact]
        public void InvasionFromAStrongStrongholdTakesTheWeakNeighbour()
        {
            GameDriver game = new GameDriver();
            game.StartGame(0);
            game.Click(GameDriver.Stronghold(1));
            game.Click(GameDriver.Arrow(1, 2));
            MapYajirusiParam arrow = GAMEGLOBAL.MapPointDataList[1].GetTargetYajirushi(2);
            Assert.Equal(arrow.CL14Num, GAMEGLOBAL.CurSelectedYajirusi);

            // A computer faction may already have put an order on this arrow.
            int slot = System.Array.FindIndex(arrow.PanelParams, o => o.Type == OrderPanelParam.PANEL_TYPE.NO);
            game.PlacePanel(slot, (int)CL14C.STATUS_ACTION.SHINKOU);
            Assert.Equal(OrderPanelParam.PANEL_TYPE.ACTION, arrow.PanelParams[slot].Type);
            Assert.Equal(0, arrow.PanelParams[slot].CL14Num);
            // RunUntil reports whether stronghold 2 passed to faction 0 within its limit of 120; a
            // battle result must also be recorded there.
            Assert.True(game.RunUntil(() => GAMEGLOBAL.MapPointDataList[2].CurSeiryoku == 0, 120));
            Assert.NotEmpty(GAMEGLOBAL.MapPointDataList[2].B_Results);
        }

        [Fact]
        public void ComputerFactionsPlaceOrders()
        {
            GameDriver game = new GameDriver();
            game.StartGame(0);
            game.Wait(5);
            // A computer order is either a panel on a stronghold not owned by faction 0 with a
            // nonzero CL14Num, or an arrow panel set by a faction other than 0.
            bool on_points = GAMEGLOBAL.MapPointDataList.Any(p => p.CurSeiryoku != 0 &&
                p.OrderPanelParams.Any(o => o.Type != OrderPanelParam.PANEL_TYPE.NO && o.CL14Num != 0));
            bool on_arrows = GAMEGLOBAL.YajirushiParam.Any(y => y.PanelParams.Any(o => o.Type != OrderPanelParam.PANEL_TYPE.NO && o.SetSeiryoku != 0));
            Assert.True(on_points || on_arrows);
        }
    }
}
