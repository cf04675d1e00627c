/*
 * Shows a detail dialog for one order panel, with a 0–100 gauge and a select and a cancel button.
 * Draw runs a mode machine: -1 hidden, 0 fading in, 1 open, 2 fading out to cancel, 3 fading out
 * to commit. Cancelling hands control back to PanelSetInterface.MoveToStart, and committing calls
 * SetPanel. The panel index, the map-or-Yajirushi choice and the target panel object are all read
 * from shared SLG_Interface fields, and SetPanel clears those fields afterwards.
 */
using System;
using Dd_LIB;
using Dd_LIB_SECOND;
using Microsoft.Xna.Framework;

namespace RENSARIA
{
	public class PanelDetailInterfece : IDisposable
	{
		public PanelDetailInterfece(SLG_Interface base_interface, PanelSetInterface base_panelset_interfece)
		{
			this.BaseInterface = base_interface;
			this.BasePanelSetInterfece = base_panelset_interfece;
			this.BackTex = new DsMultiTex(3, 1, DS_MUTLITEZX_TYPE.EACH_U_CONT, true, 512, 64, 128, 32);
			this.BackTex.SetTexUV(0, 384, 1760);
			this.Buttons = new DdButton[2];
			for (int i = 0; i < 2; i++)
			{
				// Button 0 is the select button and button 1 the cancel button. Each gets its own
				// label from u=640+128*i.
				this.Buttons[i] = new DdButton(3, 0, 0, 128, 64, 128, 38, null);
				this.Buttons[i].SetTexUV(DdButton.ButtonStatus.NORMAL, 384, 1920);
				this.Buttons[i].SetTexUV(DdButton.ButtonStatus.ON_CURSOLED, 512, 1920);
				this.Buttons[i].SetTexUV(DdButton.ButtonStatus.NOT_PUSH_CURSOLED, 512, 1920);
				this.Buttons[i].SetTexUV(DdButton.ButtonStatus.PUSH_SOUND, 512, 1920);
				this.Buttons[i].SetTexUV(DdButton.ButtonStatus.PUSH_ON_CURSOLED, 384, 1984);
				Tex2D tex2D = new Tex2D(3, 1, 0, 0, 128, 32);
				tex2D.SetTexUV(0, 640 + 128 * i, 1920, 128, 32);
				this.Buttons[i].SetInterfaceTex(tex2D, 0, 0);
			}
			this.GageTex = new DdGage(3, 1, 0, 0, 533, 24, 100);
			this.GageTex.SetTexUV(0, 674, 1250, 16, 16);
			this.Alpha = 0;
		}

		public void Draw(int base_x, int base_y)
		{
			bool is_open = false;
			switch (this.CurMode)
			{
			case -1:
				return;
			case 0:
				// Alpha rises by about 1000 per second, so fading from 0 to 255 takes roughly a
				// quarter second. The int cast drops any frame shorter than one millisecond.
				this.Alpha += (int)(GV.P_Timer.GetDeltaTime() * 1000f);
				if (this.Alpha > 255)
				{
					this.Alpha = 255;
					this.CurMode = 1;
				}
				break;
			case 1:
				// Only mode 1 sets is_open, so button presses during a fade are drawn but ignored.
				is_open = true;
				if (GV.P_Input.GetButtonData(BUTTONDATA.RIGHT) == BUTTONSTATUS.PUSH_NOW)
				{
					this.CurMode = 2;
				}
				break;
			case 2:
				this.Alpha -= (int)(GV.P_Timer.GetDeltaTime() * 1000f);
				if (this.Alpha < 0)
				{
					this.Alpha = 0;
					this.CurMode = -1;
					// The panel list is reopened with isreset false, which keeps
					// CurSetPanelNumForDetail.
					this.BasePanelSetInterfece.MoveToStart(false, this.BaseInterface.CurSetMapPanel);
				}
				break;
			case 3:
				this.Alpha -= (int)(GV.P_Timer.GetDeltaTime() * 1000f);
				if (this.Alpha < 0)
				{
					this.Alpha = 0;
					this.CurMode = -1;
					this.SetPanel();
					// Returning here skips drawing, because SetPanel has just reset
					// CurSetPanelNumForDetail to -1, which the name lookup below would use as an
					// index.
					return;
				}
				break;
			}
			this.BackTex.Draw(base_x, base_y, this.Alpha);
			int name_offset_x = 0;
			// Type 0 selects the map-point rows of the STATUS table and of PanelOrderNameTex, type
			// 1 the Yajirushi rows.
			int type = 0;
			if (!this.BaseInterface.CurSetMapPanel)
			{
				type = 1;
			}
			// The name is shifted right by the length of its NAME field: 8 pixels for 3
			// characters, 19 for 4, and 0 for any other length.
			int name_length = CL14D.GetString(FORMAT.STATUS, type, DSTATUS.NAME, this.BaseInterface.CurSetPanelNumForDetail).Length;
			if (name_length == 3)
			{
				name_offset_x = 8;
			}
			else if (name_length == 4)
			{
				name_offset_x = 19;
			}
			this.BaseInterface.PanelOrderNameTex[type].ChangeUseVertexNum(this.BaseInterface.CurSetPanelNumForDetail);
			this.BaseInterface.PanelOrderNameTex[type].Draw(base_x + 30 + name_offset_x, base_y + 15, this.Alpha);
			Point curPo = GV.P_Input.GetCurPoint();
			int gage_value = (int)this.GageTex.GetValue();
			int gageBurXPosi = this.GageTex.GetGageBurXPosi(curPo);
			// While the left button is held over the gauge, the value follows the cursor's bar
			// position clamped to 0..100. For example, a position of 130 stores 100 and -5 stores
			// 0.
			if (this.GageTex.IsOnCursolOnGage(40, 40, 40, 4, curPo) && GV.P_Input.GetButtonData(BUTTONDATA.LEFT) == BUTTONSTATUS.PUSH)
			{
				if (gageBurXPosi < 0)
				{
					gage_value = 0;
				}
				else if (gageBurXPosi > 100)
				{
					gage_value = 100;
				}
				else
				{
					gage_value = gageBurXPosi;
				}
				this.GageTex.SetValue(gage_value);
			}
			this.GageTex.SetAlpha(this.Alpha);
			this.GageTex.Draw(base_x + 17, base_y + 77);
			// At a gauge value of 0, button 0 is forced into PUSH_ON_CURSOLED. Once the value
			// rises again, it goes back to NORMAL.
			if (this.GageTex.GetValue() == 0f)
			{
				this.Buttons[0].SetButtonStatus(DdButton.ButtonStatus.PUSH_ON_CURSOLED);
			}
			else if (this.Buttons[0].GetButtonStatus() == DdButton.ButtonStatus.PUSH_ON_CURSOLED)
			{
				this.Buttons[0].SetButtonStatus(DdButton.ButtonStatus.NORMAL);
			}
			for (int i = 0; i < this.Buttons.Length; i++)
			{
				// Buttons sit 132 pixels apart. Button 0 starts mode 3 and button 1 starts mode 2.
				if (this.Buttons[i].GetButtonStatusAndDraw(base_x + 292 + 132 * i, base_y + 110, this.Alpha) == DdButton.ButtonStatus.PUSH_SOUND && is_open)
				{
					if (i == 0)
					{
						this.MoveToEnd_Select();
					}
					else
					{
						this.MoveToEnd_Cansel();
					}
				}
			}
		}

