/*
 * Holds the child views of one list row and forwards taps and long presses on the row to callbacks
 * supplied by its creator, passing the holder and its layout position.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Capataz.Presentacion.Android
{
    public class ItemViewHolder : RecyclerView.ViewHolder
    {
        public TextView Titulo { get; private set; }
        public TextView Fecha { get; private set; }
        public TextView Hora { get; private set; }
        public TextView Remitente { get; private set; }
        public ImageView Image { get; private set; }

        public ItemViewHolder(View itemView, Action<ItemViewHolder, int>
            clikListener, Action<ItemViewHolder, int> longClikListener) : base(itemView)
        {
            Titulo = ItemView.FindViewById<TextView>(Resource.Id.titleTextView);
            Fecha = ItemView.FindViewById<TextView>(Resource.Id.fechaTextView);
            Hora = ItemView.FindViewById<TextView>(Resource.Id.horaTextView);
            Remitente = ItemView.FindViewById<TextView>(Resource.Id.desdehaciaTextView);
            Image = ItemView.FindViewById<ImageView>(Resource.Id.imageView);

            ItemView.Click += (sender, e) => 
            {
                // LayoutPosition is read when the click happens, so it reflects where this
                // recycled holder currently sits.
                clikListener(this, base.LayoutPosition); 
            };

            ItemView.LongClick += (sender, e) =>
            { 
                // Neither listener is null-checked, so callers must supply both delegates.
                longClikListener(this, base.LayoutPosition); 
            };
        }
    }
}
