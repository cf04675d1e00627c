// Stand-in for the maker's game library (Dd_LIB): the table data set, the save-file writer and
// reader, and folder access. All of it works for real on the file system.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Dd_LIB
{
    /// <summary>
    /// Tables read from a folder: one UTF-8 text file per format and sheet, named
    /// "format_sheet.tsv". The first line names the columns; each later line is one row, its cells
    /// separated by tabs.
    /// </summary>
    public class DdDataSet
    {
        private Dictionary<(int, int), List<string[]>> Tables = new Dictionary<(int, int), List<string[]>>();

        public void Load(string folder)
        {
            foreach (string file in Directory.GetFiles(folder, "*.tsv"))
            {
                string[] key = Path.GetFileNameWithoutExtension(file).Split('_');
                List<string[]> rows = new List<string[]>();
                string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].Trim() != "")
                    {
                        rows.Add(lines[i].Split('\t'));
                    }
                }
                Tables[(int.Parse(key[0]), int.Parse(key[1]))] = rows;
            }
        }

        public string GetData_S(int format, int sheet, int column, int row)
        {
            return Tables[(format, sheet)][row][column];
        }

        /// <summary>The number of rows in a sheet, 0 for a sheet that is not there.</summary>
        public int GetData_S_Num(int format, int sheet, int column)
        {
            List<string[]> rows;
            return Tables.TryGetValue((format, sheet), out rows) ? rows.Count : 0;
        }

        public void SetData_S(int format, int sheet, int column, int row, string value)
        {
            Tables[(format, sheet)][row][column] = value;
        }
    }

    /// <summary>Writes one value a line; numbers in the invariant culture.</summary>
    public class DdSW
    {
        private StreamWriter Writer;

        public DdSW(string path)
        {
            Writer = new StreamWriter(path, false, new UTF8Encoding(false));
        }

        public void Write(string value)
        {
            Writer.WriteLine(value);
        }

        public void Write(int value)
        {
            Writer.WriteLine(value.ToString(CultureInfo.InvariantCulture));
        }

        public void Write(float value)
        {
            Writer.WriteLine(value.ToString("R", CultureInfo.InvariantCulture));
        }

        public void End()
        {
            Writer.Dispose();
        }
    }

    /// <summary>Reads back what DdSW wrote, a line at a time.</summary>
    public class DdSR
    {
        private string[] Lines;
        private int Position;

        public DdSR(string path, bool iszip, bool isencrypted)
        {
            Lines = File.ReadAllLines(path, Encoding.UTF8);
        }

        /// <summary>Steps num lines on and returns the last of them.</summary>
        public string ReadString(int num)
        {
            Position += num;
            return Lines[Position - 1];
        }

        /// <summary>Steps num lines on and splits the last of them at commas.</summary>
        public string[] ReadStringSet(int num)
        {
            return ReadString(num).Split(',');
        }

        public int ReadInt(int num)
        {
            return int.Parse(ReadString(num), CultureInfo.InvariantCulture);
        }

        public float ReadFloat(int num)
        {
            return float.Parse(ReadString(num), CultureInfo.InvariantCulture);
        }

        public void End()
        {
        }
    }

    public static class DdFolder
    {
        public static bool IsExistFolder(string path)
        {
            return Directory.Exists(path);
        }

        public static bool IsExistFile(string path)
        {
            return File.Exists(path);
        }

        public static void CreateFolder(string path)
        {
            Directory.CreateDirectory(path);
        }
    }
}
