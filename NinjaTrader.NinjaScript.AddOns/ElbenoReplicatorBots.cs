/*
 * Copies orders from one master account to a set of slave accounts as a NinjaTrader add-on; this
 * part holds the shared state, logging, config file handling, Control Center menu hooks and
 * connection handling. At Configure, OnStateChange makes this object the single static instance,
 * loads the JSON config and subscribes to account and connection events. It then starts a 500 ms
 * timer that drives the loss-limit, missing-stop, cross-check, central-command and history
 * routines, and tries to wire the accounts. Replication bookkeeping lives in dictionaries keyed by
 * order Id or account|instrument and guarded by lockObj, while config and masterAccount are
 * volatile references that are swapped whole. ApplyConfig either updates slave bot filters in
 * place or unwires and rewires, and Terminated undoes the subscriptions, the timer, the instance
 * and the log writer.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.AddOns;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Windows.Input;
using SharpDX;
using SharpDX.Direct2D1;

namespace NinjaTrader.NinjaScript.AddOns
{
    public partial class ElbenoReplicatorBots : AddOnBase
    {
        /// <summary>
        /// The one live add-on object. Configure replaces it and Terminated clears it only while it
        /// still points to this object, and both do so under instanceLock.
        /// </summary>
        private static ElbenoReplicatorBots instance;
        /// <summary>
        /// Static, so it is shared by every load of the class. Log opens it lazily on first use and
        /// Terminated disposes it and sets it back to null.
        /// </summary>
        private static StreamWriter logWriter;
        private static readonly object instanceLock = new object();
        private static readonly object logFileLock = new object();   // guarda logWriter
        private readonly object lockObj = new object();              // master, esclavas y seguimiento de la réplica
        private readonly object panicoLock = new object();

        private const string TAG_PREFIX = "JBOTS_";

        // Config propia, junto al "elbeno-replicator.json" del replicador manual (ese solo se lee).
        private static string ConfigPath { get { return Path.Combine(NinjaTrader.Core.Globals.UserDataDir, "elbeno-replicator-bots.json"); } }
        private static string LogPath { get { return Path.Combine(NinjaTrader.Core.Globals.UserDataDir, "elbeno-replicator-bots.log"); } }
        // Id de esta carga: Configure lo escribe en el fichero gen y la ventana lo compara para ver un recompilado.
        public string GenId { get; } = Guid.NewGuid().ToString("N");
        // Fin de la evaluación; null = no es una versión de evaluación.
        private static readonly DateTime? FechaCaducidad = null;

        // Esclava enganchada: cuenta, ratio, activa y qué bots copia (null = todos).
        private sealed class SlaveBinding
        {
            public Account Account;
            public double Ratio;
            public bool Active;
            /// <summary>
            /// Replaced in place by the hot path of ApplyConfig through FiltroBots, so a change to
            /// a slave's bot filter takes effect without rewiring.
            /// </summary>
            public HashSet<string> Bots;
        }
        /// <summary>
        /// Read and rebuilt under lockObj, as in ApplyConfig and OnConnectionStatusUpdate, because
        /// order and connection events arrive on other threads.
        /// </summary>
        private readonly List<SlaveBinding> slaveBindings = new List<SlaveBinding>();

        // ====== Seguimiento de la réplica (bajo lockObj; UnwireMaster lo vacía entero) ======
        // Orden master (KeyOf) -> sus copias en las esclavas; lista vacía = vista y no copiada.
        private readonly Dictionary<string, List<Order>> orderMap = new Dictionary<string, List<Order>>();
        // Órdenes master ya llenas: no se vuelven a tratar.
        private readonly HashSet<string> finishedMasterFilled = new HashSet<string>();
        // OCO de la master + "|" + esclava -> OCO propio de esa esclava.
        private readonly Dictionary<string, string> masterToSlaveOco = new Dictionary<string, string>();
        // Posición neta replicada por esclava e instrumento (PosKeyOf).
        private readonly Dictionary<string, int> slaveNetPos = new Dictionary<string, int>();
        // Orden master (KeyOf) -> cantidad de la master de la que salen sus copias.
        private readonly Dictionary<string, int> qtyMasterCopiada = new Dictionary<string, int>();
        // Copia (KeyOf) -> cantidad llena ya sumada a slaveNetPos.
        private readonly Dictionary<string, int> countedSlaveQty = new Dictionary<string, int>();

        /// <summary>
        /// Holds MaxValue until a wiring time is recorded, so before that it never counts as a
        /// moment already past.
        /// </summary>
        private DateTime wiredAt = DateTime.MaxValue;
        /// <summary>
        /// Starts at MinValue, so the first unwired OnAccountStatus event passes the 2-second
        /// throttle at once.
        /// </summary>
        private DateTime lastWireAttempt = DateTime.MinValue;
        private DateTime ultimoChequeoCruzado, ultimoHistorial, ultimoDiaCupoContratos, ultimaValidacionLic, ultimaRecogidaComandos;
        // Gracia tras enganchar: no se limpia el seguimiento de las órdenes recién enviadas.
        private const int GRACIA_ENGANCHE_SEG = 10;

        // Topes: P&L de referencia por cuenta del tope de pérdida, cuentas sin cupo de contratos
        // hoy, base del cupo por cuenta|raíz ({rearmeSeq, contratos}) y motivo del bloqueo.
        private readonly Dictionary<string, double> topeBaseline = new Dictionary<string, double>();
        private readonly HashSet<string> cuentasEnTope = new HashSet<string>();
        /// <summary>
        /// The value array stores the rearm sequence first and the contract count second, so an
        /// entry made before a rearm can be told apart by its sequence number.
        /// </summary>
        private readonly Dictionary<string, int[]> cupoBase = new Dictionary<string, int[]>();
        private volatile string topeMotivo;
        // Posición sin stop (PosKeyOf) -> desde cuándo; MaxValue = ya avisada.
        private readonly Dictionary<string, DateTime> sinStopDesde = new Dictionary<string, DateTime>();

        // Pánico: ciclo de cierre por cuenta|instrumento {cantidad, hora, lado}, cantidad de la
        // pasada anterior de la guardia, último aplanado por cuenta, último aviso central por tipo.
        private readonly Dictionary<string, object[]> cicloCierre = new Dictionary<string, object[]>();
        private readonly Dictionary<string, int> qtyPasadaGuardia = new Dictionary<string, int>();
        private readonly Dictionary<string, DateTime> ultimoFlattenCuenta = new Dictionary<string, DateTime>();
        private readonly Dictionary<string, DateTime> ultimoAvisoCentral = new Dictionary<string, DateTime>();

        // Trozos de línea de log que son un AVISO para el bot central.
        private static readonly string[] TIPOS_AVISO = {
            "PANICO PULSADO", "PANICO REMOTO", "GUARDIA TERMINADA SIN", "GUARDIA: REENTRADA", "TOPE DE PERDIDA",
            "TOPE DE CONTRATOS ALCANZADO", "⛔ TOPE CONTRATOS", "BLOQUEADO POR LICENCIA", "LICENCIA CAIDA",
            "MASTER COMPARTIDA", "CADENA DE REPLICADORES", "REVIGILANCIA", "MASTER DESCONECTADO", "SIN STOP" };

        // Nombres genéricos de orden que no son un bot: cierres, stops, objetivos, entradas y salidas.
        private static readonly HashSet<string> NombresGenericos = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "", "Cerrar", "Close", "Close position", "Exit", "Salida", "Entry", "Entrada", "Stop", "Stop loss",
            "StopLoss", "Stop1", "SL", "Target", "Profit target", "ProfitTarget", "Target1", "TP", "Buy", "Sell", "Sell short", "Buy to cover" };

        // ====== Config / estado ======
        private volatile BotsReplicatorConfig config;
        /// <summary>
        /// Readers copy it into a local first, as OnConnectionStatusUpdate does, so one handler
        /// works on a single reference even if a rewire swaps it.
        /// </summary>
        private volatile Account masterAccount;
        /// <summary>
        /// The file name includes the runtime type name, so each add-on class keeps its own
        /// generation file under the user data folder.
        /// </summary>
        private string RutaGen { get { return Path.Combine(NinjaTrader.Core.Globals.UserDataDir, "guardian-gen-" + this.GetType().Name + ".txt"); } }
        /// <summary>
        /// If the file is missing or unreadable it returns this load's own GenId, so a read failure
        /// looks like "no recompile" rather than a mismatch.
        /// </summary>
        public string LeerGenFichero() { try { return File.ReadAllText(RutaGen).Trim(); } catch { return GenId; } }
        private volatile bool wired = false;

        // Silencio de log por motivo (no repetir el mismo aviso de bloqueo).
        private string lastBlockReason = "";

        public System.Nullable<System.DateTime> Caducidad        { get { return FechaCaducidad; } }

        /// <summary>
        /// Compares dates only, so the expiry day itself still counts as valid and the property
        /// becomes true from the next calendar day. With FechaCaducidad null it is always false.
        /// </summary>
        private static bool Caducado
        {
            get { return FechaCaducidad.HasValue && DateTime.Now.Date > FechaCaducidad.Value.Date; }
        }

        public BotsReplicatorConfig Config { get { return config; } }
        public bool IsWired { get { return wired; } }
        public bool IsCaducado { get { return Caducado; } }

        // ====== Estado de panico + watch rearme ======
        private System.Windows.Window activeConfigWindow;
        /// <summary>
        /// One timer per instance. Configure disposes any earlier one before creating a new one,
        /// and Terminated disposes it too. Being a System.Threading.Timer, its callbacks run on
        /// pool threads and can overlap if one pass takes longer than 500 ms.
        /// </summary>
        private System.Threading.Timer topeTimer;
        /// <summary>
        /// Cleared by ApplyConfig so that a new configuration rearms the loss limit.
        /// </summary>
        private bool topeDisparado = false;
        private volatile bool topeAlcanzado = false;
        /// <summary>
        /// Copied into the first element of each cupoBase entry to mark which rearm that baseline
        /// belongs to.
        /// </summary>
        private int rearmeSeq = 0;

        // Gracia para posiciones sin SL.
        private const int GRACIA_SIN_SL_SEG = 8;

        // Un unico flag evita reentradas del barrido de panico.
        private volatile bool panicoEnCurso = false;

        // Guardia activa desde el cruce del tope hasta confirmar cuentas limpias.
        private volatile bool guardiaActiva = false;
        private const int ESPERA_ESTANCADO_SEG = 30;
        private long ultimoPanicoRemotoTs = 0;

        // Clave de orden independiente de la cuenta: el Id interno de NT8.
        private static string KeyOf(Order o) { return o != null ? o.Id.ToString() : string.Empty; }

        /// <summary>
        /// Clave de posición (cuenta|instrumento).
        /// </summary>
        private static string PosKeyOf(string account, string instr) { return account + "|" + instr; }

        // ====== Logging ======
        public event Action<string> OnLogLine;
        /// <summary>
        /// Raised after a config apply or a connection change so the window can refresh. It is
        /// invoked outside lockObj.
        /// </summary>
        public event Action OnStateChanged;

        // Una línea con hora al fichero de log (logWriter), a la ventana (OnLogLine) y, si es un
        // aviso, al bot central. Se llama desde temporizadores y hilos del pool: nunca lanza.
        private void Log(string msg)
        {
            // Millisecond timestamps keep the order of lines written by the timer, the order
            // handlers and the UI thread readable.
            string linea = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  " + msg;
            try
            {
                // The lock makes the lazy open and each write atomic across threads. The stream
                // appends, shares read/write so the log can be read while open, uses UTF-8 without
                // a BOM so appends never insert one mid-file, and flushes every line.
                lock (logFileLock)
                {
                    if (logWriter == null)
                        logWriter = new StreamWriter(new FileStream(LogPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite),
                            new UTF8Encoding(false)) { AutoFlush = true };
                    logWriter.WriteLine(linea);
                }
            }
            catch { }
            // Handler exceptions are swallowed so that a faulting window still lets the central
            // push below run.
            try { OnLogLine?.Invoke(linea); } catch { }
            // Receives the bare message without the timestamp. TIPOS_AVISO lists the text
            // fragments that mark a line as an alert.
            EmpujarAvisoCentral(msg);
        }

        // Estados vivos de una orden: todos los que aún no son finales.
        private static bool IsActiveState(OrderState s)
        {
            // Any state not listed here, such as Filled, Cancelled, Rejected, Initialized or
            // Unknown, returns false.
            return s == OrderState.Submitted || s == OrderState.Accepted || s == OrderState.TriggerPending
                || s == OrderState.Working || s == OrderState.ChangePending || s == OrderState.ChangeSubmitted
                || s == OrderState.CancelPending || s == OrderState.CancelSubmitted || s == OrderState.PartFilled;
        }

        // Interruptores de las estrategias (bot -> ON) para la ventana, por nombre.
        public List<KeyValuePair<string, bool>> GetEstrategias()
        {
            // The volatile field is read once so that a concurrent ApplyConfig cannot swap the
            // config between the null check and the lock.
            var cfg = config;
            if (cfg == null || cfg.Estrategias == null) return new List<KeyValuePair<string, bool>>();
            // It locks the same dictionary as SaveConfig and copies it with ToList inside the
            // lock, so the window gets a case-insensitively sorted snapshot that later order
            // events cannot change.
            lock (cfg.Estrategias) return cfg.Estrategias.OrderBy(kv => kv.Key, StringComparer.OrdinalIgnoreCase).ToList();
        }

        public static ElbenoReplicatorBots GetInstance()
        {
            lock (instanceLock) { return instance; }
        }

        public List<string> GetAvailableAccounts()
        {
            // It locks NinjaTrader's shared account collection while it filters to accounts whose
            // connection reports Connected, and it returns their names in default string order.
            lock (Account.All)
            {
                return Account.All
                    .Where(a => a.Connection != null && a.Connection.Status == ConnectionStatus.Connected)
                    .Select(a => a.Name)
                    .OrderBy(n => n)
                    .ToList();
            }
        }

        public void Account_AccountStatusUpdate_Unsubscribe()
        {
            // Public so that the Configure of a newer instance can detach this older one.
            Account.AccountStatusUpdate -= OnAccountStatus;
        }

        public void Connection_ConnectionStatusUpdate_Unsubscribe()
        {
            try { Connection.ConnectionStatusUpdate -= OnConnectionStatusUpdate; } catch { }
        }

        // ====== Ciclo de vida ======
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Name = "Elbeno Replicator BOTS";
                Description = "Replica ordenes (entrada+SL+TP) entre cuentas. UI de config en menu Replicador.";
            }
            else if (State == State.Configure)
            {
                // Everything done under instanceLock: the previous object is torn down before this
                // one takes its place, so there is never a moment with two registered instances.
                lock (instanceLock)
                {
                    // Auto-unwire completo de la instancia anterior si el reload no lo disparó.
                    // Sin esto dos instancias suscritas a la misma cuenta = doble réplica.
                    if (instance != null && instance != this)
                    {
                        try { instance.UnwireMaster(); } catch { }
                        try { instance.Account_AccountStatusUpdate_Unsubscribe(); } catch { }
                        try { instance.Connection_ConnectionStatusUpdate_Unsubscribe(); } catch { }
                        try { instance.topeTimer?.Dispose(); instance.topeTimer = null; } catch { }
                        try { instance.guardiaActiva = false; } catch { }
                    }
                    instance = this;
                }
                // Loaded before any subscription or timer exists, so the handlers and the first
                // tick already see a non-null config.
                LoadConfig();
                Account.AccountStatusUpdate += OnAccountStatus;
                // Removing the handler before adding it keeps one subscription if Configure runs
                // twice on the same object.
                Connection.ConnectionStatusUpdate -= OnConnectionStatusUpdate;
                Connection.ConnectionStatusUpdate += OnConnectionStatusUpdate;
                Log("===== ARRANQUE ElbenoReplicatorBots v1.3.0-BOTS ESCUDO-PRO (base 3.0.0)" +
                    (FechaCaducidad.HasValue ? String.Format(" [EVALUACION hasta {0:dd-MM-yyyy}]", FechaCaducidad) : "") +
                    " - " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " =====");
                // Publishes this load's GenId, which the window compares through LeerGenFichero to
                // notice that a newer load has replaced it.
                try { File.WriteAllText(RutaGen, GenId); } catch { }

                Log("Configure: addon cargado");

                // Timer del addon: tick cada 500 ms tras 5 s de arranque; el de un Configure anterior se para.
                topeTimer?.Dispose();
                // The five routines run one after another on each tick, starting 5 s after
                // Configure.
                topeTimer = new System.Threading.Timer(_ => { VigilarTope(); VigilarSinSL(); ChequeoCruzado(); RecogerComandosCentral(); MuestrearHistorial(); }, null, 5000, 500);

                // If this attempt fails, OnAccountStatus retries later and
                // OnConnectionStatusUpdate retries when the master reconnects.
                TryWireAccounts();

                // Setup UI sobre ventanas ya creadas antes del Configure
                try
                {
                    if (System.Windows.Application.Current != null)
                    {
                        // Configure may not run on the UI thread, so the Control Center windows
                        // are walked through the dispatcher.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            foreach (Window w in System.Windows.Application.Current.Windows)
                            {
                                var cc = w as NinjaTrader.Gui.ControlCenter;
                                if (cc != null)
                                {
                                    var kb = new System.Windows.Input.KeyBinding(new RelayCommand(_ => OpenConfigWindow()), Key.B, ModifierKeys.Control | ModifierKeys.Alt);
                                    // Skips the binding when a Ctrl+Alt+B binding is already
                                    // there, as when OnWindowCreated ran for this window first.
                                    if (!cc.InputBindings.OfType<System.Windows.Input.KeyBinding>().Any(b => b.Key == Key.B && b.Modifiers == (ModifierKeys.Control | ModifierKeys.Alt)))
                                        cc.InputBindings.Add(kb);
                                    // InjectMenu removes its own earlier item, so calling it here
                                    // and again from OnWindowCreated leaves a single entry.
                                    InjectMenu(cc);
                                    Log("Setup aplicado a Control Center existente");
                                }
                            }
                        }));
                    }
                }
                catch (Exception ex) { Log("setup CC existente ERROR: " + ex.Message); }
            }
            else if (State == State.Terminated)
            {
                // Desuscribir eventos NT8
                try { Connection.ConnectionStatusUpdate -= OnConnectionStatusUpdate; } catch { }
                try { Account.AccountStatusUpdate -= OnAccountStatus; } catch { }

                try { UnwireMaster(); } catch { }
                try { topeTimer?.Dispose(); topeTimer = null; } catch { }

                try { lock (instanceLock) { if (instance == this) instance = null; } } catch { }

                try
                {
                    lock (logFileLock)
                    {
                        logWriter?.Dispose();
                        logWriter = null;
                    }
                } catch { }
            }
        }

        /// <summary>
        /// Covers Control Center windows created after Configure. Any other kind of window is
        /// ignored.
        /// </summary>
        protected override void OnWindowCreated(System.Windows.Window window)
        {
            try
            {
                var cc = window as NinjaTrader.Gui.ControlCenter;
                if (cc == null) return;
                var kb = new System.Windows.Input.KeyBinding(new RelayCommand(_ => OpenConfigWindow()), Key.B, ModifierKeys.Control | ModifierKeys.Alt);
                cc.InputBindings.Add(kb);
                Log("Hotkey Ctrl+Alt+B registrado en Control Center");

                // Before Loaded the visual tree is not built, so the menu search would find
                // nothing. Injection is deferred to the Loaded event in that case.
                if (cc.IsLoaded) InjectMenu(cc);
                else cc.Loaded += (s, e) => InjectMenu(cc);
            }
            catch (Exception ex) { Log("OnWindowCreated ERROR: " + ex.Message); }
        }

        /// <summary>
        /// First looks for the Tools menu under its Spanish or English header and puts the item at
        /// its top. If neither is found, it adds a top-level "Replicador" entry to the first Menu
        /// in the tree, and only when that entry does not exist yet.
        /// </summary>
        private void InjectMenu(NinjaTrader.Gui.ControlCenter cc)
        {
            try
            {
                var toolsMenu = FindMenuItemByHeader(cc, "Herramientas")
                             ?? FindMenuItemByHeader(cc, "Tools");
                if (toolsMenu != null)
                {
                    // Limpiar viejos antes de añadir
                    foreach (MenuItem existing in toolsMenu.Items.OfType<MenuItem>().Where(m => "🛡️ TorbeTro BOTS".Equals(m.Header)).ToList())
                        toolsMenu.Items.Remove(existing);

                    var item = new MenuItem { Header = "🛡️ TorbeTro BOTS" };
                    item.Click += delegate { Log("Click handler menu disparado"); OpenConfigWindow(); };
                    toolsMenu.Items.Insert(0, item);
                    Log(String.Format("Item 'TorbeTro BOTS' (re)anadido a Herramientas — items totales: {0}", toolsMenu.Items.Count));
                }
                else
                {
                    var menu = FindFirstOfType<Menu>(cc);
                    if (menu != null)
                    {
                        // The fallback checks only top-level items of that Menu for an existing
                        // "Replicador" header.
                        var existing = menu.Items.OfType<MenuItem>().FirstOrDefault(m => "Replicador".Equals(m.Header));
                        if (existing == null)
                        {
                            var top = new MenuItem { Header = "Replicador" };
                            var sub = new MenuItem { Header = "Configurar..." };
                            sub.Click += delegate { OpenConfigWindow(); };
                            top.Items.Add(sub);
                            menu.Items.Add(top);
                            Log("Menu 'Replicador' anadido (estrategia Menu)");
                        }
                    }
                    else { Log("No encontre menu Herramientas ni Menu raiz — usa Ctrl+Alt+B para abrir config"); }
                }
            }
            catch (Exception ex) { Log("InjectMenu ERROR: " + ex.Message); }
        }

        /// <summary>
        /// Searches the visual tree depth first and returns the first MenuItem whose header matches
        /// case-insensitively. A match with underscores removed also counts, so "_Tools" matches
        /// "Tools".
        /// </summary>
        private static MenuItem FindMenuItemByHeader(DependencyObject root, string header)
        {
            if (root == null) return null;
            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(root, i);
                var item = child as MenuItem;
                if (item != null)
                {
                    var hdr = item.Header != null ? item.Header.ToString() : "";
                    if (hdr.Equals(header, StringComparison.OrdinalIgnoreCase) ||
                        hdr.Replace("_", "").Equals(header, StringComparison.OrdinalIgnoreCase))
                        return item;
                }
                var found = FindMenuItemByHeader(child, header);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Pre-order, depth-first search: each child is tested before the search descends into it,
        /// so the first match in tree order is returned, never the root itself.
        /// </summary>
        private static T FindFirstOfType<T>(DependencyObject root) where T : DependencyObject
        {
            if (root == null) return null;
            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(root, i);
                var t = child as T;
                if (t != null) return t;
                var found = FindFirstOfType<T>(child);
                if (found != null) return found;
            }
            return null;
        }

        // ====== Ventana de configuración ======
        public void OpenConfigWindow()
        {
            // Logged before any work so that every request appears in the log even if the
            // dispatcher call never runs.
            Log("OpenConfigWindow llamado");
            try
            {
                Action abrir = () =>
                {
                    try
                    {
                        // At most one config window exists at a time. A second request only
                        // activates and focuses the one already open.
                        if (activeConfigWindow != null && activeConfigWindow.IsVisible)
                        {
                            activeConfigWindow.Activate();
                            activeConfigWindow.Focus();
                            Log("Ventana ya abierta — enfocada");
                            return;
                        }
                        var win = new BotsReplicatorConfigWindow(this);
                        activeConfigWindow = win;
                        // Clearing the reference on Closed lets the next request build a fresh
                        // window.
                        win.Closed += (s, e) => { activeConfigWindow = null; };
                        // Topmost is set on and then off so the new window comes to the front
                        // without staying above other windows.
                        win.Topmost = true;
                        win.ShowInTaskbar = true;
                        win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        win.Show();
                        win.Activate();
                        win.Focus();
                        win.Topmost = false;
                        Log("Ventana de configuracion abierta OK");
                    }
                    catch (Exception ex)
                    {
                        Log("ERROR construyendo ventana: " + ex.GetType().Name + ": " + ex.Message);
                        // The message box has its own try, so a failure to show it cannot escape
                        // the dispatcher callback.
                        try { MessageBox.Show("Error abriendo Replicador:\n" + ex.Message, "TorbeTro BOTS", MessageBoxButton.OK, MessageBoxImage.Error); } catch { }
                    }
                };
                // With no WPF application, or when already on the UI thread, the window code runs
                // directly on the calling thread; otherwise it is queued through BeginInvoke.
                var disp = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : null;
                if (disp != null && !disp.CheckAccess())
                    disp.BeginInvoke(abrir);
                else
                    abrir();
            }
            catch (Exception ex) { Log("OpenConfigWindow OUTER ERROR: " + ex.Message); }
        }

        /// <summary>
        /// Reads ConfigPath with JavaScriptSerializer. When the file is absent it writes the
        /// defaults, and any exception falls back to defaults. After loading it fills in the Slaves
        /// and Estrategias collections if null, sets the text language (ES when Idioma is null) and
        /// drops strategy names that are generic order names.
        /// </summary>
        private void LoadConfig()
        {
            try
            {
                if (File.Exists(ConfigPath))
                {
                    string json = File.ReadAllText(ConfigPath);
                    var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
                    // A file holding only "null" deserializes to null, which also falls back to
                    // the defaults.
                    this.config = ser.Deserialize<BotsReplicatorConfig>(json) ?? BotsReplicatorConfig.Default();
                    Log(String.Format("Config cargada: enabled={0} master='{1}' slaves={2}",
                        config.Enabled, config.Master, config.Slaves?.Count ?? 0));
                }
                else
                {
                    config = BotsReplicatorConfig.Default();
                    SaveConfig();
                    Log("Config creada por defecto en " + ConfigPath);
                }
                if (config.Slaves == null) config.Slaves = new List<BotsSlaveCfg>();
                JBTexts.Lang = (config.Idioma ?? "ES").ToUpperInvariant();
                if (config.Estrategias == null) config.Estrategias = new Dictionary<string,bool>();

                // Purga de estrategias con nombre genérico de orden (no son bots reales).
                foreach (string k in config.Estrategias.Keys.Where(k => NombresGenericos.Contains(k)).ToList())
                {
                    config.Estrategias.Remove(k);
                    Log("Config: estrategia fantasma '" + k + "' purgada (nombre generico de orden, no es un bot)");
                }
            }
            catch (System.Exception ex)
            {
                config = BotsReplicatorConfig.Default();
                Log("LoadConfig ERROR: " + ex.Message + ", usando defaults");
            }
        }

        /// <summary>
        /// The JSON goes to a .tmp file first, so an interrupted write leaves the .tmp file rather
        /// than a half-written config at ConfigPath.
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
                string json;
                // Estrategias cambia desde los hilos de órdenes y desde la ventana.
                lock (config.Estrategias) { json = ser.Serialize(config); }
                string tmp = ConfigPath + ".tmp";
                File.WriteAllText(tmp, json, new UTF8Encoding(false));
                if (File.Exists(ConfigPath)) File.Delete(ConfigPath);
                File.Move(tmp, ConfigPath);
                Log("Config guardada");
            }
            catch (System.Exception ex) { Log("SaveConfig ERROR: " + ex.Message); }
        }

        /// <summary>
        /// The steps run in this order: swap in the new config, fill null collections and the
        /// language, rearm the loss limit and clear its baselines, rearm the contract cap if
        /// needed, end any panic guard, and save. Only then does it choose between a hot apply and
        /// a full rewire.
        /// </summary>
        public void ApplyConfig(BotsReplicatorConfig newCfg, bool forzarReenganche = false)
        {
            BotsReplicatorConfig oldCfg = config;
            config = newCfg;
            if (config.Slaves == null) config.Slaves = new List<BotsSlaveCfg>();
            if (config.Estrategias == null) config.Estrategias = new Dictionary<string,bool>();
            JBTexts.Lang = (config.Idioma ?? "ES").ToUpperInvariant();
            // Al aplicar una nueva config se rearma el panico.
            topeDisparado = false;
            // Clearing the baselines makes the loss limit take new reference P&L values instead of
            // comparing against old ones.
            lock (topeBaseline) { topeBaseline.Clear(); }
            if (HayTopeQueRearmar) RearmarTopeContratos();
            if (guardiaActiva) {
                Log("⚠️ 'Guardar y aplicar' esta terminando una GUARDIA DE PANICO todavia activa — revisa el barrido final que sigue abajo en el log.");
                try { Console.Beep(1000, 300); } catch { }
            }
            // Called whether or not a guard is active; the branch above only adds the warning and
            // beep.
            TerminarGuardia("Guardar y aplicar");
            SaveConfig();
            // Si ni el master ni las esclavas cambian, se aplica en caliente sin re-enganchar.
            if (!forzarReenganche
                && wired
                && oldCfg != null && oldCfg.Enabled == config.Enabled
                && oldCfg.Master == config.Master
                && ((oldCfg.Slaves ?? new List<BotsSlaveCfg>()).Count == (config.Slaves ?? new List<BotsSlaveCfg>()).Count)
                && (oldCfg.Slaves ?? new List<BotsSlaveCfg>()).Select(s => s.Name + "|" + s.Ratio + "|" + s.Active)
                       .SequenceEqual((config.Slaves ?? new List<BotsSlaveCfg>()).Select(s => s.Name + "|" + s.Ratio + "|" + s.Active)))
            {
                // El filtro de bots de cada esclava también se aplica en caliente.
                lock (lockObj)
                    foreach (var sb in slaveBindings)
                    {
                        // Bindings are matched by account name, and a binding with no matching
                        // slave config keeps its previous filter.
                        var sc = config.Slaves.FirstOrDefault(x => x.Name == sb.Account.Name);
                        if (sc != null) sb.Bots = FiltroBots(sc);
                    }
                Log(String.Format("Config aplicada EN CALIENTE (tope={0}$, SLemerg={1} ticks) — wiring intacto",
                    config.MaxPerdidaCuenta, config.SlEmergenciaTicks));
                if (OnStateChanged != null) OnStateChanged();
                return;
            }
            // Vínculos/master cambiados (o wiring caído): desenganchar y re-enganchar.
            UnwireMaster();
            wired = false;
            TryWireAccounts();
            if (OnStateChanged != null) OnStateChanged();
        }

        /// <summary>Botón "Reset Datos" de la UI: rearma y re-engancha forzado con la misma config.</summary>
        public void ResetDatos()
        {
            Log("🔄 RESET DATOS — limpio contabilidad interna y re-engancho de cero");
            if (HayTopeQueRearmar) RearmarTopeContratos();
            ApplyConfig(config, forzarReenganche: true);
        }

        // ====== Master-Slave wiring ======
        public string MasterStatus { get {
            // When not wired it reports "desactivado" if the config is missing or disabled;
            // otherwise it reports that wiring failed.
            if (!wired)
                return (config == null || !config.Enabled) ? "desactivado" : "NO enganchado — revisa el log";
            return String.Format("WIRED master={0} slaves={1}", masterAccount?.Name, slaveBindings.Count); } }

        /// <summary>
        /// Logs status changes only for the master or a bound slave, then retries wiring while
        /// unwired. Events at 0 s, 1.5 s and 2.1 s after a failed wiring lead to attempts at 0 s
        /// and 2.1 s, since only gaps over 2000 ms pass.
        /// </summary>
        private void OnAccountStatus(object sender, AccountStatusEventArgs e)
        {
            try
            {
                Account acc = e != null ? e.Account : null;
                if (acc != null && (acc == masterAccount || slaveBindings.Any(s => s.Account == acc)))
                    Log(String.Format("CONN {0}: ConnStatus={1} wired={2}", acc.Name,
                        (acc.Connection != null ? acc.Connection.Status.ToString() : "?"), wired));
            }
            catch { }
            if (!wired)
            {
                // Re-intento como máximo 1 vez cada 2 s.
                if ((DateTime.Now - lastWireAttempt).TotalMilliseconds > 2000)
                {
                    lastWireAttempt = DateTime.Now;
                    TryWireAccounts();
                }
            }
        }

        // Reacciona a un cambio de estado de conexión de la cuenta maestra o de una esclava.
        private void OnConnectionStatusUpdate(object sender, Cbi.ConnectionStatusEventArgs e)    {
            try
            {
                var master = masterAccount;
                if (master == null) return;
                bool esMaster = master.Connection != null && sender == master.Connection;

                SlaveBinding slTrigger = null;

                if (!esMaster)
                {
                    lock (lockObj)
                    {
                        foreach (var sb in slaveBindings)
                        {
                            if (sb.Account != null && sb.Account.Connection != null && sender == sb.Account.Connection)
                            { slTrigger = sb; break; }
                        }
                    }
                }
                if (!esMaster && slTrigger == null) return;

                if (e.Status == Cbi.ConnectionStatus.Connected)
                {
                    Log(esMaster
                        ? String.Format("CONN(estatico) MASTER RECONECTADO {0} (wired={1})", master.Name, wired)
                        : String.Format("CONN(estatico) ESCLAVA RECONECTADA {0} (wired={1})", slTrigger.Account.Name, wired));

                    if (wired)
                    {
                        lock (lockObj)
                        {
                            // Checked again inside the lock because an UnwireMaster may have run
                            // between the outer check and taking the lock.
                            if (masterAccount != null && wired)
                            {
                                try
                                {
                                    // Re-armar las suscripciones de órdenes sin tocar el tracking.
                                    masterAccount.OrderUpdate -= OnMasterOrderUpdate;
                                    masterAccount.OrderUpdate += OnMasterOrderUpdate;
                                    foreach (var s in slaveBindings)
                                    {
                                        s.Account.OrderUpdate -= OnSlaveOrderUpdate;
                                        s.Account.OrderUpdate += OnSlaveOrderUpdate;
                                    }
                                    Log("CONN re-armados OrderUpdate master+slaves (tracking intacto)");
                                }
                                catch (Exception ex) { Log("CONN re-arm ERROR: " + ex.Message); }
                            }
                        }
                        // Raised outside lockObj so that listeners that read state do not run
                        // while the lock is held.
                        if (OnStateChanged != null) OnStateChanged();
                    }
                    else if (esMaster)
                    {
                        // Only a master reconnect triggers a wiring attempt here. A slave
                        // reconnect while unwired is just logged.
                        TryWireAccounts(); // cableado aún no completo → intentar
                    }
                }
                else if (e.Status == Cbi.ConnectionStatus.Disconnected || e.Status == Cbi.ConnectionStatus.ConnectionLost)
                {
                    // A disconnect only logs and refreshes the panel: no orders are touched and
                    // the subscriptions stay in place until the connection returns.
                    Log(esMaster
                        ? String.Format("CONN(estatico) MASTER DESCONECTADO ({0}) — las esclavas NO se cierran solas", e.Status)
                        : String.Format("CONN(estatico) ESCLAVA {0} DESCONECTADA ({1}) — esa cuenta no replicara hasta que vuelva", slTrigger.Account.Name, e.Status));
                    if (OnStateChanged != null) OnStateChanged(); // refrescar panel
                }
            }
            catch (Exception ex) { Log("OnConnectionStatusUpdate ERROR: " + ex.Message); }
        }

    }
}
