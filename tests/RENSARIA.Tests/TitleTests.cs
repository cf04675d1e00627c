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
            Assert.Equal(1280, GV.G_Main.Window_Width);
            Assert.Equal(720, GV.G_Main.Window_Height);
            Assert.Equal("mukashi.mp3", GV.P_Music.CurFilePath);
        }

        [Fact]
        public void ThirdButtonEndsTheProgram()
        {
            GameDriver game = new GameDriver();
            game.ToTitleMenu();
            game.Click(GameDriver.TitleButton(2));
            game.WaitFor(() => GV.G_Main.IsEnd);
        }

        [Fact]
        public void SecondButtonOpensTheLoadScreen()
        {
            GameDriver game = new GameDriver();
            game.ToTitleMenu();
            game.Click(GameDriver.TitleButton(1));
            game.WaitFor(() => CL14G.DataSelectTaskForRef.FuncNumber == 2);
            Assert.Equal(0, CL14G.TitleTaskForRef.FuncNumber);
            Assert.True(File.Exists("data/save/26.dat"));
        }
    }
}
