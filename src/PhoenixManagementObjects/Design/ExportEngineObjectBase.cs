/*
 * Abstract base for exporters that write to a caller-supplied StreamWriter. A subclass implements
 * ExportObject to write one ExportSource, and Dispose closes the writer only when the instance was
 * told at construction that it owns it.
 */
using System;
using System.IO;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// 输出引擎(专用于输出到HTML)
    /// </summary>
    public abstract class ExportEngineObjectBase : IDisposable
    {
        protected bool completedCloseWriter;
        protected StreamWriter writer;

        protected PhoenixObjectToExpHTML toHTMLTool;

        public abstract void ExportObject(ExportSource exportSource);

        protected ExportEngineObjectBase(StreamWriter writer)
            : this(writer, true)
        {
        }

        /// <summary>
        /// Rejects a null writer. Pass false for completedCloseWriter to keep the writer open after
        /// Dispose so the caller can go on using it.
        /// </summary>
        protected ExportEngineObjectBase(StreamWriter writer, bool completedCloseWriter)
        {
            if (writer == null)
            {
                throw new ArgumentNullException();
            }
            this.writer = writer;
            this.completedCloseWriter = completedCloseWriter;
        }

        #region IDisposable 成员

        public virtual void Dispose()
        {
            if (this.completedCloseWriter)
            {
                this.writer.Close();
                this.writer.Dispose();
            }
        }

        #endregion
    }
}
