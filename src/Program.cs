/*
 * Entry point that sets folder-based content loading and lists the texture files and sizes. It
 * then sets up the game layer and runs the main loop with InitTask as its first task, tearing
 * everything down after Run returns.
 */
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
			List<string> texFiles = new List<string>();
			texFiles.Add("cr0_title.png");
			texFiles.Add("cr1_title2.png");
			texFiles.Add("cr2_dataselect.png");
			texFiles.Add("cr3_SLG.png");
			List<int> texSizes = new List<int>();
			texSizes.Add(1024);
			texSizes.Add(1024);
			texSizes.Add(2048);
			texSizes.Add(2048);
			// fontTexStart is the index of the first font file, 4 here, since the four screen
			// textures come first.
			int fontTexStart = texFiles.Count;
			texFiles.Add("fn0_Font0.png");
			texFiles.Add("fn1_Font1.png");
			texFiles.Add("fn2_Font_Small.png");
			texFiles.Add("fn3_PFont0.png");
			texFiles.Add("fn4_PFont1.png");
			texFiles.Add("fn5_PFont_Small.png");
			texSizes.Add(1024);
			texSizes.Add(1024);
			texSizes.Add(256);
			texSizes.Add(1024);
			texSizes.Add(1024);
			texSizes.Add(256);
			texSizes.Add(1024);
			DdMain.STATUS_PROGRAM statusProgram = DdMain.STATUS_PROGRAM.RELEASE;
			CL14G.Init(CL14G.PROGMODE.WINDOW, fontTexStart);
			CL14D.ShowEditor(statusProgram == DdMain.STATUS_PROGRAM.DEBUG);
			using (DdMain ddMain = new DdMain(initTask, "ひまわりいろのマホウ", CL14G.WindowWidth, CL14G.WindowHeight, texFiles, texSizes, Microsoft.Xna.Framework.Color.White, statusProgram))
			{
				// Stored before Run so code running inside the loop can reach the main object.
				G_Data.MainData = ddMain;
				ddMain.Run();
				GAMEGLOBAL.End();
				CL14G.End();
				ddMain.End();
			}
		}
	}
}
