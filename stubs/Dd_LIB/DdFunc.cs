// Stand-in for the maker's game library (Dd_LIB): general helper functions, working for real.
using System;
using System.Collections.Generic;

namespace Dd_LIB
{
    public static class DdFunc
    {
        private static Random Rand = new Random();

        /// <summary>Ends one object; a null is skipped.</summary>
        public static void End(IDdEnd obj)
        {
            if (obj != null)
            {
                obj.End();
            }
        }

        /// <summary>Ends every object of an array or a list; nulls are skipped.</summary>
        public static void End(IEnumerable<IDdEnd> list)
        {
            if (list == null)
            {
                return;
            }
            foreach (IDdEnd obj in list)
            {
                End(obj);
            }
        }

        /// <summary>A random number from min to max, both included.</summary>
        public static int GetRandomNum(int min, int max)
        {
            return Rand.Next(min, max + 1);
        }

        /// <summary>True with the given chance in percent.</summary>
        public static bool GetRandomTrue(int percent)
        {
            return Rand.Next(100) < percent;
        }

        public static float GetDistance(int x1, int y1, int x2, int y2)
        {
            return (float)Math.Sqrt((double)(x2 - x1) * (x2 - x1) + (double)(y2 - y1) * (y2 - y1));
        }

        /// <summary>Whether the point lies in the window, widened by margin on every side.</summary>
        public static bool IsObjectInScreen(int x, int y, int margin)
        {
            return -margin <= x && x <= GV.G_Main.Window_Width + margin && -margin <= y && y <= GV.G_Main.Window_Height + margin;
        }

        /// <summary>The list without repeats, keeping first occurrences in order.</summary>
        public static List<int> DeleteDuplicatedNumFromList(List<int> list)
        {
            List<int> result = new List<int>();
            foreach (int num in list)
            {
                if (!result.Contains(num))
                {
                    result.Add(num);
                }
            }
            return result;
        }

        /// <summary>
        /// Each value's rank, 0 for the largest; entries equal to skip are left out of the ranking
        /// and get -1.
        /// </summary>
        public static int[] GetOrderArray(int[] values, int skip)
        {
            int[] order = new int[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                order[i] = -1;
                if (values[i] == skip)
                {
                    continue;
                }
                order[i] = 0;
                foreach (int other in values)
                {
                    if (other != skip && other > values[i])
                    {
                        order[i]++;
                    }
                }
            }
            return order;
        }

        /// <summary>The index of the smallest value, -1 for an empty array.</summary>
        public static int GetSmallestNumInAllay(int[] values)
        {
            int index = -1;
            for (int i = 0; i < values.Length; i++)
            {
                if (index == -1 || values[i] < values[index])
                {
                    index = i;
                }
            }
            return index;
        }
    }
}
