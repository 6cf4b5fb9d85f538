/*
 * Shows stored messages in a RecyclerView built in code, over a list that the activity and its
 * adapter share. While in front, it subscribes to the listener's user-notification event and
 * reloads on each arrival. On pause it unsubscribes. Tap and swipe events from the adapter arrive
 * as positions in that shared list.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Capataz.Android.Components;
using Capataz.Datos.Mob;
using Capataz.Modelo.Mob;
using Capataz.Negocio.Mob;
using Capataz.Presentacion.Android;

namespace Capataz.Android
{
    /// <summary>
    /// Los mensajes guardados, los más nuevos primero y no más de los que dice la configuración: tocar uno lo
    /// marca leído, deslizarlo lo borra. Al frente, agrega los que llegan.
    /// </summary>
    public class NotificacionesActivity : Activity
    {
        /// <summary>
        /// The adapter is built on this same instance, so the list is refilled in place and never
        /// replaced, and each change is followed by NotifyDataSetChanged.
        /// </summary>
        private readonly List<Mensaje> mensajes = new List<Mensaje>();
        private GestorDeMensajes gesMensajes;
        private NotificacionListener notificacionListener;
        private AdapterItemMensaje adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            gesMensajes = App.Container.Resolve<GestorDeMensajes>();
            notificacionListener = App.Container.Resolve<NotificacionListener>();

            adapter = new AdapterItemMensaje(this, mensajes);
            adapter.ItemClick += (s, posicion) => MarcaLeido(posicion);
            adapter.ItemSwipe += (s, posicion) => Elimina(posicion);

            var lista = new RecyclerView(this);
            lista.SetLayoutManager(new LinearLayoutManager(this));
            lista.SetAdapter(adapter);
            SetContentView(lista);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Subscribed here and removed in OnPause, so the singleton listener only reloads this
            // screen while it is in front.
            notificacionListener.AlRecibirNotificacionDeUsu += AlRecibirMensaje;
            Recarga();
        }

        protected override void OnPause()
        {
            notificacionListener.AlRecibirNotificacionDeUsu -= AlRecibirMensaje;
            base.OnPause();
        }

        /// <summary>
        /// The reload touches the adapter, so it is posted to the UI thread whatever thread raised
        /// the event.
        /// </summary>
        private void AlRecibirMensaje(object sender, Mensaje mensaje) => RunOnUiThread(Recarga);

        private void Recarga()
        {
            var visibles = App.Container.Resolve<GestorDeConfiguraciones>().GetMaxCantMensajesVisibles();
            mensajes.Clear();
            // Reverses ListaOrdenada and keeps the first visibles items. For example, 30 stored
            // messages and a setting of 20 show the last 20 of ListaOrdenada, with its last one on
            // top.
            mensajes.AddRange(gesMensajes.ListaOrdenada.Reverse().Take(visibles));
            adapter.NotifyDataSetChanged();
        }

        private void MarcaLeido(int posicion)
        {
            // A tap in selection mode does not mark the message.
            if (adapter.SelectionMode) return;
            mensajes[posicion].Leido = true;
            gesMensajes.Actualizar(mensajes[posicion]);
            adapter.NotifyDataSetChanged();
        }

        private void Elimina(int posicion)
        {
            // The message is deleted from storage before RemoveAt, while the position still points
            // at it.
            gesMensajes.Eliminar(mensajes[posicion]);
            mensajes.RemoveAt(posicion);
            adapter.NotifyDataSetChanged();
        }
    }
}
