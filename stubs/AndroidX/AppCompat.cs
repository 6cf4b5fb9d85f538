// STAND-IN de AndroidX.AppCompat.App.AlertDialog (Xamarin.AndroidX.AppCompat): el diálogo guarda su título, texto,
// ícono, si se puede cancelar y sus botones; Show lo deja en AlertDialog.Shown y el anfitrión pulsa un botón con
// Press(texto): llama a su manejador y cierra el diálogo.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace AndroidX.AppCompat.App
{
    public class AlertDialog
    {
        private readonly List<(string Texto, int Which, EventHandler<DialogClickEventArgs> Manejador)> botones =
            new List<(string, int, EventHandler<DialogClickEventArgs>)>();

        /// <summary>Los diálogos que se mostraron, en orden.</summary>
        public static IList<AlertDialog> Shown { get; } = new List<AlertDialog>();

        public string Title { get; private set; }

        public string Message { get; private set; }

        public int Icon { get; private set; }

        public bool Cancelable { get; private set; }

        public bool IsShowing { get; private set; }

        public IEnumerable<string> Buttons => botones.Select(b => b.Texto);

        public void Show()
        {
            IsShowing = true;
            Shown.Add(this);
        }

        /// <summary>El usuario pulsa el botón.</summary>
        public void Press(string texto)
        {
            var boton = botones.Single(b => b.Texto == texto);
            IsShowing = false;
            boton.Manejador?.Invoke(this, new DialogClickEventArgs(boton.Which));
        }

        public class Builder : IDisposable
        {
            private readonly AlertDialog dialogo = new AlertDialog();

            public Builder(Context context)
            {
            }

            public Builder SetMessage(string message) => Con(() => dialogo.Message = message);

            public Builder SetTitle(string title) => Con(() => dialogo.Title = title);

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Con(() => dialogo.botones.Add((text, -1, handler)));

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Con(() => dialogo.botones.Add((text, -2, handler)));

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Con(() => dialogo.botones.Add((text, -3, handler)));

            public Builder SetIcon(int iconId) => Con(() => dialogo.Icon = iconId);

            public Builder SetCancelable(bool cancelable) => Con(() => dialogo.Cancelable = cancelable);

            /// <summary>
            /// In this stub, Create returns the same dialog on every call, so later builder calls
            /// still change it. Android's Builder makes a new dialog on each Create.
            /// </summary>
            public AlertDialog Create() => dialogo;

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
