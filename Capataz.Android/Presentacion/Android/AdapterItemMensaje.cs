/*
 * RecyclerView adapter for message rows with multi-selection and swipe. A long press enters
 * selection mode and selects the row; later taps toggle rows, and selection mode ends when the
 * last selected row is cleared by a tap or a swipe. Selection is kept as message Ids rather than
 * positions. Owners follow changes through ItemClick, ItemSwipe and SelectionModeChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Capataz.Modelo.Mob;
using CAPATAZ;

namespace Capataz.Presentacion.Android
{
    public class AdapterItemMensaje : RecyclerView.Adapter
    {
        /// <summary>
        /// The adapter reads this list but never changes it; ItemCount and positions come straight
        /// from it.
        /// </summary>
        private readonly IList<Mensaje> itemsMensaje;
        private readonly ItemTouchHelper itemTouchHelper;
        /// <summary>
        /// Holds message Ids, so a selection stays on the same message when rows move;
        /// SelectedItems maps these Ids back to messages.
        /// </summary>
        private readonly IList<int> selectedItems = new List<int>();
        private readonly Color selectedColor = Color.AliceBlue;

        public event EventHandler<int>? ItemClick;
        public event EventHandler<int>? ItemSwipe;
        public event EventHandler<bool>? SelectionModeChanged;

        public bool SelectionMode { get; private set; } = default;

        public override int ItemCount => itemsMensaje.Count;

        public int SelectedCount => selectedItems.Count;

        public IEnumerable<Mensaje> SelectedItems => itemsMensaje.Where(msg => selectedItems.Contains(msg.Id));

        public AdapterItemMensaje(Context context, IList<Mensaje> listaDeMensajes)
        {
            itemsMensaje = listaDeMensajes;
            // Swipes are passed to OnItemSwipe through SwipeToDeleteCallback.
            itemTouchHelper = new(new SwipeToDeleteCallback(context, OnItemSwipe));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemHolder = holder as ItemViewHolder;
            var itmMsg = itemsMensaje[position];

            itemHolder.Titulo.Text = itmMsg.Titulo;
            // Fecha shows the received time in short general format, and Hora shows how long ago
            // it was received.
            itemHolder.Fecha.Text = itmMsg.Recibido.ToString("g");
            itemHolder.Hora.Text = CAPATAZ.Modelo.Base.Comunes.GenStringAntiguedad(itmMsg.Recibido);
            itemHolder.Remitente.Text = $"Enviado por: {itmMsg.EnviadoPor}  el {itmMsg.Fecha:g}";

            // Read messages are shown in italics and unread ones in bold.
            if (itmMsg.Leido) itemHolder.Titulo.SetTypeface(default(Typeface), TypefaceStyle.Italic);
            else itemHolder.Titulo.SetTypeface(default(Typeface), TypefaceStyle.Bold);

            // Views are reused, so both branches must set the icon and the background, or a reused
            // view would keep an old row's look.
            if (selectedItems.Contains(itmMsg.Id))
            {
                // Círculo azul.
                itemHolder.Image.SetImageResource(Resource.Drawable.baseline_album_black_36);
                itemHolder.ItemView.SetBackgroundColor(selectedColor);
            }
            else
            {
                // Sobre grande.
                SetIcon(itemHolder, itmMsg.Leido);
                itemHolder.ItemView.SetBackgroundColor(Color.Transparent);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemLocationView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.msgs_view, parent, false);
            return new ItemViewHolder(itemLocationView, OnClick, OnLongClick);
        }

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            // Attaches the swipe handler to whichever RecyclerView uses this adapter.
            itemTouchHelper.AttachToRecyclerView(recyclerView);
        }

        /// <summary>
        /// Clears only the selection, not the messages, then redraws all rows and ends selection
        /// mode.
        /// </summary>
        public void RemoveSelectedItems()
        {
            selectedItems.Clear();
            base.NotifyDataSetChanged();
            SelectionMode = false;
            SelectionModeChanged?.Invoke(this, SelectionMode);
        }

        // create a method for when an item in the RecyclerView is clicked.
        private void OnClick(ItemViewHolder vh, int position)
        {
            var msg = itemsMensaje[position];

            // Rows are toggled only in selection mode; a normal tap just raises ItemClick.
            if (SelectionMode)
                if (selectedItems.Contains(msg.Id))
                {
                    selectedItems.Remove(msg.Id);
                    vh.ItemView.SetBackgroundColor(Color.Transparent);
                    SetIcon(vh, msg.Leido);
                }
                else
                {
                    selectedItems.Add(msg.Id);
                    vh.ItemView.SetBackgroundColor(selectedColor);
                    vh.Image.SetImageResource(Resource.Drawable.baseline_album_black_36);
                }

            ItemClick?.Invoke(this, position);
            // Example: with one row selected, tapping it removes it, the selection becomes empty,
            // and selection mode ends.
            if (SelectionMode && !selectedItems.Any())
            {
                SelectionMode = false;
                SelectionModeChanged?.Invoke(this, SelectionMode);
            }
        }

        private void OnLongClick(ItemViewHolder vh, int position)
        {
            // A long press while already in selection mode does nothing.
            if (!SelectionMode)
            {
                selectedItems.Add(itemsMensaje[position].Id);
                vh.ItemView.SetBackgroundColor(selectedColor);
                vh.Image.SetImageResource(Resource.Drawable.baseline_album_black_36);
                SelectionMode = true;
                SelectionModeChanged?.Invoke(this, SelectionMode);
            }
        }

        private void OnItemSwipe(int position)
        {
            if (SelectionMode)
            {
                // A swiped row leaves the selection first, so SelectedItems never includes it.
                selectedItems.Remove(itemsMensaje[position].Id);
                if (!selectedItems.Any())
                {
                    SelectionMode = false;
                    SelectionModeChanged?.Invoke(this, SelectionMode);
                }
            }
            // Raised in every mode, after the selection has been updated.
            ItemSwipe?.Invoke(this, position);
        }

        private void SetIcon(ItemViewHolder vh, bool leido)
        {
            // Read messages show an open envelope and unread ones a closed one.
            if (leido)
                vh.Image.SetImageResource(Resource.Drawable.baseline_drafts_24);
            else
                vh.Image.SetImageResource(Resource.Drawable.outline_mail_24);
        }
    }
}
