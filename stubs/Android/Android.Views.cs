// STAND-IN de Android.Views, Android.Widget y Android.Text (Mono.Android): vistas con sus clics (el anfitrión los hace
// con PerformClick y PerformLongClick), su fondo, su lugar en pantalla y sus hijas; LayoutInflater arma la vista de un
// layout de res/layout, con una vista por elemento y los ids de @+id/...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context) => Context = context;

        public Context Context { get; }

        public int Id { get; set; }

        public event EventHandler Click;

        public event EventHandler LongClick;

        /// <summary>El color de fondo, si se le dio uno.</summary>
        public Color? Background { get; private set; }

        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;

        public void Layout(int l, int t, int r, int b) => (Left, Top, Right, Bottom) = (l, t, r, b);

        public void SetBackgroundColor(Color color) => Background = color;

        public bool PerformClick() => Dispara(Click);

        public bool PerformLongClick() => Dispara(LongClick);

        public T FindViewById<T>(int id) where T : View => Busca(id) as T;

        internal virtual View Busca(int id) => Id == id ? this : null;

        private bool Dispara(EventHandler evento)
        {
            evento?.Invoke(this, EventArgs.Empty);
            return evento != null;
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> hijas = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => hijas.Count;

        /// <summary>
        /// This stub adds a view that already has a parent without complaint. Android throws
        /// IllegalStateException in that case.
        /// </summary>
        public void AddView(View child) => hijas.Add(child);

        public void RemoveViewAt(int index) => hijas.RemoveAt(index);

        internal override View Busca(int id) => base.Busca(id) ?? hijas.Select(h => h.Busca(id)).FirstOrDefault(v => v != null);
    }

    public class LayoutInflater
    {
        private readonly Context context;

        private LayoutInflater(Context context) => this.context = context;

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        /// <summary>
        /// This stub returns the inflated view even when attachToRoot adds it to root, while
        /// Android returns root in that case. With a null root and attachToRoot true, this stub
        /// throws NullReferenceException, while Android just returns the inflated view.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            using (var xml = context.Resources.Abre(resource, "layout"))
            {
                var vista = Arma(XDocument.Load(xml).Root);
                if (attachToRoot) root.AddView(vista);
                return vista;
            }
        }

        private View Arma(XElement elemento)
        {
            var vista = elemento.Name.LocalName == "TextView" ? new TextView(context)
                : elemento.Name.LocalName == "ImageView" ? new ImageView(context)
                : (View)new ViewGroup(context);
            var id = (string)elemento.Attribute(XName.Get("id", "http://schemas.android.com/apk/res/android"));
            if (id != null) vista.Id = context.Resources.Id("id", id.Substring(id.IndexOf('/') + 1));
            foreach (var hija in elemento.Elements()) ((ViewGroup)vista).AddView(Arma(hija));
            return vista;
        }
    }
}

namespace Android.Widget
{
    public class TextView : Views.View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }

        /// <summary>El estilo de letra que se le dio.</summary>
        public TypefaceStyle? Style { get; private set; }

        public void SetTypeface(Typeface tf, TypefaceStyle style) => Style = style;
    }

    public class ImageView : Views.View
    {
        public ImageView(Context context) : base(context)
        {
        }

        /// <summary>El id del recurso que muestra.</summary>
        public int ImageResource { get; private set; }

        public void SetImageResource(int resId) => ImageResource = resId;
    }
}

namespace Android.Text
{
}
