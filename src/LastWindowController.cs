/*
 * Draws the final panel, for either losing every base or reaching the target base count, and runs
 * its fade sequence. SetMode starts the sequence. Each Draw call advances the mode by the frame's
 * delta time and then draws, so the sequence only moves while Draw is called. The modes run in a
 * fixed line: backdrop fade, panel fade in, a wait for the B button, panel fade out, and a white
 * cover fade. The sequence stops in END, which IsEndDrawing reports.
 */
using Dd_LIB_SECOND;
using Microsoft.Xna.Framework;

namespace RENSARIA
{
	public class LastWindowController : System.IDisposable
	{
		private enum MODE
		{
			NO_DRAW,
			BLACK_FADEIN,
			FADEIN,
			NORMAL,
			FADEOUT,
			LAST_WHITE_FADEIN,
			END
		}

		private LastWindowController.MODE CurMode;

		private float Alpha_Back;

		private float Alpha;

		private float Last_Alpha_Back;

		private float WaitTimer;

		private DsMultiTex BackTex;

		private Dd_LIB.DdOrgTextDraw[] Text;

		private Dd_LIB.Tex2D TitleTextTex;

		public bool IsEnding;

		public LastWindowController()
		{
			this.BackTex = new DsMultiTex(3, 1, DS_MUTLITEZX_TYPE.GRID, 256, 128, 64, 128);
			this.BackTex.SetTexUV(0, 1088u, 1568u);
			this.Text = new Dd_LIB.DdOrgTextDraw[2];
			this.Text[0] = new Dd_LIB.DdOrgTextDraw(CL14G.FontData, 0, 0, new Color(100, 90, 71), 18);
			this.Text[1] = new Dd_LIB.DdOrgTextDraw(CL14G.FontData, 0, 0, new Color(195, 15, 113), 16);
			this.TitleTextTex = new Dd_LIB.Tex2D(3, 2, 0, 0, 128, 32);
			for (int i = 0; i < 2; i++)
			{
				// Row i sits 32 pixels below row 0 and is later picked by style_num, so row 0
				// serves the defeat text and row 1 the victory text.
				this.TitleTextTex.SetTexUV(i, 960u, 1696 + i * 32, 128, 32);
			}
			this.Init();
			this.CurMode = LastWindowController.MODE.NO_DRAW;
		}

		public void Init()
		{
			this.CurMode = LastWindowController.MODE.NO_DRAW;
			this.Alpha = 0f;
			this.Alpha_Back = 0f;
			this.Last_Alpha_Back = 0f;
			this.IsEnding = false;
			this.WaitTimer = 0f;
		}

		public bool IsCurDrawing()
		{
			return this.CurMode != LastWindowController.MODE.NO_DRAW;
		}

		public bool IsEndDrawing()
		{
			return this.CurMode == LastWindowController.MODE.END;
		}

		public void SetMode(bool isending)
		{
			// Alphas and the timer are not reset here, so a second run needs Init first to start
			// from zero.
			this.IsEnding = isending;
			this.CurMode = LastWindowController.MODE.BLACK_FADEIN;
		}

