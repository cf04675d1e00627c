/*
 * Checks the game rules by calling SLGTask and GAMEGLOBAL directly on scenario 0, with faction 0
 * as the player and no clicks. Before each test the constructor builds the game through
 * GameDriver, loads the scenario, sets the player and recomputes faction data. Each test then sets
 * troops, panels, strategy or friendship on the static GAMEGLOBAL lists and asserts what one rule
 * call changed.
 */
using System.Collections.Generic;
using Xunit;

namespace RENSARIA.Tests
{
    /// <summary>The game rules, on scenario 0 with the first faction as the player.</summary>
    public class RuleTests
    {
        /// <summary>
        /// These properties re-read the static lists on every access, so they always reflect what
        /// the scenario load left.
        /// </summary>
        static List<MapPointParam> Points => GAMEGLOBAL.MapPointDataList;
        static List<SeiryokuParam> Factions => GAMEGLOBAL.SeiryokuDataList;
        SLGTask Slg;

        /// <summary>
        /// xUnit makes a new instance for each test, so this setup runs again before every fact.
        /// </summary>
        public RuleTests()
        {
            // The driver's first frame loads the data and builds the game.
            new GameDriver();
            GAMEGLOBAL.InitSenarioData(0);
            GAMEGLOBAL.PlayerSeiryoku = 0;
            GAMEGLOBAL.UpdateSeiryokuData();
            Slg = CL14G.SLGTaskForRef;
        }

        /// <summary>
        /// Fills panel slot 0 on the arrow from `from` to `to` and returns that same object, so
        /// tests can see the game change it, as when its Type becomes NO.
        /// </summary>
        static OrderPanelParam Invasion(int from, int to, CL14C.STATUS_ACTION action)
        {
            MapYajirusiParam arrow = Points[from].GetTargetYajirushi(to);
            arrow.PanelParams[0].DataSet_Yajirusi((int)action, arrow, from);
            return arrow.PanelParams[0];
        }

        [Fact]
        public void BattleDamagesBothSidesAndTakesTheStrongholdAtZeroTroops()
        {
            MapPointParam from = Points[1];
            MapPointParam to = Points[2];
            from.Heiryoku = 400;
            to.Heiryoku = 40;
            OrderPanelParam order = Invasion(1, 2, CL14C.STATUS_ACTION.SHINKOU);

            // Technology 20 gives 1 + 20/90. Troops: 10 x 1.0 x 400/40 x 0.2 x 1.22 = 24; defence:
            // 2 x 1.0 x 400/40 x 1.22 = 24. Magic 15 keeps the attacker's loss under one.
            Assert.Equal(0, Slg.CalcBattle(from, to, order));
            // The first battle takes 24 troops from the defender, leaving 16 of 40, and the
            // stronghold holds, so CalcBattle returns 0.
            Assert.Equal(16, to.Heiryoku);
            Assert.Equal(76, to.Diffence);
            Assert.Equal(400, from.Heiryoku);
            Assert.Equal(18, to.Heiryoku_HealWait);
            // An order with no use limit costs the attacker part of its technology and magic.
            Assert.Equal(20 * 0.905f, Factions[0].Gijyutu, 3);

            // With 16 troops left, the second battle takes the stronghold. The attacker's 400
            // troops split into 200 that move in and 200 that stay, slot 0 is cleared and the
            // order is used up.
            Assert.Equal(1, Slg.CalcBattle(from, to, order));
            Assert.Equal(0, to.CurSeiryoku);
            Assert.Equal(200, to.Heiryoku);
            Assert.Equal(200, from.Heiryoku);
            Assert.Equal(80, to.Diffence);
            Assert.Equal(0, to.OrderPanelParams[0].CL14Num);
            Assert.Equal(OrderPanelParam.PANEL_TYPE.NO, order.Type);
        }

        [Fact]
        public void BattleCountsADefenderWithNoTroopsAsOne()
        {
            Points[1].Heiryoku = 10;
            Points[2].Heiryoku = 0;
            Slg.CalcBattle(Points[1], Points[2], Invasion(1, 2, CL14C.STATUS_ACTION.SHINKOU));
            // Defence damage: 2 x 1.0 x 10/1 x 1.22 = 24; the stronghold then passes to the attacker.
            Assert.Equal(24, Points[2].B_Results[^1].Diffence_Damage);
            Assert.Equal(0, Points[2].CurSeiryoku);
        }

        [Fact]
        public void CounterPanelDecidesTheDefenceAndABrokenDefenceReturnsToTheStandingPanel()
        {
            MapPointParam from = Points[1];
            MapPointParam to = Points[2];
            from.Heiryoku = 400;
            to.Heiryoku = 200;
            to.Diffence = 1;
            to.OrderPanelParams[1].DataSet_MapPoint((int)CL14C.STATUS_NAISEI.HANGEKI, to);

            Slg.CalcBattle(from, to, Invasion(1, 2, CL14C.STATUS_ACTION.SHINKOU));
            // The counter panel's own damage 15 and attack 300 replace the standing panel's.
            Assert.Equal(197, to.Heiryoku);
            Assert.Equal(398, from.Heiryoku);
            Assert.Equal(0, to.Diffence);
            Assert.Equal(0, to.OrderPanelParams[1].CL14Num);
            Assert.Equal(1, to.CurSeiryoku);
        }

