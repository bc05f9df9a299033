#region Using declarations
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using NinjaTrader.Cbi;
using NinjaTrader.NinjaScript.AddOns;
using System.Text.RegularExpressions;
#endregion

namespace NinjaTrader.NinjaScript.AddOns
{
    public partial class ElbenoReplicatorBots : AddOnBase
    {
        // Los micro-instrumentos (MNQ) se cierran el ÚLTIMO.
        private static IEnumerable<Instrument> OrdenParaCierre(IEnumerable<Instrument> instrs)
        {
            // OrderBy is stable, so non-MNQ instruments keep their given order and MNQ ones move
            // to the end. A null instrument or master instrument sorts first.
            return instrs.OrderBy(i =>
                string.Equals(i?.MasterInstrument?.Name, "MNQ", StringComparison.OrdinalIgnoreCase) ? 1 : 0);
        }

        // Detecta si el cierre pasivo de la plataforma está AVANZANDO por su cuenta: compara la cantidad
        // de esta pasada con la de la pasada anterior de la MISMA posición (se limpia la que ya no está).
        // Si es menor, está progresando contratos.
        private bool HayProgresoDeCierre(Account acc, List<Position> posiciones)
        {
            bool baja = false;
            var vivos = new HashSet<string>();
            foreach (var pos in posiciones.Where(p => p != null && p.MarketPosition != MarketPosition.Flat && p.Instrument != null))
            {
                // The key includes the account name because the dictionary is shared across
                // accounts, and cleanup filters by the "name|" prefix.
                string k = acc.Name + "|" + pos.Instrument.FullName;
                vivos.Add(k);
                int qty = Math.Abs(pos.Quantity);
                lock (qtyPasadaGuardia)
                {
                    int prev;
                    // The first pass for a key has no previous quantity and never counts as
                    // progress. Only a strict drop counts.
                    if (qtyPasadaGuardia.TryGetValue(k, out prev) && qty < prev) baja = true;
                    qtyPasadaGuardia[k] = qty;
                }
            }
            // Stale keys are removed in a second pass because the set of live keys is only
            // complete after the loop.
            lock (qtyPasadaGuardia)
            {
                // limpiar entradas de esta cuenta cuya posición ya no existe (así no arrastra pasadas viejas)
                foreach (var k in qtyPasadaGuardia.Keys.Where(x => x.StartsWith(acc.Name + "|") && !vivos.Contains(x)).ToList())
                    qtyPasadaGuardia.Remove(k);
            }
            return baja;
        }

