// STAND-IN de AndroidX.Core (Xamarin.AndroidX.Core): NotificationCompat.Builder arma la Notification con lo que se le
// da, y ContextCompat lee un drawable de los recursos de la app.
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public class Builder : IDisposable
        {
            private readonly Notification notificacion = new Notification();

            /// <summary>
            /// The context argument is ignored here and only the channel id is kept, while the
            /// AndroidX builder stores the context and uses it when it builds the notification.
            /// </summary>
            public Builder(Context context, string channelId) => notificacion.ChannelId = channelId;

            public Builder SetContentTitle(string title) => Con(() => notificacion.ContentTitle = title);
            public Builder SetContentText(string text) => Con(() => notificacion.ContentText = text);
            public Builder SetGroup(string groupKey) => Con(() => notificacion.Group = groupKey);
            public Builder SetLargeIcon(Bitmap icon) => Con(() => notificacion.LargeIcon = icon);
            public Builder SetContentIntent(PendingIntent intent) => Con(() => notificacion.ContentIntent = intent);
            public Builder SetAutoCancel(bool autoCancel) => Con(() => notificacion.AutoCancel = autoCancel);
            public Builder SetOngoing(bool ongoing) => Con(() => notificacion.Ongoing = ongoing);
            public Builder SetColor(int argb) => Con(() => notificacion.Color = argb);
            public Builder SetSmallIcon(int icon) => Con(() => notificacion.SmallIcon = icon);
            public Builder SetGroupSummary(bool isGroupSummary) => Con(() => notificacion.GroupSummary = isGroupSummary);
            public Builder SetNumber(int number) => Con(() => notificacion.Number = number);

            public Notification Build() => notificacion.Copia();

            public void Dispose()
            {
            }

            private Builder Con(Action cambio)
            {
                cambio();
                return this;
            }
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Drawable GetDrawable(Context context, int id) => new Drawable(context.Resources.Imagen(id));
    }
}