        [Fact]
        public void ClearConditionCountsTheStrongholdsStillNeeded()
        {
            // Each entry is the count a clear condition needs minus the 2 strongholds the player
            // starts with.
            int[] expected = { 2 + 10 - 2, 12 / 4 - 2, 12 / 2 - 2, 12 * 2 / 3 - 2, 12 - 2 };
            for (int c = 0; c < expected.Length; c++)
            {
                GAMEGLOBAL.ClearCondition = c;
                Assert.Equal(expected[c], GAMEGLOBAL.CheckConditionOfClear());
            }

            Points[2].ChangeSeiryoku(1);
            Points[3].ChangeSeiryoku(1);
            GAMEGLOBAL.UpdateSeiryokuData();
            GAMEGLOBAL.ClearCondition = 1;
            // After two captures the player holds 4. Condition 1 would give 3 - 4 = -1, but the
            // result is 0, so it never goes below zero.
            Assert.Equal(0, GAMEGLOBAL.CheckConditionOfClear());
            GAMEGLOBAL.ClearCondition = 0;
            Assert.Equal(2 + 10 - 4, GAMEGLOBAL.CheckConditionOfClear());
        }

        [Fact]
        public void PanelsWaitTakeOverFireAtTheirSpeedAndGoWhenUsedUpOrUnpaid()
        {
            OrderPanelParam[] panels = Points[0].OrderPanelParams;
            panels[1].DataSet_MapPoint((int)CL14C.STATUS_NAISEI.KAIHATU, Points[0]);
            // After 5 of the 10 seconds the stance needs, it is still waiting in slot 1.
            Slg.CalcArea(0, 5f);
            Assert.Equal(0, panels[0].CL14Num);
            Assert.Equal(1, panels[1].CL14Num);
            // A stance waits 100 at speed 10, then replaces the standing panel in slot 0.
            Slg.CalcArea(0, 5.1f);
            Assert.Equal((int)CL14C.STATUS_NAISEI.KAIHATU, panels[0].CL14Num);
            Assert.Equal(OrderPanelParam.PANEL_TYPE.NO, panels[1].Type);

            // A limited panel fires at its own speed 8, pays each time, and goes after three.
            float majyutu = Factions[0].Majyutu;
            panels[1].DataSet_MapPoint((int)CL14C.STATUS_NAISEI.MAJYUTU_KENKYUU, Points[0]);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(OrderPanelParam.PANEL_TYPE.NAISEI, panels[1].Type);
                // At speed 8 a panel fires after 100 / 8 = 12.5 seconds, so each 12.6-second step
                // fires it exactly once.
                Slg.CalcArea(0, 12.6f);
            }
            Assert.Equal(OrderPanelParam.PANEL_TYPE.NO, panels[1].Type);
            Assert.True(Factions[0].Majyutu > majyutu);
            Assert.Equal(12 - 3, Factions[0].Senryakku);

            // With no strategy left, the panel is removed without firing, and technology stays
            // unchanged.
            Factions[0].Senryakku = 0;
            float gijyutu = Factions[0].Gijyutu;
            panels[1].DataSet_MapPoint((int)CL14C.STATUS_NAISEI.HEIKI_KAIHATU, Points[0]);
            Slg.CalcArea(0, 12.6f);
            Assert.Equal(OrderPanelParam.PANEL_TYPE.NO, panels[1].Type);
            Assert.Equal(gijyutu, Factions[0].Gijyutu);
        }

        [Fact]
        public void FriendshipMovesOnBothSidesAndLowersDiplomaticCosts()
        {
            Factions[0].YuukouList[2] = 60;
            Factions[2].YuukouList[0] = 60;
            // The third argument makes the change apply on both sides.
            Factions[0].SetYuukoudo(1, 80, true);
            Assert.Equal(80, Factions[0].YuukouList[1]);
            Assert.Equal(80, Factions[1].YuukouList[0]);
            // A rise toward one faction cools every other friendship above 50, on both sides.
            Assert.Equal(59, Factions[0].YuukouList[2]);
            Assert.Equal(59, Factions[2].YuukouList[0]);
            // Faction 3's friendship is not above 50, so it does not cool.
            Assert.Equal(50, Factions[0].YuukouList[3]);
            Factions[0].SetYuukoudo(1, 130, true);
            // Friendship is capped at 100.
            Assert.Equal(100, Factions[1].YuukouList[0]);

            // Each invasion lowers the attacker's friendship toward its target.
            Slg.CalcYuukou(0, 1, (int)CL14C.STATUS_ACTION.SHINKOU);
            // One invasion lowers friendship from 100 to 95.
            Assert.Equal(95, Factions[1].YuukouList[0]);
            Factions[0].SetYuukoudo(1, -4, true);
            // A negative value is raised to 0.
            Assert.Equal(0, Factions[0].YuukouList[1]);

            // Sabotage costs 1 strategy and 2 of the target's; friendship above 50 lowers the cost.
            OrderPanelParam order = Invasion(1, 2, CL14C.STATUS_ACTION.KOUSAKU);
            Factions[0].SetYuukoudo(1, 100, true);
            float own = Factions[0].Senryakku;
            float target = Factions[1].Senryakku;
            Assert.True(Slg.CalcEffect_Koudou(0, 1, order));
            // At friendship 100 the attacker pays no strategy, and the target still loses 2.
            Assert.Equal(own, Factions[0].Senryakku);
            Assert.Equal(target - 2, Factions[1].Senryakku);
            Factions[0].SetYuukoudo(1, 50, true);
            Assert.True(Slg.CalcEffect_Koudou(0, 1, order));
            Assert.Equal(own - 1, Factions[0].Senryakku);
            Factions[0].Senryakku = 0.5f;
            // With 0.5 strategy the action cannot be paid for, so it returns false and nothing is
            // deducted.
            Assert.False(Slg.CalcEffect_Koudou(0, 1, order));
            Assert.Equal(0.5f, Factions[0].Senryakku);
        }
    }
}