        // Aplana CADA instrumento de forma independiente, envuelto en su propio try/catch, y SALTA el instrumento
        // si ya está flat. Un error en un instrumento se consume AHÍ y no impide cerrar las demás posiciones
        // de la MISMA cuenta. Si no se pueden leer las posiciones, se usa el Flatten oficial.
        private void AplanarPorInstrumento(Account acc, IEnumerable<Instrument> instrs, string sufijoLog)
        {
            List<Position> posiciones;
            try { var c = acc.Positions; posiciones = c == null ? null : c.ToList(); }
            catch { posiciones = null; }

            List<Order> ordenes;
            try { var c = acc.Orders; ordenes = c == null ? new List<Order>() : c.ToList(); }
            catch { ordenes = new List<Order>(); }

            foreach (var instr in OrdenParaCierre(instrs))
            {
                try
                {
                    // Without a readable position list there is no quantity or side to build an
                    // opposite order, so the platform Flatten is used for every instrument.
                    if (posiciones == null) { acc.Flatten(new[] { instr }); continue; }

                    string k = acc.Name + "|" + instr.FullName;
                    var pos = posiciones.FirstOrDefault(x => x != null && x.MarketPosition != MarketPosition.Flat
                                                          && x.Instrument?.FullName == instr.FullName);
                    int qty = pos != null ? Math.Abs(pos.Quantity) : 0;

                    // FLAT → liberar el ciclo y no tocar nada.
                    if (qty == 0) { lock (cicloCierre) { cicloCierre.Remove(k); } continue; }

                    // CICLO DE CIERRE: cantidad + tiempo + DIRECCIÓN del lado bajo pánico. Solo se re-envía
                    // el cierre si la posición NO progresa: o cambia el lado (volteo) o la cantidad SUBE (no es
                    // un cierre). Si la cantidad BAJA, está cerrando por su cuenta (autocierre pasivo) → no machar.
                    MarketPosition dirActual = pos.MarketPosition;
                    bool enviarFlatten = false;
                    lock (cicloCierre)
                    {
                        object[] ent;
                        if (!cicloCierre.TryGetValue(k, out ent))
                        {
                            enviarFlatten = true;   // primer ciclo: un único cierre
                            cicloCierre[k] = new object[] { qty, DateTime.Now, dirActual };
                        }
                        else
                        {
                            int cantPrev = (int)ent[0];
                            DateTime desde = (DateTime)ent[1];
                            MarketPosition dirPrev = (MarketPosition)ent[2];
                            // Cambia el lado o AUMENTÓ la cantidad → situación nueva → cerrar de nuevo.
                            if (dirActual != dirPrev || qty > cantPrev)
                            {
                                enviarFlatten = true;
                                // A side flip or a larger quantity restarts the cycle with the new
                                // quantity, side and time, so the 30s wait counts from this send.
                                cicloCierre[k] = new object[] { qty, DateTime.Now, dirActual };
                                Log(string.Format("PANICO {0}: {1} {2} ({3} {4} → {5} {6}) — cierro la situacion nueva {7}",
                                    acc.Name, instr.FullName, dirActual != dirPrev ? "cambio de lado" : "posicion AUMENTO",
                                    dirPrev, cantPrev, dirActual, qty, sufijoLog));
                            }
                            // Cantidad BAJA = está progresando (autocierre pasivo) → no re-enviar, y reiniciar el reloj.
                            else if (qty < cantPrev)
                            {
                                // The clock restarts on every drop, so the 30s stall wait only
                                // runs while the quantity stays unchanged.
                                cicloCierre[k] = new object[] { qty, DateTime.Now, dirActual };
                                Log(string.Format("PANICO {0}: cierre de {1} PROGRESANDO (queda {2}) — NO reenvio otro cierre {3}",
                                    acc.Name, instr.FullName, qty, sufijoLog));
                            }
                            // Misma cantidad: solo re-enviar tras 30s si no hay señal de actividad reciente
                            // (orden de cierre visible o fills).
                            else
                            {
                                double segs = (DateTime.Now - desde).TotalSeconds;
                                bool esLong = dirActual == MarketPosition.Long;
                                // A close counts as visible only when it is an active market order
                                // on the opposite side: Sell against a long, Buy or BuyToCover
                                // against a short.
                                bool cierreVisible = ordenes.Any(o => o != null && IsActiveState(o.OrderState)
                                    && o.OrderType == OrderType.Market && (o.Instrument?.FullName ?? "") == instr.FullName
                                    && (esLong ? o.OrderAction == OrderAction.Sell
                                               : o.OrderAction == OrderAction.Buy || o.OrderAction == OrderAction.BuyToCover));
                                bool fillsRecientes;
                                // If the execution list cannot be read, recent fills are assumed,
                                // so a failed read never triggers a resend on its own.
                                try { List<Execution> c; lock (acc.Executions) { c = acc.Executions.ToList(); } fillsRecientes = c.Any(x => x != null && x.Instrument?.FullName == instr.FullName && (DateTime.Now - x.Time).TotalSeconds <= 25); }
                                catch { fillsRecientes = true; }
                                // All three must hold to resend: at least 30s at the same
                                // quantity, no visible close and no fill in the last 25s. For
                                // example, an unchanged position 31s after the last send, with
                                // nothing working and no recent fill, gets one more close.
                                if (segs >= ESPERA_ESTANCADO_SEG && !cierreVisible && !fillsRecientes)
                                {
                                    enviarFlatten = true;
                                    cicloCierre[k] = new object[] { qty, DateTime.Now, dirActual };
                                    Log(string.Format("PANICO {0}: {1} estancado {2:0}s sin cierre visible ni fills — reenvio Flatten {3}",
                                        acc.Name, instr.FullName, segs, sufijoLog));
                                }
                                else
                                    Log(string.Format("PANICO {0}: {1} estancado en {2} ({3:0}s{4}{5}) — espero {6}",
                                        acc.Name, instr.FullName, qty, segs, cierreVisible ? ", cierre visible" : "",
                                        fillsRecientes ? ", fills recientes" : "", sufijoLog));
                            }
                        }
                    }

                    // Orden DE MERCADO contraria directamente; el Flatten oficial queda de respaldo si falla.
                    if (enviarFlatten)
                    {
                        try
                        {
                            // A short is closed with BuyToCover, and the order quantity is the
                            // absolute position size.
                            OrderAction acCierre = dirActual == MarketPosition.Long ? OrderAction.Sell : OrderAction.BuyToCover;
                            Order panicOrder = acc.CreateOrder(instr, acCierre, OrderType.Market,
                                OrderEntry.Manual, TimeInForce.Day, qty, 0, 0, string.Empty,
                                TAG_PREFIX + "PANIC_" + (instr.MasterInstrument?.Name ?? "X"),
                                Core.Globals.MaxDate, null);
                            acc.Submit(new[] { panicOrder });
                            Log(string.Format("PANICO {0}: cierre directo {1} {2} {3} (camino rapido, firma PANIC) {4}",
                                acc.Name, acCierre, qty, instr.FullName, sufijoLog));
                        }
                        catch (Exception exDir)
                        {
                            // The platform Flatten runs only when building or submitting the
                            // direct order throws. A failure inside it is ignored, so the loop
                            // goes on to the next instrument.
                            Log("PANICO " + acc.Name + ": cierre directo FALLO (" + exDir.Message + ") — fallback Flatten " + sufijoLog);
                            try { acc.Flatten(new[] { instr }); } catch { }
                        }
                    }
                }
                catch (Exception exF)
                {
                    // Any other error stays inside this instrument's iteration, so the remaining
                    // instruments of the account are still processed.
                    Log("PANICO " + acc.Name + " Flatten " + (instr?.FullName) + " ERROR: " + exF.Message);
                }
            }
        }

