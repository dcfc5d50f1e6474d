using System.Xml;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// 定义图案的颜色方案
    /// </summary>
    public struct StyleColorSuite
    {
        /// <summary>
        /// 一个空白的方案
        /// </summary>
        public static readonly StyleColorSuite Empty = new StyleColorSuite();

        /// <summary>
        /// 获取一个值，该值表明当前的颜色方案不包含任何颜色信息。
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // The suite is empty only if all eight state colours are empty. A single set
                // colour makes it non-empty.
                return NormalColor.IsEmpty && HoveringColor.IsEmpty && PressedColor.IsEmpty
                    && DisabledColor.IsEmpty && CheckedColor.IsEmpty && HoveringCheckedColor.IsEmpty
                    && PressedCheckedColor.IsEmpty && DisabledCheckedColor.IsEmpty;
            }
        }

        /// <summary>
        /// 获取或设置按钮没有被操作时的颜色
        /// </summary>
        public StyleColor NormalColor { get; set; }

        /// <summary>
        /// 获取或设置按钮帽子盖显示时的颜色
        /// </summary>
        public StyleColor HoveringColor { get; set; }

        /// <summary>
        /// 获取或设置按钮被按下时的颜色
        /// </summary>
        public StyleColor PressedColor { get; set; }

        /// <summary>
        /// 获取或设置按钮禁用时所使用的颜色
        /// </summary>
        public StyleColor DisabledColor { get; set; }

        /// <summary>
        /// 获取或设置当按钮被选中时所使用的颜色
        /// </summary>
        public StyleColor CheckedColor { get; set; }

        /// <summary>
        /// 获取或设置当按钮被选中且呈帽子盖显示时的颜色。
        /// </summary>
        public StyleColor HoveringCheckedColor { get; set; }

        /// <summary>
        /// 获取或设置当按钮被选中且被按下时的颜色。
        /// </summary>
        public StyleColor PressedCheckedColor { get; set; }

        /// <summary>
        /// 获取或设置当按钮被选中且被禁用时的颜色。
        /// </summary>
        public StyleColor DisabledCheckedColor { get; set; }

        /// <summary>
        /// 从 XML 流中读取颜色方案的内容。
        /// </summary>
        /// <param name="reader">要读取的 XML 流 （使用此命令打开）。</param>
        /// <returns>颜色方案对象。</returns>
        public StyleColorSuite LoadFromXml(XmlReader reader)
        {
            int readerDepth = reader.Depth;
            // Stops when the reader returns to the depth it started at or above, so only descendants of the
            // current element are read. If the reader starts on an empty element, the next node is
            // already a sibling or the parent's end tag, and nothing inside it is read.
            while (reader.Read() && readerDepth < reader.Depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Unknown element names are ignored, and a repeated name overwrites the
                    // earlier value, so the last occurrence wins.
                    switch (reader.Name)
                    {
                        case "NormalColor":
                            NormalColor = new StyleColor().LoadFromXml(reader);
                            break;
                        case "HoveringColor":
                            HoveringColor = new StyleColor().LoadFromXml(reader);
                            break;
                        case "PressedColor":
                            PressedColor = new StyleColor().LoadFromXml(reader);
                            break;
                        case "DisabledColor":
                            DisabledColor = new StyleColor().LoadFromXml(reader);
                            break;
                        case "CheckedColor":
                            CheckedColor = new StyleColor().LoadFromXml(reader);
                            break;
                        case "HoveringCheckedColor":
                            HoveringCheckedColor = new StyleColor().LoadFromXml(reader);
                            break;
                        case "PressedCheckedColor":
                            PressedCheckedColor = new StyleColor().LoadFromXml(reader);
                            break;
                        case "DisabledCheckedColor":
                            DisabledCheckedColor = new StyleColor().LoadFromXml(reader);
                            break;
                    }
                }
            }
            // This is a struct, so the loaded values are on this copy and are also returned. A
            // caller working on a copy, such as Empty, must use the return value.
            return this;
        }

        /// <summary>
        /// 将颜色方案的内容写入 XML 流
        /// </summary>
        /// <param name="writer">要写入的 XML 流（使用此命令打开）。</param>
        public void WriteToXml(XmlWriter writer)
        {
            // Empty colours are skipped, so a suite that is fully empty writes an empty ColorSuite
            // element. Loading it back leaves every colour empty.
            writer.WriteStartElement("ColorSuite");
            if (!NormalColor.IsEmpty) { NormalColor.WriteToXml(writer, "NormalColor"); }
            if (!HoveringColor.IsEmpty) { HoveringColor.WriteToXml(writer, "HoveringColor"); }
            if (!PressedColor.IsEmpty) { PressedColor.WriteToXml(writer, "PressedColor"); }
            if (!DisabledColor.IsEmpty) { DisabledColor.WriteToXml(writer, "DisabledColor"); }
            if (!CheckedColor.IsEmpty) { CheckedColor.WriteToXml(writer, "CheckedColor"); }
            if (!HoveringCheckedColor.IsEmpty) { HoveringCheckedColor.WriteToXml(writer, "HoveringCheckedColor"); }
            if (!PressedCheckedColor.IsEmpty) { PressedCheckedColor.WriteToXml(writer, "PressedCheckedColor"); }
            if (!DisabledCheckedColor.IsEmpty) { DisabledCheckedColor.WriteToXml(writer, "DisabledCheckedColor"); }
            writer.WriteEndElement();
        }
    }
}
