// Stand-in for the maker's game library (Dd_LIB): the main object and its global access points.
// The loop, timer, input and tasks run for real on MonoGame. The textures named by the game are not
// in the repository, so the draw step clears the window with the clear colour and draws the blank
// placeholder rectangles that the last frame collected.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Dd_LIB
{
    public class DdMain : IDisposable
    {
        public enum STATUS_PROGRAM
        {
            DEBUG,
            RELEASE
        }

        /// <summary>Set by the game to close the window after the current frame.</summary>
        public bool IsEnd;

        public int Window_Width;
        public int Window_Height;

        private string Title;
        private Color ClearColor;
        private STATUS_PROGRAM Status;

        /// <summary>
        /// Only records the settings and registers the init task; no window is opened until Run.
        /// The texture lists are not loaded, because the art is not in the repository.
        /// </summary>
        public DdMain(Task inittask, string title, int width, int height, List<string> texfiles, List<int> texsizes, Color clearcolor, STATUS_PROGRAM status)
        {
            Title = title;
            Window_Width = width;
            Window_Height = height;
            ClearColor = clearcolor;
            Status = status;

            GV.G_Main = this;
            GV.P_Timer = new DdTimer();
            GV.P_Input = new DdInput();
            GV.P_Layout = new DdLayout();
            GV.P_Music = new DdMusic();
            TaskManager.Clear();
            TaskManager.Add(inittask, TaskType.SEEN, 0);
        }

        public bool IsDebug()
        {
            return Status == STATUS_PROGRAM.DEBUG;
        }

        /// <summary>
        /// One frame of the game: the timer, then the input, then one pass of the task manager, which
        /// collects the frame's placeholders afresh. The window calls this every update; tests call
        /// it with the states they build.
        /// </summary>
        public void Frame(float deltatime, MouseState mouse, KeyboardState keyboard)
        {
            DdPlaceholders.Rects.Clear();
            GV.P_Timer.Update(deltatime);
            GV.P_Input.Update(mouse, keyboard);
            TaskManager.Run();
        }

        /// <summary>Opens the window and runs frames until IsEnd is set.</summary>
        public void Run()
        {
            using (DdGame game = new DdGame(this))
            {
                game.Run();
            }
        }

        public void End()
        {
            TaskManager.Clear();
        }

        public void Dispose()
        {
        }

        private class DdGame : Game
        {
            private static readonly Color PlaceholderFill = new Color(224, 224, 224);
            private static readonly Color PlaceholderEdge = new Color(96, 96, 96);

            private DdMain Main;
            private SpriteBatch Batch;
            private Texture2D WhitePixel;

            public DdGame(DdMain main)
            {
                Main = main;
                GraphicsDeviceManager graphics = new GraphicsDeviceManager(this);
                graphics.PreferredBackBufferWidth = main.Window_Width;
                graphics.PreferredBackBufferHeight = main.Window_Height;
                IsMouseVisible = true;
            }

            protected override void Initialize()
            {
                Window.Title = Main.Title;
                base.Initialize();
            }

            protected override void LoadContent()
            {
                Batch = new SpriteBatch(GraphicsDevice);
                WhitePixel = new Texture2D(GraphicsDevice, 1, 1);
                WhitePixel.SetData(new[] { Color.White });
            }

            protected override void Update(GameTime gameTime)
            {
                Main.Frame((float)gameTime.ElapsedGameTime.TotalSeconds, Mouse.GetState(), Keyboard.GetState());
                if (Main.IsEnd)
                {
                    Exit();
                }
                base.Update(gameTime);
            }

            protected override void Draw(GameTime gameTime)
            {
                GraphicsDevice.Clear(Main.ClearColor);
                Batch.Begin();
                foreach ((Rectangle rect, float alpha) in DdPlaceholders.Rects)
                {
                    // A light fill with a 1-pixel darker edge, at the call's alpha.
                    float a = alpha / 255;
                    Batch.Draw(WhitePixel, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2), PlaceholderFill * a);
                    Batch.Draw(WhitePixel, new Rectangle(rect.X, rect.Y, rect.Width, 1), PlaceholderEdge * a);
                    Batch.Draw(WhitePixel, new Rectangle(rect.X, rect.Bottom - 1, rect.Width, 1), PlaceholderEdge * a);
                    Batch.Draw(WhitePixel, new Rectangle(rect.X, rect.Y + 1, 1, rect.Height - 2), PlaceholderEdge * a);
                    Batch.Draw(WhitePixel, new Rectangle(rect.Right - 1, rect.Y + 1, 1, rect.Height - 2), PlaceholderEdge * a);
                }
                Batch.End();
                base.Draw(gameTime);
            }
        }
    }

    /// <summary>Global access to the running main object and its services.</summary>
    public static class GV
    {
        public enum CONTENT_USE_TYPE
        {
            FOLDER,
            ZIP,
            PACK
        }

        public static CONTENT_USE_TYPE ContentUseType = CONTENT_USE_TYPE.FOLDER;

        public static DdMain G_Main;
        public static DdTimer P_Timer;
        public static DdInput P_Input;
        public static DdLayout P_Layout;
        public static DdMusic P_Music;
    }

    /// <summary>Global access to the game's main object and its loaded tables.</summary>
    public static class G_Data
    {
        public static DdMain MainData;
        public static DdDataSet DataSet;
    }

    /// <summary>The frame's elapsed time.</summary>
    public class DdTimer
    {
        private float DeltaTime;

        public void Update(float deltatime)
        {
            DeltaTime = deltatime;
        }

        /// <summary>Seconds since the last frame.</summary>
        public float GetDeltaTime()
        {
            return DeltaTime;
        }
    }

    /// <summary>Positions relative to the window.</summary>
    public class DdLayout
    {
        public int GetCenter_X(int width)
        {
            return (GV.G_Main.Window_Width - width) / 2;
        }

        public int GetCenter_Y(int height)
        {
            return (GV.G_Main.Window_Height - height) / 2;
        }
    }

    public static class MsgBox
    {
        /// <summary>Stand-in for a message box: the message goes to standard error.</summary>
        public static void Show(string message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
