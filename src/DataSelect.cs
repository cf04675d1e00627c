/*
 * Runs the save and load slot screen as a task whose FuncNumber picks the idle, save or load
 * function each frame. MoveToSave and MoveToLoad switch it on in a fade-in mode. The chosen
 * function then steps a state machine through fade-in, input and fade-out, and draws the
 * background, 27 slot buttons with their labels, and a white overlay at FadeIn_Alpha. When a
 * fade-out ends it hands control to the game mode controller and returns FuncNumber to 0.
 */
using System.Collections.Generic;
using Dd_LIB;
using Dd_LIB_SECOND;
using Microsoft.Xna.Framework;
namespace RENSARIA
{
	public class DataSelect : Task
	{
		public DataSelect()
		{
			// The order here fixes the FuncNumber values: 0 idles, 1 runs the save screen, 2 runs
			// the load screen.
			base.MainFunc = new taskMainFunc[]
			{
				new taskMainFunc(this.Wait_0),
				new taskMainFunc(this.Save_1),
				new taskMainFunc(this.Load_2)
			};
			int base_y = 0;
			// Four quads tile a 1280 by 768 area (widths 1024 and 256, heights 512 and 256), each
			// UV rect matching its screen rect.
			this.BackTex = new Tex2D[4];
			this.BackTex[0] = new Tex2D(2, 1, 0, base_y, 1024, 512);
			this.BackTex[0].SetTexUV(0, 0, 0, 1024, 512);
			this.BackTex[1] = new Tex2D(2, 1, 1024, base_y, 256, 512);
			this.BackTex[1].SetTexUV(0, 1024, 0, 256, 512);
			this.BackTex[2] = new Tex2D(2, 1, 0, 512 + base_y, 1024, 256);
			this.BackTex[2].SetTexUV(0, 0, 512, 1024, 256);
			this.BackTex[3] = new Tex2D(2, 1, 1024, 512 + base_y, 256, 256);
			this.BackTex[3].SetTexUV(0, 1024, 512, 256, 256);
			this.BackObiTex = new Tex2D(2, 1, 0, 0, 2048, 128);
			this.BackObiTex.SetTexUV(0, 1301, 0, 32, 32);
			// Two frames stacked 64 pixels apart in the texture; Save_1 shows frame 0 and Load_2
			// shows frame 1.
			this.TitleTex = new Tex2D(2, 2, 0, 0, 256, 64);
			for (int i = 0; i < 2; i++)
			{
				this.TitleTex.SetTexUV(i, 1390, 64 * i, 256, 64);
			}
			this.DataSelectButton = new List<DdButton>();
			// 27 slots in 3 columns of 9 rows, 423 pixels apart across and 65 down. For example,
			// slot 4 is column 1, row 1, placed at x 432, y 135.
			for (int j = 0; j < 27; j++)
			{
				int column = j % 3;
				int row = j / 3;
				this.DataSelectButton.Add(new DdButton(2, 9 + column * 423, 70 + 65 * row, 512, 64, 410, 57, null));
				this.DataSelectButton[this.DataSelectButton.Count - 1].SetTexUV(DdButton.ButtonStatus.BS_NORMAL, 1300, 128);
				this.DataSelectButton[this.DataSelectButton.Count - 1].SetTexUV(DdButton.ButtonStatus.BS_MOUSEIN, 1300, 192);
				this.DataSelectButton[this.DataSelectButton.Count - 1].SetTexUV(DdButton.ButtonStatus.BS_DOWN, 1300, 192);
			}
			this.BackButton = new DdButton(2, 1091, 683, 256, 64, 172, 35, null);
			this.BackButton.SetTexUV(DdButton.ButtonStatus.BS_NORMAL, 1712, 0);
			this.BackButton.SetTexUV(DdButton.ButtonStatus.BS_MOUSEIN, 1712, 64);
			this.BackButton.SetTexUV(DdButton.ButtonStatus.BS_DOWN, 1712, 64);
			// Ten 32-pixel frames laid side by side in the texture, which DsSuuji uses to draw the
			// slot numbers.
			Tex2D suuji_tex = new Tex2D(2, 10, 0, 0, 32, 32);
			for (int k = 0; k < 10; k++)
			{
				suuji_tex.SetTexUV(k, 1301 + k * 32, 256, 32, 32);
			}
			this.DataNumSuujiTex = new DsSuuji(suuji_tex, 16);
			this.DataContentText = new DdOrgTextDraw(CL14G.PFontData, 0, 0, new Color(120, 120, 120), 200);
		}

