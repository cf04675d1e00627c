/*
 * Lets the player pick an order panel: every STATUS row of the current type is drawn as a
 * four-column grid of panels. Unselectable panels are greyed, and the stats and message of the
 * hovered panel are shown below. Draw runs the same fade mode machine as PanelDetailInterfece,
 * with three exits: 2 cancels and clears the SLG_Interface selection, 3 starts the detail dialog,
 * and 4 commits through PanelDetailInterfece.SetPanel. DrawPanels draws each cell, asks
 * IsCanSelect whether the panel may be used, and records the hovered cell in CurCursoledPanelNum.
 * Draw resets that field every frame.
 */
using System;
using Dd_LIB;
using Dd_LIB_SECOND;
using Microsoft.Xna.Framework;
namespace RENSARIA
{
	public class PanelSetInterface: IDisposable
	{
		public PanelSetInterface(SLG_Interface base_interface)
		{
			this.BaseInterface = base_interface;
			this.Alpha = 0;
			this.CurMode = -1;
			this.BackTex = new DsMultiTex(3, 1, DS_MUTLITEZX_TYPE.EACH_U_CONT, true, 512, 64, 256, 64);
			this.BackTex.SetTexUV(0, 384, 1440);
			// Frame 0 marks a selectable panel, frame 1 a hovered one and frame 2 an unselectable
			// one, as chosen in DrawPanels.
			this.PanelButtonTex = new DsMultiTex(3, 3, DS_MUTLITEZX_TYPE.ALL, 128, 64, 16, 64);
			this.PanelButtonTex.SetTexUV(0, 640, 1280);
			this.PanelButtonTex.SetTexUV(1, 640, 1344);
			this.PanelButtonTex.SetTexUV(2, 800, 1280);
			this.ReturnButton = new DdButton(3, 0, 0, 128, 64, 120, 50, null);
			this.ReturnButton.SetTexUV(DdButton.ButtonStatus.NORMAL, 960, 1568);
			this.ReturnButton.SetTexUV(DdButton.ButtonStatus.NOT_PUSH_CURSOLED, 960, 1632);
			this.ReturnButton.SetTexUV(DdButton.ButtonStatus.ON_CURSOLED, 960, 1632);
			this.ReturnButton.SetTexUV(DdButton.ButtonStatus.PUSH_SOUND, 960, 1632);
			this.ReturnButton.SetTexUV(DdButton.ButtonStatus.PUSH_ON_CURSOLED, 960, 1568);
			Tex2D return_label_tex = new Tex2D(3, 1, 0, 0, 128, 32);
			return_label_tex.SetTexUV(0, 640, 1952, 128, 32);
			this.ReturnButton.SetInterfaceTex(return_label_tex, -1, 8);
			this.PanelMessageBackTex = new DsMultiTex(3, 1, DS_MUTLITEZX_TYPE.ALL, 512, 128, 64, 128);
			this.PanelMessageBackTex.SetTexUV(0, 960, 1440);
			this.PanelContentsMessage = new DdOrgTextDraw(CL14G.PFontData, 0, 0, new Color(100, 90, 71), 200);
		}
		public void Draw(int x, int y, bool cancursol)
		{
			// Hover is recomputed every frame, so the detail text shows only while the cursor is
			// over a selectable panel.
			this.CurCursoledPanelNum = -1;
			bool can_click = false;
			switch (this.CurMode)
			{
			case 0:
				this.Alpha += (int)(GV.P_Timer.GetDeltaTime() * 1000f);
				if (this.Alpha > 255)
				{
					this.Alpha = 255;
					this.CurMode = 1;
				}
				break;
			case 1:
				can_click = true;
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
					// Cancelling clears the chosen area-panel slot and PanelForSetRef, so no later
					// commit can use them.
					this.BaseInterface.CurSetPanelNumForAreaPanel = -1;
					this.BaseInterface.PanelForSetRef = null;
				}
				break;
			case 3:
				this.Alpha -= (int)(GV.P_Timer.GetDeltaTime() * 1000f);
				if (this.Alpha < 0)
				{
					this.Alpha = 0;
					this.CurMode = -1;
					CL14G.PanelDetail_Interfece.MoveToStart();
				}
				break;
			case 4:
				this.Alpha -= (int)(GV.P_Timer.GetDeltaTime() * 1000f);
				if (this.Alpha < 0)
				{
					this.Alpha = 0;
					this.CurMode = -1;
					// This goes straight to the commit, skipping the detail dialog and its gauge.
					CL14G.PanelDetail_Interfece.SetPanel();
					this.BaseInterface.PanelForSetRef = null;
				}
				break;
			}
			// cancursol false blocks clicks here, and DrawPanels also draws every panel as
			// unselectable.
			if (!cancursol)
			{
				can_click = false;
			}
			this.BackTex.Draw(x, y, this.Alpha);
			this.PanelMessageBackTex.Draw(x, y + 302, this.Alpha);
			int type = 0;
			if (!this.BaseInterface.CurSetMapPanel)
			{
				type = 1;
			}
			// There is one panel per STATUS row of this type. For example, 10 rows fill three grid
			// rows.
			int dataNum = CL14D.GetDataNum(FORMAT.STATUS, type);
			Point curPo = GV.P_Input.GetCurPoint();
			for (int i = 0; i < dataNum; i++)
			{
				// Cells are 134x64 on a 140x70 pitch and never overlap, so at most one panel
				// reports a click per frame.
				if (this.DrawPanels(i, x, y, this.Alpha, type, curPo, cancursol) && can_click)
				{
					CL14G.SoundCtr.Play_SystemSound(CL14SoundController.SOUNDTYPE_SYSTEM.NORMAL_BUTTON_PUSH);
					this.BaseInterface.CurSetPanelNumForDetail = i;
					// The chosen STATUS index becomes CurSetPanelNumForDetail, which SetPanel
					// reads when mode 4 ends.
					this.CurMode = 4;
				}
			}
			if (this.CurCursoledPanelNum != -1)
			{
				string text = "発動待機：";
				// This first column shows four lines. A NEED_TURN of -1 picks one wording, and a
				// MAX_TURN of -1 picks the unlimited wording, while any other value is printed,
				// for example 3.
				if (CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.NEED_TURN, this.CurCursoledPanelNum) == -1)
				{
					text += "なし\n";
				}
				else
				{
					text += "あり\n";
				}
				int max_turn = CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.MAX_TURN, this.CurCursoledPanelNum);
				if (max_turn == -1)
				{
					text += "発動回数:制限なし\n";
				}
				else
				{
					text = text + "発動回数:最大" + max_turn.ToString() + "回\n";
				}
				int koudou_point = CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.KOUDOU_POINT, this.CurCursoledPanelNum);
				text = text + "行動値:" + koudou_point.ToString() + "\n";
				float senryaku_point = CL14D.GetFloat(FORMAT.STATUS, type, DSTATUS.SENRYAKU_POINT, this.CurCursoledPanelNum);
				// Only a positive SENRYAKU_POINT prints its cost per use. Zero or a negative value
				// prints the no-cost line.
				if (senryaku_point > 0f)
				{
					text = text + "戦略値:消費" + senryaku_point.ToString() + "/回\n";
				}
				else
				{
					text += "戦略値:消費なし";
				}
				this.PanelContentsMessage.Draw(text, x + 8, y + 331, this.Alpha);
				text = "";
				// Map panels show four stats. Defence is 20 divided by MY_DAMAGE as an integer, so
				// 4 shows 5 and 30 shows 0.
				if (type == 0)
				{
					text = "物資増:" + CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.BUSSHI_INCOME, this.CurCursoledPanelNum) + "\n";
					text = text + "兵数増:" + CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.HP_INCOME, this.CurCursoledPanelNum) + "\n";
					text = text + "攻撃力:" + CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.ENEMY_DAMAGE, this.CurCursoledPanelNum) + "\n";
					int defence = CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.MY_DAMAGE, this.CurCursoledPanelNum);
					if (defence != 0)
					{
						defence = 20 / defence;
					}
					else
					{
						defence = 100;
					}
					text = text + "防御力:" + defence.ToString() + "\n";
				}
				else if (CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.IS_BATTLE_ACTION, this.CurCursoledPanelNum) == 1)
				{
					text = "攻撃力:" + CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.ENEMY_DAMAGE, this.CurCursoledPanelNum) + "\n";
					// As in the map branch, a MY_DAMAGE of 0 is shown as 100. For example, 50/5
					// shows 10.
					int defence = CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.MY_DAMAGE, this.CurCursoledPanelNum);
					if (defence != 0)
					{
						defence = 50 / defence;
					}
					else
					{
						defence = 100;
					}
					text = text + "防御力:" + defence.ToString() + "\n";
					int diffence_damage = CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.DIFFENCE_DAMAGE, this.CurCursoledPanelNum);
					// A negative DIFFENCE_DAMAGE is shown as 0.
					if (diffence_damage < 0)
					{
						diffence_damage = 0;
					}
					text = text + "破壊力:" + diffence_damage.ToString() + "\n";
				}
				else
				{
					// Actions whose IS_BATTLE_ACTION is not 1 show dashes for all three stats.
					text = "攻撃力:-\n防御力:-\n破壊力:-\n";
				}
				this.PanelContentsMessage.Draw(text, x + 186, y + 331, this.Alpha);
				text = CL14D.GetString(FORMAT.STATUS, type, DSTATUS.MESSAGE, this.CurCursoledPanelNum);
				// Line breaks in the MESSAGE field are stored as "nn". Any "nn" pair in the text
				// becomes a break.
				text = text.Replace("nn", "\n");
				this.PanelContentsMessage.Draw(text, x + 320, y + 331, this.Alpha);
			}
		}
		/// <summary>
		/// It returns true only when the panel is selectable, under the cursor and the left button
		/// was just pressed.
		/// </summary>
		public bool DrawPanels(int cl14num, int base_x, int base_y, int alpha, int type, Point curpo, bool cancursol)
		{
			bool is_selectable = false;
			// Until an area-panel slot is chosen (index -1), every panel is drawn as unselectable.
			if (this.BaseInterface.CurSetPanelNumForAreaPanel != -1)
			{
				if (type == 0)
				{
					is_selectable = this.IsCanSelect(type, cl14num, GAMEGLOBAL.CurSelectedArea, -1, this.BaseInterface.CurSetPanelNumForAreaPanel, -1);
				}
				else
				{
					int tar_po;
					// The target is whichever end of the selected Yajirushi is not the selected
					// area. For example, with base 3, target 7 and area 7 selected, tar_po is 3.
					if (GAMEGLOBAL.YajirushiParam[GAMEGLOBAL.CurSelectedYajirusi].BasePointNum == GAMEGLOBAL.CurSelectedArea)
					{
						tar_po = GAMEGLOBAL.YajirushiParam[GAMEGLOBAL.CurSelectedYajirusi].TargetPointNum;
					}
					else
					{
						tar_po = GAMEGLOBAL.YajirushiParam[GAMEGLOBAL.CurSelectedYajirusi].BasePointNum;
					}
					is_selectable = this.IsCanSelect(type, cl14num, GAMEGLOBAL.CurSelectedArea, tar_po, this.BaseInterface.CurSetPanelNumForAreaPanel, GAMEGLOBAL.CurSelectedYajirusi);
				}
			}
			if (!cancursol)
			{
				is_selectable = false;
			}
			// Index 6 gives column 2, row 1, which places the cell at base_x+285, base_y+81.
			int column = cl14num % 4;
			int row = cl14num / 4;
			int panel_x = base_x + 5 + column * 140;
			int panel_y = base_y + 11 + row * 70;
			int base_num = 0;
			bool is_clicked = false;
			if (!is_selectable)
			{
				base_num = 2;
			}
			else if (panel_x <= curpo.X && curpo.X <= panel_x + 134 && (panel_y <= curpo.Y && curpo.Y <= panel_y + 64) && cancursol)
			{
				this.CurCursoledPanelNum = cl14num;
				base_num = 1;
				if (GV.P_Input.GetButtonData(BUTTONDATA.LEFT) == BUTTONSTATUS.PUSH_NOW)
				{
					is_clicked = true;
				}
			}
			this.PanelButtonTex.ChangeUseVertexNum(base_num);
			this.PanelButtonTex.Draw(panel_x, panel_y, alpha);
			this.BaseInterface.PanelOrderNameTex[type].ChangeUseVertexNum(cl14num);
			this.BaseInterface.PanelOrderNameTex[type].Draw(panel_x + 6, panel_y + 3, alpha);
			int koudou_point = CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.KOUDOU_POINT, cl14num);
			// The cell's KOUDOU_POINT cost is drawn inside it.
			this.BaseInterface.PanelKoudouSuuji.Draw(panel_x + 73, panel_y + 39, koudou_point, alpha, 0);
			return is_clicked;
		}
		/// <summary>
		/// The checks run in this order: action rules for a Yajirushi, then the slot must be empty,
		/// then the player must afford both costs. Type 0 reads the map point's panels at base_po.
		/// Type 1 reads the Yajirushi's panels and compares the owner of tar_po with the player.
		/// </summary>
		public bool IsCanSelect(int type, int cl14num, int base_po, int tar_po, int tar_panelnum, int tar_yajirusi_num)
		{
			OrderPanelParam[] panels;
			if (type == 0)
			{
				panels = GAMEGLOBAL.MapPointDataList[base_po].OrderPanelParams;
			}
			else
			{
				panels = GAMEGLOBAL.YajirushiParam[tar_yajirusi_num].PanelParams;
				if (GAMEGLOBAL.MapPointDataList[tar_po].CurSeiryoku == GAMEGLOBAL.PlayerSeiryoku)
				{
					CL14C.STATUS_ACTION status_action = (CL14C.STATUS_ACTION)cl14num;
					// Toward the player's own point, only RYUUTUU, IDU (troop move) and BUSSI_YUSOU
					// (supply move) are allowed. Toward any other owner, they are refused.
					if (status_action != CL14C.STATUS_ACTION.RYUUTUU && status_action != CL14C.STATUS_ACTION.IDU && status_action != CL14C.STATUS_ACTION.BUSSI_YUSOU)
					{
						return false;
					}
				}
				else
				{
					CL14C.STATUS_ACTION status_action = (CL14C.STATUS_ACTION)cl14num;
					if (status_action == CL14C.STATUS_ACTION.RYUUTUU || status_action == CL14C.STATUS_ACTION.IDU || status_action == CL14C.STATUS_ACTION.BUSSI_YUSOU)
					{
						return false;
					}
					// Battle status 0 refuses actions whose IS_BATTLE_ACTION is -1, and 1 refuses
					// everything. A result of -1 refuses battle actions except index 0, and any
					// other result passes.
					int battle_status = GAMEGLOBAL.YajirushiParam[tar_yajirusi_num].CheckBattleStatus(base_po, tar_po);
					if (battle_status != -1)
					{
						if (battle_status == 0)
						{
							if (CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.IS_BATTLE_ACTION, cl14num) == -1)
							{
								return false;
							}
						}
						else
						{
							if (battle_status == 1)
							{
								return false;
							}
						}
					}
					else if (CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.IS_BATTLE_ACTION, cl14num) == 1 && cl14num != 0)
					{
						return false;
					}
				}
			}
			// The target slot tar_panelnum must still have type NO.
			if (panels[tar_panelnum].Type != OrderPanelParam.PANEL_TYPE.NO)
			{
				return false;
			}
			// The player's Senryakku and Koudou must reach the panel's costs, and equal values
			// pass.
			if (GAMEGLOBAL.SeiryokuDataList[GAMEGLOBAL.PlayerSeiryoku].Senryakku < CL14D.GetFloat(FORMAT.STATUS, type, DSTATUS.SENRYAKU_POINT, cl14num))
			{
				return false;
			}
			if (GAMEGLOBAL.SeiryokuDataList[GAMEGLOBAL.PlayerSeiryoku].Koudou < CL14D.GetInt(FORMAT.STATUS, type, DSTATUS.KOUDOU_POINT, cl14num))
			{
				return false;
			}
			return true;
		}
		public void MoveToStart(bool isreset, bool isarea)
		{
			this.CurMode = 0;
			// With isreset true, any earlier detail choice is cleared. PanelDetailInterfece's
			// cancel passes false to keep it.
			if (isreset)
			{
				this.BaseInterface.CurSetPanelNumForDetail = -1;
			}
		}
		public void MoveToEnd()
		{
			this.CurMode = 2;
		}
		public void MoveToPanelDetail()
		{
			this.CurMode = 3;
		}
		public bool IsDrawing()
		{
			return this.CurMode != -1;
		}
		public void End()
		{
			DsFunc.End(this.PanelButtonTex);
			DsFunc.End(this.PanelMessageBackTex);
			DsFunc.End(this.BackTex);
			DdFunc.End(this.PanelContentsMessage);
			DdFunc.End(this.ReturnButton);
			this.Dispose();
		}
		public void Dispose()
		{
		}
		private SLG_Interface BaseInterface;
		private int Alpha;
		private int CurMode = -1;
		private int CurCursoledPanelNum = -1;
		private DsMultiTex BackTex;
		private DsMultiTex PanelMessageBackTex;
		private DsMultiTex PanelButtonTex;
		public DdOrgTextDraw PanelContentsMessage;
		private DdButton ReturnButton;
	}
}
