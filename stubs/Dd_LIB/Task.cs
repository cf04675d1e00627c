// Stand-in for the maker's game library (Dd_LIB): tasks and the task manager, working for real.
using System.Collections.Generic;

namespace Dd_LIB
{
    public delegate void taskMainFunc();

    public enum TaskType
    {
        SEEN
    }

    /// <summary>A unit of work run once a frame: MainFunc[FuncNumber].</summary>
    public class Task
    {
        public taskMainFunc[] MainFunc;
        public int FuncNumber;

        public virtual void End()
        {
        }
    }

    public static class TaskManager
    {
        private class Entry
        {
            public Task Task;
            public int Priority;
            public bool Killed;
        }

        private static List<Entry> Tasks = new List<Entry>();

        /// <summary>Lower priority numbers run first; equal numbers run in the order added.</summary>
        public static void Add(Task task, TaskType type, int priority)
        {
            int at = Tasks.FindLastIndex(e => e.Priority <= priority) + 1;
            Tasks.Insert(at, new Entry { Task = task, Priority = priority });
        }

        public static void TargetKill(Task task)
        {
            foreach (Entry entry in Tasks)
            {
                if (entry.Task == task)
                {
                    entry.Killed = true;
                }
            }
            Tasks.RemoveAll(e => e.Task == task);
        }

        public static void Clear()
        {
            Tasks.Clear();
        }

        /// <summary>
        /// One pass over the tasks as they stood when it began: tasks added during the pass run
        /// from the next frame, and a task removed during the pass does not run again.
        /// </summary>
        public static void Run()
        {
            foreach (Entry entry in Tasks.ToArray())
            {
                if (!entry.Killed)
                {
                    entry.Task.MainFunc[entry.Task.FuncNumber]();
                }
            }
        }
    }
}
