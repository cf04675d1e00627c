// Stand-in for the maker's game library (Dd_LIB): textures and bitmap-font text. A plain stand-in
// for the renderer: nothing is drawn. Text objects keep the message they were last given.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Dd_LIB
{
    /// <summary>An object that releases its resources with End.</summary>
    public interface IDdEnd
    {
        void End();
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

        public Tex2D(int texnum, int vertexnum, int x, int y, int width, int height)
        {
        }

        public Tex2D(TYPE type, CENTER center, int x, int y, int width, int height)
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
        }

        public void Draw(float alpha)
        {
        }

        public void Draw(int x, int y)
        {
        }

        public void Draw(int x, int y, float alpha)
        {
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
