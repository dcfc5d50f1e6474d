using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GarveRel.Search.Presentation.Styles;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// The runtime theme: the named styles of the controls and the images of the program, read
    /// from a theme file. Images of 16x16 and 32x32 pixels sit in image lists; others are kept
    /// by name in NonstandardImages.
    /// </summary>
    public class Theme
    {
        private readonly Images images = new Images();
        private readonly Dictionary<Type, Dictionary<string, IStyle>> styles = new Dictionary<Type, Dictionary<string, IStyle>>();

        public Theme(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public ImageList Pixel16ImageList
        {
            get { return images.Pixel16ImageList; }
        }

        public ImageList Pixel32ImageList
        {
            get { return images.Pixel32ImageList; }
        }

        public Dictionary<string, Image> NonstandardImages
        {
            get { return images.NonstandardImages; }
        }

        /// <summary>
        /// Reads a theme file:
        /// &lt;Theme&gt;&lt;Images&gt;&lt;Image name="…" resource="…"/&gt;…&lt;/Images&gt;&lt;Styles&gt;&lt;ToolStrip name="…"&gt;…&lt;/Styles&gt;&lt;/Theme&gt;.
        /// Images are read from the resources of this assembly. A style replaces an earlier one
        /// of the same kind and name; unknown elements are skipped.
        /// </summary>
        public void LoadThemeStyles(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    switch (reader.Name)
                    {
                        case "Image":
                            LoadImage(reader);
                            break;
                        case "ToolStrip":
                            AddStyle(new ToolStripStyle().LoadFromXml(reader));
                            break;
                        case "Button":
                            AddStyle(new ButtonStyle().LoadFromXml(reader));
                            break;
                        case "TabControl":
                            AddStyle(new TabControlStyle().LoadFromXml(reader));
                            break;
                    }
                }
            }
        }

        private void LoadImage(XmlReader reader)
        {
            string name = reader.GetAttribute("name");
            string resource = reader.GetAttribute("resource");
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(resource))
            {
                return;
            }
            Assembly assembly = typeof(Theme).Assembly;
            if (assembly.GetManifestResourceInfo(resource) != null)
            {
                images.AddFromResource(name, resource, assembly);
            }
        }

        private void AddStyle(IStyle style)
        {
            if (string.IsNullOrEmpty(style.Name))
            {
                return;
            }
            Dictionary<string, IStyle> byName;
            if (!styles.TryGetValue(style.GetType(), out byName))
            {
                byName = new Dictionary<string, IStyle>(StringComparer.OrdinalIgnoreCase);
                styles.Add(style.GetType(), byName);
            }
            byName[style.Name] = style;
        }

        /// <summary>
        /// The style of the kind T with the given name; default(T) (the empty style) when the
        /// theme has none.
        /// </summary>
        public T GetStyle<T>(string name) where T : IStyle
        {
            Dictionary<string, IStyle> byName;
            IStyle style;
            if (!string.IsNullOrEmpty(name) && styles.TryGetValue(typeof(T), out byName) && byName.TryGetValue(name, out style))
            {
                return (T)style;
            }
            return default(T);
        }

        /// <summary>
        /// Index of the 16x16 image in Pixel16ImageList, or -1.
        /// </summary>
        public int GetPixel16ImageIndex(string name)
        {
            return images.GetPixel16ImageIndex(name);
        }

        public int GetPixel32ImageIndex(string name)
        {
            return images.GetPixel32ImageIndex(name);
        }

        /// <summary>
        /// The 16x16 image of that name, or null.
        /// </summary>
        public Image GetPixel16Image(string name)
        {
            int index = images.GetPixel16ImageIndex(name);
            return index < 0 ? null : images.Pixel16ImageList.Images[index];
        }

        public Image GetPixel32Image(string name)
        {
            int index = images.GetPixel32ImageIndex(name);
            return index < 0 ? null : images.Pixel32ImageList.Images[index];
        }

        /// <summary>
        /// The 16x16 image of that name as an icon, or null.
        /// </summary>
        public Icon GetPixel16Icon(string name)
        {
            Bitmap bitmap = GetPixel16Image(name) as Bitmap;
            if (bitmap == null)
            {
                return null;
            }
            return Icon.FromHandle(bitmap.GetHicon());
        }

        /// <summary>
        /// An image of another size than 16x16 or 32x32, or null.
        /// </summary>
        public Image GetNonstandardImage(string name)
        {
            Image image;
            return images.NonstandardImages.TryGetValue(name, out image) ? image : null;
        }
    }
}
