/*
 * Wraps the global data set in G_Data.DataSet with typed getters, a setter and a linear search,
 * each keyed by format, line number, part and sub-index. In debug runs it can also drive a grid
 * editor window. Only ShowEditor(true) creates Editor, so it must run before Init with debug on
 * and before UpDateEditor.
 */
using Dd_EDIT;
using Dd_LIB;

namespace RENSARIA
{
	public static class CL14D
	{
		public static GridEditorForm Editor;

		public static void ShowEditor(bool isdebug)
		{
			if (isdebug)
			{
				CL14D.Editor = new GridEditorForm();
				CL14D.Editor.Show();
			}
		}

		public static void Init(string data_path, bool isdebug)
		{
			G_Data.DataSet = new DdDataSet();
			G_Data.DataSet.Load(data_path);
			if (isdebug)
			{
				CL14D.Editor.SetDataFromGData();
				CL14D.Editor.SetFileNameToTitle();
			}
		}

		/// <summary>
		/// fpart is unboxed to int, so it must hold a boxed int or an int-based enum. int.Parse
		/// throws when the stored text is not an integer.
		/// </summary>
		public static int GetInt(FORMAT format, int lnum, object fpart, int snum)
		{
			return int.Parse(G_Data.DataSet.GetData_S((int)format, lnum, (int)fpart, snum));
		}

		public static float GetFloat(FORMAT format, int lnum, object fpart, int snum)
		{
			return float.Parse(G_Data.DataSet.GetData_S((int)format, lnum, (int)fpart, snum));
		}

		public static string GetString(FORMAT format, int lnum, object fpart, int snum)
		{
			return G_Data.DataSet.GetData_S((int)format, lnum, (int)fpart, snum);
		}

		public static int GetDataNum(FORMAT format, int lnum)
		{
			return G_Data.DataSet.GetData_S_Num((int)format, lnum, 0);
		}

		/// <summary>
		/// Scans sub-indices from 0 up to the count for this line and returns the first whose field
		/// under part equals search_text exactly. Returns -1 when none match or the count is zero.
		/// </summary>
		public static int SearchData(FORMAT format, int lnum, object part, string search_text)
		{
			int result = -1;
			int data_S_Num = G_Data.DataSet.GetData_S_Num((int)format, lnum, 0);
			for (int i = 0; i < data_S_Num; i++)
			{
				if (G_Data.DataSet.GetData_S((int)format, lnum, (int)part, i) == search_text)
				{
					result = i;
					break;
				}
			}
			return result;
		}

		public static void SetInt(FORMAT format, int lnum, object fpart, int snum, int setnum)
		{
			G_Data.DataSet.SetData_S((int)format, lnum, (int)fpart, snum, setnum.ToString());
		}

		public static void UpDateEditor()
		{
			CL14D.Editor.SetDataFromGData();
		}
	}
}
