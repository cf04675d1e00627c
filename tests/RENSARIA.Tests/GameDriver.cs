using System;
using System.Collections.Generic;
using System.IO;
using Dd_LIB;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The game keeps its state in static fields, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RENSARIA.Tests
{
    /// <summary>
    /// Builds the game as Program.Main does, without opening a window, and drives its frames with
    /// mouse states made here.
    /// </summary>
    public class GameDriver
    {
        public const float Delta = 1 / 30f;

        public DdMain Main;
        private Point Cursor;

        /// <summary>Starts the program; keep_saves keeps the save slots of an earlier start.</summary>
        public GameDriver(bool keep_saves = false)
        {
            GV.ContentUseType = GV.CONTENT_USE_TYPE.FOLDER;
            InitTask initTask = new InitTask();
            CL14G.Init(CL14G.PROGMODE.WINDOW, 4);
            CL14D.ShowEditor(false);
            if (!keep_saves && Directory.Exists("data/save"))
            {
                Directory.Delete("data/save", true);
            }
            Main = new DdMain(initTask, "test", CL14G.WindowWidth, CL14G.WindowHeight, new List<string>(), new List<int>(), Color.White, DdMain.STATUS_PROGRAM.RELEASE);
            G_Data.MainData = Main;
            Frame();
        }

        public void Frame(bool left = false, bool right = false)
        {
            MouseState mouse = new MouseState(Cursor.X, Cursor.Y, 0,
                left ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released,
                right ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released, ButtonState.Released);
            Main.Frame(Delta, mouse, new KeyboardState());
        }

        public void MoveTo(int x, int y, bool left = false, bool right = false)
        {
            Cursor = new Point(x, y);
            Frame(left, right);
        }

        public void MoveTo(Point p)
        {
            MoveTo(p.X, p.Y);
        }

        public void Click(int x, int y)
        {
            MoveTo(x, y);
            Frame(left: true);
            Frame(left: true);
            Frame();
        }

        public void RightClick()
        {
            Frame(right: true);
            Frame(right: true);
            Frame();
        }

        public void Wait(float seconds)
        {
            for (float t = 0; t < seconds; t += Delta)
            {
                Frame();
            }
        }

        /// <summary>Runs frames until the condition holds or the game time runs out.</summary>
        public bool RunUntil(Func<bool> condition, float seconds)
        {
            for (float t = 0; t < seconds && !condition(); t += Delta)
            {
                Frame();
            }
            return condition();
        }

        public void WaitFor(Func<bool> condition, float seconds = 10)
        {
            Assert.True(RunUntil(condition, seconds));
        }

        // Screen positions of the interface, from the code that draws it.
        public static Point TitleButton(int i) => new Point(1160, 67 + 69 * i);
        public static Point LevelButton(int i) => new Point(280 + 130 * i, 163);
        public static Point ConditionButton(int i) => new Point(280 + 130 * i, 303);
        /// <summary>0: faction choice, 1: start, 2: back to the title.</summary>
        public static Point SetupButton(int i) => new Point(340 + 300 * i, 582);
        public static readonly Point SeiryokuReturnButton = new Point(1130, 153);
        public static Point SidePanel(int slot) => new Point(1181, 141 + 68 * slot);
        public static Point PickerPanel(int n) => new Point(352 + 140 * (n % 4), 163 + 70 * (n / 4));
        public static readonly Point OptionButton = new Point(1168, 500);
        /// <summary>0: save, 1: load, 2: back to the title.</summary>
        public static Point OptionWindowButton(int i) => new Point(460 + 123 * i, 433);
        public static Point DataSlot(int k) => new Point(214 + 423 * (k % 3), 98 + 65 * (k / 3));
        public static readonly Point DataBackButton = new Point(1177, 700);

        /// <summary>The middle of a stronghold's hit box with the map unscrolled.</summary>
        public static Point Stronghold(int num)
        {
            return new Point(CL14D.GetInt(FORMAT.KYOTEN, 0, DKYOTEN.X, num) + 45, CL14D.GetInt(FORMAT.KYOTEN, 0, DKYOTEN.Y, num) + 37);
        }

        /// <summary>The arrow's centre with the map unscrolled.</summary>
        public static Point Arrow(int base_po, int target_po)
        {
            MapYajirusiParam arrow = GAMEGLOBAL.MapPointDataList[base_po].GetTargetYajirushi(target_po);
            return arrow.MapPoint;
        }

        public void Click(Point p)
        {
            Click(p.X, p.Y);
        }

        public void ToTitleMenu()
        {
            WaitFor(() => CL14G.TitleTaskForRef.CurMode == Title.Mode.TITLE);
        }

        /// <summary>From the title menu to the setup screen, ready for clicks.</summary>
        public void ToSetupScreen()
        {
            ToTitleMenu();
            Click(TitleButton(0));
            WaitFor(() => CL14G.SLGTaskForRef.FuncNumber == 1);
            Wait(1);
        }

        /// <summary>Faction choice: a click on the stronghold picks its owner; back to the setup screen.</summary>
        public void ChooseFaction(int stronghold)
        {
            Click(SetupButton(0));
            WaitFor(() => CL14G.SLGTaskForRef.FuncNumber == 2);
            Wait(0.5f);
            Click(Stronghold(stronghold));
            Click(SeiryokuReturnButton);
            WaitFor(() => CL14G.SLGTaskForRef.FuncNumber == 1);
            Wait(0.5f);
        }

        /// <summary>
        /// A new game as the owner of the given stronghold, running in SLG_MAIN, after the given
        /// clicks on the setup screen.
        /// </summary>
        public void StartGame(int stronghold = 0, params Point[] setup_clicks)
        {
            ToSetupScreen();
            foreach (Point p in setup_clicks)
            {
                Click(p);
            }
            ChooseFaction(stronghold);
            Click(SetupButton(1));
            WaitFor(() => CL14G.SLGTaskForRef.FuncNumber == 3);
            Wait(1);
        }

        /// <summary>Places an order through the side panel and the picker.</summary>
        public void PlacePanel(int slot, int panel)
        {
            Click(SidePanel(slot));
            WaitFor(() => CL14G.PanelSet_Interface.IsDrawing());
            Wait(0.5f);
            MoveTo(PickerPanel(panel));
            Frame(left: true);
            Frame();
            WaitFor(() => !CL14G.PanelSet_Interface.IsDrawing());
        }
    }
}
