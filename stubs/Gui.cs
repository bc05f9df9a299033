// STAND-IN DEL ANFITRION: la ventana principal (Control Center) y el comando de las teclas rapidas.
using System;
using System.Windows;
using System.Windows.Input;

namespace NinjaTrader.Gui
{
    public class ControlCenter : Window { }

    public class RelayCommand : ICommand
    {
        private readonly Action<object> accion;
        public RelayCommand(Action<object> accion) { this.accion = accion; }
        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) { return true; }
        public void Execute(object parameter) { accion(parameter); }
    }
}
