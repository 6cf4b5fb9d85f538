/*
 * Handles swipes on RecyclerView rows: a finished swipe passes the row's adapter position to a
 * caller-supplied action. While a row is dragged left or right, it paints a red strip with a
 * delete icon in the space the row uncovers. Dragging rows to reorder them is disabled.
 */
using AndroidX.RecyclerView.Widget;
using System;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Text;
using Android.Widget;
using Java.Lang;

namespace Capataz.Presentacion.Android
{
    public class SwipeToDeleteCallback : ItemTouchHelper.SimpleCallback
    {
        private readonly Drawable icon;
        private Action<int> SwipeListener { get; }
        private readonly ColorDrawable background;
        /// <summary>
        /// Zero drag directions and left-or-right swipe directions, so only horizontal swipes are
        /// tracked.
        /// </summary>
        public SwipeToDeleteCallback(Context context, Action<int> swipeListener) : base(0, ItemTouchHelper.Left | ItemTouchHelper.Right)
        {
            this.SwipeListener = swipeListener;
            this.icon = ContextCompat.GetDrawable(context, Resource.Drawable.ic_delete_24dp);
            this.background = new ColorDrawable(Color.IndianRed);
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            return false;
        }

        
        /// <summary>
        /// Only reports the position; removing the row is left to the listener.
        /// </summary>
        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            var position = viewHolder.AbsoluteAdapterPosition;
            SwipeListener(position);
        }
 

        public override void OnChildDraw(global::Android.Graphics.Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
        {
            base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);

            var itemView = viewHolder.ItemView;
            var backgroundCornerOffset = 20;

            // The vertical centering gap is reused as the horizontal inset: a 120-pixel row with a
            // 24-pixel icon gives a 48-pixel margin on every side.
            var iconMargin = (itemView.Height - this.icon.IntrinsicHeight) / 2;
            var iconTop = itemView.Top + (itemView.Height - this.icon.IntrinsicHeight) / 2;
            var iconBottom = iconTop + this.icon.IntrinsicHeight;

            int iconLeft;
            int iconRight;
            if (dX > 0)
            {
                iconLeft = itemView.Left + iconMargin + this.icon.IntrinsicWidth;
                iconRight = itemView.Left + iconMargin;
                this.icon.SetBounds(iconRight, iconTop, iconLeft, iconBottom);
                // For a rightward drag of 100 pixels, the background spans from the left edge to
                // 120 pixels, reaching 20 pixels past the row's moved edge.
                this.background.SetBounds(itemView.Left, itemView.Top, itemView.Left + ((int)dX) + backgroundCornerOffset, itemView.Bottom);
            }
            else if (dX < 0)
            {
                iconLeft = itemView.Right - iconMargin - this.icon.IntrinsicWidth;
                iconRight = itemView.Right - iconMargin;
                this.icon.SetBounds(iconLeft, iconTop, iconRight, iconBottom);
                this.background.SetBounds(itemView.Right + ((int)dX) - backgroundCornerOffset, itemView.Top, itemView.Right, itemView.Bottom);
            }
            else
            {
                // An undragged row gets empty background bounds, so no red strip is painted.
                this.background.SetBounds(0, 0, 0, 0);
            }

            // The background is drawn first, so the icon sits on top of it.
            this.background.Draw(c);
            this.icon.Draw(c);
        }
    }
}
