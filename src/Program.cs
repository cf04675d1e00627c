using Dd_LIB;
using System;
using System.Collections.Generic;

namespace RENSARIA
{
	public static class Program
	{
		[STAThread]
		private static void Main()
		{
			Dd_LIB.GV.ContentUseType = Dd_LIB.GV.CONTENT_USE_TYPE.FOLDER;
			InitTask initTask = new InitTask();
			List<string> list = new List<string>();
			list.Add("cr0_title.png");
			list.Add("cr1_title2.png");
			list.Add("cr2_dataselect.png");
			list.Add("cr3_SLG.png");
			List<int> list2 = new List<int>();
			list2.Add(1024);
			list2.Add(1024);
			list2.Add(2048);
			list2.Add(2048);
			// Font textures start right after the four screen textures; CL14G gets this index to
			// find them.
			int fontTexStart = list.Count;
			list.Add("fn0_Font0.png");
			list.Add("fn1_Font1.png");
			list.Add("fn2_Font_Small.png");
			list.Add("fn3_PFont0.png");
			list.Add("fn4_PFont1.png");
			list.Add("fn5_PFont_Small.png");
			// Seven sizes follow six font files, so the size list is one longer than the texture
			// list.
			list2.Add(1024);
			list2.Add(1024);
			list2.Add(256);
			list2.Add(1024);
			list2.Add(1024);
			list2.Add(256);
			list2.Add(1024);
			DdMain.STATUS_PROGRAM statusProgram = DdMain.STATUS_PROGRAM.RELEASE;
			CL14G.Init(CL14G.PROGMODE.WINDOW, fontTexStart);
			// The editor is shown only in a DEBUG build; this is set to RELEASE.
			CL14D.ShowEditor(statusProgram == DdMain.STATUS_PROGRAM.DEBUG);
			using (DdMain ddMain = new DdMain(initTask, "ひまわりいろのマホウ", CL14G.WindowWidth, CL14G.WindowHeight, list, list2, Microsoft.Xna.Framework.Color.White, statusProgram))
			{
				G_Data.MainData = ddMain;
				ddMain.Run();
				// Game data is released before the main object it was built on.
				GAMEGLOBAL.End();
				CL14G.End();
				ddMain.End();
			}
		}
	}
}
