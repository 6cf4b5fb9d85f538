// STAND-IN de AndroidX.RecyclerView.Widget (Xamarin.AndroidX.RecyclerView): con un Adapter y un LayoutManager, la
// lista arma una fila (ViewHolder) por elemento y la liga; NotifyDataSetChanged las vuelve a ligar. ItemTouchHelper
// deja deslizar filas: el anfitrión desliza una con Swipe(posición, dirección) y el Callback la dibuja y la recibe.
using Android.Content;
using Android.Graphics;
using Android.Views;
using System.Collections.Generic;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        private readonly List<ViewHolder> filas = new List<ViewHolder>();
        private Adapter adapter;
        private LayoutManager layoutManager;
        internal ItemTouchHelper itemTouchHelper;

        public RecyclerView(Context context) : base(context)
        {
        }

        /// <summary>Donde se dibuja la lista.</summary>
        public Canvas Canvas { get; } = new Canvas();

        public void SetAdapter(Adapter adapter)
        {
            this.adapter = adapter;
            adapter.recyclerView = this;
            adapter.OnAttachedToRecyclerView(this);
            Liga();
        }

        public void SetLayoutManager(LayoutManager layout)
        {
            layoutManager = layout;
            Liga();
        }

        public ViewHolder FindViewHolderForAdapterPosition(int position) => position < filas.Count ? filas[position] : null;

        /// <summary>El usuario desliza la fila hacia un lado (ItemTouchHelper.Left o Right).</summary>
        public void Swipe(int position, int direction) => itemTouchHelper?.Desliza(this, filas[position], direction);

        internal void Liga()
        {
            if (adapter == null || layoutManager == null) return;
            while (filas.Count > adapter.ItemCount)
            {
                filas.RemoveAt(filas.Count - 1);
                RemoveViewAt(filas.Count);
            }
            while (filas.Count < adapter.ItemCount)
            {
                // Every row is made up front with view type 0, one per item and none recycled,
                // while the real RecyclerView asks GetItemViewType and makes only the rows on
                // screen.
                filas.Add(adapter.OnCreateViewHolder(this, 0));
                AddView(filas[filas.Count - 1].ItemView);
            }
            for (var i = 0; i < filas.Count; i++)
            {
                filas[i].LayoutPosition = filas[i].AbsoluteAdapterPosition = i;
                adapter.OnBindViewHolder(filas[i], i);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView recyclerView;

            public abstract int ItemCount { get; }

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            /// <summary>
            /// Rows are rebound at once here, while the real call only marks the data as changed
            /// and binds on the next layout pass.
            /// </summary>
            public void NotifyDataSetChanged() => recyclerView?.Liga();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) => ItemView = itemView;

            public View ItemView { get; }

            public int LayoutPosition { get; internal set; }

            public int AbsoluteAdapterPosition { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }
    }

    public class ItemTouchHelper
    {
        public const int Left = 4;
        public const int Right = 8;

        private readonly Callback callback;

        public ItemTouchHelper(Callback callback) => this.callback = callback;

        public void AttachToRecyclerView(RecyclerView recyclerView) => recyclerView.itemTouchHelper = this;

        internal void Desliza(RecyclerView recyclerView, RecyclerView.ViewHolder fila, int direccion)
        {
            if ((callback.Deslizables & direccion) == 0) return;
            var dX = direccion == Right ? fila.ItemView.Width : -fila.ItemView.Width;
            // The row is drawn once at its full width before the swipe is reported, while the real
            // helper calls OnChildDraw on every frame of the gesture.
            callback.OnChildDraw(recyclerView.Canvas, recyclerView, fila, dX, 0, 1, true);
            callback.OnSwiped(fila, direccion);
        }

        public abstract class Callback : Java.Lang.Object
        {
            internal virtual int Deslizables => 0;

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);

            public virtual void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder,
                float dX, float dY, int actionState, bool isCurrentlyActive)
            {
            }
        }

        public abstract class SimpleCallback : Callback
        {
            private readonly int swipeDirs;

            /// <summary>
            /// dragDirs is dropped, so no row can be dragged in this stub.
            /// </summary>
            protected SimpleCallback(int dragDirs, int swipeDirs) => this.swipeDirs = swipeDirs;

            internal override int Deslizables => swipeDirs;
        }
    }
}
