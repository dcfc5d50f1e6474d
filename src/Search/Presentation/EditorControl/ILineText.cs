/*
 * A layout element that holds text, measures its size with a Graphics and font, and draws itself
 * into a rectangle.
 */
using System;
using System.Drawing;
    
namespace GarveRel.Search.Presentation.EditorControl
{
	public interface ILineText : ILayout
	{
		String Text { get; set; }
		void UpdateTextSize(Graphics g, Font font);
		void Draw(Graphics g, Font font, Brush brush, Rectangle rect);
	}
}