		public void Wait_0()
		{
		}

		public void Save_1()
		{
			// is_fading is true during both fades, so buttons are only drawn, not polled, and no
			// save is taken mid-fade.
			bool is_fading = false;
			switch (this.CurMode)
			{
			case DataSelect.Mode.SAVE_FADEIN:
				// Alpha falls by 400 per second, so a fade from 255 takes about 0.64 seconds; it
				// is clamped at 0 when it gets there.
				this.FadeIn_Alpha -= GV.P_Timer.GetDeltaTime() * 400f;
				is_fading = true;
				if (this.FadeIn_Alpha <= 0f)
				{
					this.FadeIn_Alpha = 0f;
					this.CurMode = DataSelect.Mode.SAVE;
				}
				break;
			case DataSelect.Mode.SAVE:
				// Any left-button release starts the fade-out. is_fading stays false this frame, so a
				// slot pulled on the same release is still saved below.
				if (GV.P_Input.GetButtonData(BUTTONDATA.BD_MOUSE_LEFT) == BUTTONSTATUS.BS_PULL)
				{
					this.CurMode = DataSelect.Mode.SAVE_FADEOUT;
				}
				break;
			case DataSelect.Mode.SAVE_FADEOUT:
				is_fading = true;
				this.FadeIn_Alpha += GV.P_Timer.GetDeltaTime() * 400f;
				// Once the overlay is fully opaque, MoveToSLG is called with GAMEMODE.SAVE and
				// this task drops back to the idle function.
				if (this.FadeIn_Alpha >= 255f)
				{
					this.FadeIn_Alpha = 255f;
					CL14G.GameModeCtr.MoveToSLG(GAMEMODE.SAVE);
					this.FuncNumber = 0;
					this.CurMode = DataSelect.Mode.WAIT;
				}
				break;
			}
			for (int i = 0; i < this.BackTex.Length; i++)
			{
				this.BackTex[i].Draw();
			}
			this.BackObiTex.Draw(0, -89);
			this.BackObiTex.Draw(0, 680);
			this.TitleTex.ChangeUseVertexNum(0);
			this.TitleTex.Draw(30, 2);
			if (is_fading)
			{
				for (int j = 0; j < this.DataSelectButton.Count; j++)
				{
					this.DataSelectButton[j].OnlyDraw();
				}
				this.BackButton.OnlyDraw();
			}
			else
			{
				// Each slot pulled this frame is saved at its index at once, with the select sound
				// and no confirmation.
				for (int k = 0; k < this.DataSelectButton.Count; k++)
				{
					if (this.DataSelectButton[k].GetButtonStatusAndDraw() == DdButton.ButtonStatus.BS_PULLED)
					{
						CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.TITLE_SELECT);
						CL14G.SaveLoadCtr.Save(k);
					}
				}
				if (this.BackButton.GetButtonStatusAndDraw() == DdButton.ButtonStatus.BS_PULLED)
				{
					CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.TITLE_SELECT);
					this.CurMode = DataSelect.Mode.SAVE_FADEOUT;
				}
			}
			// Slot labels are drawn every frame, fades included, from DataList at the same index.
			// The shown number is 1-based, so slot 0 reads 1.
			for (int l = 0; l < this.DataSelectButton.Count; l++)
			{
				int row = l / 3;
				int column = l % 3;
				this.DataNumSuujiTex.Draw(90 + column * 423, 86 + row * 65, l + 1, 256, 0);
				this.DataContentText.Draw(CL14G.SaveLoadCtr.DataList[l].GetDateString(), 145 + column * 423, 79 + row * 65);
				this.DataContentText.Draw(CL14G.SaveLoadCtr.DataList[l].GetSeiryokuNameString(), 145 + column * 423, 79 + row * 65 + 22);
			}
			// Drawn last so the white overlay covers everything above it at FadeIn_Alpha.
			CL14G.FadeInOutCtr.DrawCall(FadeInout.COLOR.WHITE, this.FadeIn_Alpha);
		}

		public void Load_2()
		{
			bool is_fading = false;
			switch (this.CurMode)
			{
			case DataSelect.Mode.LOAD_FADEIN:
				this.FadeIn_Alpha -= GV.P_Timer.GetDeltaTime() * 400f;
				is_fading = true;
				if (this.FadeIn_Alpha <= 0f)
				{
					this.FadeIn_Alpha = 0f;
					this.CurMode = DataSelect.Mode.LOAD;
				}
				break;
			case DataSelect.Mode.LOAD:
				// A left-button release starts the fade-out that loads nothing. The slot loop
				// below runs later in the same frame, so a pulled valid slot overwrites this with
				// LOAD_FADEOUT_LOADING.
				if (GV.P_Input.GetButtonData(BUTTONDATA.BD_MOUSE_LEFT) == BUTTONSTATUS.BS_PULL)
				{
					this.CurMode = DataSelect.Mode.LOAD_FADEOUT_NOTLOADING;
				}
				break;
			case DataSelect.Mode.LOAD_FADEOUT_NOTLOADING:
				is_fading = true;
				this.FadeIn_Alpha += GV.P_Timer.GetDeltaTime() * 400f;
				if (this.FadeIn_Alpha >= 255f)
				{
					this.FadeIn_Alpha = 255f;
					// IsBeforeTitle, set by MoveToLoad, decides whether backing out goes to the
					// title or through MoveToSLG.
					if (this.IsBeforeTitle)
					{
						CL14G.GameModeCtr.MoveToTitle(GAMEMODE.LOAD);
					}
					else
					{
						CL14G.GameModeCtr.MoveToSLG(GAMEMODE.LOAD);
					}
					this.FuncNumber = 0;
					this.CurMode = DataSelect.Mode.WAIT;
				}
				break;
			case DataSelect.Mode.LOAD_FADEOUT_LOADING:
				is_fading = true;
				this.FadeIn_Alpha += GV.P_Timer.GetDeltaTime() * 400f;
				// LoadDataNum is a valid index here, since only a slot click enters this mode.
				// Game speed is set to 2, the mode is switched, and then that slot is loaded.
				if (this.FadeIn_Alpha >= 255f)
				{
					GAMEGLOBAL.GameSpeed = 2;
					this.FadeIn_Alpha = 255f;
					CL14G.GameModeCtr.MoveToSLG(GAMEMODE.LOAD);
					CL14G.SaveLoadCtr.Load(this.LoadDataNum);
					this.FuncNumber = 0;
					this.CurMode = DataSelect.Mode.WAIT;
				}
				break;
			}
			for (int i = 0; i < this.BackTex.Length; i++)
			{
				this.BackTex[i].Draw();
			}
			this.BackObiTex.Draw(0, -89);
			this.BackObiTex.Draw(0, 680);
			this.TitleTex.ChangeUseVertexNum(1);
			this.TitleTex.Draw(30, 2);
			if (is_fading)
			{
				for (int j = 0; j < this.DataSelectButton.Count; j++)
				{
					this.DataSelectButton[j].OnlyDraw();
				}
				this.BackButton.OnlyDraw();
			}
			else
			{
				for (int k = 0; k < this.DataSelectButton.Count; k++)
				{
					// Slots flagged IsNewData are drawn but ignore clicks.
					if (this.DataSelectButton[k].GetButtonStatusAndDraw() == DdButton.ButtonStatus.BS_PULLED && !CL14G.SaveLoadCtr.DataList[k].IsNewData)
					{
						CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.TITLE_SELECT);
						this.LoadDataNum = k;
						this.CurMode = DataSelect.Mode.LOAD_FADEOUT_LOADING;
					}
				}
				if (this.BackButton.GetButtonStatusAndDraw() == DdButton.ButtonStatus.BS_PULLED)
				{
					CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.TITLE_SELECT);
					this.CurMode = DataSelect.Mode.LOAD_FADEOUT_NOTLOADING;
				}
			}
			for (int l = 0; l < this.DataSelectButton.Count; l++)
			{
				int row_y = l / 3 * 65;
				int column_x = l % 3 * 423;
				this.DataNumSuujiTex.Draw(90 + column_x, 86 + row_y, l + 1, 256, 0);
				this.DataContentText.Draw(CL14G.SaveLoadCtr.DataList[l].GetDateString(), 145 + column_x, 79 + row_y);
				this.DataContentText.Draw(CL14G.SaveLoadCtr.DataList[l].GetSeiryokuNameString(), 145 + column_x, 79 + row_y + 22);
			}
			CL14G.FadeInOutCtr.DrawCall(FadeInout.COLOR.WHITE, this.FadeIn_Alpha);
		}

		public void MoveToLoad(bool isfromtitle)
		{
			// Resetting LoadDataNum to -1 stops an earlier slot choice from carrying over.
			// FadeIn_Alpha is not reset; it starts at 255 and every completed fade-out leaves it
			// at 255.
			this.FuncNumber = 2;
			this.CurMode = DataSelect.Mode.LOAD_FADEIN;
			this.LoadDataNum = -1;
			if (isfromtitle)
			{
				this.IsBeforeTitle = true;
				return;
			}
			this.IsBeforeTitle = false;
		}

		public void MoveToSave()
		{
			this.FuncNumber = 1;
			this.CurMode = DataSelect.Mode.SAVE_FADEIN;
		}

		/// <summary>
		/// Drops straight to the idle function, with no fade.
		/// </summary>
		public void LeaveSaveLoad()
		{
			this.CurMode = DataSelect.Mode.WAIT;
			this.FuncNumber = 0;
			this.IsBeforeTitle = false;
		}

		public override void End()
		{
			if (this.DataNumSuujiTex != null)
			{
				this.DataNumSuujiTex.End();
			}
			DdFunc.End(this.DataContentText);
			DdFunc.End(this.DataSelectButton);
			DdFunc.End(this.BackButton);
			DdFunc.End(this.BackTex);
			DdFunc.End(this.BackObiTex);
			DdFunc.End(this.TitleTex);
			base.End();
		}

		private int LoadDataNum = -1;

		private float FadeIn_Alpha = 255f;

		private DataSelect.Mode CurMode;

		private bool IsBeforeTitle;

		private Tex2D[] BackTex;

		private Tex2D BackObiTex;

		private Tex2D TitleTex;

		private List<DdButton> DataSelectButton;

		private DdButton BackButton;

		private DsSuuji DataNumSuujiTex;

		private DdOrgTextDraw DataContentText;

		/// <summary>
		/// Save_1 handles only the SAVE modes and Load_2 only the LOAD ones; WAIT is set whenever a
		/// screen is left.
		/// </summary>
		public enum Mode
		{
			WAIT,
			LOAD_FADEIN,
			LOAD,
			LOAD_FADEOUT_NOTLOADING,
			LOAD_FADEOUT_LOADING,
			SAVE_FADEIN,
			SAVE,
			SAVE_FADEOUT_TO_TITLE,
			SAVE_FADEOUT
		}
	}
}