		public void Draw(int x, int y)
		{
			switch (this.CurMode)
			{
			case LastWindowController.MODE.NO_DRAW:
				return;
			case LastWindowController.MODE.BLACK_FADEIN:
				// Alpha grows at 200 per time unit, and Alpha_Back gains the whole running Alpha
				// each frame, so the backdrop speeds up. The victory case leaves once Alpha_Back
				// passes 10 instead of 150, yet both cases snap it to 150, and Alpha carries its
				// current value into FADEIN.
				this.Alpha_Back += (this.Alpha += Dd_LIB.GV.P_Timer.GetDeltaTime() * 200f);
				if (this.Alpha_Back > 150f && !this.IsEnding)
				{
					this.Alpha_Back = 150f;
					this.CurMode = LastWindowController.MODE.FADEIN;
				}
				else if (this.Alpha_Back > 10f && this.IsEnding)
				{
					this.Alpha_Back = 150f;
					this.CurMode = LastWindowController.MODE.FADEIN;
				}
				break;
			case LastWindowController.MODE.FADEIN:
				this.Alpha += Dd_LIB.GV.P_Timer.GetDeltaTime() * 300f;
				if (this.Alpha > 255f)
				{
					this.Alpha = 255f;
					this.CurMode = LastWindowController.MODE.NORMAL;
				}
				break;
			case LastWindowController.MODE.NORMAL:
				this.WaitTimer += Dd_LIB.GV.P_Timer.GetDeltaTime();
				// The clamp keeps the timer from growing without bound while the panel waits.
				if (this.WaitTimer >= 10000f)
				{
					this.WaitTimer = 10000f;
				}
				// Input is ignored until 1.5 units have passed in this mode.
				if (Dd_LIB.GV.P_Input.GetButtonData(Dd_LIB.BUTTONDATA.B) == Dd_LIB.BUTTONSTATUS.ON && this.WaitTimer > 1.5f)
				{
					this.CurMode = LastWindowController.MODE.FADEOUT;
				}
				break;
			case LastWindowController.MODE.FADEOUT:
				this.Alpha -= Dd_LIB.GV.P_Timer.GetDeltaTime() * 300f;
				if (this.Alpha < 0f)
				{
					this.Alpha = 0f;
					// The timer is zeroed so the white phase counts its own 2 units.
					this.WaitTimer = 0f;
					this.CurMode = LastWindowController.MODE.LAST_WHITE_FADEIN;
				}
				break;
			case LastWindowController.MODE.LAST_WHITE_FADEIN:
				this.Last_Alpha_Back += Dd_LIB.GV.P_Timer.GetDeltaTime() * 150f;
				if (this.Last_Alpha_Back >= 255f)
				{
					// The timer advances only once the cover is full, so END comes 2 units after
					// full white. At 150 per unit, the cover takes about 1.7 units to reach 255.
					this.WaitTimer += Dd_LIB.GV.P_Timer.GetDeltaTime();
					this.Last_Alpha_Back = 255f;
				}
				if (this.WaitTimer > 2f)
				{
					this.CurMode = LastWindowController.MODE.END;
				}
				break;
			case LastWindowController.MODE.END:
				break;
			}
			string text = "あなたは全ての拠点を失いました…";
			int title_offset_x = 7;
			int text_offset_x = 0;
			int text_offset_y = 0;
			int style_num = 0;
			if (this.IsEnding)
			{
				text = "あなたは目標とする拠点数を\n占拠しました！";
				style_num = 1;
				text_offset_x = 31;
				text_offset_y -= 11;
			}
			// The backdrop follows Alpha_Back, which holds at 150 once the dark fade ends; victory
			// uses white and defeat uses black.
			if (this.IsEnding)
			{
				CL14G.FadeInOutCtr.DrawDirect(FadeInout.COLOR.WHITE, this.Alpha_Back);
			}
			else
			{
				CL14G.FadeInOutCtr.DrawDirect(FadeInout.COLOR.BLACK, this.Alpha_Back);
			}
			this.BackTex.Draw(x, y, this.Alpha);
			this.TitleTextTex.ChangeUseVertexNum(style_num);
			this.TitleTextTex.Draw(x + 85 + title_offset_x, y + 6, this.Alpha);
			this.Text[style_num].Draw(text, x + 10 + text_offset_x, y + 58 + text_offset_y, this.Alpha);
			// The white cover is drawn last so it lies above the panel. It stays at 0 until the
			// final mode.
			CL14G.FadeInOutCtr.DrawDirect(FadeInout.COLOR.WHITE, this.Last_Alpha_Back);
		}

		public void End()
		{
			Dd_LIB.DdFunc.End(this.TitleTextTex);
			Dd_LIB.DdFunc.End(this.Text);
			DsFunc.End(this.BackTex);
			this.Dispose();
		}

		public void Dispose()
		{
		}
	}
}
