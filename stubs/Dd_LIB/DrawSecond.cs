// Stand-in for the maker's game library (Dd_LIB_SECOND): multi-part textures, digit strips, the map
// and effect animations. A plain stand-in for the renderer: the art is missing, so multi-part
// textures and the map draw a blank placeholder rectangle of their size; digit strips and effects
// are not drawn. An effect reads its frame count from the small data file at its path, so its
// animation ends for real.
using System.Collections.Generic;
using System.IO;
using Dd_LIB;

namespace Dd_LIB_SECOND
{
    public enum DS_MUTLITEZX_TYPE
    {
        NORMAL,
        SINGLE,
        UNION,
        ALL,
        EACH_U_CONT,
        GRID
    }

    public class DsMultiTex : IDdEnd
    {
        private int Width;
        private int Height;

        /// <summary>width and height are the drawn size, built from cells of the cell size.</summary>
        public DsMultiTex(int texnum, int num, DS_MUTLITEZX_TYPE type, int width, int height, int cellwidth, int cellheight)
        {
            Width = width;
            Height = height;
        }

        public DsMultiTex(int texnum, int num, DS_MUTLITEZX_TYPE type, bool isloop, int width, int height, int cellwidth, int cellheight)
            : this(texnum, num, type, width, height, cellwidth, cellheight)
        {
        }

        public void SetTexUV(int num, float u, float v)
        {
        }

        public void ChangeUseVertexNum(int num)
        {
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

    /// <summary>Draws numbers from a strip of digit cells.</summary>
    public class DsSuuji : IDdEnd
    {
        public DsSuuji(Tex2D digits, int width)
        {
        }

        public void Draw(int x, int y, int num, int alpha, int type)
        {
        }

        public void End()
        {
        }
    }

    /// <summary>The map, made of xnum x ynum square cells of the cell size.</summary>
    public class DsMap
    {
        private int Width;
        private int Height;

        public DsMap(string folder, string name, string xname, string yname, int cellsize, int xnum, int ynum)
        {
            Width = cellsize * xnum;
            Height = cellsize * ynum;
        }

        public void Draw(int x, int y)
        {
            DdPlaceholders.Add(x, y, Width, Height, 255);
        }
    }

    public class DsEffectGra : IDdEnd
    {
        public int CurFrame;
        private int FrameNum;

        /// <summary>The file at path holds the number of frames.</summary>
        public DsEffectGra(string path)
        {
            FrameNum = int.Parse(File.ReadAllText(path).Trim());
        }

        public bool IsLastFrame()
        {
            return CurFrame >= FrameNum - 1;
        }

        public void Draw(int x, int y, int frame, float alpha)
        {
        }

        public void End()
        {
        }
    }

    public static class DsFunc
    {
        public static void End(IDdEnd obj)
        {
            DdFunc.End(obj);
        }

        public static void End(IEnumerable<IDdEnd> list)
        {
            DdFunc.End(list);
        }
    }
}
