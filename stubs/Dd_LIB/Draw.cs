// Stand-in for the maker's game library (Dd_LIB): textures and bitmap-font text. A plain stand-in
// for the renderer: the art is missing, so each texture draws a blank placeholder rectangle of its
// size at its place. Text is not drawn; text objects keep the message they were last given.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Dd_LIB
{
    /// <summary>An object that releases its resources with End.</summary>
    public interface IDdEnd
    {
        void End();
    }

    /// <summary>
    /// The placeholder rectangles of one frame, in call order, with their alpha (0-255). DdMain.Frame
    /// starts them afresh and the window's draw step draws them.
    /// </summary>
    internal static class DdPlaceholders
    {
        internal static List<(Rectangle Rect, float Alpha)> Rects = new List<(Rectangle Rect, float Alpha)>();

        internal static void Add(int x, int y, int width, int height, float alpha)
        {
            Rects.Add((new Rectangle(x, y, width, height), MathHelper.Clamp(alpha, 0, 255)));
        }
    }

    public class Tex2D : IDdEnd
    {
        public enum TYPE
        {
            dxTex,
            dxTexList
        }

        public enum CENTER
        {
            center,
            leftTop
        }

        private int X;
        private int Y;
        private int Width;
        private int Height;

        /// <summary>x and y are the top-left corner that Draw without a position uses.</summary>
        public Tex2D(int texnum, int vertexnum, int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// The centre is the rotation's, which the stand-in ignores: the title's background tiles
        /// are placed by their top-left corners with CENTER.center.
        /// </summary>
        public Tex2D(TYPE type, CENTER center, int x, int y, int width, int height) : this(0, 1, x, y, width, height)
        {
        }

        /// <summary>Coordinates come as int and as uint, so they are taken as float.</summary>
        public void SetTexUV(int num, float u, float v, float width, float height)
        {
        }

        public void ChangeUseVertexNum(int num)
        {
        }

        public void ChangeRoteAngle360(int angle)
        {
        }

        public void Draw()
        {
            Draw(X, Y, 255);
        }

        public void Draw(float alpha)
        {
            Draw(X, Y, alpha);
        }

        public void Draw(int x, int y)
        {
            Draw(x, y, 255);
        }

        public void Draw(int x, int y, float alpha)
        {
            DdPlaceholders.Add(x, y, Width, Height, alpha);
        }

        public void End()
        {
        }
    }

    public class DdOrgFont : IDdEnd
    {
        public enum FONTSIZE_TYPE
        {
            VAL,
            PERCENT,
            DIRECT_TIMES
        }

        public DdOrgFont(int[] texnums, int sizetexnum, int cellwidth, int cellheight, FONTSIZE_TYPE type, int width, int height, int space, int lineheight, FONTSIZE_TYPE spacetype)
        {
        }

        public void SetHabaHosei_One(string chars, int hosei)
        {
        }

        public void End()
        {
        }
    }

    public class DdOrgTextDraw : IDdEnd
    {
        /// <summary>The text last set or drawn.</summary>
        public string Message = "";

        public DdOrgTextDraw(DdOrgFont font, int x, int y, Color color, int maxlength)
        {
        }

        public void SetMessage(string message)
        {
            Message = message;
        }

        public void Draw(int x, int y)
        {
        }

        public void Draw(string message, int x, int y)
        {
            Message = message;
        }

        public void Draw(string message, int x, int y, float alpha)
        {
            Message = message;
        }

        public void End()
        {
        }
    }
}
