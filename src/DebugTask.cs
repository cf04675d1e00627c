/*
 * Draws a red debug message for about one second after each SetDebugMessage call, only in debug
 * runs. In debug runs, ChangeToSLGMode can also move from the title into SLG mode.
 */
using Dd_LIB;
using Microsoft.Xna.Framework;

namespace RENSARIA
{
	public class DebugTask : Task
	{
		public DebugTask()
		{
			base.MainFunc = new taskMainFunc[]
			{
				new taskMainFunc(this.Draw_0)
			};
			this.DebugText = new DdOrgTextDraw[1];
			this.DebugText[0] = new DdOrgTextDraw(CL14G.FontData, 0, 0, Color.Red, 100);
		}

		public void ChangeToSLGMode(bool ischange)
		{
			if (!GV.G_Main.IsDebug() || !ischange)
			{
				return;
			}
			CL14G.TitleTaskForRef.WaitStartForDebug();
			CL14G.SLGTaskForRef.StartSLGForDebug(3);
		}

		public void Draw_0()
		{
			if (!GV.G_Main.IsDebug())
			{
				return;
			}
			// Timer counts down from the 1 set by SetDebugMessage. Once it drops below zero it is
			// clamped to 0 and nothing is drawn until the next message.
			this.Timer -= GV.P_Timer.GetDeltaTime();
			if (this.Timer < 0f)
			{
				this.Timer = 0f;
				return;
			}
			if (this.DebugText[0].Message != "")
			{
				this.DebugText[0].Draw(0, 0);
			}
		}

		public void SetDebugMessage(string mes)
		{
			this.DebugText[0].SetMessage(mes);
			this.Timer = 1f;
		}

		public void DrawPinPoint(int x, int y, string mes, int vertnum)
		{
			// DebugText holds one element, so vertnum must be 0.
			this.DebugText[vertnum].Draw(mes, x, y);
		}

		public override void End()
		{
			DdFunc.End(this.DebugText);
		}

		private DdOrgTextDraw[] DebugText;

		private float Timer;
	}
}
