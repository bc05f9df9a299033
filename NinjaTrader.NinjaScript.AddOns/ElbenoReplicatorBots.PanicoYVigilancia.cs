#region Using declarations
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Threading;
using NinjaTrader.Cbi;
using NinjaTrader.NinjaScript;
using NinjaTrader.Core;
#endregion

namespace NinjaTrader.NinjaScript.AddOns
{
    public partial class ElbenoReplicatorBots : AddOnBase
    {
        public bool IsGuardiaActiva { get { return guardiaActiva; } }
        public void TerminarGuardia(string origen)
        {
            if (!guardiaActiva) return;
            Log("GUARDIA: terminada por Ramiro (" + origen + ").");
            guardiaActiva = false;
        }
        private void EmpujarAvisoCentral(string linea)
        {
            try
            {
                string clave = config != null ? config.Licencia : null;
                if (string.IsNullOrWhiteSpace(clave)) return;
                string tipo = null;
                foreach (string t in TIPOS_AVISO) { if (linea.Contains(t)) { tipo = t; break; } }
                if (tipo == null) return;
                lock (ultimoAvisoCentral)
                {
                    DateTime prev;
                    if (ultimoAvisoCentral.TryGetValue(tipo, out prev) && (DateTime.Now - prev).TotalSeconds < 30)
                        return;
                    ultimoAvisoCentral[tipo] = DateTime.Now;
                }
                System.Threading.ThreadPool.QueueUserWorkItem(delegate(object _)
                {
                    try
                    {
                        System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(ServidorLicencias() + "/api/eventos");
                        req.Method = "POST";
                        req.ContentType = "application/json";
                        req.Timeout = 6000;
                        string cuerpo = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(
                            new Dictionary<string, string>{ {"clave", clave.Trim().ToUpperInvariant()}, {"texto", "[BOTS] " + linea} });
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(cuerpo);
                        using (System.IO.Stream s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
                        using (req.GetResponse()) { }
                    }
                    catch { }
                });
            }
            catch { }
        }

        // ----------------------------------------------------
        // PANICO KILL-SWITCH: cierra todo
        // ----------------------------------------------------

        public void Panico()
        {
            lock (panicoLock)
            {
                if (panicoEnCurso) { Log("PANICO ya en curso — ignorado"); return; }
                panicoEnCurso = true;
            }
            lock (cicloCierre) { cicloCierre.Clear(); }
            lock (qtyPasadaGuardia) { qtyPasadaGuardia.Clear(); }
            Log("================================================================");
            Log("🛑 PANICO PULSADO — replicacion OFF + aplanar TODAS las cuentas");
            Log("================================================================");

            // 1) Apagar Enabled en memoria + disco
            try
            {
                if (config != null)
                {
                    config.Enabled = false;
                    SaveConfig();
                }
            }
            catch (Exception ex)
            {
                Log("PANICO: no pude guardar Enabled=false (" + ex.Message + ")");
            }

            // 2) Recopilar cuentas: master + todos los slaves
            List<Account> accounts = new List<Account>();
            lock (lockObj)
            {
                if (masterAccount != null) accounts.Add(masterAccount);
                foreach (SlaveBinding bnd in slaveBindings)
                {
                    if (!accounts.Contains(bnd.Account)) accounts.Add(bnd.Account);
                }
            }
            // Quitar el seguimiento del master
            UnwireMaster(); OnStateChanged?.Invoke();

            // Fallback: si config lista cuentas que no estan en memoria, buscarlas por nombre
            if (config != null)
            {
                List<string> nombresConfig = new List<string>();
                if (!string.IsNullOrEmpty(config.Master)) nombresConfig.Add(config.Master);
                foreach (var s in (config.Slaves ?? new List<BotsSlaveCfg>())) nombresConfig.Add(s.Name);

                lock (Account.All)
                {
                    foreach (string n in nombresConfig.Distinct())
                    {
                        Account acctByName = Account.All.FirstOrDefault(a => a.Name == n);
                        if (acctByName != null && !accounts.Contains(acctByName))
                            accounts.Add(acctByName);
                    }
                }
            }

            if (accounts.Count == 0)
            {
                Log("PANICO: sin cuentas que aplanar (config vacia)");
                panicoEnCurso = false;
                return;
            }
            Log("PANICO sobre: " + string.Join(", ", accounts.Select(a => a.Name)));

            // 2.5) Candado inter-replicador:
            //      ambos replicadores instalados son el MISMO binario => comparten
            //      GetType().Name; el candado lleva el GenId de esta carga. Decide quien APLANA y quien
            //      solo VIGILA, evitando doble panico, doble contador y Flatten
            //      recibido por dos conexiones NT8 a la vez (perdido silencioso).
            bool soyAplanador = true;
            try
            {
                string lockPath = System.IO.Path.Combine(NinjaTrader.Core.Globals.UserDataDir, "guardian-panico.lock");
                try
                {
                    if (System.IO.File.Exists(lockPath)
                        && (DateTime.UtcNow - System.IO.File.GetLastWriteTimeUtc(lockPath)).TotalSeconds > 120)
                        System.IO.File.Delete(lockPath);   // candado viejo (caducidad 120s)
                }
                catch { }
                try
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(
                        lockPath, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write))
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                        sw.Write(GenId);
                    soyAplanador = true;   // candado nuevo: soy el aplanador
                }
                catch (System.IO.IOException)
                {
                    // candado existente: ¿es mio de un panico anterior (reentrada)?
                    try
                    {
                        soyAplanador = (System.IO.File.ReadAllText(lockPath).Trim() == GenId);
                    }
                    catch { soyAplanador = false; }
                }
            }
            catch { }
            if (!soyAplanador)
                Log("PANICO en modo VERIFICAR: el otro replicador aplana; yo vigilo y confirmo.");

