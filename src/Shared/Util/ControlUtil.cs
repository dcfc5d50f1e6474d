/*
 * Static helpers that place WinForms controls in a row, each starting span pixels to the right of
 * the one before it. Both walk the array in order, so each control's position depends on the
 * control just moved. One version also moves text boxes, buttons and labels up or down by a fixed
 * offset, depending on the type of the first control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Shared.Util
{
    /// <summary>
    /// 帮助类：ControlUtil
    /// </summary>
    public class ControlUtil
    {
        private ControlUtil()
        {
        }

        /// <summary>
        /// 横向排列控件
        /// </summary>
        /// <remarks>
        /// 这个要废除，可以用panel和TableLayoutPanel达到相同的效果。
        /// </remarks>
        /// <param name="controls">要横向排列的控件组</param>
        /// <param name="span">控件之前的间隔</param>
        [Obsolete("这个函数尽量不要使用，可以用panel和TableLayoutPanel达到相同的效果。")]
        public static void ArrangeControlsHorizontalLocation(Control[] controls, int span)
        {
            // With fewer than two controls there is nothing to move; controls[0] is never
            // repositioned and anchors the row.
            if (controls == null || controls.Length <= 1)
            {
                return;
            }
            int index = 0;
            // 对齐的时候，在Label附近的文本框该往上走
            int textBoxUp = 3;// It's an empirical value.
            for (int i = 1; i < controls.Length; i++)
            {
                int posx, posy;
                // A previous control at X 10 with width 80 and span 5 puts this one at X 95, on
                // the previous control's Y.
                posx = (controls[index].Location.X + controls[index].Size.Width + span);
                posy = (controls[index].Location.Y);
                // This test is true only when the first control's runtime type is Label or a base
                // type of Label, not a subclass of it; the else branch tests in the other
                // direction and so accepts subclasses of TextBox and Label.
                if (controls[0].GetType().IsAssignableFrom(typeof(Label)))
                {
                    if (controls[i].GetType().IsAssignableFrom(typeof(TextBox))
                        || controls[i].GetType().IsAssignableFrom(typeof(Button)))
                    {
                        posy -= textBoxUp;
                    }
                }
                else
                {
                    if (typeof(TextBox).IsAssignableFrom(controls[0].GetType())
                        && typeof(Label).IsAssignableFrom(controls[i].GetType()))
                    {
                        posy += textBoxUp;
                    }
                }
                controls[i].Location = new Point(posx, posy);
                index = i;
            }

        }
        [Obsolete("这个函数尽量不要使用，可以用panel和TableLayoutPanel达到相同的效果。")]
        public static void AlignControlsHorizontalLocation(Control[] controls, int span)
        {
            if (controls == null || controls.Length <= 1)
            {
                return;
            }
            int index = 0;
            for (int i = 1; i < controls.Length; i++)
            {
                int posx, posy;
                posx = (controls[index].Location.X + controls[index].Size.Width + span);
                posy = (controls[index].Location.Y);
                controls[i].Location = new Point(posx, posy);
                index = i;
            }
        }

    }

}
