#region Using declarations
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Web.Script.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Core;
#endregion

namespace NinjaTrader.NinjaScript.AddOns
{
    public partial class ElbenoReplicatorBots : AddOnBase
    {
        private void TryWireAccounts()
        {
            // ---- Caducidad de evaluación: corta todo el wiring si se pasó la fecha ----
            if (Caducado)
            {
                if (lastBlockReason != "CADUCADO")
                {
                    lastBlockReason = "CADUCADO";
                    Log(string.Format(
                        "⛔ VERSION DE EVALUACION CADUCADA el {0:dd-MM-yyyy}. Contacta con Elbeno para renovarla.",
                        FechaCaducidad));
                    OnStateChanged?.Invoke();
                }
                return;
            }
            if (config == null || !config.Enabled || string.IsNullOrEmpty(config.Master)) {
                Log("Wire saltado (disabled o master vacio)");
                return;
            }

            // ---- Guardarrail: el replicador manual comparte master o encadena cuentas ----
            try
            {
                string cfgPath = Path.Combine(Globals.UserDataDir, "elbeno-replicator.json");
                if (File.Exists(cfgPath))
                {
                    var d = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(File.ReadAllText(cfgPath));
                    bool manEnabled = d != null && d.ContainsKey("Enabled") && d["Enabled"] is bool && (bool)d["Enabled"];
                    string manMaster = (d != null && d.ContainsKey("Master")) ? d["Master"] as string : null;
                    if (manEnabled && !string.IsNullOrEmpty(manMaster)
                        && string.Equals(manMaster, config.Master, StringComparison.OrdinalIgnoreCase))
                    {
                        object iv;
                        string manInst = null;
                        if (d.TryGetValue("Instrumentos", out iv)) manInst = iv as string;
                        var manSet = ParseInstrumentos(manInst);
                        var mio = FiltroInstrumentos(config);
                        // The two instances can share a master only if both declare an instrument
                        // filter and the filters have no instrument in common. A null set on
                        // either side counts as overlapping and blocks.
                        bool disjuntos = manSet != null && mio != null && !mio.Overlaps(manSet);
                        if (!disjuntos)
                        {
                            if (lastBlockReason != "MASTER_COMPARTIDA")
                            {
                                lastBlockReason = "MASTER_COMPARTIDA";
                                Log("⛔ MASTER COMPARTIDA: el Replicador Elbeno manual ya usa '" + config.Master
                                    + "' como master. Solo pueden convivir en la misma master si CADA replicador declara sus instrumentos y no se pisan (ej. manual=MGC, bots=MNQ). NO me engancho: pon los filtros o separa masters.");
                                OnStateChanged?.Invoke();
                            }
                            return;
                        }
                        Log("🤝 CONVIVENCIA en master '" + config.Master + "': manual=[" + manInst + "] bots=["
                            + config.Instrumentos + "] — filtros sin solape, wire permitido.");
                    }
                    // Clears only this block reason once the conflict is gone. Other block reasons
                    // are left in place.
                    if (lastBlockReason == "MASTER_COMPARTIDA")
                    {
                        lastBlockReason = null;
                        OnStateChanged?.Invoke();
                    }
                    if (manEnabled)
                    {
                        // Cadena de réplicas de réplicas: mi master es esclava del manual
                        // o la master del manual es esclava mía.
                        var manSlaves = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        object sv;
                        if (d.TryGetValue("Slaves", out sv) && sv is System.Collections.IEnumerable)
                        {
                            foreach (var se in (System.Collections.IEnumerable)sv)
                            {
                                var sd = se as IDictionary<string, object>;
                                object nv;
                                if (sd != null && sd.TryGetValue("Name", out nv) && nv is string)
                                    manSlaves.Add((string)nv);
                            }
                        }
                        bool miMasterEsEsclava = manSlaves.Contains(config.Master);
                        // A chain in either direction blocks wiring. Either my master is a slave
                        // of the manual copier, or the manual master is one of my slaves.
                        bool suMasterEsMia = !string.IsNullOrEmpty(manMaster)
                            && (config.Slaves ?? new List<BotsSlaveCfg>()).Any(s => string.Equals(s.Name, manMaster, StringComparison.OrdinalIgnoreCase));
                        if (miMasterEsEsclava || suMasterEsMia)
                        {
                            if (lastBlockReason != "CADENA_REPLICADORES")
                            {
                                lastBlockReason = "CADENA_REPLICADORES";
                                Log("⛔ CADENA DE REPLICADORES: "
                                    + (miMasterEsEsclava
                                        ? "mi master '" + config.Master + "' es ESCLAVA del replicador manual"
                                        : "la master del manual '" + manMaster + "' es ESCLAVA mia")
                                    + ". Eso crea un bucle de replicas de replicas. NO me engancho: separa las familias de cuentas (o apaga el otro) y reintentare solo.");
                                OnStateChanged?.Invoke();
                            }
                            return;
                        }
                        if (lastBlockReason == "CADENA_REPLICADORES")
                        {
                            lastBlockReason = null;
                            OnStateChanged?.Invoke();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If the manual copier's file cannot be read or parsed, the cross-checks are
                // skipped and wiring goes ahead.
                Log("Guardarrail master compartida: aviso, no pude leer config del manual (" + ex.Message + ") — sigo");
            }

            // ---- LICENCIA: el mismo cerrojo del manual ----
            // Sin licencia válida no hace nada.
            string malLic = MotivoLicencia(false);
            // The licence is checked on every attempt. A block clears by itself as soon as
            // MotivoLicencia returns null.
            if (malLic != null)
            {
                if (lastBlockReason != "LICENCIA")
                {
                    lastBlockReason = "LICENCIA";
                    Log("🔑 BLOQUEADO POR LICENCIA: " + malLic + ". Panel → campo LICENCIA → Guardar.");
                    OnStateChanged?.Invoke();
                }
                return;
            }
            if (lastBlockReason == "LICENCIA")
            {
                lastBlockReason = null;
                OnStateChanged?.Invoke();
            }

            Account master = null;
            var newSlaves = new List<SlaveBinding>();
            lock (Account.All)
            {
                master = Account.All.FirstOrDefault(a => a.Name == config.Master);
                foreach (var s in config.Slaves ?? new List<BotsSlaveCfg>())
                {
                    var acc = Account.All.FirstOrDefault(a => a.Name == s.Name);
                    // An account that is both master and slave is skipped, so the master never
                    // copies onto itself.
                    if (acc != null && !ReferenceEquals(acc, master))
                        // Bots = filtro por BOT (vacío/null = todos los bots).
                        newSlaves.Add(new SlaveBinding {
                            Account=acc, Ratio=s.Ratio, Active=s.Active,
                            Bots = FiltroBots(s) });
                }
            }
            // Enganche atómico de master y slaves bajo lockObj.
            lock (lockObj) {
                masterAccount   = master;
                slaveBindings.Clear();
                foreach (var sb in newSlaves) slaveBindings.Add(sb);
            }
            // Handlers attach only once. While wired is set, later calls only refresh
            // masterAccount and slaveBindings.
            if (masterAccount != null && !wired) {
                // Solo enganchar handlers si master existe y NO estamos wired todavía.
                // Primero verificar que master y todos los slaves están LIMPIOS
                // (sin posición en ningún instrumento y sin órdenes activas).
                // Si hay basura, NO nos enganchamos — el replicador solo emite órdenes NUEVAS.
                var dirtyCheck = CheckAccountsClean();
                // Any position or live order on the master or a slave blocks wiring. Only new
                // orders are replicated, so existing ones would be left orphaned.
                if (dirtyCheck != null) {
                    // Each block reason is logged and raised only once while it stays the same, so
                    // repeated retries do not flood the log.
                    if (dirtyCheck != lastBlockReason) {
                        Log("BLOQUEADO — el replicador NO se engancha: " + dirtyCheck);
                        Log("Aplana TODO (master y slaves), cancela las ordenes pendientes y pulsa 'Guardar y aplicar'.");
                        lastBlockReason = dirtyCheck;
                        OnStateChanged?.Invoke();
                    }
                    return;
                }
                lastBlockReason = null;
                lock (lockObj) {
                    // This is checked again under the lock, because another call may have wired,
                    // or cleared the master, since the check outside it.
                    if (wired || masterAccount == null) { return; }
                    try {
                        masterAccount.OrderUpdate += OnMasterOrderUpdate;
                        foreach (var sb in slaveBindings) sb.Account.OrderUpdate += OnSlaveOrderUpdate;
                        wired = true;
                        // wiredAt starts the grace window that keeps the state of freshly sent
                        // orders from being cleaned.
                        wiredAt = DateTime.Now;   // gracia: no limpiar estado de órdenes nuevas
                        Log("WIRED master=" + masterAccount.Name
                            + " instrumentos=[" + (string.IsNullOrWhiteSpace(config.Instrumentos) ? "TODOS" : config.Instrumentos) + "] slaves=[" +
                            string.Join(",", slaveBindings.Select(s => s.Account.Name + ":" + s.Ratio + (s.Active ? "" : "(PAUSED)"))) + "]");
                        OnStateChanged?.Invoke();
                    } catch (Exception ex) {
                        Log("ERROR al suscribir handlers: " + ex.Message + " — deshaciendo");
                        try { masterAccount.OrderUpdate -= OnMasterOrderUpdate; } catch {}
                        foreach (var sb in slaveBindings) {
                            try { sb.Account.OrderUpdate -= OnSlaveOrderUpdate; } catch {}
                        }
                    }
                } // cierre lock(lockObj)
            } else if (masterAccount == null) {
                // Master objetivo no existe todavia: anota para depurar y sigue.
                try {
                    string present;
                    lock (Account.All) {
                        present = string.Join(",", Account.All.Select(a => a.Name));
                    }
                    Log("esperando master '" + config.Master + "' (presentes: " + present + ")");
                } catch {
                    Log("esperando master '" + config.Master + "'");
                }
            }
        }

        // Recorre posiciones y órdenes activas en master+slaves. Para en la
        // primera cuenta sucia (qty != 0 u orden viva) y la reporta. Solo cuentan
        // las órdenes en estados activos (Accepted, Working, ChangePending, PartFilled, etc.).
        private string CheckAccountsClean()
        {
            // Copiar lista bajo lockObj para evitar enumerar slaveBindings durante mutación.
            var snapshot = new List<Account>();
            lock (lockObj) {
                if (masterAccount != null) snapshot.Add(masterAccount);
                foreach (var sb in slaveBindings) snapshot.Add(sb.Account);
            }
            foreach (var acc in snapshot) {
                try {
                    // Snapshot ToList(), con catch por si el simulador muta
                    // Positions/Orders mientras enumeramos.
                    List<Position> posList;
                    try {
                        posList = acc.Positions?.ToList() ?? new List<Position>();
                    } catch (InvalidOperationException) { return acc.Name + ": Positions modificado durante check (asumir sucio)"; }
                    // Posición no-flat = riesgo huérfano
                    var pos = posList.FirstOrDefault(p => p != null && p.MarketPosition != MarketPosition.Flat);
                    if (pos != null) {
                        return string.Format("{0} con posicion {1} {2} {3}",
                            acc.Name, pos.MarketPosition, Math.Abs(pos.Quantity), pos.Instrument?.MasterInstrument?.Name);
                    }
                    List<Order> ordList;
                    try {
                        ordList = acc.Orders?.ToList() ?? new List<Order>();
                    } catch (InvalidOperationException) { return acc.Name + ": Orders modificado durante check (asumir sucio)"; }
                    // Orden activa = cuenta sucia
                    var ord = ordList.FirstOrDefault(o => o != null && IsActiveState(o.OrderState));
                    if (ord != null) {
                        return string.Format("{0} con orden viva '{1}' ({2})", acc.Name, ord.Name, ord.OrderState);
                    }
                } catch (Exception ex) {
                    // An account whose check throws any other exception is logged and treated as
                    // clean. The scan moves on.
                    Log("CheckAccountsClean ERROR " + acc.Name + ": " + ex.Message);
                }
            }
            return null; // todo limpio
        }

        // ---- DESENGANCHE por causa externa: el manual llegó a esta master -----
        // Si el Replicador Elbeno manual se cablea en conflicto con esta
        // master, esta suite suelta sus handlers y limpia su estado. Reengancha
        // sola, con la comprobación de cuentas limpias, en cuanto se pueda.
        private void UnwireMaster()
        {
            List<SlaveBinding> slavesSnap;
            lock (lockObj)
            {
                if (masterAccount != null)
                {
                    masterAccount.OrderUpdate -= OnMasterOrderUpdate;
                    masterAccount = null;
                }
                // The slave handlers are removed from a copy, outside the lock, so the list is not
                // enumerated while another thread changes it.
                slavesSnap = new List<SlaveBinding>(slaveBindings);
                // The order maps and the net-position and counted-quantity state are cleared
                // together. After unwiring, no entry may refer to the old master's orders.
                finishedMasterFilled.Clear();
                orderMap.Clear();
                qtyMasterCopiada.Clear();
                masterToSlaveOco.Clear();
                slaveNetPos.Clear();
                countedSlaveQty.Clear();
            }
            foreach (var sb in slavesSnap)
            {
                try { sb.Account.OrderUpdate -= OnSlaveOrderUpdate; } catch { }
            }
            // wired is cleared outside lockObj, after the slave handlers are removed.
            wired = false;
            // MaxValue means no grace window. The next wire must pass the full clean-account check
            // again.
            wiredAt = DateTime.MaxValue; // sin gracia: el siguiente enganche es con
                                         // comprobación de cuentas limpias completa.
            lastBlockReason = null;
        }

        // Red de seguridad en caliente: el manual se guarda sin reiniciar NT,
        // así que el chequeo del enganche no alcanza. Cada 10 s comprueba la
        // licencia y el cableado del manual y se desengancha si aparece un conflicto.
        private void ChequeoCruzado()
        {
            try
            {
                if (!wired || config == null) return;
                // This runs at most once every 10 seconds, so each tick does not read the file
                // again.
                if ((DateTime.Now - ultimoChequeoCruzado).TotalSeconds < 10) return;
                ultimoChequeoCruzado = DateTime.Now;

                // Licencia caída a mitad de sesión: me suelto y el log lo dice.
                string malLic = MotivoLicencia(false);
                if (malLic != null)
                {
                    Log("🔑 LICENCIA CAIDA en caliente: " + malLic + ". ME DESENGANCHO.");
                    UnwireMaster();
                    // The reason is set after UnwireMaster, because UnwireMaster clears
                    // lastBlockReason.
                    lastBlockReason = "LICENCIA";
                    OnStateChanged?.Invoke();
                    return;
                }

                string cfgPath = Path.Combine(Globals.UserDataDir, "elbeno-replicator.json");
                if (!File.Exists(cfgPath)) return;
                var ser = new JavaScriptSerializer();
                var d = ser.Deserialize<Dictionary<string, object>>(File.ReadAllText(cfgPath));
                if (d == null) return;
                object ev;
                bool manEnabled = d.TryGetValue("Enabled", out ev) && ev is bool && (bool)ev;
                object mv;
                string manMaster = d.TryGetValue("Master", out mv) ? mv as string : null;
                // A disabled manual copier, or one with no master, cannot conflict.
                if (!manEnabled || string.IsNullOrEmpty(manMaster)) return;

                string motivo = null;

                // 1·Misma master con filtros de instrumentos disjuntos = CONVIVENCIA
                //   permitida (mismo criterio que el enganche). Si hay solape o
                //   falta algún filtro, me suelto.
                if (string.Equals(manMaster, config.Master, StringComparison.OrdinalIgnoreCase))
                {
                    object iv;
                    string manInst = null;
                    if (d.TryGetValue("Instrumentos", out iv)) manInst = iv as string;
                    var manSet = ParseInstrumentos(manInst);
                    var mio = FiltroInstrumentos(config);
                    if (manSet == null || mio == null || mio.Overlaps(manSet))
                        motivo = "misma master sin filtros de instrumentos disjuntos";
                }

                // 2·La master del manual es mi ESCLAVA, o yo soy esclava del manual
                //   = cadena de réplicas de réplicas (bucle).
                var manSlaves = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                object sv;
                if (d.TryGetValue("Slaves", out sv) && sv is System.Collections.IEnumerable)
                {
                    foreach (var se in (System.Collections.IEnumerable)sv)
                    {
                        var sd = se as IDictionary<string, object>;
                        object nv;
                        if (sd != null && sd.TryGetValue("Name", out nv) && nv is string)
                            manSlaves.Add((string)nv);
                    }
                }
                // Only the first conflict found is reported. Later checks run only while motivo is
                // still null.
                if (motivo == null && manSlaves.Contains(config.Master))
                    motivo = "mi master '" + config.Master + "' es esclava del manual";
                if (motivo == null)
                {
                    var sb = config.Slaves ?? new List<BotsSlaveCfg>();
                    if (sb.Any(s => string.Equals(s.Name, manMaster, StringComparison.OrdinalIgnoreCase)))
                        motivo = "la master del manual '" + manMaster + "' es esclava mia";
                }

                if (motivo != null)
                {
                    Log("⛔ REVIGILANCIA: el replicador manual se ha cableado en conflicto (" + motivo +
                        "). ME DESENGANCHO por seguridad — arregla el cableado y dale a Guardar para reenganchar.");
                    UnwireMaster();
                    lastBlockReason = "CONFLICTO_SOBREVENIDO";
                    OnStateChanged?.Invoke();
                    try { Console.Beep(1200, 400); Console.Beep(900, 400); } catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the wired accounts plus any configured account that exists but is not wired.
        /// Each account appears at most once.
        /// </summary>
        private List<Account> CuentasVigiladas()
        {
            var lista = new List<Account>();
            lock (lockObj)
            {
                if (masterAccount != null) lista.Add(masterAccount);
                foreach (var sb in slaveBindings)
                    if (!lista.Contains(sb.Account)) lista.Add(sb.Account);
            }
            var cfg = config;
            if (cfg != null)
            {
                var falta = new List<string>();
                if (!string.IsNullOrEmpty(cfg.Master)) falta.Add(cfg.Master);
                foreach (var s in cfg.Slaves ?? new List<BotsSlaveCfg>()) falta.Add(s.Name);
                lock (Account.All)
                {
                    foreach (var nombre in falta.Distinct())
                    {
                        var a = Account.All.FirstOrDefault(x => x.Name == nombre);
                        if (a != null && !lista.Contains(a)) lista.Add(a);
                    }
                }
            }
            return lista;
        }

        private void EnsureCupoDelDia() {
            var hoy = DateTime.Now.Date;
            if (hoy == ultimoDiaCupoContratos) return;
            bool habiaBloqueadas;
            // The per-account blocks last one calendar day of local time. The first call on a new
            // date releases them.
            lock (cuentasEnTope) { habiaBloqueadas = cuentasEnTope.Count > 0 || topeAlcanzado; cuentasEnTope.Clear(); }
            topeAlcanzado = false;
            topeMotivo = null;
            // Bumping rearmeSeq under the cupoBase lock marks a new day for code that reads the
            // sequence.
            lock (cupoBase) { rearmeSeq++; }
            ultimoDiaCupoContratos = hoy;
            if (habiaBloqueadas) {
                Log("TOPE CONTRATOS: nuevo dia — cuentas bloqueadas por cupo agotado, liberadas automaticamente.");
                try { OnStateChanged?.Invoke(); } catch { }
            }
        }

        private int LimitarPorTopeContratos(
            Account acc, Instrument instr, OrderAction accion, int qty, double ratio, string quien) {
            try {
                var cfg = config; EnsureCupoDelDia(); bool yaBlq;
                lock (cuentasEnTope) { yaBlq = cuentasEnTope.Contains(acc.Name); }
                if (topeAlcanzado || yaBlq) {
                    // When the cap is already reached, or this account is already blocked, exits
                    // and reductions still pass so a position can always be closed. Only the
                    // opening part is refused.
                    int abreB = CuantoAbre(acc, instr?.MasterInstrument?.Name ?? "", accion, qty);
                    if (abreB <= 0) return qty;
                    Log("TOPE CONTRATOS: " + acc.Name + " sin cupo y pendiente de REARMAR - " + quien + " BLOQUEADA. Las demas cuentas siguen.");
                    return qty - abreB;
                }
                // With both caps at zero or below, no limit applies.
                if (cfg == null || (cfg.TopeMicros <= 0 && cfg.TopeMinis <= 0)) return qty;
                string raiz = instr?.MasterInstrument?.Name ?? "";
                // Salida o reducción → siempre pasa (también la parte que cierra de un giro).
                int abre = CuantoAbre(acc, raiz, accion, qty);
                if (abre <= 0) return qty;

                // Cada instrumento se mide contra SU RAÍZ EXACTA.
                int topeC = JBContratos.TopeDe(raiz, cfg.TopeMicros, cfg.TopeMinis);
                bool esMicro = JBContratos.EsMicro(raiz);

                // Si el tipo está APAGADO en Ajustes no se opera con él.
                bool tipoApagado = esMicro ? !cfg.UsarMicros : !cfg.UsarMinis;
                if (tipoApagado)
                {
                    Log("⛔ TOPE CONTRATOS: " + raiz + " es " + JBContratos.Etiqueta(raiz)
                        + " y ese tipo esta APAGADO en Ajustes — " + quien + " BLOQUEADA.");
                    return qty - abre;
                }
                // SIN INFERENCIA: cada tipo se mide con SU tope escrito en Ajustes.
                // Sin tope propio no se deduce nada de otro tipo: se bloquea.
                if ((esMicro && cfg.TopeMicros <= 0) || (!esMicro && cfg.TopeMinis <= 0))
                {
                    Log("⛔ TOPE CONTRATOS: " + raiz + " es " + JBContratos.Etiqueta(raiz)
                        + " y no tiene tope propio. No deduzco nada — " + quien + " BLOQUEADA. Escribe el tope de "
                        + JBContratos.Etiqueta(raiz) + " en Ajustes.");
                    return qty - abre;
                }

                // mini/micro: 1 mini = 10 micros.
                if (!esMicro) topeC *= 10;

                int usado = CupoUsadoCuenta(acc, raiz);
                int libre = topeC - usado;
                // The free room goes back to mini units with integer division, which drops any
                // part-contract. For example, (30 - 12) / 10 = 1 mini left. Free room under one
                // full mini counts as zero and blocks the order.
                if (!esMicro) libre /= 10;
                if (libre <= 0) {
                    Log(string.Format(
                        "⛔ TOPE CONTRATOS {0}: {1} ya en {2} ({3}, tope {4}) — {5} BLOQUEADA",
                        acc.Name, raiz, usado, JBContratos.Etiqueta(raiz), topeC, quien));
                    // A full account stays blocked for the rest of the day. Other accounts carry
                    // on.
                    lock (cuentasEnTope) { cuentasEnTope.Add(acc.Name); }
                    topeMotivo = string.Format("{0}: {1} ya en {2} ({3}, tope {4})", acc.Name, raiz, usado, JBContratos.Etiqueta(raiz), topeC);
                    try { OnStateChanged?.Invoke(); } catch { }
                    return qty - abre;
                }
                if (abre > libre) {
                    Log(string.Format(
                        "⚠ TOPE CONTRATOS {0}: {1} recortado {2}→{3} (abierta {4}, tope {5} {6})",
                        acc.Name, raiz, qty, qty - abre + libre, usado, topeC, JBContratos.Etiqueta(raiz)));
                    // The opening part is trimmed to the free room instead of being rejected.
                    return qty - abre + libre;
                }
                return qty;
            } catch (Exception ex) { Log("TOPE CONTRATOS error: " + ex.Message); return qty; }
        }

        // Fotografía de P&L y contratos por cuenta, ~1 vez/min.
        private void MuestrearHistorial()
        {
            try
            {
                var ahora = DateTime.Now;
                // Takes at most one sample every 60 seconds. The first call always samples.
                if ((ahora - ultimoHistorial).TotalSeconds < 60) return;
                ultimoHistorial = ahora;
                var cfg = config;
                if (cfg == null) return;
                var nombres = new List<string>();
                if (!string.IsNullOrWhiteSpace(cfg.Master)) nombres.Add(cfg.Master);
                // Blank and duplicate names are skipped, so each account is sampled once.
                foreach (var s in cfg.Slaves ?? new List<BotsSlaveCfg>())
                    if (!string.IsNullOrWhiteSpace(s.Name) && !nombres.Contains(s.Name)) nombres.Add(s.Name);
                foreach (var nombre in nombres)
                {
                    Account acc;
                    lock (Account.All)
                    {
                        acc = Account.All.FirstOrDefault(x => x.Name == nombre);
                    }
                    if (acc == null) continue;
                    double realized = 0, unreal = 0, cash = 0;
                    // Each figure is read on its own. A failed read leaves that figure at 0
                    // without losing the others.
                    try { realized = acc.Get(NinjaTrader.Cbi.AccountItem.RealizedProfitLoss, Currency.UsDollar); } catch {}
                    try { unreal = acc.Get(NinjaTrader.Cbi.AccountItem.UnrealizedProfitLoss, Currency.UsDollar); } catch {}
                    try { cash = acc.Get(NinjaTrader.Cbi.AccountItem.CashValue, Currency.UsDollar); } catch {}
                    // The count array holds micros at index 0 and minis at index 1.
                    var c = JBHistorial.LeerConteo(nombre);   // [Micros, Minis]
                    JBHistorial.Anotar(nombre, ahora, realized + unreal, realized, unreal, cash, c[0], c[1]);
                }
            }
            catch { /* el muestreo no puede tumbar el replicador */ }
        }

        /// <summary>
        /// This returns a copy, so callers never enumerate the live set.
        /// </summary>
        public string[] CuentasEnTope { get { lock (cuentasEnTope) return cuentasEnTope.ToArray(); } }
        public bool TopeContratosAlcanzado { get { return topeAlcanzado; } }
        public string TopeContratosMotivo  { get { return topeMotivo; } }

        // Contratos ABIERTOS hoy en esa raíz (los cierres no suman), en micros (un mini cuenta 10),
        // desde el último REARMAR TOPE del día.
        public int CupoUsadoCuenta(Account acc, string raiz)
        {
            if (acc == null || string.IsNullOrEmpty(raiz)) return 0;
            EnsureCupoDelDia();
            int abiertos = AbiertosHoy(acc, raiz);
            string k = PosKeyOf(acc.Name, raiz.Trim().ToUpperInvariant());
            lock (cupoBase)
            {
                // Una base de otra secuencia (otro día) ya no vale: se cuenta desde cero.
                int[] b;
                if (!cupoBase.TryGetValue(k, out b) || b[0] != rearmeSeq) { b = new[] { rearmeSeq, 0 }; cupoBase[k] = b; }
                return Math.Max(0, abiertos - b[1]);
            }
        }

        // Contratos que hicieron CRECER la posición hoy, instrumento a instrumento y en orden de
        // ejecución, en micros (un mini cuenta 10). Ej.: desde plano, +2, +1, -3, -1 abre 2 + 1 + 1 = 4.
        private static int AbiertosHoy(Account acc, string raiz)
        {
            List<Execution> execs;
            lock (acc.Executions) { execs = acc.Executions.ToList(); }
            DateTime hoy = DateTime.Now.Date;
            int abiertos = 0;
            foreach (var g in execs.Where(x => x != null && x.Time.Date == hoy && x.Instrument != null
                    && string.Equals(x.Instrument.MasterInstrument?.Name, raiz.Trim(), StringComparison.OrdinalIgnoreCase))
                .OrderBy(x => x.Time).GroupBy(x => x.Instrument.FullName))
            {
                // Se parte de la posición con la que empezó el día: cerrar lo de ayer no abre nada.
                Position p;
                lock (acc.Positions) { p = acc.Positions.FirstOrDefault(x => x != null && x.Instrument?.FullName == g.Key); }
                int ahora = p == null ? 0 : (p.MarketPosition == MarketPosition.Long ? p.Quantity : (p.MarketPosition == MarketPosition.Short ? -p.Quantity : 0));
                int pos = ahora - g.Sum(x => x.MarketPosition == MarketPosition.Long ? x.Quantity : -x.Quantity);
                foreach (Execution x in g)
                {
                    int antes = pos;
                    pos += x.MarketPosition == MarketPosition.Long ? x.Quantity : -x.Quantity;
                    if (Math.Abs(pos) > Math.Abs(antes)) abiertos += Math.Abs(pos) - Math.Abs(antes);
                }
            }
            return abiertos * (JBContratos.EsMicro(raiz) ? 1 : 10);
        }

        // REARMAR TOPE: vuelve a permitir abrir. El tope sigue puesto; lo abierto hasta ahora deja
        // de contar, así que el cupo del día vuelve a empezar desde este momento.
        public void RearmarTopeContratos()
        {
            string[] liberadas;
            lock (cuentasEnTope) { liberadas = cuentasEnTope.ToArray(); cuentasEnTope.Clear(); }
            topeAlcanzado = false;
            topeMotivo = null;
            EnsureCupoDelDia();
            List<string> claves;
            lock (cupoBase) { claves = cupoBase.Keys.ToList(); }
            // También cada raíz que cada cuenta vigilada abrió hoy, aunque aún no se haya medido.
            foreach (Account a in CuentasVigiladas())
            {
                List<Execution> execs;
                lock (a.Executions) { execs = a.Executions.ToList(); }
                claves.AddRange(execs.Where(x => x != null && x.Time.Date == DateTime.Now.Date && x.Instrument?.MasterInstrument != null)
                    .Select(x => PosKeyOf(a.Name, x.Instrument.MasterInstrument.Name.Trim().ToUpperInvariant())));
            }
            var bases = new Dictionary<string, int>();
            foreach (string k in claves)
            {
                int i = k.LastIndexOf('|');
                string nombre = k.Substring(0, i), raiz = k.Substring(i + 1);
                Account a;
                lock (Account.All) { a = Account.All.FirstOrDefault(x => x.Name == nombre); }
                bases[k] = a != null ? AbiertosHoy(a, raiz) : 0;
            }
            lock (cupoBase)
            {
                rearmeSeq++;
                foreach (var b in bases) cupoBase[b.Key] = new[] { rearmeSeq, b.Value };
            }
            Log("🔓 TOPE CONTRATOS REARMADO" + (liberadas.Length > 0 ? " — cuentas liberadas: " + string.Join(", ", liberadas) : "")
                + ". El tope sigue puesto: el cupo cuenta desde ahora.");
            OnStateChanged?.Invoke();
        }

        // Hay algo bloqueado por el tope de contratos: el global o alguna cuenta.
        private bool HayTopeQueRearmar
        {
            get { if (topeAlcanzado) return true; lock (cuentasEnTope) return cuentasEnTope.Count > 0; }
        }

        // Filtro de bots de una esclava: vacío/null = todos.
        private static HashSet<string> FiltroBots(BotsSlaveCfg s)
        {
            return (s.Bots != null && s.Bots.Count > 0) ? new HashSet<string>(s.Bots, StringComparer.OrdinalIgnoreCase) : null;
        }

        // ====== Réplica ======
        // Bot que lanza la orden: su nombre de señal. Null si es un nombre genérico, un cierre o
        // una orden propia (= no es un bot).
        private static string NombreDeBot(Order o)
        {
            string n = (o.Name ?? "").Trim();
            if (NombresGenericos.Contains(n) || EsOrdenDeCierre(o) || n.StartsWith(TAG_PREFIX)) return null;
            return n;
        }

        private static int Escalar(int qty, double ratio)
        {
            if (ratio <= 0) return 0;
            return Math.Max(1, (int)Math.Round(qty * ratio, MidpointRounding.AwayFromZero));
        }

        private void OnMasterOrderUpdate(object sender, OrderEventArgs e)
        {
            try
            {
                Order o = e != null ? e.Order : null;
                Account master = masterAccount;
                if (o == null || master == null || !wired) return;
                // Las órdenes propias (pánico, SL de emergencia) no se replican.
                if ((o.Name ?? "").StartsWith(TAG_PREFIX)) return;
                if (!InstrumentoPermitido(o)) return;
                string key = KeyOf(o);
                OrderState st = e.OrderState;
                List<Order> copias;
                bool nueva;
                lock (lockObj)
                {
                    // Llena y tratada: nada se copia dos veces.
                    if (finishedMasterFilled.Contains(key)) return;
                    nueva = !orderMap.TryGetValue(key, out copias);
                    if (nueva)
                    {
                        // Solo se decide sobre una orden viva; una vista ya llena se anota y no se copia.
                        if (st == OrderState.Filled) finishedMasterFilled.Add(key);
                        if (!IsActiveState(st)) return;
                        copias = new List<Order>();
                        orderMap[key] = copias;
                    }
                }
                if (nueva) { NuevaOrdenMaster(master, o, copias); return; }
                if (st == OrderState.Filled)
                {
                    lock (lockObj) { finishedMasterFilled.Add(key); }
                    LimpiarSeguimiento(o, copias);
                }
                else if (st == OrderState.Cancelled || st == OrderState.Rejected)
                {
                    CancelarCopias(copias, "master " + st + " '" + o.Name + "'");
                    LimpiarSeguimiento(o, copias);
                }
                else if (IsActiveState(st)) CambiarCopias(o, copias);
            }
            catch (Exception ex) { Log("OnMasterOrderUpdate ERROR: " + ex.Message); }
        }

        // Primera vez que se ve viva una orden de la master: la aduana decide y, si pasa, se copia.
        private void NuevaOrdenMaster(Account master, Order o, List<Order> copias)
        {
            var cfg = config;
            string raiz = o.Instrument?.MasterInstrument?.Name ?? "";
            // Una orden de un grupo OCO es una protección (SL/TP), nunca una entrada.
            bool abre = string.IsNullOrEmpty(o.Oco) && CuantoAbre(master, raiz, o.OrderAction, o.Quantity) > 0;
            string bot = NombreDeBot(o);
            int qtyMaster = o.Quantity;
            if (abre)
            {
                // SOLO BOTS (siempre activo): una entrada manual en la master se cancela al vuelo.
                if (bot == null)
                {
                    Log(string.Format("🤖 SOLO BOTS: entrada MANUAL en la master ({0} {1} {2} '{3}') — CANCELADA. Cerrar o reducir a mano si pasa.",
                        o.OrderAction, o.Quantity, raiz, o.Name));
                    CancelarEnMaster(master, o);
                    return;
                }
                bool on, nace = false;
                lock (cfg.Estrategias)
                {
                    if (!cfg.Estrategias.TryGetValue(bot, out on)) { cfg.Estrategias[bot] = false; nace = true; }
                }
                if (nace)
                {
                    Log("🤖 ESTRATEGIA NUEVA '" + bot + "' — NACE EN OFF: ponla ON en la fila de estrategias para replicarla.");
                    SaveConfig();
                    OnStateChanged?.Invoke();
                }
                if (!on)
                {
                    Log(string.Format("🤖 '{0}' esta en OFF — su entrada {1} {2} {3} CANCELADA en la master.", bot, o.OrderAction, o.Quantity, raiz));
                    CancelarEnMaster(master, o);
                    return;
                }
                // El tope de contratos se mide también en la master: sin cupo allí no se abre nada.
                int q = LimitarPorTopeContratos(master, o.Instrument, o.OrderAction, o.Quantity, 1.0, "entrada de '" + bot + "' en la master");
                if (q <= 0)
                {
                    bool agotada;
                    lock (cuentasEnTope) { agotada = cuentasEnTope.Contains(master.Name); }
                    if (agotada && !topeAlcanzado)
                    {
                        topeAlcanzado = true;
                        Log("⛔ TOPE DE CONTRATOS ALCANZADO en la master " + master.Name + " — no se abre nada hasta REARMAR TOPE. Cerrar y reducir siguen funcionando.");
                        OnStateChanged?.Invoke();
                    }
                    CancelarEnMaster(master, o);
                    return;
                }
                if (q < o.Quantity)
                {
                    qtyMaster = q;
                    o.QuantityChanged = q;
                    try { master.Change(new[] { o }); } catch (Exception ex) { Log("TOPE CONTRATOS: no pude recortar la entrada en la master (" + ex.Message + ")"); }
                }
            }
            Replicar(o, bot, abre, qtyMaster, copias);
        }

        private void CancelarEnMaster(Account master, Order o)
        {
            try { master.Cancel(new[] { o }); }
            catch (Exception ex) { Log("No pude cancelar '" + o.Name + "' en la master: " + ex.Message); }
        }

        // Copia la orden a cada esclava activa cuyo filtro admite al bot (un cierre, a cada esclava
        // con esa posición replicada): cantidad por su ratio (lo que abre pasa por el tope de
        // contratos), mismo instrumento, lado, tipo, precios y duración, nombre marcado y un OCO
        // propio por esclava para cada grupo OCO de la master.
        private void Replicar(Order o, string bot, bool abre, int qtyMaster, List<Order> copias)
        {
            List<SlaveBinding> esclavas;
            lock (lockObj) { esclavas = slaveBindings.ToList(); qtyMasterCopiada[KeyOf(o)] = qtyMaster; }
            bool compra = o.OrderAction == OrderAction.Buy || o.OrderAction == OrderAction.BuyToCover;
            var envios = new List<Order>();
            foreach (var sb in esclavas)
            {
                if (!sb.Active || sb.Account == null) continue;
                if (abre && bot != null && sb.Bots != null && !sb.Bots.Contains(bot)) continue;
                int qty = Escalar(qtyMaster, sb.Ratio), neta = 0;
                if (abre)
                    qty = LimitarPorTopeContratos(sb.Account, o.Instrument, o.OrderAction, qty, sb.Ratio,
                        "copia de '" + (bot ?? o.Name) + "' a " + sb.Account.Name);
                else
                {
                    // Un cierre (cierre, reducción, SL/TP), se llame como se llame, va a la esclava que tiene
                    // esa posición por la réplica y nunca cierra más de lo que tiene en el otro lado: no abre
                    // ni gira. Para un SL/TP cuentan como tenidas sus entradas replicadas aún vivas.
                    lock (lockObj) { slaveNetPos.TryGetValue(PosKeyOf(sb.Account.Name, o.Instrument?.FullName), out neta); }
                    int entradas = 0, tiene = 0;
                    List<Order> ords;
                    lock (sb.Account.Orders) { ords = sb.Account.Orders.ToList(); }
                    foreach (Order e in ords.Where(x => x != null && IsActiveState(x.OrderState) && string.IsNullOrEmpty(x.Oco)
                            && (x.Name ?? "").StartsWith(TAG_PREFIX) && x.Instrument?.FullName == o.Instrument?.FullName))
                        if ((e.OrderAction == OrderAction.Buy || e.OrderAction == OrderAction.BuyToCover) != compra) entradas += e.Quantity - e.Filled;
                    Position p;
                    lock (sb.Account.Positions) { p = sb.Account.Positions.FirstOrDefault(x => x != null && x.Instrument?.FullName == o.Instrument?.FullName); }
                    if (p != null && p.MarketPosition == (compra ? MarketPosition.Short : MarketPosition.Long)) tiene = p.Quantity;
                    if (neta == 0 && entradas == 0) continue;
                    if (o.OrderType != OrderType.Market) tiene += entradas;
                    qty = Math.Min(qty, tiene);
                }
                if (qty <= 0) continue;
                string oco = "";
                if (!string.IsNullOrEmpty(o.Oco))
                    lock (lockObj)
                    {
                        string k = o.Oco + "|" + sb.Account.Name;
                        if (!masterToSlaveOco.TryGetValue(k, out oco)) { oco = TAG_PREFIX + Guid.NewGuid().ToString("N"); masterToSlaveOco[k] = oco; }
                    }
                Order c = sb.Account.CreateOrder(o.Instrument, o.OrderAction, o.OrderType, OrderEntry.Automated, o.TimeInForce, qty,
                    o.LimitPrice, o.StopPrice, oco, TAG_PREFIX + o.Name, NinjaTrader.Core.Globals.MaxDate, null);
                lock (lockObj) { copias.Add(c); }
                envios.Add(c);
            }
            foreach (Order c in envios)
            {
                try
                {
                    c.Account.Submit(new[] { c });
                    Log(string.Format("COPIA {0} -> {1}: {2} {3} {4} {5} '{6}'", KeyOf(o), c.Account.Name, c.OrderAction, c.Quantity,
                        c.Instrument?.FullName, c.OrderType, o.Name));
                }
                catch (Exception ex) { Log("COPIA ERROR en " + c.Account.Name + ": " + ex.Message); }
            }
        }

        // La master cambió precio o cantidad: se hace lo mismo en sus copias vivas. La cantidad de
        // cada copia se mueve lo mismo que la de la master (por su ratio), así un recorte del tope
        // o de la posición replicada se mantiene.
        private void CambiarCopias(Order o, List<Order> copias)
        {
            List<Order> vivas;
            int antes;
            string key = KeyOf(o);
            lock (lockObj)
            {
                vivas = copias.Where(c => IsActiveState(c.OrderState)).ToList();
                if (!qtyMasterCopiada.TryGetValue(key, out antes)) antes = o.Quantity;
                qtyMasterCopiada[key] = o.Quantity;
            }
            foreach (Order c in vivas)
            {
                SlaveBinding sb;
                lock (lockObj) { sb = slaveBindings.FirstOrDefault(x => x.Account == c.Account); }
                double ratio = sb != null ? sb.Ratio : 1.0;
                int delta = Escalar(o.Quantity, ratio) - Escalar(antes, ratio);
                // Lo que la subida abre de más pasa por el tope de contratos.
                if (delta > 0)
                    delta = LimitarPorTopeContratos(c.Account, c.Instrument, c.OrderAction, delta, ratio, "subida de '" + o.Name + "'");
                int qty = Math.Max(1, c.Quantity + delta);
                if (c.LimitPrice == o.LimitPrice && c.StopPrice == o.StopPrice && c.Quantity == qty) continue;
                c.LimitPriceChanged = o.LimitPrice;
                c.StopPriceChanged = o.StopPrice;
                c.QuantityChanged = qty;
                try
                {
                    c.Account.Change(new[] { c });
                    Log(string.Format("CAMBIO {0} -> {1}: qty {2} limit {3} stop {4}", key, c.Account.Name, qty, o.LimitPrice, o.StopPrice));
                }
                catch (Exception ex) { Log("CAMBIO ERROR en " + c.Account.Name + ": " + ex.Message); }
            }
        }

        private void CancelarCopias(List<Order> copias, string motivo)
        {
            List<Order> vivas;
            lock (lockObj) { vivas = copias.Where(c => IsActiveState(c.OrderState)).ToList(); }
            foreach (var g in vivas.GroupBy(c => c.Account))
            {
                try { g.Key.Cancel(g.ToList()); Log("CANCELO " + g.Count() + " copia(s) en " + g.Key.Name + " (" + motivo + ")"); }
                catch (Exception ex) { Log("CANCELAR copias en " + g.Key.Name + " ERROR: " + ex.Message); }
            }
        }

        // Orden master terminada: si sus copias también lo están, se olvida su seguimiento. Nunca
        // durante la gracia tras enganchar (wiredAt): lo recién enviado aún no muestra su estado.
        private void LimpiarSeguimiento(Order o, List<Order> copias)
        {
            if ((DateTime.Now - wiredAt).TotalSeconds < GRACIA_ENGANCHE_SEG) return;
            lock (lockObj)
            {
                if (copias.Any(c => IsActiveState(c.OrderState) || c.OrderState == OrderState.Initialized)) return;
                foreach (Order c in copias) countedSlaveQty.Remove(KeyOf(c));
                orderMap.Remove(KeyOf(o));
                qtyMasterCopiada.Remove(KeyOf(o));
                if (!string.IsNullOrEmpty(o.Oco))
                    foreach (string k in masterToSlaveOco.Keys.Where(x => x.StartsWith(o.Oco + "|")).ToList()) masterToSlaveOco.Remove(k);
            }
        }

        // Ejecuciones de las copias: se suman una sola vez a la posición neta replicada.
        private void OnSlaveOrderUpdate(object sender, OrderEventArgs e)
        {
            try
            {
                Order c = e != null ? e.Order : null;
                if (c == null || c.Account == null || !(c.Name ?? "").StartsWith(TAG_PREFIX)) return;
                if (e.OrderState == OrderState.Rejected)
                    Log(string.Format("COPIA RECHAZADA en {0}: {1} {2} {3} '{4}'", c.Account.Name, c.OrderAction, c.Quantity, c.Instrument?.FullName, c.Name));
                if (e.Filled <= 0 || c.Instrument == null) return;
                int nuevo;
                lock (lockObj)
                {
                    string k = KeyOf(c);
                    int contado;
                    countedSlaveQty.TryGetValue(k, out contado);
                    nuevo = e.Filled - contado;
                    if (nuevo <= 0) return;
                    countedSlaveQty[k] = e.Filled;
                    string pk = PosKeyOf(c.Account.Name, c.Instrument.FullName);
                    int neta;
                    slaveNetPos.TryGetValue(pk, out neta);
                    bool compra = c.OrderAction == OrderAction.Buy || c.OrderAction == OrderAction.BuyToCover;
                    slaveNetPos[pk] = neta + (compra ? nuevo : -nuevo);
                }
                Log(string.Format("FILL {0}: {1} {2} {3} '{4}'", c.Account.Name, c.OrderAction, nuevo, c.Instrument.FullName, c.Name));
            }
            catch (Exception ex) { Log("OnSlaveOrderUpdate ERROR: " + ex.Message); }
        }

        // Cuánto AUMENTA la posición que casa (mismo root, sin salir). Salida o
        // reducción = 0.
        private static int CuantoAbre(Account acc, string raiz, OrderAction accion, int qty)
        {
            int netAbierta = 0;
            try {
                var poss = acc.Positions?.ToList() ?? new List<Position>();
                foreach (var p in poss) {
                    if (p == null) continue;
                    if (p.Instrument?.MasterInstrument?.Name != raiz) continue;
                    if (p.MarketPosition == MarketPosition.Long)  netAbierta += p.Quantity;
                    else if (p.MarketPosition == MarketPosition.Short) netAbierta -= p.Quantity;
                }
            } catch { }
            bool esCompra = (accion == OrderAction.Buy || accion == OrderAction.BuyToCover);
            // With no open position on this root, the whole quantity is new exposure.
            if (netAbierta == 0) return qty;
            if ((netAbierta > 0) == esCompra) return qty; // refuerza → abre
            // This handles an order against the open net position. Only the amount that flips past
            // flat opens new exposure. Net long 2 plus a sell of 5 opens 3. Net long 2 plus a sell
            // of 2 opens 0 and always passes.
            return Math.Max(0, qty - Math.Abs(netAbierta));
        }
    }
}