            // 3) Por cada cuenta: golpe inicial (hasta 20 intentos); la guardia confirmara flat.
            //    Cada cuenta se barre en su propio hilo del ThreadPool.
            if (soyAplanador) foreach (Account acct in accounts)
            {
                Account accLocal = acct;
                // Golpe inicial tambien en hilo propio: a botón caliente la cuenta
                // (sobre todo el master) puede no estar inicializada en este instante
                ThreadPool.QueueUserWorkItem(delegate(object _)
                {
                  for (int intento = 0; intento < 20; intento++)
                  {
                    try
                    {
                        List<Order> pendientes;
                        try
                        {
                            pendientes = accLocal.Orders?.ToList() ?? new List<Order>();
                        }
                        catch (InvalidOperationException) { System.Threading.Thread.Sleep(150); continue; }
                        List<Order> vivas = pendientes.Where(o => o != null && IsActiveState(o.OrderState)
                            && (o.OrderType != OrderType.Market || !EsOrdenDeCierre(o))).ToList();
                        if (vivas.Count > 0)
                        {
                            Log(string.Format("PANICO {0}: cancelo {1} orden(es) viva(s) [golpe]",
                                accLocal.Name, vivas.Count));
                            try { accLocal.Cancel(vivas); } catch { }
                        }

                        // Cierres a mercado EN VUELO (guardian/cerrador): NO cancelamos
                        // (lo rompio el boton PANICO de prueba del dia 1) PERO tampoco
                        // encolamos un Flatten nuevo sobre una posicion que ya va a la par.
                        bool cierreVueloGolpe = pendientes.Any(o => o != null && IsActiveState(o.OrderState)
                            && o.OrderType == OrderType.Market && EsOrdenDeCierre(o));

                        List<Position> actPositions;
                        try
                        {
                            actPositions = accLocal.Positions?.ToList() ?? new List<Position>();
                        }
                        catch (InvalidOperationException) { System.Threading.Thread.Sleep(150); continue; }
                        List<Instrument> remainInstruments = actPositions
                            .Where(p => p != null && p.MarketPosition != MarketPosition.Flat && p.Instrument != null)
                            .GroupBy(p => p.Instrument.FullName)
                            .Select(g => g.First().Instrument).ToList();

                        if (remainInstruments.Count > 0 && !cierreVueloGolpe && !HayProgresoDeCierre(accLocal, actPositions) && PuedoAplanar(accLocal.Name))
                        {
                            // Log ANTES del flatten como la guardia: si tras el aplanado
                            // no se confirma flat, el log dice que lo lanzado SI salio
                            foreach (var bp in actPositions.Where(p => p != null && p.MarketPosition != MarketPosition.Flat))
                            {
                                Log(string.Format("PANICO {0}: aplano {1} {2} {3} [golpe]",
                                    accLocal.Name, bp.MarketPosition, Math.Abs(bp.Quantity),
                                    bp.Instrument?.MasterInstrument?.Name));
                            }
                            Log(string.Format("PANICO {0}: Flatten [golpe] instrumento a instrumento ({1}), MNQ al final si aplica: {2}",
                                accLocal.Name, remainInstruments.Count,
                                string.Join(", ", OrdenParaCierre(remainInstruments).Select(rr => rr.FullName))));
                            AplanarPorInstrumento(accLocal, remainInstruments, "[golpe]");
                        }
                        break; // golpe enviado; la guardia confirmara flat
                    }
                    catch (Exception exIni)
                    {
                        // Se loguea el agotamiento de reintentos; la guardia lo
                        // reintenta de todos modos.
                        if (intento == 19)
                            Log("PANICO " + accLocal.Name + ": golpe inicial agotó 20 reintentos sin exito — " + exIni.Message + " (la guardia lo sigue intentando)");
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                  }
                });
            }

            // 4) Guardia INMORTAL (volatile): barre cada 0,5s las primeras pasadas y luego
            // cada 3s mientras siga activa. Cada pasada re-lee de .Orders y cierra lo que
            // YA exista (ordenes vivas, posiciones no-flat por instrumento). Si vuelve a
            // aparecer algo la siguiente pasada lo vuelve a aniquilar.
            // La guardia solo termina con guardiaActiva=false (TerminarGuardia).
            guardiaActiva = true;
            OnStateChanged?.Invoke();
            new Thread(delegate()
            {
                int flatPasadas = 0;
                try
                {
                    int warm = 0;
                    DateTime ultBip = DateTime.MinValue;
                    while (guardiaActiva)
                    {
                        if (soyAplanador)
                        {
                            // El candado dura todo el trabajo:
                            // se suelta en el finally SOLO si hubo plano confirmado;
                            // si no, el otro replicador sigue aniquilando.
                            try
                            {
                                System.IO.File.SetLastWriteTimeUtc(
                                    System.IO.Path.Combine(NinjaTrader.Core.Globals.UserDataDir, "guardian-panico.lock"), DateTime.UtcNow);
                            }
                            catch { }
                        }
                        else
                        {
                            // Modo VERIFICAR: si el aplanador se fue sin confirmar plano
                            // (cierra su NT8 a mitad / caduco el candado), me promociono
                            // a aplanador y termino yo su trabajo.
                            if (!HayPanicoActivoEnOtroReplicador())
                            {
                                try
                                {
                                    string lockPathP = System.IO.Path.Combine(NinjaTrader.Core.Globals.UserDataDir, "guardian-panico.lock");
                                    try
                                    {
                                        if (System.IO.File.Exists(lockPathP)
                                            && (DateTime.UtcNow - System.IO.File.GetLastWriteTimeUtc(lockPathP)).TotalSeconds > 120)
                                            System.IO.File.Delete(lockPathP);
                                    }
                                    catch { }
                                    using (System.IO.FileStream fsP = new System.IO.FileStream(
                                        lockPathP, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write))
                                    using (System.IO.StreamWriter swP = new System.IO.StreamWriter(fsP))
                                        swP.Write(GenId);
                                    soyAplanador = true;
                                    Log("PANICO: el aplanador anterior desaparecio sin plano confirmado — ME PROMOCIONO a aplanador y termino el trabajo.");
                                }
                                catch { }
                            }
                        }
                        bool quedaAlgo = false;
                        foreach (Account acct in accounts)
                        {
                            try
                            {
                                List<Order> pend;
                                try
                                {
                                    pend = acct.Orders?.ToList() ?? new List<Order>();
                                }
                                catch (InvalidOperationException) { quedaAlgo = true; continue; }
                                List<Order> ordenesVivas = pend.Where(o => o != null && IsActiveState(o.OrderState)
                                    && (o.OrderType != OrderType.Market || !EsOrdenDeCierre(o))).ToList();
                                // Cierres a mercado EN VUELO (los lanza el Guardian del
                                // bot o el cerrador @position): NO se encolan mas Flatten
                                // encima — eso provocaba el "Flatten repetido cerrando lo
                                // recien abierto" del dia 1. La posicion se deja bajar
                                // sola; cuando cierre, esta pasada ya no ve nada.
                                bool cierreVuelo = pend.Any(o => o != null && IsActiveState(o.OrderState)
                                    && o.OrderType == OrderType.Market && EsOrdenDeCierre(o));

                                if (ordenesVivas.Count > 0)
                                {
                                    quedaAlgo = true;
                                    if (soyAplanador)
                                    {
                                        Log(string.Format("PANICO {0}: cancelo {1} orden(es) viva(s)", acct.Name, ordenesVivas.Count));
                                        try { acct.Cancel(ordenesVivas); }
                                        catch (Exception exC) { Log("PANICO " + acct.Name + " Cancel ERROR: " + exC.Message); }
                                    }
                                }

                                List<Position> actPositions;
                                try
                                {
                                    actPositions = acct.Positions?.ToList() ?? new List<Position>();
                                }
                                catch (InvalidOperationException) { quedaAlgo = true; continue; }
                                List<Instrument> remainInstruments = actPositions
                                    .Where(p => p != null && p.MarketPosition != MarketPosition.Flat && p.Instrument != null)
                                    .GroupBy(p => p.Instrument.FullName)
                                    .Select(g => g.First().Instrument).ToList();

                                if (remainInstruments.Count > 0)
                                {
                                    quedaAlgo = true;
                                    bool progreso = HayProgresoDeCierre(acct, actPositions);
                                    if (cierreVuelo || progreso)
                                    {
                                        // Cierre en vuelo o posicion bajando: no se encola
                                        // otro Flatten encima, solo se avisa cada 30s.
                                        if ((DateTime.Now - ultBip).TotalSeconds >= 30)
                                            Log("PANICO " + acct.Name + ": " + (progreso ? "posicion bajando entre pasadas (cierre llenando)" : "cierre a mercado aun en vuelo") + " — espero (no encolo otro)");
                                    }
                                    else if (soyAplanador && PuedoAplanar(acct.Name))
                                    {
                                        // Log ANTES del flatten con el motivo real: antes
                                        // el bucle re-aplanaba con el ultimo log viejo, lo
                                        // que el dia 1 se leyo como "Flatten repetido"
                                        foreach(var b2 in actPositions.Where(p => p != null && p.MarketPosition != MarketPosition.Flat)) {
                                          Log(string.Format("PANICO {0}: aplano {1} {2} {3}", acct.Name, b2.MarketPosition, Math.Abs(b2.Quantity), b2.Instrument?.MasterInstrument?.Name));
                                        }
                                        Log(string.Format("PANICO {0}: Flatten instrumento a instrumento ({1}), MNQ al final si aplica: {2}",
                                            acct.Name, remainInstruments.Count, string.Join(", ", OrdenParaCierre(remainInstruments).Select(rr => rr.FullName))));
                                        AplanarPorInstrumento(acct, remainInstruments, "");
                                    }
                                }
                            }
                            catch (Exception exPan)
                            {
                                quedaAlgo = true;
                                Log("PANICO " + acct.Name + " ERROR: " + exPan.Message);
                            }
                        }
                        if (!quedaAlgo) { flatPasadas++; if (flatPasadas == 2) Log("✅ PANICO: plano confirmado 2 veces. GUARDIA sigue vigilando reentradas del bot."); }
                        else
                        {
                            if (flatPasadas >= 2) Log("⚔️ GUARDIA: REENTRADA detectada (¿bot activo en el master?) — aniquilada.");
                            flatPasadas = 0;
                        }
                        if ((DateTime.Now - ultBip).TotalSeconds >= 30)
                        {
                            ultBip = DateTime.Now;
                            Log("🟠 GUARDIA ACTIVA: desactiva la(s) estrategia(s) en NT8 (pestaña Estrategias) y pulsa TERMINAR GUARDIA en la ventana del replicador.");
                            try { Console.Beep(1100, 400); } catch { }
                        }
                        System.Threading.Thread.Sleep((warm++ < 12) ? 500 : 3000);
                    }
                    if (flatPasadas >= 2) Log("✅ GUARDIA TERMINADA por Ramiro con todo plano. Replicador APAGADO (Enabled=false).");
                    else
                    {
                        // Volvemos a mirar el estado REAL en vez del contador: flatPasadas es diferencial —
                        // durante una reentrada se reinicia y queda <2 aunque ya no quede NADA abierto
                        // (lo confundia: se saltaba la alerta y declaraba "CONFIRMADO" flat).
                        List<string> quedan = new List<string>();
                        foreach (Account accF in accounts)
                        {
                            try
                            {
                                foreach (Position pF in (accF.Positions ?? new System.Collections.ObjectModel.Collection<Position>()).Where(p => p != null && p.MarketPosition != MarketPosition.Flat))
                                    quedan.Add(string.Format("{0}: {1} {2} {3}", accF.Name, pF.MarketPosition, Math.Abs(pF.Quantity), pF.Instrument?.MasterInstrument?.Name));
                            }
                            catch { quedan.Add(accF.Name + ": (no se pudo leer la posicion)"); }
                        }
                        if (quedan.Count > 0)
                            Log("🚨 GUARDIA TERMINADA SIN confirmar plano — quedan ABIERTAS: " + string.Join(" | ", quedan) + " — revisalas a mano (NT8 / R Trader Pro).");
                        else
                            Log("🚨 GUARDIA TERMINADA SIN confirmar plano (2 pasadas limpias seguidas) — pero el ultimo barrido no encuentra posiciones abiertas; puede quedar alguna orden viva. Revisa NT8 / R Trader Pro por si acaso.");
                    }
                }
                catch (Exception exT) { Log("PANICO hilo ERROR: " + exT.Message); }
                finally
                {
                    panicoEnCurso = false;
                    guardiaActiva = false;
                    if (soyAplanador)
                    {
                        // Candado compartido: suelto SOLO con plano CONFIRMADO (flatPasadas>=2).
                        // Si el panico no se confirmo, el otro replicador debe seguir aniquilando.
                        if (flatPasadas >= 2)
                        {
                            try { System.IO.File.Delete(System.IO.Path.Combine(NinjaTrader.Core.Globals.UserDataDir, "guardian-panico.lock")); }
                            catch { }
                        }
                        else
                        {
                            // Sin plano CONFIRMADO: dejo el candado en disco — si se borrara, el
                            // OTRO replicador (que ve panicoEnCurso=false) lanzaria un Flatten nuevo
                            // y habria doble disparo. Expira solo a 120s.
                            Log("PANICO: candado compartido se DEJA en disco hasta caducar (~120s) — puede haber cierres aun en vuelo y el otro replicador no debe pisarlos.");
                        }
                    }
                    OnStateChanged?.Invoke();
                }
            }) { IsBackground = true }.Start();
        }