        // Reconoce las órdenes de cierre: "Cerrar"/"Close", las que empiezan por "Exit" y las de pánico (PANIC_).
        private static bool EsOrdenDeCierre(Order o)
        {
            string n = o?.Name ?? "";
            // The PANIC_ match also covers the "JBOTS_PANIC_" orders this class submits. The
            // "Exit" prefix is matched ignoring case, while the other names are exact.
            return n == "Cerrar" || n == "Close" || n.StartsWith("Exit", StringComparison.OrdinalIgnoreCase)
                || n.Contains("PANIC_");
        }

        // Antirrebote del pánico POR CUENTA: el disparo de cuenta y el de posición sorda pueden coincidir
        // (ambos ven la misma cuenta con posición abierta) y aplanarían dos veces; 2,5s entre aplanados.
        private bool PuedoAplanar(string cuenta)
        {
            lock (ultimoFlattenCuenta)
            {
                DateTime ult;
                // The timestamp is written only when flattening is allowed, so refused calls do
                // not push the 2.5s window forward. For example, calls at 0s, 1s and 2.6s give
                // true, false, true.
                if (ultimoFlattenCuenta.TryGetValue(cuenta, out ult) && (DateTime.Now - ult).TotalMilliseconds < 2500) return false;
                ultimoFlattenCuenta[cuenta] = DateTime.Now;
                return true;
            }
        }

        // Otro replicador tiene un pánico activo si el fichero de bloqueo compartido se escribió hace 120s o menos.
        private bool HayPanicoActivoEnOtroReplicador()
        {
            try
            {
                string ruta = Path.Combine(Core.Globals.UserDataDir, "guardian-panico.lock");
                if (!File.Exists(ruta)) return false;
                // UTC is used on both sides so a change of local clock offset does not shift the
                // 120s window.
                return (DateTime.UtcNow - File.GetLastWriteTimeUtc(ruta)).TotalSeconds <= 120;
            }
            catch { return false; }
        }

        // Pánico remoto: consulta (como mucho cada 10s) los comandos del bot central con la licencia.
        private void RecogerComandosCentral()
        {
            try
            {
                string clave = config != null ? config.Licencia : null;
                if (string.IsNullOrWhiteSpace(clave)) return;
                // The timestamp is set before the request is queued, so a slow or failed request
                // still blocks the next poll for 10s.
                if ((DateTime.Now - ultimaRecogidaComandos).TotalSeconds < 10) return;
                ultimaRecogidaComandos = DateTime.Now;

                // The HTTP call runs on the thread pool with a 6s timeout, so the caller never
                // waits on the network.
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        HttpWebRequest sol = (HttpWebRequest)WebRequest.Create(ServidorLicencias() + "/api/comandos/recoger");
                        sol.Method = "POST";
                        sol.ContentType = "application/json";
                        sol.Timeout = 6000;
                        byte[] datos = Encoding.UTF8.GetBytes(
                            new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(
                                new Dictionary<string, string> { { "clave", clave.Trim().ToUpperInvariant() } }));
                        using (Stream rs = sol.GetRequestStream()) rs.Write(datos, 0, datos.Length);
                        string texto;
                        using (WebResponse resp = sol.GetResponse())
                        using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                            texto = sr.ReadToEnd();
                        if (texto != null && texto.Contains("PANICO"))
                        {
                            // ts del comando: si ya se ejecutó, no repetir
                            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(texto, "\"ts\":(\\d+)");
                            // A response that contains "PANICO" but no ts gives 0, which runs only
                            // while no remote panic with a positive ts has been recorded.
                            long ts = m.Success ? long.Parse(m.Groups[1].Value) : 0;
                            // Only a strictly newer ts triggers a panic, so polling the same
                            // command again does not repeat it.
                            if (ts > ultimoPanicoRemotoTs)
                            {
                                ultimoPanicoRemotoTs = ts;
                                Log("📱 PANICO REMOTO recibido desde el bot central — ejecuto.");
                                Panico();   // mismo pánico que el local
                            }
                        }
                    }
                    catch { } // el canal remoto nunca afecta al bot
                });
            }
            catch { } // ninguna capa externa afecta el trading
        }
    }
}
