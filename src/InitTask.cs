/*
 * A one-step startup task that picks the content folder from the global use type, initializes the
 * data, global and game layers in order, then removes itself.
 */
using Dd_LIB;

namespace RENSARIA
{
	public class InitTask : Task
	{
		public InitTask()
		{
			this.MainFunc = new taskMainFunc[1];
			this.MainFunc[0] = new taskMainFunc(this.MainFunc_0);
		}

		public void MainFunc_0()
		{
			string path = "";
			switch (Dd_LIB.GV.ContentUseType)
			{
			case Dd_LIB.GV.CONTENT_USE_TYPE.FOLDER:
				path = "data/cbd";
				break;
			case Dd_LIB.GV.CONTENT_USE_TYPE.ZIP:
				path = "cbd";
				break;
			default:
				// An unknown type shows a message and goes on with an empty path.
				MsgBox.Show("設定されていないContent読み込み設定です");
				break;
			}
			CL14D.Init(path, Dd_LIB.GV.G_Main.IsDebug());
			CL14C.Init();
			GAMEGLOBAL.Init();
			CL14G.InitTask();
			TaskManager.TargetKill(this);
		}
	}
}
