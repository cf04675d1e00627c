/*
 * Keeps 27 save slots as files named by slot number in one folder. The constructor makes the
 * folder and writes a blank slot file wherever one is missing. It then reads each slot's header
 * into DataList for display. Save writes the header followed by tagged sections of global game
 * state and refreshes that slot's entry. Load reads the sections back into the existing global
 * lists in the same order.
 */
using Dd_LIB;
using System;

namespace RENSARIA
{
	public class SaveLoad
	{
		public class SaveDataSet
		{
			public bool IsNewData;

			public int DataNum = -1;

			public int Month = -1;

			public int Date = -1;

			public int Hour = -1;

			public int Minute = -1;

			public int SeiryokuNum = -1;

			public string SeiryokuName = "";

			public SaveDataSet(string savefolder, int datanum)
			{
				DdSR ddSR = new DdSR(savefolder + "/" + datanum.ToString() + ".dat", false, false);
				this.DataNum = datanum;
				if (ddSR.ReadString(1) == "New Data")
				{
					this.IsNewData = true;
				}
				else
				{
					this.IsNewData = false;
				}
				// The time line holds month, day, hour and minute joined by commas, as Save and
				// SaveInitData write it.
				string[] time_parts = ddSR.ReadStringSet(1);
				this.Month = int.Parse(time_parts[0]);
				this.Date = int.Parse(time_parts[1]);
				this.Hour = int.Parse(time_parts[2]);
				this.Minute = int.Parse(time_parts[3]);
				this.SeiryokuNum = ddSR.ReadInt(1);
				// -1 marks a slot with no side, as SaveInitData writes it, and such a slot shows a
				// dash.
				if (this.SeiryokuNum != -1)
				{
					this.SeiryokuName = CL14D.GetString(FORMAT.SEIRYOKU, 0, DSEIRYOKU.NAME, this.SeiryokuNum);
				}
				else
				{
					this.SeiryokuName = "-";
				}
				ddSR.End();
			}

			public string GetDateString()
			{
				if (this.IsNewData)
				{
					return "日時：--月--日 --:--";
				}
				// Only the minutes are zero-padded: 9 gives ":09" and 15 gives ":15", while the
				// hour stays unpadded.
				if (this.Minute >= 10)
				{
					return "日時：" + this.Month.ToString() + "月" + this.Date.ToString() + "日 " + this.Hour.ToString() + ":" + this.Minute.ToString();
				}
				return "日時：" + this.Month.ToString() + "月" + this.Date.ToString() + "日 " + this.Hour.ToString() + ":0" + this.Minute.ToString();
			}

			public string GetSeiryokuNameString()
			{
				if (this.SeiryokuNum == -1)
				{
					return "勢力：";
				}
				return "勢力：" + this.SeiryokuName;
			}
		}

		public SaveLoad.SaveDataSet[] DataList;

		private string FolderPath = "";

		public SaveLoad(string path)
		{
			this.FolderPath = path;
			if (!Dd_LIB.DdFolder.IsExistFolder(this.FolderPath))
			{
				Dd_LIB.DdFolder.CreateFolder(this.FolderPath);
			}
			this.DataList = new SaveLoad.SaveDataSet[27];
			for (int i = 0; i < this.DataList.Length; i++)
			{
				// Missing slots get a placeholder first, so the SaveDataSet read below finds a
				// file.
				if (!Dd_LIB.DdFolder.IsExistFile(this.FolderPath + "/" + i.ToString() + ".dat"))
				{
					this.SaveInitData(i);
				}
				this.DataList[i] = new SaveLoad.SaveDataSet(this.FolderPath, i);
			}
		}

		public void SaveInitData(int datanum)
		{
			DdSW ddSW = new DdSW(this.FolderPath + "/" + datanum.ToString() + ".dat");
			ddSW.Write("New Data");
			ddSW.Write(DateTime.Now.Month.ToString() + "," + DateTime.Now.Day.ToString() + "," + DateTime.Now.Hour.ToString() + "," + DateTime.Now.Minute.ToString());
			ddSW.Write(-1);
			ddSW.End();
		}

