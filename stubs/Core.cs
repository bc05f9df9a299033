// STAND-IN DEL ANFITRION: sustituye a la plataforma que carga el AddOn, que aqui no existe.
// Solo los miembros que llama el AddOn, con un comportamiento simple pero real.
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;

namespace NinjaTrader.Core
{
    public static class Globals
    {
        private static string userDataDir;

        // Carpeta de datos del usuario (bajo Documentos); se crea si falta. El lado anfitrion
        // puede apuntarla a otra carpeta.
        public static string UserDataDir
        {
            get
            {
                string d = userDataDir ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "NinjaTrader 8");
                if (!Directory.Exists(d)) Directory.CreateDirectory(d);
                return d;
            }
            set { userDataDir = value; }
        }

        // Fecha "sin caducidad" de las ordenes.
        public static readonly DateTime MaxDate = new DateTime(2099, 12, 1);

        // Un dispatcher de interfaz: el de la aplicacion WPF si la hay, si no el del hilo actual.
        public static Dispatcher RandomDispatcher
        {
            get { return Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher; }
        }
    }
}
