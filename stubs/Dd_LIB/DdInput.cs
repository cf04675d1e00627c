// Stand-in for the maker's game library (Dd_LIB): mouse and keyboard input, working for real.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Dd_LIB
{
    /// <summary>Mouse buttons; several names stand for the same button.</summary>
    public enum BUTTONDATA
    {
        LEFT = 0,
        A_LEFT = LEFT,
        MOUSE_L = LEFT,
        BD_MOUSE_LEFT = LEFT,
        MOUSE_CLICK_L = LEFT,
        RIGHT = 1,
        MOUSE_R = RIGHT,
        B = RIGHT,
    }

    /// <summary>One status a frame; several names stand for the same status.</summary>
    public enum BUTTONSTATUS
    {
        NONE = 0,
        /// <summary>Pressed this frame.</summary>
        PUSH_NOW,
        /// <summary>Held since an earlier frame.</summary>
        PUSH,
        DOWN = PUSH,
        STAY = PUSH,
        ON = PUSH,
        /// <summary>Released this frame.</summary>
        RELEASE,
        BS_PULL = RELEASE,
        ON_CLICK = RELEASE,
    }

    /// <summary>The digit keys 0 to 3.</summary>
    public enum KEYBOARDDATA
    {
        NUM0,
        NUM1,
        NUM2,
        NUM3
    }

    public class DdInput
    {
        private Point CurPoint;
        private Point BeforeCurPoint;
        private bool[] Pressed = new bool[2];
        private bool[] BeforePressed = new bool[2];
        private KeyboardState Keys;
        private KeyboardState BeforeKeys;

        public void Update(MouseState mouse, KeyboardState keyboard)
        {
            BeforeCurPoint = CurPoint;
            CurPoint = mouse.Position;
            BeforePressed = Pressed;
            Pressed = new bool[] { mouse.LeftButton == ButtonState.Pressed, mouse.RightButton == ButtonState.Pressed };
            BeforeKeys = Keys;
            Keys = keyboard;
        }

        public Point GetCurPoint()
        {
            return CurPoint;
        }

        public Point GetBeforeCurPoint()
        {
            return BeforeCurPoint;
        }

        public BUTTONSTATUS GetButtonData(BUTTONDATA button)
        {
            return GetStatus(Pressed[(int)button], BeforePressed[(int)button]);
        }

        public BUTTONSTATUS GetKeybordData(KEYBOARDDATA key, bool istrigger)
        {
            Keys digit = Microsoft.Xna.Framework.Input.Keys.D0 + (int)key;
            return GetStatus(Keys.IsKeyDown(digit), BeforeKeys.IsKeyDown(digit));
        }

        private static BUTTONSTATUS GetStatus(bool now, bool before)
        {
            if (now)
            {
                return before ? BUTTONSTATUS.PUSH : BUTTONSTATUS.PUSH_NOW;
            }
            return before ? BUTTONSTATUS.RELEASE : BUTTONSTATUS.NONE;
        }
    }
}
