/*
 * Draws a pulsing highlight behind the selected and the cursor-hovered map point and Yajirushi
 * entry. DrawBackLight reads the four GAMEGLOBAL selection indices and advances one shared timer
 * that sets a common alpha. It then draws each highlight at coordinates from CL14D.GetInt plus the
 * caller's map offset. End releases both textures.
 */
using Dd_LIB;

namespace RENSARIA
{
	public class MapBackLightDrawSystem
	{
		public MapBackLightDrawSystem()
		{
			// Three 128x128 frames side by side from u=576: DrawBackLight uses frame 0 for a
			// selected point, 1 for a selected point while a Yajirushi is also selected, and 2 for
			// a hovered point.
			this.MapPointBackLightTex = new Tex2D(3, 3, 0, 0, 128, 128);
			for (int i = 0; i < 3; i++)
			{
				this.MapPointBackLightTex.SetTexUV(i, 576 + 128 * i, 736, 128, 128);
			}
			// Two 64x64 frames from u=704: frame 0 for the selected Yajirushi, frame 1 for the
			// hovered one.
			this.YajirushiBackLightTex = new Tex2D(3, 2, 0, 0, 64, 64);
			for (int j = 0; j < 2; j++)
			{
				this.YajirushiBackLightTex.SetTexUV(j, 704 + 64 * j, 608, 64, 64);
			}
		}

		public void DrawBackLight(int mapmove_x, int mapmove_y)
		{
			// With nothing selected or hovered the pulse is reset, so the next highlight starts at
			// its dimmest and rising.
			if (GAMEGLOBAL.CurSelectedArea == -1 && GAMEGLOBAL.CurSelectedYajirusi == -1 && GAMEGLOBAL.CurCursoledArea == -1 && GAMEGLOBAL.CurCursoledYajirusi == -1)
			{
				this.Timer1 = 0f;
				this.Timer2 = false;
				return;
			}
			// Timer1 bounces between 0 and 0.4, with Timer2 true while it falls. At GameSpeed 1 it
			// moves 0.25 per second, so one full up-and-down cycle takes 3.2 seconds.
			float timer_add = GV.P_Timer.GetDeltaTime() * GAMEGLOBAL.GameSpeed / 4f;
			if (this.Timer2)
			{
				this.Timer1 -= timer_add;
				if (this.Timer1 < 0f)
				{
					this.Timer1 = 0f;
					this.Timer2 = false;
				}
			}
			else
			{
				this.Timer1 += timer_add;
				if (this.Timer1 > 0.4f)
				{
					this.Timer1 = 0.4f;
					this.Timer2 = true;
				}
			}
			// Timer1 0 gives about 109 (255*0.3/0.7) and 0.4 gives 255, so the highlight never
			// fades out fully.
			float alpha = 255f * (this.Timer1 + 0.3f) / 0.7f;
			if (GAMEGLOBAL.CurSelectedArea != -1)
			{
				int draw_x = CL14D.GetInt(FORMAT.KYOTEN, 0, DKYOTEN.X, GAMEGLOBAL.CurSelectedArea) - 20 + mapmove_x;
				int draw_y = CL14D.GetInt(FORMAT.KYOTEN, 0, DKYOTEN.Y, GAMEGLOBAL.CurSelectedArea) - 25 + mapmove_y;
				if (GAMEGLOBAL.CurSelectedYajirusi == -1)
				{
					this.MapPointBackLightTex.ChangeUseVertexNum(0);
				}
				else
				{
					this.MapPointBackLightTex.ChangeUseVertexNum(1);
				}
				this.MapPointBackLightTex.Draw(draw_x, draw_y, alpha);
			}
			// A hovered point that is also the selected one is skipped, so it is not drawn twice.
			if (GAMEGLOBAL.CurCursoledArea != -1 && GAMEGLOBAL.CurSelectedArea != GAMEGLOBAL.CurCursoledArea)
			{
				int draw_x = CL14D.GetInt(FORMAT.KYOTEN, 0, DKYOTEN.X, GAMEGLOBAL.CurCursoledArea) - 20 + mapmove_x;
				int draw_y = CL14D.GetInt(FORMAT.KYOTEN, 0, DKYOTEN.Y, GAMEGLOBAL.CurCursoledArea) - 25 + mapmove_y;
				this.MapPointBackLightTex.ChangeUseVertexNum(2);
				this.MapPointBackLightTex.Draw(draw_x, draw_y, alpha);
			}
			if (GAMEGLOBAL.CurSelectedYajirusi != -1)
			{
				int draw_x = CL14D.GetInt(FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.X, GAMEGLOBAL.CurSelectedYajirusi) - 32 + mapmove_x;
				int draw_y = CL14D.GetInt(FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.Y, GAMEGLOBAL.CurSelectedYajirusi) - 32 + mapmove_y;
				this.YajirushiBackLightTex.ChangeUseVertexNum(0);
				this.YajirushiBackLightTex.Draw(draw_x, draw_y, alpha);
			}
			if (GAMEGLOBAL.CurCursoledYajirusi != -1 && GAMEGLOBAL.CurSelectedYajirusi != GAMEGLOBAL.CurCursoledYajirusi)
			{
				int draw_x = CL14D.GetInt(FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.X, GAMEGLOBAL.CurCursoledYajirusi) - 32 + mapmove_x;
				int draw_y = CL14D.GetInt(FORMAT.MAPYAJIRUSHI, 0, DMAPYAJIRUSHI.Y, GAMEGLOBAL.CurCursoledYajirusi) - 32 + mapmove_y;
				this.YajirushiBackLightTex.ChangeUseVertexNum(1);
				this.YajirushiBackLightTex.Draw(draw_x, draw_y, alpha);
			}
		}

		public void End()
		{
			DdFunc.End(this.MapPointBackLightTex);
			DdFunc.End(this.YajirushiBackLightTex);
		}

		private Tex2D MapPointBackLightTex;

		private Tex2D YajirushiBackLightTex;

		private float Timer1;

		private bool Timer2;
	}
}
