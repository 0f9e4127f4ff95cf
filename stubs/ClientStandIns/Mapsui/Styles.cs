// Stand-in for Mapsui (not served here): Mapsui.Styles' symbol style, colours, brush, pen and the registry of symbol bitmaps.
using System.Collections.Generic;

namespace Mapsui.Styles
{
    public interface IStyle { }

    public class SymbolStyle : IStyle
    {
        public int BitmapId { get; set; } = -1;
        public double SymbolScale { get; set; } = 1;
        public Offset SymbolOffset { get; set; } = new Offset(0, 0);
        public float Opacity { get; set; } = 1;
        public Brush Fill { get; set; }
        public Pen Outline { get; set; }
        public Pen Line { get; set; }
    }

    public class Offset
    {
        public Offset(double x, double y, bool isRelative = false)
        {
            X = x;
            Y = y;
            IsRelative = isRelative;
        }

        public double X { get; }
        public double Y { get; }
        public bool IsRelative { get; }
    }

    public class Color
    {
        public Color(int red, int green, int blue, int alpha = 255)
        {
            R = red;
            G = green;
            B = blue;
            A = alpha;
        }

        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
        public int A { get; set; }

        public static Color FromArgb(int a, int r, int g, int b) => new Color(r, g, b, a);

        public static Color Black => new Color(0, 0, 0);
        public static Color Red => new Color(255, 0, 0);
        public static Color Green => new Color(0, 128, 0);
        public static Color Blue => new Color(0, 0, 255);
    }

    public class Brush
    {
        public Brush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public class Pen
    {
        public Pen() { }

        public Pen(Color color, double width = 1)
        {
            Color = color;
            Width = width;
        }

        public Color Color { get; set; }
        public double Width { get; set; } = 1;
    }

    // Keeps each registered bitmap (the stream of an image) under the id a SymbolStyle names.
    public class BitmapRegistry
    {
        private readonly List<object> _bitmaps = new List<object>();

        public static BitmapRegistry Instance { get; } = new BitmapRegistry();

        public int Register(object bitmapData)
        {
            lock (_bitmaps)
            {
                _bitmaps.Add(bitmapData);
                return _bitmaps.Count - 1;
            }
        }

        public object Get(int id)
        {
            lock (_bitmaps) return _bitmaps[id];
        }
    }
}

// The map page imports this namespace; nothing in it is called.
namespace Mapsui.Styles.Thematics
{
    public interface IThemeStyle : Mapsui.Styles.IStyle { }
}
