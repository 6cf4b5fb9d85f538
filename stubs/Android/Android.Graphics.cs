// STAND-IN de Android.Graphics y Android.Graphics.Drawables (Mono.Android): colores, estilos de letra, imágenes de
// los recursos (con el tamaño de su PNG) y un Canvas que anota lo que se dibuja en él.
using System.Collections.Generic;
using Android.Content.Res;

namespace Android.Graphics
{
    public readonly struct Color
    {
        private Color(string name) => Name = name;

        public string Name { get; }

        public static Color AliceBlue => new Color(nameof(AliceBlue));

        public static Color IndianRed => new Color(nameof(IndianRed));

        public static Color Transparent => new Color(nameof(Transparent));

        public override string ToString() => Name;
    }

    public class Typeface
    {
    }

    public enum TypefaceStyle
    {
        Bold = 1,
        Italic = 2
    }

    public class Bitmap
    {
        internal Bitmap((string Nombre, int Ancho, int Alto) imagen) => Name = imagen.Nombre;

        /// <summary>El recurso del que se leyó.</summary>
        public string Name { get; }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeResource(Resources res, int id) => new Bitmap(res.Imagen(id));
    }

    public class Canvas
    {
        /// <summary>Lo dibujado, en orden: qué y dónde (izquierda, arriba, derecha, abajo).</summary>
        public IList<string> Drawn { get; } = new List<string>();
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
        internal Drawable(string name, int width, int height)
        {
            Name = name;
            IntrinsicWidth = width;
            IntrinsicHeight = height;
        }

        internal Drawable((string Nombre, int Ancho, int Alto) imagen) : this(imagen.Nombre, imagen.Ancho, imagen.Alto)
        {
        }

        public string Name { get; }

        public int IntrinsicWidth { get; }

        public int IntrinsicHeight { get; }

        public (int Left, int Top, int Right, int Bottom) Bounds { get; private set; }

        public void SetBounds(int left, int top, int right, int bottom) => Bounds = (left, top, right, bottom);

        public void Draw(Canvas canvas) => canvas.Drawn.Add($"{Name} {Bounds}");
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) : base(color.Name, -1, -1)
        {
        }
    }
}
