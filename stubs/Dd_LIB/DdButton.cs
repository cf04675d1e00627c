// Stand-in for the maker's game library (Dd_LIB): buttons and gauges. Hit tests and values work
// for real; drawing is a plain stand-in: the art is missing, so a button draws its hit rectangle
// and a gauge its bar as blank placeholders.
using Microsoft.Xna.Framework;

namespace Dd_LIB
{
    public class DdButton : IDdEnd
    {
        /// <summary>One status a frame; several names stand for the same status.</summary>
        public enum ButtonStatus
        {
            /// <summary>Cursor outside.</summary>
            NORMAL = 0,
            Free = NORMAL,
            BS_NORMAL = NORMAL,
            /// <summary>Cursor inside, left button up.</summary>
            READY = 1,
            on = READY,
            BS_MOUSEIN = READY,
            NOT_PUSH_CURSOLED = READY,
            MFOUCUS_NOT_PRESS = READY,
            /// <summary>Cursor inside, left button held.</summary>
            ON_CURSOLED = 2,
            Selected = ON_CURSOLED,
            BS_DOWN = ON_CURSOLED,
            MFOUCUS_PRESS = ON_CURSOLED,
            /// <summary>Left button released inside this frame: the click.</summary>
            PUSH = 3,
            PUSH_SOUND = PUSH,
            Clicked = PUSH,
            BS_PULLED = PUSH,
            MFOCUS_PRESSED = PUSH,
            /// <summary>Disabled while set by SetButtonStatus.</summary>
            NO_USE = 4,
            PUSH_ON_CURSOLED = NO_USE,
        }

        private int X;
        private int Y;
        private int Width;
        private int Height;
        private ButtonStatus CurStatus = ButtonStatus.NORMAL;

        /// <summary>The fourth and fifth numbers are the texture cell, the sixth and seventh the hit size.</summary>
        public DdButton(int texnum, int x, int y, int texwidth, int texheight, int width, int height, Sound sound)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public void SetTexUV(ButtonStatus status, int u, int v)
        {
        }

        public void SetInterfaceTex(Tex2D tex, int x, int y)
        {
        }

        public void ChangePosition(int x, int y)
        {
            X = x;
            Y = y;
        }

        public void SetButtonStatus(ButtonStatus status)
        {
            CurStatus = status;
        }

        public ButtonStatus GetButtonStatus()
        {
            return CurStatus;
        }

        public ButtonStatus GetButtonStatusAndDraw()
        {
            return GetButtonStatusAndDraw(X, Y, 255);
        }

        /// <summary>Draws the hit rectangle and gives the status from the cursor and the left button.</summary>
        public ButtonStatus GetButtonStatusAndDraw(int x, int y, float alpha)
        {
            ChangePosition(x, y);
            DdPlaceholders.Add(X, Y, Width, Height, alpha);
            if (CurStatus == ButtonStatus.NO_USE)
            {
                return CurStatus;
            }
            Point cur = GV.P_Input.GetCurPoint();
            if (cur.X < X || X + Width < cur.X || cur.Y < Y || Y + Height < cur.Y)
            {
                CurStatus = ButtonStatus.NORMAL;
                return CurStatus;
            }
            switch (GV.P_Input.GetButtonData(BUTTONDATA.LEFT))
            {
            case BUTTONSTATUS.PUSH_NOW:
            case BUTTONSTATUS.PUSH:
                CurStatus = ButtonStatus.ON_CURSOLED;
                break;
            case BUTTONSTATUS.RELEASE:
                CurStatus = ButtonStatus.PUSH;
                break;
            default:
                CurStatus = ButtonStatus.READY;
                break;
            }
            return CurStatus;
        }

        public void OnlyDraw()
        {
            DdPlaceholders.Add(X, Y, Width, Height, 255);
        }

        public void End()
        {
        }
    }

    /// <summary>A bar holding a value from 0 to its maximum.</summary>
    public class DdGage : IDdEnd
    {
        private int X;
        private int Y;
        private int Width;
        private int Height;
        private float Value;
        private float MaxValue;
        private int Alpha = 255;

        public DdGage(int texnum, int vertexnum, int x, int y, int width, int height, float maxvalue)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            MaxValue = maxvalue;
        }

        public void SetTexUV(int num, int u, int v, int width, int height)
        {
        }

        public float GetValue()
        {
            return Value;
        }

        public void SetValue(float value)
        {
            Value = MathHelper.Clamp(value, 0, MaxValue);
        }

        public void SetAlpha(int alpha)
        {
            Alpha = alpha;
        }

        public void Draw(int x, int y)
        {
            X = x;
            Y = y;
            DdPlaceholders.Add(X, Y, Width, Height, Alpha);
        }

        public void Draw(int x, int y, float value)
        {
            SetValue(value);
            Draw(x, y);
        }

        /// <summary>The value under the cursor's x, from the last drawn position and width.</summary>
        public int GetGageBurXPosi(Point cur)
        {
            return (int)((cur.X - X) * MaxValue / Width);
        }

        /// <summary>Whether the cursor is on the last drawn bar, widened by the given margins.</summary>
        public bool IsOnCursolOnGage(int left, int right, int top, int bottom, Point cur)
        {
            return X - left <= cur.X && cur.X <= X + Width + right && Y - top <= cur.Y && cur.Y <= Y + Height + bottom;
        }

        public void End()
        {
        }
    }
}