        // TOPE POR CUENTA (cada 500 ms, también con la replicación parada): la cuenta vigilada cuyo
        // P&L del día (realizado + flotante) llega a -MaxPerdidaCuenta dispara el PÁNICO una vez.
        // "Guardar y aplicar" lo rearma; una cuenta que al rearmar ya está pasada se mide desde ahí.
        private void VigilarTope()
        {
            try
            {
                var cfg = config;
                if (cfg == null || cfg.MaxPerdidaCuenta <= 0 || topeDisparado || panicoEnCurso || guardiaActiva) return;
                foreach (Account acc in CuentasVigiladas())
                {
                    double realizado = 0, flotante = 0;
                    try { realizado = acc.Get(AccountItem.RealizedProfitLoss, Currency.UsDollar); } catch { }
                    try { flotante = acc.Get(AccountItem.UnrealizedProfitLoss, Currency.UsDollar); } catch { }
                    double pnl = realizado + flotante, baseline;
                    lock (topeBaseline)
                    {
                        if (!topeBaseline.TryGetValue(acc.Name, out baseline))
                        {
                            baseline = pnl <= -cfg.MaxPerdidaCuenta ? pnl : 0;
                            topeBaseline[acc.Name] = baseline;
                            if (baseline != 0)
                                Log(string.Format("TOPE DE PERDIDA: {0} ya esta en {1:0.00} $ al armar (tope -{2:0} $) — mido desde aqui", acc.Name, pnl, cfg.MaxPerdidaCuenta));
                        }
                    }
                    if (pnl - baseline > -cfg.MaxPerdidaCuenta) continue;
                    topeDisparado = true;
                    Log(string.Format("🛡️ TOPE DE PERDIDA alcanzado en {0}: realizado {1:0.00} + flotante {2:0.00} = {3:0.00} $ (tope -{4:0} $) — PANICO automatico",
                        acc.Name, realizado, flotante, pnl, cfg.MaxPerdidaCuenta));
                    Panico();
                    return;
                }
            }
            catch (Exception ex) { Log("VigilarTope ERROR: " + ex.Message); }
        }

