using System.Runtime.Serialization;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Saved layout of the main window: size (0 while none was saved), maximized, the left pane's
    /// width and visibility, and what closing the window does.
    /// </summary>
    [DataContract(Namespace = "")]
    public class QuickEditorFormSetting
    {
        [DataMember]
        public int Width { get; set; }

        [DataMember]
        public int Height { get; set; }

        [DataMember]
        public bool IsMaximum { get; set; }

        [DataMember]
        public int SplitDistance { get; set; }

        [DataMember]
        public bool IsHideLeftPanel { get; set; }

        /// <summary>
        /// Closing the window hides it in the system tray instead of ending the program.
        /// </summary>
        [DataMember]
        public bool IsMinimizeToSystemTray { get; set; }

        /// <summary>
        /// The notice asking what closing the window should do is not shown again.
        /// </summary>
        [DataMember]
        public bool NeverNotified { get; set; }
    }
}
