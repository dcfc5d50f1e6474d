/*
 * Carries a preview type and a boolean flag as event data; the constructor sets both, and private
 * setters keep them unchangeable from outside the class.
 */
using System;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard
{
    /// <summary>
    /// 指示预览按钮状态
    /// </summary>
    public class PreviewEvent : EventArgs
    {
        /// <summary>
        /// 预览类型
        /// </summary>
        public ImportPreviewType PreviewType { get; private set; }
        /// <summary>
        /// 按钮是否可见
        /// </summary>
        public bool Enable { get; private set; }
        /// <summary>
        /// Both arguments are stored as given, with no checks.
        /// </summary>
        public PreviewEvent(ImportPreviewType type,bool enable)
        {
            this.PreviewType = type;
            this.Enable = enable;
        }
    }
}