		public void Save(int datanum)
		{
			DdSW ddSW = new DdSW(this.FolderPath + "/" + datanum.ToString() + ".dat");
			ddSW.Write("SaveData");
			ddSW.Write(DateTime.Now.Month.ToString() + "," + DateTime.Now.Day.ToString() + "," + DateTime.Now.Hour.ToString() + "," + DateTime.Now.Minute.ToString());
			ddSW.Write(GAMEGLOBAL.PlayerSeiryoku);
			ddSW.Write("Info");
			ddSW.Write(GAMEGLOBAL.GameLevel);
			ddSW.Write(GAMEGLOBAL.ClearCondition);
			ddSW.Write(GAMEGLOBAL.ScenarioNum);
			ddSW.Write(GAMEGLOBAL.Overall_Timer);
			ddSW.Write("Seiryoku");
			ddSW.Write(GAMEGLOBAL.SeiryokuDataList.Count);
			for (int i = 0; i < GAMEGLOBAL.SeiryokuDataList.Count; i++)
			{
				GAMEGLOBAL.SeiryokuDataList[i].Save(ddSW);
			}
			ddSW.Write("MapPoint");
			ddSW.Write(GAMEGLOBAL.MapPointDataList.Count);
			for (int i = 0; i < GAMEGLOBAL.MapPointDataList.Count; i++)
			{
				GAMEGLOBAL.MapPointDataList[i].Save(ddSW);
			}
			// This section has no count. Load reads as many entries as YajirushiParam holds at
			// load time, so the list size must match between save and load.
			ddSW.Write("Yajirushi");
			for (int i = 0; i < GAMEGLOBAL.YajirushiParam.Count; i++)
			{
				GAMEGLOBAL.YajirushiParam[i].Save(ddSW);
			}
			ddSW.End();
			// Rereading the header updates the slot's time and side shown in DataList. datanum
			// must be from 0 to 26.
			this.DataList[datanum] = new SaveLoad.SaveDataSet(this.FolderPath, datanum);
		}

		public void Load(int datanum)
		{
			DdSR ddSR = new DdSR(this.FolderPath + "/" + datanum.ToString() + ".dat", false, false);
			// The header text before the player side is read and discarded.
			ddSR.ReadString(2);
			GAMEGLOBAL.PlayerSeiryoku = ddSR.ReadInt(1);
			GAMEGLOBAL.CurSeiryoku = GAMEGLOBAL.PlayerSeiryoku;
			string section = ddSR.ReadString(1);
			// A missing tag only shows a message, and reading goes on from the same position.
			if (section != "Info")
			{
				MsgBox.Show("Info宣言がありません：" + section);
			}
			GAMEGLOBAL.GameLevel = ddSR.ReadInt(1);
			GAMEGLOBAL.ClearCondition = ddSR.ReadInt(1);
			GAMEGLOBAL.ScenarioNum = ddSR.ReadInt(1);
			GAMEGLOBAL.Overall_Timer = ddSR.ReadFloat(1);
			section = ddSR.ReadString(1);
			if (section != "Seiryoku")
			{
				MsgBox.Show("Seiryoku宣言がありません：" + section);
			}
			int seiryoku_count = ddSR.ReadInt(1);
			// Entries load into the existing list by index, so the list must already hold at least
			// the saved count.
			for (int i = 0; i < seiryoku_count; i++)
			{
				GAMEGLOBAL.SeiryokuDataList[i].Load(ddSR);
			}
			section = ddSR.ReadString(1);
			if (section != "MapPoint")
			{
				MsgBox.Show("MapPoint宣言がありません：" + section);
			}
			int mappoint_count = ddSR.ReadInt(1);
			for (int j = 0; j < mappoint_count; j++)
			{
				GAMEGLOBAL.MapPointDataList[j].Load(ddSR);
			}
			section = ddSR.ReadString(1);
			if (section != "Yajirushi")
			{
				MsgBox.Show("Yajirushi宣言がありません：" + section);
			}
			for (int k = 0; k < GAMEGLOBAL.YajirushiParam.Count; k++)
			{
				GAMEGLOBAL.YajirushiParam[k].Load(ddSR);
			}
			ddSR.End();
		}
	}
}