        // SL DE EMERGENCIA: una posición de una cuenta vigilada sin stop vivo en su lado de cierre
        // durante más de GRACIA_SIN_SL_SEG. Con SlEmergenciaTicks > 0 se planta un stop a esa
        // distancia del precio medio; con 0 solo se avisa, una vez por posición.
        private void VigilarSinSL()
        {
            try
            {
                var cfg = config;
                if (cfg == null || panicoEnCurso || guardiaActiva) return;
                var vistas = new HashSet<string>();
                foreach (Account acc in CuentasVigiladas())
                {
                    List<Position> poss;
                    List<Order> ords;
                    try { poss = acc.Positions?.ToList() ?? new List<Position>(); ords = acc.Orders?.ToList() ?? new List<Order>(); }
                    catch (InvalidOperationException) { continue; }
                    foreach (Position p in poss.Where(x => x != null && x.MarketPosition != MarketPosition.Flat && x.Instrument != null))
                    {
                        string k = PosKeyOf(acc.Name, p.Instrument.FullName);
                        vistas.Add(k);
                        bool largo = p.MarketPosition == MarketPosition.Long;
                        bool conStop = ords.Any(o => o != null && IsActiveState(o.OrderState) && o.Instrument?.FullName == p.Instrument.FullName
                            && (o.OrderType == OrderType.StopMarket || o.OrderType == OrderType.StopLimit)
                            && (largo ? o.OrderAction == OrderAction.Sell : o.OrderAction == OrderAction.BuyToCover || o.OrderAction == OrderAction.Buy));
                        DateTime desde;
                        lock (sinStopDesde)
                        {
                            if (conStop) { sinStopDesde.Remove(k); continue; }
                            // Una ya avisada (MaxValue) vuelve a contar la gracia en cuanto hay ticks de SL.
                            if (!sinStopDesde.TryGetValue(k, out desde) || (desde == DateTime.MaxValue && cfg.SlEmergenciaTicks > 0))
                            { sinStopDesde[k] = DateTime.Now; continue; }
                            if ((DateTime.Now - desde).TotalSeconds < GRACIA_SIN_SL_SEG) continue;
                            // Con stop se vuelve a mirar tras otra gracia (por si lo rechazan); el aviso, una vez.
                            sinStopDesde[k] = DateTime.Now;
                        }
                        int ticks = cfg.SlEmergenciaTicks;
                        double tick = p.Instrument.MasterInstrument != null ? p.Instrument.MasterInstrument.TickSize : 0;
                        if (ticks <= 0 || tick <= 0)
                        {
                            lock (sinStopDesde) { sinStopDesde[k] = DateTime.MaxValue; }
                            Log(string.Format("⛑️ SIN STOP: {0} {1} {2} {3} lleva mas de {4}s sin stop — ponselo (SL de emergencia apagado).",
                                acc.Name, p.MarketPosition, p.Quantity, p.Instrument.FullName, GRACIA_SIN_SL_SEG));
                            continue;
                        }
                        double precio = Math.Round((largo ? p.AveragePrice - ticks * tick : p.AveragePrice + ticks * tick) / tick) * tick;
                        OrderAction lado = largo ? OrderAction.Sell : OrderAction.BuyToCover;
                        try
                        {
                            Order sl = acc.CreateOrder(p.Instrument, lado, OrderType.StopMarket, OrderEntry.Automated, TimeInForce.Gtc,
                                p.Quantity, 0, precio, string.Empty, TAG_PREFIX + "SL_EMERG", NinjaTrader.Core.Globals.MaxDate, null);
                            acc.Submit(new[] { sl });
                            Log(string.Format("⛑️ SIN STOP: {0} {1} {2} {3} — SL DE EMERGENCIA {4} {2} @ {5} ({6} ticks del medio {7})",
                                acc.Name, p.MarketPosition, p.Quantity, p.Instrument.FullName, lado, precio, ticks, p.AveragePrice));
                        }
                        catch (Exception ex) { Log("⛑️ SIN STOP: " + acc.Name + " " + p.Instrument.FullName + " — no pude poner el SL de emergencia: " + ex.Message); }
                    }
                }
                // Las posiciones que ya no existen se olvidan: si vuelven, vuelve a contar la gracia.
                lock (sinStopDesde)
                    foreach (string k in sinStopDesde.Keys.Where(x => !vistas.Contains(x)).ToList()) sinStopDesde.Remove(k);
            }
            catch (Exception ex) { Log("VigilarSinSL ERROR: " + ex.Message); }
        }

