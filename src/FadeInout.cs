/*
 * Draws a full-screen white or black overlay at a given alpha. DrawCall only records the colour
 * and alpha; Main_0, registered as the task's one main function, draws that overlay and then
 * resets the colour to NO, so a caller must call DrawCall again before each run to keep the
 * overlay showing. DrawDirect skips the record and draws at once.
 */
using Dd_LIB;

namespace RENSARIA
{
    /// <summary>
    /// フェードインアウトをする奴
    /// </summary>
    public class FadeInout : Task
    {
        /// <summary>
        /// 真っ白テクスチャ用
        /// </summary>
        Tex2D WhiteTex;
        Tex2D BlackTex;
        float Alpha;

        public enum COLOR
        {
            NO,
            WHITE,
            BLACK
        };
        COLOR ColorOrder = COLOR.WHITE;

        public FadeInout()
        {
            WhiteTex = new Tex2D(0, 1, 0, 0, 2048, 2048);
            WhiteTex.SetTexUV(0, 513, 980, 16, 16);
            BlackTex = new Tex2D(2, 1, 0, 0, 2048, 2048);
            BlackTex.SetTexUV(0, 1301, 50, 16, 16);

            MainFunc = new taskMainFunc[1];
            MainFunc[0] = Main_0;
        }

        public void Main_0()
        {
            switch (ColorOrder)
            {
            case COLOR.WHITE:
                WhiteTex.Draw(Alpha);
                break;
            case COLOR.BLACK:
                BlackTex.Draw(Alpha);
                break;
            }
            // The reset means one DrawCall yields one draw; a run with no new call draws nothing,
            // since NO matches no case.
            ColorOrder = COLOR.NO;
        }

        /// <summary>
        /// FadeInOutを直接呼び出す
        /// </summary>
        /// <param name="color">白黒の別</param>
        /// <param name="alpha">透明度</param>
        public void DrawDirect(COLOR color, float alpha)
        {
            switch (color)
            {
            case COLOR.WHITE:
                WhiteTex.Draw(alpha);
                break;
            case COLOR.BLACK:
                BlackTex.Draw(alpha);
                break;
            }
        }

        /// <summary>
        /// FadeInOutを予約する
        /// </summary>
        /// <param name="color">白黒の別</param>
        /// <param name="alpha">透明度</param>
        public void DrawCall(COLOR color, float alpha)
        {
            ColorOrder = color;
            Alpha = alpha;
        }

        public override void End()
        {
            // Releases both textures; DrawDirect and Main_0 must not run after this.
            DdFunc.End(BlackTex);
            DdFunc.End(WhiteTex);
        }
    }
}
