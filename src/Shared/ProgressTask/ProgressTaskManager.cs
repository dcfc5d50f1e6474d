using System;
using System.Collections.Generic;

namespace GarveRel.Shared.ProgressTask
{
    /// <summary>
    /// Turns weighted, nested steps into one progress value for the whole job. BeginAllTasks
    /// starts a job covering 0..1; each added task takes its weight's share of the current level,
    /// after the tasks added before it; BeginNewTaskLevel opens a level inside the open task (or
    /// inside what is left of the current level) so its own tasks divide that range again.
    /// </summary>
    public class ProgressTaskManager
    {
        /// <summary>
        /// The scale TryGetProgress reports on.
        /// </summary>
        public const int MaxProgress = 100;

        private static readonly ProgressTaskManager instance = new ProgressTaskManager();

        private class Level
        {
            public double Start;
            public double End;
            public double Cursor;
            public ProgressTask OpenTask;
        }

        private readonly object syncObj = new object();
        private readonly Stack<Level> levels = new Stack<Level>();
        private double current;

        private ProgressTaskManager()
        {
        }

        public static ProgressTaskManager Instance
        {
            get { return instance; }
        }

        public void BeginAllTasks()
        {
            lock (syncObj)
            {
                levels.Clear();
                levels.Push(new Level { Start = 0, End = 1, Cursor = 0 });
                current = 0;
            }
        }

        public void EndAllTasks()
        {
            lock (syncObj)
            {
                if (levels.Count > 0)
                    current = 1;
                levels.Clear();
            }
        }

        public void BeginNewTaskLevel()
        {
            lock (syncObj)
            {
                if (levels.Count == 0)
                    return;
                Level parent = levels.Peek();
                Level level = new Level();
                if (parent.OpenTask != null && !parent.OpenTask.Ended)
                {
                    level.Start = parent.OpenTask.Start;
                    level.End = parent.OpenTask.Start + parent.OpenTask.Span;
                }
                else
                {
                    level.Start = parent.Cursor;
                    level.End = parent.End;
                }
                level.Cursor = level.Start;
                levels.Push(level);
            }
        }

        public void EndNewTaskLevel()
        {
            lock (syncObj)
            {
                // The root level opened by BeginAllTasks stays until EndAllTasks.
                if (levels.Count > 1)
                {
                    Level level = levels.Pop();
                    current = Math.Max(current, level.End);
                }
            }
        }

        public void AddProgressTask(ProgressTask task)
        {
            lock (syncObj)
            {
                if (task == null || levels.Count == 0)
                    return;
                Level level = levels.Peek();
                double span = (level.End - level.Start) * Math.Max(0, task.Weight);
                task.Start = level.Cursor;
                task.Span = Math.Min(span, level.End - level.Cursor);
                task.Ended = false;
                level.Cursor = task.Start + task.Span;
                level.OpenTask = task;
            }
        }

        public void ReportProgress(ProgressTask task, int progress, int maxProgress)
        {
            lock (syncObj)
            {
                if (task == null || task.Ended || levels.Count == 0 || maxProgress <= 0)
                    return;
                double done = Math.Min(1.0, Math.Max(0.0, (double)progress / maxProgress));
                current = Math.Max(current, task.Start + task.Span * done);
            }
        }

        public void EndProgressTask(ProgressTask task)
        {
            lock (syncObj)
            {
                if (task == null || levels.Count == 0)
                    return;
                task.Ended = true;
                current = Math.Max(current, task.Start + task.Span);
            }
        }

        /// <summary>
        /// Returns 0 and the job's progress on a 0..MaxProgress scale while a job is running
        /// (between BeginAllTasks and EndAllTasks); otherwise returns -1 and zeros.
        /// </summary>
        public int TryGetProgress(out int currentProgress, out int maxProgress)
        {
            lock (syncObj)
            {
                if (levels.Count == 0)
                {
                    currentProgress = 0;
                    maxProgress = 0;
                    return -1;
                }
                maxProgress = MaxProgress;
                currentProgress = (int)Math.Round(Math.Min(1.0, current) * MaxProgress);
                return 0;
            }
        }
    }
}