        // Filtro de instrumentos: parsear una lista
        // separada por comas/espacios ("MES,MNQ" o "MES MNQ") a HashSet normalizado.
        // null/vacio -> null = sin restriccion (todos los instrumentos).
        internal static System.Collections.Generic.HashSet<string> ParseInstrumentos(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return null;
            System.Collections.Generic.HashSet<string> set = new System.Collections.Generic.HashSet<string>(
                System.StringComparer.OrdinalIgnoreCase);
            string[] partes = s.Split(new char[]{',', ';', ' '}, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < partes.Length; i++) set.Add(partes[i].Trim());
            return set.Count > 0 ? set : null;
        }
        private System.Collections.Generic.HashSet<string> FiltroInstrumentos(BotsReplicatorConfig c)
        {
            return ParseInstrumentos(c != null ? c.Instrumentos : null);
        }
        private bool InstrumentoPermitido(Order ord)
        {
            var f = FiltroInstrumentos(config);
            if (f == null) return true;   // sin filtro = todos
            string n = (ord != null && ord.Instrument != null && ord.Instrument.MasterInstrument != null)
                ? ord.Instrument.MasterInstrument.Name : "";
            return f.Contains(n);
        }

        // ---- Licencia: validacion remota ----
        // Cada arranque valida la clave contra el servidor central; solo si responde
        // "activa" arranca el replicador. Gracia 72h sin red con un sello local reciente
        // (asi un corte de internet no tira el replicador en produccion).
        public static string UrlServidorPublica() { return ServidorLicencias(); }
        private static string ServidorLicencias()
        {
            try
            {
                string ruta = System.IO.Path.Combine(NinjaTrader.Core.Globals.UserDataDir, "guardian-server.txt");
                if (System.IO.File.Exists(ruta))
                {
                    string u = System.IO.File.ReadAllText(ruta).Trim();
                    if (u.StartsWith("http")) return u.TrimEnd('/');
                }
            }
            catch { }
            return "https://api.licencias-replicador.example";
        }
        private static string HuellaMaquina()
        {
            try
            {
                // Huella = identidad del Windows (estable) + nombre del PC
                string guid = "";
                using (var ro = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                using (var key = ro.OpenSubKey("SOFTWARE\\Microsoft\\Cryptography"))
                    guid = key != null ? (key.GetValue("MachineGuid") as string ?? "") : "";
                using (var sha = System.Security.Cryptography.SHA256.Create())
                {
                    byte[] h = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(guid + "|" + Environment.MachineName));
                    return BitConverter.ToString(h, 0, 8).Replace("-", "");
                }
            }
            catch { return "SIN-HUELLA"; }
        }
        private string RutaSelloLicencia
        {
            get { return System.IO.Path.Combine(NinjaTrader.Core.Globals.UserDataDir, "guardian-lic-" + GetType().Name + ".txt"); }
        }
        // null = licencia OK; texto = motivo para bloquear. forzar=true (arranque) lo comprueba siempre;
        // el reintento periodico (forzar=false) reusa la comprobacion y el sello vale como gracia si cae internet
        string MotivoLicencia(bool forzar = false)
        {
            string clave = config != null ? config.Licencia : null;
            clave = clave != null ? clave.Trim().ToUpperInvariant() : "";
            if (string.IsNullOrWhiteSpace(clave))
                return "SIN_CLAVE (pon tu licencia JG-... en el panel)";

            if (!forzar && (DateTime.Now - ultimaValidacionLic).TotalHours < 6)
                return null;   // ya validada hace poco

            try
            {
                var req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(ServidorLicencias() + "/api/licencias/validar");
                req.Method = "POST";
                req.ContentType = "application/json";
                req.Timeout = 7000;
                req.ReadWriteTimeout = 7000;
                string cuerpo = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(
                    new Dictionary<string, string>{ {"clave", clave}, {"huella", HuellaMaquina()} });
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(cuerpo);
                using (System.IO.Stream s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
                string resp;
                using (System.Net.WebResponse r = req.GetResponse())
                using (System.IO.StreamReader sr = new System.IO.StreamReader(r.GetResponseStream()))
                    resp = sr.ReadToEnd();
                var d = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Dictionary<string, object>>(resp);
                if (d != null && d.ContainsKey("activa") && d["activa"] is bool && (bool)d["activa"])
                {
                    ultimaValidacionLic = DateTime.Now;
                    try { System.IO.File.WriteAllText(RutaSelloLicencia, DateTime.UtcNow.ToString("o")); } catch { }
                    return null;
                }
                string motivo = d != null && d.ContainsKey("motivo") ? d["motivo"] as string : "RECHAZADA";
                return "LICENCIA " + motivo;   // invalida de verdad -> bloquear YA
            }
            catch
            {
                // Sin red al validar: gracia de 72h con el ultimo sello local de exito
                try
                {
                    if (System.IO.File.Exists(RutaSelloLicencia))
                    {
                        DateTime ultimo = DateTime.Parse(System.IO.File.ReadAllText(RutaSelloLicencia).Trim(),
                            null, System.Globalization.DateTimeStyles.RoundtripKind);
                        if ((DateTime.UtcNow - ultimo).TotalHours < 72)
                            return null;   // red caida pero la clave se valido hace poco -> dejar correr
                        return "SIN_CONEXION y gracia de 72h agotada";
                    }
                }
                catch { }
                return "SIN_CONEXION (no se pudo validar la licencia nunca)";
            }
        }
    }
}
