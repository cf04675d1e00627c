/*
 * Plays the ending sequence as a task. MoveToEnding switches to the main function, which fades a
 * background in and then shows four messages in turn, each fading in, holding two seconds and
 * fading out. It then fades the background out and hands over to the title with MoveToTitle(true).
 * Every frame draws the background, six repeated images along y 512, and the current message's
 * title and body frames at the shared alphas.
 */
using Dd_LIB;
using Dd_LIB_SECOND;

namespace RENSARIA
{
	public class EndingTask : Task
	{
		public EndingTask()
		{
			this.FuncNumber = 0;
			base.MainFunc = new taskMainFunc[]
			{
				new taskMainFunc(this.Wait_0),
				new taskMainFunc(this.EndingMain_1)
			};
			this.BackTex = new Tex2D(1, 1, 0, 0, 2048, 1024);
			this.BackTex.SetTexUV(0, 2, 40, 16, 16);
			this.HimawariTex = new Tex2D(1, 1, 0, 0, 256, 256);
			this.HimawariTex.SetTexUV(0, 58, 37, 256, 256);
			this.MessageTitleTex = new Tex2D(1, 5, 0, 0, 256, 32);
			// Title frames 0 to 3 are stacked 32 pixels apart. Frame 4 comes from another column
			// and is drawn only beside frame 3, for the last message.
			for (int i = 0; i < 4; i++)
			{
				this.MessageTitleTex.SetTexUV(i, 314, 36 + 32 * i, 256, 32);
			}
			this.MessageTitleTex.SetTexUV(4, 570, 68, 256, 32);
			// Body frames 0 to 3 are stacked 32 apart and frame 4 comes from another column.
			// Messages 0 and 1 use two frames each; message 2 uses frame 4.
			this.MessageTex = new Tex2D(1, 5, 0, 0, 256, 32);
			for (int j = 0; j < 4; j++)
			{
				this.MessageTex.SetTexUV(j, 314, 164 + 32 * j, 256, 32);
			}
			for (int k = 4; k < 5; k++)
			{
				this.MessageTex.SetTexUV(k, 570, 36, 256, 32);
			}
		}

		public void MoveToEnding()
		{
			this.FuncNumber = 1;
			this.CurMessageNum = 0;
			this.MessageAlpha = 0f;
			this.BackAlpha = 0f;
			this.WaitTimer = 0f;
			this.CurStatus = EndingTask.STATUS.F0_FADEIN_BACK;
		}

		public void LeaveFromEnding()
		{
			this.FuncNumber = 0;
		}

		public void Wait_0()
		{
		}

		public void EndingMain_1()
		{
			switch (this.CurStatus)
			{
			case EndingTask.STATUS.F0_FADEIN_BACK:
				// Fades move by 350 alpha per second, so a full fade between 0 and 255 takes about
				// 0.73 seconds.
				this.BackAlpha += GV.P_Timer.GetDeltaTime() * 350f;
				if (this.BackAlpha >= 255f)
				{
					this.BackAlpha = 255f;
					this.CurStatus = EndingTask.STATUS.F1_FADEIN_MESSAGE;
				}
				break;
			case EndingTask.STATUS.F1_FADEIN_MESSAGE:
				this.MessageAlpha += GV.P_Timer.GetDeltaTime() * 350f;
				if (this.MessageAlpha >= 255f)
				{
					this.MessageAlpha = 255f;
					this.CurStatus = EndingTask.STATUS.F2_DRAW_MESSAGE;
				}
				break;
			case EndingTask.STATUS.F2_DRAW_MESSAGE:
				if (this.WaitTimer < 2f)
				{
					this.WaitTimer += GV.P_Timer.GetDeltaTime();
				}
				else
				{
					this.WaitTimer = 0f;
					this.CurStatus = EndingTask.STATUS.F3_FADEOUT_MESSAGE;
				}
				break;
			case EndingTask.STATUS.F3_FADEOUT_MESSAGE:
				this.MessageAlpha -= GV.P_Timer.GetDeltaTime() * 350f;
				if (this.MessageAlpha <= 0f)
				{
					// Messages are numbered 0 to 3. After the fourth fades out, the index returns
					// to 0 and the background fades out instead.
					this.CurMessageNum++;
					if (this.CurMessageNum == 4)
					{
						this.CurMessageNum = 0;
						this.CurStatus = EndingTask.STATUS.F4_FADEOUT_BACK;
					}
					else
					{
						this.CurStatus = EndingTask.STATUS.F1_FADEIN_MESSAGE;
					}
				}
				break;
			case EndingTask.STATUS.F4_FADEOUT_BACK:
				this.BackAlpha -= GV.P_Timer.GetDeltaTime() * 350f;
				if (this.BackAlpha <= 0f)
				{
					this.BackAlpha = 0f;
					this.LeaveFromEnding();
					CL14G.TitleTaskForRef.MoveToTitle(true);
				}
				break;
			}
			this.BackTex.Draw(this.BackAlpha);
			// Six copies 210 pixels apart, from x 20 to 1070.
			for (int i = 0; i < 6; i++)
			{
				this.HimawariTex.Draw(20 + 210 * i, 512, this.BackAlpha);
			}
			this.MessageTitleTex.ChangeUseVertexNum(this.CurMessageNum);
			// Messages 0 to 2 show one title frame; message 3 shows frames 3 and 4 side by side at
			// y 260.
			if (this.CurMessageNum < 3)
			{
				this.MessageTitleTex.Draw(490, 200, this.MessageAlpha);
			}
			else
			{
				this.MessageTitleTex.Draw(470, 260, this.MessageAlpha);
				this.MessageTitleTex.ChangeUseVertexNum(this.CurMessageNum + 1);
				this.MessageTitleTex.Draw(600, 260, this.MessageAlpha);
			}
			if (this.CurMessageNum < 2)
			{
				// Message n uses body frames 2n and 2n+1, one per line, 37 pixels apart; for
				// example, message 1 draws frames 2 and 3.
				for (int j = 0; j < 2; j++)
				{
					this.MessageTex.ChangeUseVertexNum(this.CurMessageNum * 2 + j);
					this.MessageTex.Draw(490, 280 + 37 * j, this.MessageAlpha);
				}
				return;
			}
			// Message 2 has a single body line, frame 4; message 3 has none.
			if (this.CurMessageNum == 2)
			{
				this.MessageTex.ChangeUseVertexNum(this.CurMessageNum * 2);
				this.MessageTex.Draw(490, 280, this.MessageAlpha);
			}
		}

		public override void End()
		{
			DdFunc.End(this.BackTex);
			DdFunc.End(this.HimawariTex);
			DdFunc.End(this.MessageTitleTex);
			DdFunc.End(this.MessageTex);
			base.End();
		}

		private int CurMessageNum = -1;

		private Tex2D BackTex;

		private Tex2D HimawariTex;

		private Tex2D MessageTitleTex;

		private Tex2D MessageTex;

		private float BackAlpha;

		private float MessageAlpha;

		private float WaitTimer;

		private EndingTask.STATUS CurStatus;

		private enum STATUS
		{
			F0_FADEIN_BACK,
			F1_FADEIN_MESSAGE,
			F2_DRAW_MESSAGE,
			F3_FADEOUT_MESSAGE,
			F4_FADEOUT_BACK
		}
	}
}