		public void MoveToStart()
		{
			this.CurMode = 0;
		}

		public void MoveToEnd_Cansel()
		{
			this.CurMode = 2;
		}

		public void MoveToEnd_Select()
		{
			this.CurMode = 3;
		}

		/// <summary>
		/// It pays the cost through PanelForSetRef.PayCostForPanelSet, using NAISEI for a map panel
		/// and ACTION for a Yajirushi panel, and writes the panel data only if payment succeeds.
		/// Either way it hides the dialog and clears PanelForSetRef and both panel indices. So
		/// PanelForSetRef must be set on entry. It is called from mode 3 here and from mode 4 of
		/// PanelSetInterface.
		/// </summary>
		public void SetPanel()
		{
			if (this.BaseInterface.CurSetMapPanel)
			{
				if (this.BaseInterface.PanelForSetRef.PayCostForPanelSet((int)OrderPanelParam.PANEL_TYPE.NAISEI, this.BaseInterface.CurSetPanelNumForDetail, GAMEGLOBAL.PlayerSeiryoku))
				{
					this.BaseInterface.PanelForSetRef.DataSet_MapPoint(this.BaseInterface.CurSetPanelNumForDetail, GAMEGLOBAL.MapPointDataList[GAMEGLOBAL.CurSelectedArea]);
				}
			}
			else if (this.BaseInterface.PanelForSetRef.PayCostForPanelSet((int)OrderPanelParam.PANEL_TYPE.ACTION, this.BaseInterface.CurSetPanelNumForDetail, GAMEGLOBAL.PlayerSeiryoku))
			{
				this.BaseInterface.PanelForSetRef.DataSet_Yajirusi(this.BaseInterface.CurSetPanelNumForDetail, GAMEGLOBAL.YajirushiParam[GAMEGLOBAL.CurSelectedYajirusi], GAMEGLOBAL.CurSelectedArea);
			}
			this.CurMode = -1;
			this.BaseInterface.PanelForSetRef = null;
			this.BaseInterface.CurSetPanelNumForAreaPanel = -1;
			this.BaseInterface.CurSetPanelNumForDetail = -1;
		}

		public bool IsDrawing()
		{
			return this.CurMode != -1;
		}

		public void End()
		{
			DdFunc.End(this.Buttons);
			DdFunc.End(this.GageTex);
			DsFunc.End(this.BackTex);
			// Dispose has an empty body, so End does all the releasing.
			this.Dispose();
		}

		public void Dispose()
		{
		}

		private SLG_Interface BaseInterface;

		private PanelSetInterface BasePanelSetInterfece;

		private DsMultiTex BackTex;

		private DdButton[] Buttons;

		private DdGage GageTex;

		private int Alpha;

		/// <summary>
		/// -1 hidden, 0 fading in, 1 open, 2 cancel fade-out, 3 commit fade-out.
		/// </summary>
		private int CurMode = -1;
	}
}
