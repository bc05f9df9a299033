// STAND-IN DEL ANFITRION: cuentas, conexiones, instrumentos, ordenes, posiciones y ejecuciones.
// No hay broker: una orden a mercado se llena al momento al ultimo precio del instrumento (lo
// fija el lado anfitrion); las demas quedan trabajando hasta que se cancelan o se cambian.
// Los eventos se lanzan en el hilo que hace la llamada.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace NinjaTrader.Cbi
{
    public enum ConnectionStatus { Connected, Disconnected, ConnectionLost }
    public enum AccountItem { CashValue, RealizedProfitLoss, UnrealizedProfitLoss }
    public enum Currency { UsDollar }
    public enum MarketPosition { Flat, Long, Short }
    public enum OrderAction { Buy, BuyToCover, Sell }
    public enum OrderType { Market, StopMarket, StopLimit }
    public enum OrderEntry { Automated, Manual }
    public enum TimeInForce { Day, Gtc }
    public enum OrderState
    {
        Initialized, Submitted, Accepted, TriggerPending, Working, ChangePending, ChangeSubmitted,
        CancelPending, CancelSubmitted, Cancelled, Filled, PartFilled, Rejected
    }

    public class MasterInstrument
    {
        public MasterInstrument(string name, double tickSize) { Name = name; TickSize = tickSize; }
        public string Name { get; private set; }
        public double TickSize { get; private set; }
    }

    public class Instrument
    {
        public Instrument(string fullName, MasterInstrument masterInstrument) { FullName = fullName; MasterInstrument = masterInstrument; }
        public string FullName { get; private set; }
        public MasterInstrument MasterInstrument { get; private set; }
        // Lado anfitrion: ultimo precio, al que se llenan las ordenes a mercado.
        public double UltimoPrecio { get; set; }
    }

    public class Order
    {
        private static long siguienteId;

        internal Order(Account account, Instrument instrument, OrderAction action, OrderType type, OrderEntry entry,
            TimeInForce tif, int quantity, double limit, double stop, string oco, string name)
        {
            Id = Interlocked.Increment(ref siguienteId);
            Account = account; Instrument = instrument; OrderAction = action; OrderType = type; OrderEntry = entry;
            TimeInForce = tif; Quantity = quantity; LimitPrice = limit; StopPrice = stop; Oco = oco ?? ""; Name = name ?? "";
            QuantityChanged = quantity; LimitPriceChanged = limit; StopPriceChanged = stop;
            OrderState = OrderState.Initialized;
        }

        public long Id { get; private set; }
        public Account Account { get; private set; }
        public string Name { get; private set; }
        public Instrument Instrument { get; private set; }
        public OrderAction OrderAction { get; private set; }
        public OrderType OrderType { get; private set; }
        public OrderEntry OrderEntry { get; private set; }
        public TimeInForce TimeInForce { get; private set; }
        public string Oco { get; private set; }
        public OrderState OrderState { get; internal set; }
        public int Quantity { get; internal set; }
        public double LimitPrice { get; internal set; }
        public double StopPrice { get; internal set; }
        public int Filled { get; internal set; }
        // Valores pedidos para Account.Change.
        public int QuantityChanged { get; set; }
        public double LimitPriceChanged { get; set; }
        public double StopPriceChanged { get; set; }

        internal bool Viva
        {
            get { return OrderState != OrderState.Filled && OrderState != OrderState.Cancelled && OrderState != OrderState.Rejected; }
        }
    }

    public class Position
    {
        internal Position(Instrument instrument) { Instrument = instrument; MarketPosition = MarketPosition.Flat; }
        public Instrument Instrument { get; private set; }
        public MarketPosition MarketPosition { get; internal set; }
        public int Quantity { get; internal set; }
        public double AveragePrice { get; internal set; }
    }

    public class Execution
    {
        public Instrument Instrument { get; internal set; }
        public DateTime Time { get; internal set; }
        // Long = compra, Short = venta.
        public MarketPosition MarketPosition { get; internal set; }
        public int Quantity { get; internal set; }
    }

    public class OrderEventArgs : EventArgs
    {
        internal OrderEventArgs(Order o) { Order = o; OrderState = o.OrderState; Filled = o.Filled; }
        public Order Order { get; private set; }
        public OrderState OrderState { get; private set; }
        public int Filled { get; private set; }
    }

    public class AccountStatusEventArgs : EventArgs
    {
        internal AccountStatusEventArgs(Account a) { Account = a; }
        public Account Account { get; private set; }
    }

    public class ConnectionStatusEventArgs : EventArgs
    {
        internal ConnectionStatusEventArgs(ConnectionStatus s) { Status = s; }
        public ConnectionStatus Status { get; private set; }
    }

    public class Connection
    {
        public static event EventHandler<ConnectionStatusEventArgs> ConnectionStatusUpdate;
        private ConnectionStatus status = ConnectionStatus.Disconnected;

        // El lado anfitrion la cambia; se avisa a la conexion y a cada cuenta que cuelga de ella.
        public ConnectionStatus Status
        {
            get { return status; }
            set
            {
                if (status == value) return;
                status = value;
                ConnectionStatusUpdate?.Invoke(this, new ConnectionStatusEventArgs(value));
                List<Account> suyas;
                lock (Account.All) suyas = Account.All.Where(a => a.Connection == this).ToList();
                foreach (Account a in suyas) Account.AvisarEstado(a);
            }
        }
    }

    public class Account
    {
        // El lado anfitrion añade aqui sus cuentas (bajo lock).
        public static readonly Collection<Account> All = new Collection<Account>();
        public static event EventHandler<AccountStatusEventArgs> AccountStatusUpdate;
        public event EventHandler<OrderEventArgs> OrderUpdate;

        private readonly Dictionary<AccountItem, double> valores = new Dictionary<AccountItem, double>();

        public Account(string name, Connection connection) { Name = name; Connection = connection; }

        public string Name { get; private set; }
        public Connection Connection { get; private set; }
        public Collection<Order> Orders { get; } = new Collection<Order>();
        public Collection<Position> Positions { get; } = new Collection<Position>();
        public Collection<Execution> Executions { get; } = new Collection<Execution>();

        internal static void AvisarEstado(Account a) { AccountStatusUpdate?.Invoke(a, new AccountStatusEventArgs(a)); }

        /// <summary>
        /// This stub ignores the currency argument and keeps one number per item; a value never set
        /// gives 0. NinjaTrader returns the item for the requested currency.
        /// </summary>
        public double Get(AccountItem item, Currency currency)
        {
            lock (valores) { double v; return valores.TryGetValue(item, out v) ? v : 0; }
        }

        // Lado anfitrion: valor que la cuenta tiene para ese concepto.
        public void FijarValor(AccountItem item, double valor) { lock (valores) valores[item] = valor; }

        public Order CreateOrder(Instrument instrument, OrderAction action, OrderType orderType, OrderEntry orderEntry,
            TimeInForce timeInForce, int quantity, double limitPrice, double stopPrice, string oco, string name,
            DateTime gtd, object customOrder)
        {
            return new Order(this, instrument, action, orderType, orderEntry, timeInForce, quantity, limitPrice, stopPrice, oco, name);
        }

        /// <summary>
        /// This stub handles the whole order life inside the call. The order goes from Submitted to
        /// Working with no Accepted step, and a market order fills in full straight away at
        /// Instrument.UltimoPrecio. In NinjaTrader, order updates arrive afterwards, as the
        /// connection reports them.
        /// </summary>
        public void Submit(IEnumerable<Order> orders)
        {
            foreach (Order o in orders.ToList())
            {
                if (o == null || o.Account != this || o.OrderState != OrderState.Initialized) continue;
                lock (Orders) Orders.Add(o);
                Mover(o, OrderState.Submitted);
                // Un manejador puede haberla cancelado ya al verla enviada.
                if (o.OrderState == OrderState.Submitted) Mover(o, OrderState.Working);
                if (o.OrderState == OrderState.Working && o.OrderType == OrderType.Market) Llenar(o);
            }
        }

        public void Cancel(IEnumerable<Order> orders)
        {
            foreach (Order o in orders.ToList())
            {
                if (o == null || o.Account != this || !o.Viva) continue;
                Mover(o, OrderState.Cancelled);
                CancelarOco(o);
            }
        }

        public void Change(IEnumerable<Order> orders)
        {
            foreach (Order o in orders.ToList())
            {
                if (o == null || o.Account != this || !o.Viva) continue;
                if (o.QuantityChanged > 0) o.Quantity = o.QuantityChanged;
                o.LimitPrice = o.LimitPriceChanged;
                o.StopPrice = o.StopPriceChanged;
                Mover(o, OrderState.ChangeSubmitted);
                if (o.OrderState == OrderState.ChangeSubmitted) Mover(o, OrderState.Working);
            }
        }

        // Cierra a mercado la posicion de cada instrumento dado.
        public void Flatten(ICollection<Instrument> instruments)
        {
            // This stub only sends one closing market order per open position and leaves working
            // orders untouched. NinjaTrader's Flatten also cancels the working orders of those
            // instruments.
            foreach (Instrument i in instruments)
            {
                Position p;
                lock (Positions) p = Positions.FirstOrDefault(x => x.Instrument == i && x.MarketPosition != MarketPosition.Flat);
                if (p == null) continue;
                OrderAction lado = p.MarketPosition == MarketPosition.Long ? OrderAction.Sell : OrderAction.BuyToCover;
                Submit(new[] { CreateOrder(i, lado, OrderType.Market, OrderEntry.Manual, TimeInForce.Day, p.Quantity, 0, 0, "", "Close", Core.Globals.MaxDate, null) });
            }
        }

        private void Mover(Order o, OrderState estado)
        {
            o.OrderState = estado;
            OrderUpdate?.Invoke(this, new OrderEventArgs(o));
        }

        private void Llenar(Order o)
        {
            double precio = o.Instrument.UltimoPrecio;
            bool compra = o.OrderAction == OrderAction.Buy || o.OrderAction == OrderAction.BuyToCover;
            lock (Executions)
                Executions.Add(new Execution { Instrument = o.Instrument, Time = DateTime.Now, Quantity = o.Quantity,
                    MarketPosition = compra ? MarketPosition.Long : MarketPosition.Short });
            MoverPosicion(o.Instrument, compra ? o.Quantity : -o.Quantity, precio);
            o.Filled = o.Quantity;
            Mover(o, OrderState.Filled);
            CancelarOco(o);
        }

        private void MoverPosicion(Instrument instr, int cantidad, double precio)
        {
            Position p;
            lock (Positions)
            {
                p = Positions.FirstOrDefault(x => x.Instrument == instr);
                if (p == null) { p = new Position(instr); Positions.Add(p); }
            }
            int antes = p.MarketPosition == MarketPosition.Long ? p.Quantity : (p.MarketPosition == MarketPosition.Short ? -p.Quantity : 0);
            int despues = antes + cantidad;
            if (despues == 0) p.AveragePrice = 0;
            else if (antes == 0 || Math.Sign(antes) != Math.Sign(despues)) p.AveragePrice = precio;
            else if (Math.Abs(despues) > Math.Abs(antes))
                p.AveragePrice = (p.AveragePrice * Math.Abs(antes) + precio * Math.Abs(cantidad)) / Math.Abs(despues);
            p.Quantity = Math.Abs(despues);
            p.MarketPosition = despues > 0 ? MarketPosition.Long : (despues < 0 ? MarketPosition.Short : MarketPosition.Flat);
        }

        // Una orden llena o cancelada deja canceladas a sus compañeras del mismo grupo OCO.
        private void CancelarOco(Order o)
        {
            if (string.IsNullOrEmpty(o.Oco)) return;
            List<Order> socias;
            lock (Orders) socias = Orders.Where(x => x != o && x.Oco == o.Oco && x.Viva).ToList();
            foreach (Order s in socias) if (s.Viva) Mover(s, OrderState.Cancelled);
        }
    }
}
