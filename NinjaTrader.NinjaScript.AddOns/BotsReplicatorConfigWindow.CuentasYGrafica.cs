/*
 * Builds a per-account P&L chart window and keeps the replicator window's account grid in step
 * with live accounts and saved settings. ReloadAccounts rebuilds the rows collection from the
 * accounts the add-on reports and the saved config. UpdateStats then refreshes each row's P&L,
 * balance, cap text and daily operation counts, and records a P&L sample through RegistrarMuestra.
 * AbrirGrafica charts a row's Historial list or the history JBHistorial reads from disk.
 * BotsCell_Click and Row_PropertyChanged edit rows in place, and SaveAndApply_Click turns the rows
 * and settings boxes into a new config for ApplyConfig.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NinjaTrader.Cbi;
using System.Windows.Shapes;
using System.IO;
#endregion

namespace NinjaTrader.NinjaScript.AddOns
{
    public partial class BotsReplicatorConfigWindow : Window
    {
        /// <summary>
        /// Opens a separate, always-on-top window for one account with KPI tiles and a P&amp;L line
        /// chart. The chart switches between the row's in-memory session samples and the history
        /// stored on disk. All drawing happens in the pintar closure, which rebuilds tiles and
        /// canvas from scratch, so it can be called again on every resize or view switch.
        /// </summary>
        private void AbrirGrafica(BotsAccountRow fila)
        {
            // The session list is copied once when the window opens, so samples added to the row
            // afterwards appear only after the window is reopened.
            List<KeyValuePair<DateTime, double>> vivo = new List<KeyValuePair<DateTime, double>>(fila.Historial);
            // Disk history is read at open; the lifetime button reads it again, so that view picks
            // up samples saved while the window stayed open.
            List<JBHistorial.Punto> disco = JBHistorial.Leer(fila.Name);
            Window ventana = new Window {
                Title = "📈 " + fila.Name + " — " + JBTexts.T("Historial de la cuenta"),
                Width = 940, Height = 620, Background = BgWindow, Foreground = TextMain, Topmost = true,
                WindowStartupLocation = WindowStartupLocation.CenterScreen, FontFamily = UiFont
            };
            DockPanel raiz = new DockPanel { Margin = new Thickness(14) };
            ventana.Content = raiz;

            DockPanel cab = new DockPanel { Margin = new Thickness(0, 0, 0, 10) };
            DockPanel.SetDock(cab, Dock.Top);
            cab.Children.Add(new TextBlock { Text = fila.Name, Foreground = TextMain, FontSize = 21, FontWeight = FontWeights.Bold, VerticalAlignment = VerticalAlignment.Center });
            raiz.Children.Add(cab);

            // This depends on whether at least two saved points exist, but it is overwritten with
            // false before the window is shown, so the window starts in session view.
            bool verVida = (disco.Count >= 2);
            StackPanel selector = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 0, 0, 10) };
            DockPanel.SetDock(selector, Dock.Top);
            Button btnSesion = new Button { Content = JBTexts.T("Esta sesión"), Padding = new Thickness(12, 5, 12, 5), Margin = new Thickness(0, 0, 8, 0), FontSize = 13 };
            Button btnVida = new Button { Content = JBTexts.T("Toda su vida"), Padding = new Thickness(12, 5, 12, 5), Margin = new Thickness(0, 0, 8, 0), FontSize = 13 };
            EstiloBoton(btnSesion, Color.FromRgb(36, 46, 68), Color.FromRgb(22, 30, 48));
            EstiloBoton(btnVida, Color.FromRgb(36, 46, 68), Color.FromRgb(22, 30, 48));
            selector.Children.Add(btnSesion);
            selector.Children.Add(btnVida);
            Button btnExport = new Button { Content = "⬇ " + JBTexts.T("Descargar historial"), Padding = new Thickness(12, 5, 12, 5), FontSize = 13 };
            EstiloBoton(btnExport, Color.FromRgb(107, 63, 160), Color.FromRgb(192, 92, 255));
            selector.Children.Add(btnExport);
            raiz.Children.Add(selector);

            // Four columns; pintar adds eight tiles when there is data, so they wrap into two
            // rows.
            UniformGrid kpis = new UniformGrid { Columns = 4, Margin = new Thickness(0, 0, 0, 12) };
            DockPanel.SetDock(kpis, Dock.Top);
            raiz.Children.Add(kpis);

            Canvas lienzo = new Canvas();
            Border marco = new Border {
                Background = new SolidColorBrush(Color.FromRgb(14, 20, 32)),
                BorderBrush = new SolidColorBrush(Color.FromRgb(58, 47, 92)), BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(10), Padding = new Thickness(10), Child = lienzo
            };
            raiz.Children.Add(marco);

            // Appends one tile to the KPI grid; tiles are only ever added here, so callers must
            // clear kpis before adding a new set.
            Action<string, string, Brush> ponKpi = delegate(string rot, string val, Brush col) {
                StackPanel p = new StackPanel { Margin = new Thickness(4, 0, 4, 0) };
                p.Children.Add(new TextBlock { Text = rot, Foreground = TextMuted, FontSize = 11.5, HorizontalAlignment = HorizontalAlignment.Center });
                p.Children.Add(new TextBlock { Text = val, Foreground = col, FontSize = 19, FontWeight = FontWeights.Bold, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 2, 0, 0) });
                kpis.Children.Add(new Border {
                    Background = new SolidColorBrush(Color.FromRgb(14, 20, 32)),
                    BorderBrush = new SolidColorBrush(Color.FromRgb(58, 47, 92)), BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(10), Margin = new Thickness(3), Padding = new Thickness(6, 8, 6, 8), Child = p
                });
            };
            // Zero counts as a gain and gets the green colour.
            Func<double, Brush> colorPnl = delegate(double v) { return new SolidColorBrush(v >= 0 ? Color.FromRgb(46, 184, 107) : Color.FromRgb(229, 83, 61)); };

            Action pintar = delegate {
                // Lifetime view converts each disk point to a (time, total) pair; session view
                // reuses the list copied at open.
                List<KeyValuePair<DateTime, double>> datos = new List<KeyValuePair<DateTime, double>>();
                if (verVida)
                    foreach (JBHistorial.Punto pt in disco)
                        datos.Add(new KeyValuePair<DateTime, double>(pt.T, pt.Total));
                else
                    datos = vivo;

                // Tiles are rebuilt on every paint; with no data the grid stays empty while the
                // canvas shows the placeholder message.
                kpis.Children.Clear();
                if (datos.Count > 0) {
                    // One pass finds the last value, the extremes and the largest fall from a
                    // running peak. Example: 10, 50, 20, 40 gives a peak of 50 after the second
                    // point and a fall of 30 at 20, so the drawdown tile shows -30.00 $, best is
                    // 50 and worst is 10.
                    double ult = datos[datos.Count - 1].Value, mejor = double.MinValue, peor = double.MaxValue, rachaNeg = 0, maxV = double.MinValue;
                    foreach (KeyValuePair<DateTime, double> pt in datos) {
                        double v = pt.Value;
                        if (v > mejor) mejor = v;
                        if (v < peor) peor = v;
                        if (v > maxV) maxV = v;
                        double desdePico = maxV - v; if (desdePico > rachaNeg) rachaNeg = desdePico;
                    }
                    // Three-section format: positives get a plus sign, negatives a minus, and
                    // exact zero prints 0.00 $.
                    ponKpi(JBTexts.T("P&L ahora"), ult.ToString("+#,##0.00 $;-#,##0.00 $;0.00 $"), colorPnl(ult));
                    ponKpi(JBTexts.T("Mejor momento"), mejor.ToString("+#,##0.00 $;-#,##0.00 $;0.00 $"), colorPnl(mejor));
                    ponKpi(JBTexts.T("Peor momento"), peor.ToString("+#,##0.00 $;-#,##0.00 $;0.00 $"), colorPnl(peor));
                    // The fall from peak is never negative, so the minus sign is prefixed by hand
                    // and a plain format is used.
                    ponKpi(JBTexts.T("Racha máx. en contra"), "-" + rachaNeg.ToString("#,##0.00 $"), new SolidColorBrush(Color.FromRgb(255, 107, 102)));
                    // Balance, operations and contracts come from the row's latest stats, not from
                    // the charted series, so they are the same in both views.
                    ponKpi(JBTexts.T("Saldo cuenta"), fila.AccountTotal.ToString("$#,##0.00;-$#,##0.00"), TextMain);
                    ponKpi(JBTexts.T("Operaciones hoy"), fila.DayOps.ToString(), TextMain);
                    ponKpi(JBTexts.T("Contratos hoy"), fila.DayContracts.ToString(), TextMain);
                    string periodo;
                    if (verVida && disco.Count > 0) {
                        // Counts calendar days inclusively: samples on two consecutive days give
                        // 2, and samples all on one day give 1.
                        int dias = (int)Math.Round((disco[disco.Count - 1].T.Date - disco[0].T.Date).TotalDays) + 1;
                        periodo = dias.ToString() + " " + JBTexts.T("días") + "  ·  " + disco.Count.ToString() + " " + JBTexts.T("muestras");
                    } else {
                        // Session view shows only the sample count.
                        periodo = datos.Count.ToString() + " " + JBTexts.T("muestras");
                    }
                    ponKpi(JBTexts.T("Periodo"), periodo, TextMuted);
                }

                lienzo.Children.Clear();
                // The canvas can report zero size before layout, so the drawing area is at least
                // 140 by 110 pixels.
                double ancho = Math.Max(140, lienzo.ActualWidth), alto = Math.Max(110, lienzo.ActualHeight);
                // At least two points are needed because xDe divides by Count - 1; with fewer, a
                // message that depends on the view is shown instead.
                if (datos.Count < 2) {
                    lienzo.Children.Add(new TextBlock {
                        Text = verVida
                            ? JBTexts.T("Todavía no hay historial guardado de esta cuenta.")
                            : JBTexts.T("Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos."),
                        Foreground = TextMuted, FontSize = 15, TextWrapping = TextWrapping.Wrap, MaxWidth = 520
                    });
                    return;
                }
                double min = double.MaxValue, max = double.MinValue;
                foreach (KeyValuePair<DateTime, double> pt in datos) { if (pt.Value < min) min = pt.Value; if (pt.Value > max) max = pt.Value; }
                // A flat series would make max - min zero and yDe divide by zero, so the range is
                // widened by one unit each way; padding then adds 10% on each side. Example: all
                // values 100 become 99..101, then 98.8..101.2.
                if (max - min < 1e-9) { min -= 1; max += 1; }
                double colchon = (max - min) * 0.10; min -= colchon; max += colchon;
                // Pixel margins leave room for the value labels on the left and the date labels at
                // the bottom; w and h are the plot area.
                double izq = 74, der = 14, arr = 30, aba = 26, w = ancho - izq - der, h = alto - arr - aba;
                // Points are spaced evenly by index, whatever the time gaps between samples.
                Func<int, double> xDe = delegate(int i) { return izq + i * w / (datos.Count - 1); };
                // Maps max to the top and min to the bottom, inverted because canvas y grows
                // downward.
                Func<double, double> yDe = delegate(double v) { return 20 + (max - v) / (max - min) * h; };
                Action<string, double, double, Brush, double> poner = delegate(string t, double x, double y, Brush col, double fs) {
                    TextBlock tb = new TextBlock { Text = t, Foreground = col, FontSize = fs };
                    Canvas.SetLeft(tb, x); Canvas.SetTop(tb, y); lienzo.Children.Add(tb);
                };
                // Five gridlines at 0%, 25%, 50%, 75% and 100% of the padded range, each labelled
                // on the left with its value rounded to whole units.
                for (int i = 0; i <= 4; i++) {
                    double v = min + (max - min) * i / 4;
                    double yy = yDe(v);
                    lienzo.Children.Add(new Line { X1 = izq, X2 = izq + w, Y1 = yy, Y2 = yy, Stroke = new SolidColorBrush(Color.FromRgb(27, 34, 51)), StrokeThickness = 1 });
                    poner(v.ToString("+#,##0 $;-#,##0 $;0 $"), 4, yy - 9, TextMuted, 11.5);
                }
                // The dashed zero line is drawn only when zero falls inside the visible range.
                if (min < 0 && max > 0)
                    lienzo.Children.Add(new Line { X1 = izq, X2 = izq + w, Y1 = yDe(0), Y2 = yDe(0), Stroke = TextMuted, StrokeThickness = 1, StrokeDashArray = new DoubleCollection { 4, 4 } });
                double ultimo = datos[datos.Count - 1].Value;
                // The fill colour follows the sign of the last value, at low alpha so the line
                // stays visible over it.
                Polygon area = new Polygon { Fill = new SolidColorBrush(ultimo >= 0 ? Color.FromArgb(46, 46, 184, 107) : Color.FromArgb(46, 229, 83, 61)) };
                // The area baseline is zero clamped into the visible range, so an all-positive
                // series fills down to the bottom edge and an all-negative one up to the top.
                double y0 = yDe(Math.Max(min, Math.Min(max, 0)));
                // The polygon starts and ends on the baseline under the first and last points,
                // closing the shape around the curve.
                area.Points.Add(new Point(xDe(0), y0));
                for (int i = 0; i < datos.Count; i++) area.Points.Add(new Point(xDe(i), yDe(datos[i].Value)));
                area.Points.Add(new Point(xDe(datos.Count - 1), y0));
                lienzo.Children.Add(area);
                Polyline linea = new Polyline { Stroke = new SolidColorBrush(Color.FromRgb(56, 189, 248)), StrokeThickness = 2 };
                for (int i = 0; i < datos.Count; i++) linea.Points.Add(new Point(xDe(i), yDe(datos[i].Value)));
                lienzo.Children.Add(linea);
                // The dot marks the latest value and is offset by half its 8-pixel size to centre
                // it on the point.
                Ellipse punta = new Ellipse { Width = 8, Height = 8, Fill = new SolidColorBrush(ultimo >= 0 ? Color.FromRgb(46, 184, 107) : Color.FromRgb(229, 83, 61)) };
                Canvas.SetLeft(punta, xDe(datos.Count - 1) - 4); Canvas.SetTop(punta, yDe(ultimo) - 4);
                lienzo.Children.Add(punta);
                // Lifetime view labels days; session view labels time of day down to seconds.
                string fmt = verVida ? "dd-MM-yyyy" : "dd-MM HH:mm:ss";
                poner(datos[0].Key.ToString(fmt), izq, alto - 20, TextMuted, 11.5);
                // The end label is shifted 96 pixels left so it stays inside the plot.
                poner(datos[datos.Count - 1].Key.ToString(fmt), izq + w - 96, alto - 20, TextMuted, 11.5);
            };

            // Highlights whichever view is active; it must run after every change to verVida.
            Action refrescarBotones = delegate {
                btnSesion.FontWeight = verVida ? FontWeights.Normal : FontWeights.Bold;
                btnVida.FontWeight = verVida ? FontWeights.Bold : FontWeights.Normal;
                btnSesion.Foreground = verVida ? TextMuted : TextMain;
                btnVida.Foreground = verVida ? TextMain : TextMuted;
            };
            // Session view uses the list copied at open.
            btnSesion.Click += delegate { verVida = false; refrescarBotones(); pintar(); };
            // Rereads the disk history before painting.
            btnVida.Click += delegate { disco = JBHistorial.Leer(fila.Name); verVida = true; refrescarBotones(); pintar(); };

            // Copies the account's history file to the desktop under a timestamped .csv name,
            // overwriting a copy made in the same minute. It then tries to open Explorer with the
            // file selected. An Explorer failure is ignored; any other failure is shown in a
            // message box.
            btnExport.Click += delegate {
                try {
                    string origen = JBHistorial.Ruta(fila.Name);
                    if (!File.Exists(origen)) {
                        MessageBox.Show(JBTexts.T("Todavía no hay historial guardado de esta cuenta."), "TorbeTro", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    string destino = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Historial-" + fila.Name + "-" + DateTime.Now.ToString("yyyyMMdd-HHmm") + ".csv");
                    File.Copy(origen, destino, true);
                    LogLocal("Historial exportado: " + destino);
                    try { System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + destino + "\""); } catch { }
                } catch (Exception ex) {
                    MessageBox.Show(JBTexts.T("No se pudo exportar") + ": " + ex.Message, "TorbeTro", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            };

            // Forces session view regardless of the disk check above and styles the buttons before
            // the first paint.
            verVida = false; refrescarBotones();
            // Redibujar al cambiar el tamaño de la ventana o de la gráfica; "Loaded" cubre la primera pintura
            ventana.SizeChanged += delegate { pintar(); };
            marco.SizeChanged += delegate { pintar(); };
            ventana.Loaded += delegate { pintar(); };
            // Show is non-modal, so this method returns while the chart window stays open.
            ventana.Show();
        }

        private void ReloadAccounts()
        {
            try
            {
                List<string> names = addon.GetAvailableAccounts();
                // Falls back to defaults when no config is loaded yet.
                BotsReplicatorConfig cfg = addon.Config ?? BotsReplicatorConfig.Default();
                rows.Clear();
                foreach (string n in names)
                {
                    // Case-sensitive name match; if there are duplicates, the first entry wins.
                    BotsSlaveCfg s = cfg.Slaves == null ? null : cfg.Slaves.FirstOrDefault(x => x.Name == n);
                    BotsAccountRow r = new BotsAccountRow
                    {
                        Name = n, IsMaster = cfg.Master == n, IsSlave = s != null,
                        IsActive = s == null || s.Active,
                        Ratio = s != null ? s.Ratio : 1.0,
                        Bots = s != null && s.Bots != null ? new List<string>(s.Bots) : null
                    };
                    // Each row reports IsMaster changes so that only one master stays checked.
                    r.PropertyChanged += Row_PropertyChanged;
                    rows.Add(r);
                }
                ActualizarPill();
                LogLocal(JBTexts.T("Cuentas detectadas") + ": " + rows.Count.ToString());
            }
            catch (Exception ex) { LogLocal("ReloadAccounts ERROR: " + ex.Message); }
        }

        // P&L, saldo, tope y operaciones/contratos del día por cuenta.
        //  - P&L en vivo: Account.Get(RealizedProfitLoss) y Account.Get(UnrealizedProfitLoss).
        //  - Operaciones/contratos: sobre las ejecuciones del día actual (o del último día con
        //    ejecuciones); cada apertura desde plano es una operación y cada aumento de la
        //    posición neta suma contratos.
        private void UpdateStats()
        {
            // Each section below has its own try block, so a failure in the cap text or execution
            // count leaves the P&L values already written.
            try
            {
                DateTime today = DateTime.Now.Date;
                foreach (BotsAccountRow row in rows)
                {
                    Account acct = null;
                    // Account.All is shared with the platform, so it is searched under a lock;
                    // matching is by exact name.
                    lock (Account.All) { acct = Account.All.FirstOrDefault(a => a.Name == row.Name); }
                    if (acct == null)
                    {
                        // Accounts that are not found show zeros rather than stale values, and no
                        // sample is recorded for them.
                        row.DayOps = 0; row.DayContracts = 0; row.PnlTotal = 0;
                        row.PnlRealized = 0; row.PnlFloating = 0; row.AccountTotal = 0;
                    }
                    else
                    {
                        double realized = 0, floating = 0;
                        // A failed read leaves that part at 0.
                        try { realized = acct.Get(AccountItem.RealizedProfitLoss, Currency.UsDollar); } catch {}
                        try { floating = acct.Get(AccountItem.UnrealizedProfitLoss, Currency.UsDollar); } catch {}
                        row.PnlRealized = realized;
                        row.PnlFloating = floating;
                        row.PnlTotal = realized + floating;
                        // Records the combined realized and unrealized total as a sample for the
                        // row on every refresh.
                        row.RegistrarMuestra(row.PnlTotal);
                        try
                        {
                            BotsReplicatorConfig cfg = addon.Config;
                            string instRef = null;
                            int cupoUsado = 0;
                            // The reference instrument is the master instrument name of the first
                            // non-flat position; otherwise it is the first entry of the configured
                            // comma-separated instrument list.
                            List<Position> posAbiertas = acct.Positions == null ? null : acct.Positions.ToList();
                            if (posAbiertas != null)
                                foreach (Position pp in posAbiertas)
                                    if (pp != null && pp.MarketPosition != MarketPosition.Flat)
                                    {
                                        string raiz = pp.Instrument?.MasterInstrument?.Name;
                                        if (!string.IsNullOrEmpty(raiz) && instRef == null) instRef = raiz;
                                    }
                            if (instRef == null && cfg != null && !string.IsNullOrWhiteSpace(cfg.Instrumentos))
                                instRef = cfg.Instrumentos.Split(',')[0].Trim();
                            if (!string.IsNullOrEmpty(instRef)) cupoUsado = addon.CupoUsadoCuenta(acct, instRef);
                            // Motivo del bloqueo: tamaño de contrato no aceptado, o uso frente al tope.
                            if (cfg != null && !string.IsNullOrEmpty(instRef) &&
                                ((JBContratos.EsMicro(instRef) && !cfg.UsarMicros) || (!JBContratos.EsMicro(instRef) && !cfg.UsarMinis)))
                            {
                                // The contract size is blocked when the reference root is micro
                                // while micros are off, or is not micro while minis are off; the
                                // cell then shows the contract label with a cross and is flagged
                                // as at the limit.
                                row.TopeTexto = JBContratos.Etiqueta(instRef) + " ✖";
                                row.TopeAlLimite = true;
                            }
                            else if (cfg != null && (cfg.TopeMicros > 0 || cfg.TopeMinis > 0) && !string.IsNullOrEmpty(instRef))
                            {
                                // Picks the cap for this root's size from the micro and mini caps.
                                int topeU = JBContratos.TopeDe(instRef, cfg.TopeMicros, cfg.TopeMinis);
                                if (topeU > 0)
                                {
                                    bool esMicro = JBContratos.EsMicro(instRef);
                                    // The used amount is compared in micro units: for a non-micro
                                    // root the shown count is divided by 10 and the limit is
                                    // multiplied by 10. Example: 25 used with a mini cap of 3
                                    // shows 2/3 and is not at the limit, since 25 < 30.
                                    int usadoFmt = esMicro ? cupoUsado : (cupoUsado / 10);
                                    row.TopeTexto = usadoFmt.ToString() + "/" + topeU.ToString() + " " + JBContratos.Etiqueta(instRef);
                                    row.TopeAlLimite = cupoUsado >= (esMicro ? topeU : topeU * 10);
                                }
                                else
                                {
                                    // The cap for this size is off, so the cell shows a dash.
                                    row.TopeTexto = "—";
                                    row.TopeAlLimite = false;
                                }
                            }
                            else
                            {
                                // With no caps configured, the cell shows only the contract label,
                                // or a dash when no reference instrument was found.
                                row.TopeTexto = string.IsNullOrEmpty(instRef) ? "—" : JBContratos.Etiqueta(instRef);
                                row.TopeAlLimite = false;
                            }
                        }
                        catch {}
                        // Balance uses the account's cash value.
                        try { row.AccountTotal = acct.Get(AccountItem.CashValue, Currency.UsDollar); } catch {}

                        try
                        {
                            List<Execution> execsAll;
                            // Executions are snapshotted under a lock so that counting works on a
                            // stable list.
                            lock (acct.Executions) { execsAll = acct.Executions.ToList(); }
                            List<Execution> execs = execsAll.Where(x => x != null).ToList();
                            // If nothing happened today but older executions exist, as in
                            // playback, the latest day with executions is counted instead.
                            DateTime diaRef = today;
                            if (execs.Count > 0 && !execs.Any(x => x.Time.Date == today))
                                diaRef = execs.Max(x => x.Time.Date);
                            List<Execution> mios = execs.Where(x => x.Time.Date == diaRef).OrderBy(x => x.Time).ToList();
                            // Logs only when the count for the reference day changes, not on every
                            // refresh.
                            if (mios.Count != row.LastExecCount)
                            {
                                LogLocal(string.Format("STATS {0}: {1} ejecuciones en cuenta, {2} del {3:dd-MM}",
                                    acct.Name, execsAll.Count, mios.Count, diaRef) + (diaRef == today ? " (hoy)" : " (playback/ultimo dia)"));
                                row.LastExecCount = mios.Count;
                            }
                            // Replays the day's executions in time order as a net position. An
                            // operation starts whenever the position leaves zero, and contracts
                            // grow only when the absolute size increases. Example: buy 2, buy 1,
                            // sell 3, sell 1 gives positions 2, 3, 0, -1, so 2 operations and 4
                            // contracts.
                            int clOps = 0, clPos = 0, clCon = 0;
                            foreach (Execution e in mios)
                            {
                                int antes = clPos;
                                // Any side other than Long subtracts its quantity.
                                clPos += e.MarketPosition == MarketPosition.Long ? e.Quantity : -e.Quantity;
                                if (antes == 0 && clPos != 0)
                                    clOps++;
                                // A single execution that reverses from 2 to -1 adds no contracts
                                // and, since the position never lands on zero, no new operation.
                                if (Math.Abs(clPos) > Math.Abs(antes))
                                    clCon += Math.Abs(clPos) - Math.Abs(antes);
                            }
                            row.DayOps = clOps;
                            row.DayContracts = clCon;
                        }
                        catch (Exception ex) { LogLocal("STATS " + acct.Name + " ERROR: " + ex.Message); }
                    }
                }
            }
            catch (Exception ex) { LogLocal("UpdateStats ERROR: " + ex.Message); }
        }

        // Columna Bots: elige qué bots copia esa cuenta, TODOS o algunos de los conocidos.
        private void BotsCell_Click(object sender, RoutedEventArgs e)
        {
            // Opens a checkable menu under the clicked cell listing the add-on's strategies plus
            // any bots already chosen for the row. Changes are written straight to row.Bots and
            // reach the config only when Save is pressed.
            BotsAccountRow row = (sender as FrameworkElement)?.DataContext as BotsAccountRow;
            if (row == null) return;
            List<string> bots = addon.GetEstrategias().Select(kv => kv.Key).ToList();
            // Los ya elegidos se ofrecen aunque la config ya no los tenga.
            if (row.Bots != null)
                foreach (string b in row.Bots)
                    if (!bots.Contains(b, StringComparer.OrdinalIgnoreCase)) bots.Add(b);
            ContextMenu menu = new ContextMenu { PlacementTarget = sender as UIElement, Placement = PlacementMode.Bottom };
            // StaysOpenOnClick lets several entries be toggled in one visit.
            MenuItem todos = new MenuItem { Header = "TODOS", IsCheckable = true, StaysOpenOnClick = true };
            menu.Items.Add(todos);
            List<MenuItem> items = new List<MenuItem>();
            Action marcar = () =>
            {
                todos.IsChecked = row.Bots == null;
                foreach (MenuItem mi in items)
                    mi.IsChecked = row.Bots != null && row.Bots.Contains((string)mi.Header, StringComparer.OrdinalIgnoreCase);
            };
            // Null means every bot.
            todos.Click += (s2, e2) => { row.Bots = null; marcar(); };
            // A separator is added only when bot entries follow.
            if (bots.Count > 0) menu.Items.Add(new Separator());
            foreach (string b in bots)
            {
                MenuItem mi = new MenuItem { Header = b, IsCheckable = true, StaysOpenOnClick = true };
                mi.Click += (s2, e2) =>
                {
                    string bot = (string)((MenuItem)s2).Header;
                    List<string> sel = row.Bots != null ? new List<string>(row.Bots) : new List<string>();
                    // Toggles case-insensitively: removes any match, or adds the bot if nothing
                    // was removed.
                    if (sel.RemoveAll(x => string.Equals(x, bot, StringComparison.OrdinalIgnoreCase)) == 0) sel.Add(bot);
                    row.Bots = sel;   // vacía = TODOS
                    marcar();
                };
                items.Add(mi);
                menu.Items.Add(mi);
            }
            marcar();
            menu.IsOpen = true;
        }

        // Guardar y aplicar: nueva config con las filas y las casillas, comprobada, y ApplyConfig.
        private void SaveAndApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BotsReplicatorConfig viejo = addon.Config ?? BotsReplicatorConfig.Default();
                // The toggle states are read from element 0 of each array; at least one contract
                // size must stay on.
                if (!usarMinis[0] && !usarMicros[0])
                {
                    MessageBox.Show(this, JBTexts.T("No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido."),
                        "TorbeTro", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Instrumentos: una raíz es conocida si es micro o grande de la lista de contratos.
                string instrumentos = (instrumentosBox.Text ?? "").Trim();
                // A null result skips the root check.
                HashSet<string> raices = ElbenoReplicatorBots.ParseInstrumentos(instrumentos);
                if (raices != null)
                {
                    // A root is flagged unless EsMicro accepts it as is or with an M prefixed, so
                    // both a micro root and its larger counterpart pass. Any answer but Yes
                    // cancels the save.
                    List<string> raras = raices.Where(r => !JBContratos.EsMicro(r) && !JBContratos.EsMicro("M" + r)).ToList();
                    if (raras.Count > 0 && MessageBox.Show(this, JBTexts.T("Instrumento(s) no reconocido(s): ") + string.Join(", ", raras)
                            + JBTexts.T("\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)"),
                            "TorbeTro", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                        return;
                }
                // Both caps go through LeerEntero, so blank, unreadable or negative text gives 0,
                // meaning no cap.
                int topeMinis = LeerEntero(topeMinisBox), topeMicros = LeerEntero(topeMicrosBox);
                // El tope que falte se rellena con el otro (1 mini = 10 micros) y se escribe en su casilla.
                if (usarMinis[0] && usarMicros[0])
                {
                    if (topeMinis > 0 && topeMicros <= 0)
                    {
                        // Example: 3 minis with micros blank sets 30 micros and writes the value
                        // back to its box.
                        topeMicros = topeMinis * 10;
                        topeMicrosBox.Text = topeMicros.ToString();
                        MessageBox.Show(this, string.Format(JBTexts.T("He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres."), topeMicros, topeMinis),
                            "TorbeTro", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else if (topeMicros > 0 && topeMinis <= 0)
                    {
                        // Integer division: 25 micros gives 2 minis, and the message reports 20
                        // micros. Fewer than 10 micros gives 0, which leaves the mini cap at 0 and
                        // shows a warning instead of writing to the box.
                        topeMinis = topeMicros / 10;
                        if (topeMinis > 0)
                        {
                            topeMinisBox.Text = topeMinis.ToString();
                            MessageBox.Show(this, string.Format(JBTexts.T("He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres."), topeMinis, topeMinis * 10),
                                "TorbeTro", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                            MessageBox.Show(this, string.Format(JBTexts.T("Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano."), topeMicros),
                                "TorbeTro", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                // PorteroSinAtm is carried over from the old config. The account loss cap cannot
                // go negative, and Math.Max maps a missing language selection (-1) to the first
                // language.
                BotsReplicatorConfig nuevo = new BotsReplicatorConfig
                {
                    Enabled = replEnabled,
                    PorteroSinAtm = viejo.PorteroSinAtm,
                    Instrumentos = instrumentos,
                    UsarMinis = usarMinis[0],
                    UsarMicros = usarMicros[0],
                    MaxPerdidaCuenta = Math.Max(0, LeerNumero(topeBox)),
                    SlEmergenciaTicks = LeerEntero(slGuardBox),
                    Idioma = IdiomasDisponibles[Math.Max(0, idiomaCombo.SelectedIndex)].Key,
                    Licencia = (licenciaBox.Password ?? "").Trim(),
                    TopeMinis = topeMinis,
                    TopeMicros = topeMicros
                };
                // Strategy switches are copied under a lock on the old dictionary, so the new
                // config gets its own dictionary.
                if (viejo.Estrategias != null) lock (viejo.Estrategias) { nuevo.Estrategias = new Dictionary<string, bool>(viejo.Estrategias); }
                // A checked master row wins. If none is checked and the old master is a connected
                // row, the master is cleared; if the old master has no row, it is kept.
                BotsAccountRow master = rows.FirstOrDefault(r => r.IsMaster);
                // Las cuentas configuradas que ahora no están conectadas (sin fila) se conservan.
                nuevo.Master = master != null ? master.Name : (rows.Any(r => r.Name == viejo.Master) ? "" : viejo.Master ?? "");
                // Slaves come from rows marked slave but not master, each with its own copy of the
                // Bots list.
                foreach (BotsAccountRow r in rows.Where(x => x.IsSlave && !x.IsMaster))
                    nuevo.Slaves.Add(new BotsSlaveCfg { Name = r.Name, Ratio = r.Ratio, Active = r.IsActive, Bots = r.Bots != null ? new List<string>(r.Bots) : null });
                // Old slave entries are reused as they are for names with no row, skipping one
                // that is now the master.
                foreach (BotsSlaveCfg s in viejo.Slaves ?? new List<BotsSlaveCfg>())
                    if (!rows.Any(r => r.Name == s.Name) && s.Name != nuevo.Master) nuevo.Slaves.Add(s);

                addon.ApplyConfig(nuevo);
                LogLocal(string.Format("Guardado y aplicado: master='{0}' esclavas={1} replicacion={2}", nuevo.Master, nuevo.Slaves.Count, nuevo.Enabled ? "ON" : "OFF"));
                // The window's toggle, panic button, cap strip, strategy list and optional
                // settings summary are then refreshed from the new state.
                replEnabled = nuevo.Enabled;
                UpdateReplToggle();
                RefrescarPanicBtn();
                RefrescarCintaTope();
                RefrescarEstrategias();
                if (refrescarResumenAjustes != null) refrescarResumenAjustes();
            }
            catch (Exception ex) { LogLocal("Guardar y aplicar ERROR: " + ex.Message); }
        }

        // Casillas numéricas: punto o coma decimal; vacío o ilegible = 0 (apagado).
        private static double LeerNumero(TextBox caja)
        {
            double v;
            // Commas become dots and the invariant culture is used, so 1,5 and 1.5 both read as
            // 1.5 on any system locale; text with both separators, such as 1,234.5, becomes
            // 1.234.5 and reads as 0.
            return double.TryParse((caja.Text ?? "").Trim().Replace(',', '.'), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        /// <summary>
        /// Rounds, then clamps at 0: 2.6 gives 3 and -4 gives 0; Math.Round rounds halves to even,
        /// so 2.5 gives 2.
        /// </summary>
        private static int LeerEntero(TextBox caja) { return (int)Math.Max(0, Math.Round(LeerNumero(caja))); }

        /// <summary>
        /// Keeps a single master: when a row becomes master, every other master row is cleared
        /// through IsMasterSilent(false); unchecking a master changes no other row.
        /// </summary>
        private void Row_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsMaster")
            {
                BotsAccountRow changed = sender as BotsAccountRow;
                if (changed != null && changed.IsMaster)
                    foreach (BotsAccountRow x in rows)
                        if (!ReferenceEquals(x, changed) && x.IsMaster)
                            x.IsMasterSilent(false);
            }
        }
    }
}
