/*
 * Base for background tasks that do online work. A subclass implements TryDoOnlineWork, and
 * TryDoWork runs it, turning any thrown exception into one of three error flags plus a message
 * instead of letting it escape. Two static helpers look across many tasks: one merges their
 * distinct error lines, and the other reports whether every task failed.
 */
using GarveRel.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace GarveRel.SEMObjects
{
    public abstract class WebTaskBase : SubThreadTaskBase
    {
        protected abstract bool TryDoOnlineWork();

        public bool HasPasswordError { get; private set; }
        public bool HasWebError { get; private set; }
        public bool HasApiFailure { get; private set; }
        public string ErrorMessage { get; private set; }

        public bool HasError
        {
            get { return HasPasswordError || HasWebError || HasApiFailure; }
        }

        /// <summary>
        /// The password exception must be caught before the general Exception clause, or it would
        /// land in HasApiFailure. A result from TryDoOnlineWork, true or false, passes through
        /// unchanged.
        /// </summary>
        protected override bool TryDoWork(TaskProgressState taskProcessState)
        {
            try
            {
                return TryDoOnlineWork();
            }
            catch (SEMObjectOnlineServiceErroPSDException ex)
            {
                HasPasswordError = true;
                this.ErrorMessage = ex.Message;
            }
            catch (WebException)
            {
                HasWebError = true;
                this.ErrorMessage = SR.Web_Error;
            }
            catch (Exception ex)
            {
                this.HasApiFailure = true;
                this.ErrorMessage = ex.Message;
            }

            // Reached only after a caught exception, so a failed attempt returns false with
            // exactly one flag and ErrorMessage set.
            return false;
        }

        public static string GetAllWebTasksErrorMessage(IEnumerable<WebTaskBase> tasks)
        {
            var message = new HashSet<string>();
            foreach (var task in tasks)
            {
                if (task.HasError && !string.IsNullOrEmpty(task.ErrorMessage))
                {
                    // Splitting on new lines and merging into a HashSet drops repeated lines: a
                    // task failing with "A" and "B" on two lines and another with "B" give "A" and
                    // "B" once each.
                    message.UnionWith(task.ErrorMessage.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            if (message.Count == 0)
            {
                return string.Empty;
            }
            else
            {
                return string.Join(Environment.NewLine, message.ToArray());
            }
        }

        public static bool CheckAllWebTasksFailed(IEnumerable<WebTaskBase> tasks)
        {
            // All returns true for an empty sequence, so passing no tasks counts as every task
            // failing.
            return tasks.All(t => t.HasError);
        }
    }
}
