// STAND-IN DEL ANFITRION: la base de los AddOns y sus estados. El anfitrion real crea el AddOn,
// lo mueve por sus estados y le entrega sus ventanas; aqui lo hace quien use el stand-in.
using System.Windows;

namespace NinjaTrader.NinjaScript
{
    public enum State { SetDefaults, Configure, Terminated }

    public abstract class AddOnBase
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public State State { get; private set; }

        protected virtual void OnStateChange() { }
        protected virtual void OnWindowCreated(Window window) { }

        // Lado anfitrion: mueve el AddOn a un estado y se lo notifica.
        public void CambiarEstado(State nuevo)
        {
            State = nuevo;
            OnStateChange();
        }

        // Lado anfitrion: entrega al AddOn una ventana recien creada.
        public void EntregarVentana(Window ventana) { OnWindowCreated(ventana); }
    }
}
