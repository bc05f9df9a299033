// Arranque de ejemplo: hace lo que hace la plataforma anfitriona con el AddOn, usando el
// stand-in de stubs/. Prepara una conexion con una cuenta master y dos esclavas, crea el AddOn,
// lo lleva por SetDefaults y Configure, abre un Control Center con su menu Tools y se lo entrega;
// al cerrarlo, Terminated. Sin una licencia valida el AddOn no se engancha: aqui no se crea
// ninguna.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using NinjaTrader.Cbi;
using NinjaTrader.Core;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.AddOns;

namespace EjemploAnfitrion
{
    public static class Arranque
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Globals.UserDataDir = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(Path.GetTempPath(), "elbeno-replicator-bots-ejemplo");
            Console.WriteLine("Datos del usuario: " + Globals.UserDataDir);

            var conexion = new Connection();
            lock (Account.All)
                foreach (string nombre in new[] { "Sim101", "Sim102", "Sim103" })
                {
                    var cuenta = new Account(nombre, conexion);
                    cuenta.FijarValor(AccountItem.CashValue, 50000);
                    Account.All.Add(cuenta);
                }
            conexion.Status = ConnectionStatus.Connected;

            try { return Ejecutar(); }
            catch (Exception ex)
            {
                // Bajo Mono se para aqui: el AddOn y su ventana son WPF y WPF no forma parte de Mono.
                Console.Error.WriteLine("No se pudo cargar el AddOn (hace falta .NET Framework 4.8 con WPF): " + ex.GetType().Name + ": " + ex.Message);
                return 1;
            }
        }

        // Aparte de Main para que un anfitrion sin WPF llegue a preparar las cuentas.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Ejecutar()
        {
            var app = new Application { ShutdownMode = ShutdownMode.OnMainWindowClose };
            var addon = new ElbenoReplicatorBots();
            addon.OnLogLine += Console.WriteLine;
            addon.CambiarEstado(State.SetDefaults);
            addon.CambiarEstado(State.Configure);

            // Control Center con el menu Tools, donde el AddOn pone su entrada (o Ctrl+Alt+B).
            var menu = new Menu();
            var tools = new MenuItem { Header = "Tools" };
            tools.Items.Add(new MenuItem { Header = "Options" });
            menu.Items.Add(tools);
            var panel = new DockPanel();
            DockPanel.SetDock(menu, Dock.Top);
            panel.Children.Add(menu);
            panel.Children.Add(new TextBlock { Text = "Tools → 🛡️ TorbeTro BOTS, o Ctrl+Alt+B", Margin = new Thickness(12) });
            var cc = new ControlCenter { Title = "Control Center", Width = 560, Height = 220, Content = panel };
            cc.Closed += (s, e) => addon.CambiarEstado(State.Terminated);
            addon.EntregarVentana(cc);
            return app.Run(cc);
        }
    }
}
