using System;

namespace GarveRel.Beidou.Design.EditTool.IconsLib
{
    /// <summary>
    /// Numbers are explicit, so reordering members keeps each integer meaning.
    /// </summary>
    public enum PicContainerShowMode
    {
        /// <summary>
        /// 显示图片组
        /// </summary>
        Single = 0,

        /// <summary>
        /// 显示图库
        /// </summary>
        IconsLib = 1
    }
}
