/*
 * Drives the title menu: reaching it with the expected window size and music, ending the program
 * through the third button, and opening the load screen through the second. The ending test also
 * runs the same teardown calls the program runs after its window closes.
 */
using System;
using System.IO;
using Dd_LIB;
using Xunit;

namespace RENSARIA.Tests
{
    public class TitleTests
    {
        [Fact]
        public void StartReachesTheTitleMenuWithTheTitleMusic()
        {
            GameDriver game = new GameDriver();
            game.ToTitleMenu();
            // The window is 1280 by 720.
            Assert.Equal(1280, GV.G_Main.Window_Width);
            Assert.Equal(720, GV.G_Main.Window_Height);
            Assert.Equal("mukashi.mp3", GV.P_Music.CurFilePath);
        }

        [Fact]
        public void ThirdButtonEndsTheProgramWhichTearsDownCleanly()
        {
            GameDriver game = new GameDriver();
            game.ToTitleMenu();
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured only during the click, to check that the cursor sound
            // file is named there.
            Console.SetOut(output);
            game.Click(GameDriver.TitleButton(2));
            Console.SetOut(console);
            Assert.Contains("data/sound/cursor7.wav", output.ToString());
            game.WaitFor(() => GV.G_Main.IsEnd);

            // As Program.Main does once the window has closed.
            GAMEGLOBAL.End();
            // Teardown runs in the order GAMEGLOBAL, CL14G, then the driver's main object.
            CL14G.End();
            game.Main.End();
        }

        [Fact]
        public void SecondButtonOpensTheLoadScreen()
        {
            GameDriver game = new GameDriver();
            game.ToTitleMenu();
            game.Click(GameDriver.TitleButton(1));
            game.WaitFor(() => CL14G.DataSelectTaskForRef.FuncNumber == 2);
            Assert.Equal(0, CL14G.TitleTaskForRef.FuncNumber);
            // Opening the load screen leaves a file for slot 26 in data/save.
            Assert.True(File.Exists("data/save/26.dat"));
        }
    }
}
