/*
 * Builds the bots configuration window and keeps it in step with the add-on it is given. The
 * constructor sizes the window, builds the controls, subscribes to the add-on's log and state
 * events, and starts a one-second timer that refreshes stats, the loss-cap bar and the liveness
 * check. Log lines from any thread are marshalled onto the UI thread into a bounded queue that is
 * shown in the log box. Each state-change event redraws the panic button, the cap ribbon, the
 * per-bot pills and the shield pill, whose look follows a fixed priority of add-on states. Most
 * refresh methods return early while their controls are still null, so they do nothing until
 * BuildUi has created them.
 */
#region Using declarations
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using NinjaTrader.NinjaScript.AddOns;
#endregion

namespace NinjaTrader.NinjaScript.AddOns
{
    /// <summary>
    /// Visual config window.
    /// </summary>
    public partial class BotsReplicatorConfigWindow : Window
    {
        /// <summary>
        /// Account rows shown in the window; ActualizarTope scans them for the worst PnlTotal and
        /// ActualizarPill uses their count.
        /// </summary>
        private readonly ObservableCollection<BotsAccountRow> rows = new ObservableCollection<BotsAccountRow>();
        private readonly bool[] usarMinis = new bool[] { true };
        private readonly bool[] usarMicros = new bool[] { true };
        /// <summary>
        /// Backing store for the log box, trimmed to LogMaxLines by AnadirLineaLog; it is only
        /// touched on the UI thread.
        /// </summary>
        private readonly Queue<string> logLines = new Queue<string>();

        public BotsReplicatorConfigWindow(ElbenoReplicatorBots addon)
        {
            this.addon = addon;
            Title = "🛡\uFE0F TORBETRO — Bots";
            // The window is pinned to the top-left of the work area and takes its full height. For
            // example, a 1920-px-wide area gives 998.4 px, while a 1280-px area gives 720 because
            // 665.6 falls below the minimum.
            Rect area = SystemParameters.WorkArea;
            WindowStartupLocation = WindowStartupLocation.Manual;
            this.Left = area.Left;
            this.Top = area.Top;
            this.Height = area.Height;
            this.Width = Math.Max(720, area.Width * 0.52);
            this.MinWidth = 300;
            this.MinHeight = 300;
            ResizeMode = ResizeMode.CanResize;
            Topmost = true;
            // Setting Topmost off and then on again each time the window loses activation pushes
            // it back above other windows; any exception from this is swallowed.
            Deactivated += (s, e) => { try { Topmost = false; Topmost = true; } catch { } };
            this.Background = BgWindow;
            this.Foreground = TextMain;
            this.FontFamily = UiFont;
            this.FontSize = 12.5;
            // BuildUi must run before the calls below because they write into controls it creates.
            // BindLog's first RefrescarCintaTope, for instance, returns early while cintaTope is
            // null.
            BuildUi();
            ReloadAccounts();
            BindLog();
            statsTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            // Each tick runs on the UI thread, so these updates can touch controls directly;
            // ChequearVivo only does real work on every fifth tick.
            statsTimer.Tick += (s, e) => { UpdateStats(); ActualizarTope(); ChequearVivo(); };
            statsTimer.Start();
            // Called once straight away so the stats are filled in before the first tick, one
            // second later.
            UpdateStats();
            ComprobarActualizacion();
        }

        /// <summary>Sección plegable (elegante): cabecera con flecha, contenido colapsable.</summary>
        private Border Seccion(string titulo, UIElement contenido, bool abierta = true, bool padReducido = false)
        {
            var acento = new SolidColorBrush(Color.FromRgb(0x38, 0xBD, 0xF8));
            // The arrow shows ▾ when the section is open and ▸ when it is collapsed; the click
            // handler below flips both the arrow and the content together.
            var flecha = new TextBlock { Text = abierta ? "▾" : "▸", FontSize = 15,
                Foreground = acento, Margin = new Thickness(4, 0, 9, 0), VerticalAlignment = VerticalAlignment.Center };
            // código de la sección → icono + texto
            string codigo = "", resto = titulo;
            // The first word of the title picks the icon and the rest becomes the caption. For
            // example, "A1 Cuentas" gives code "A1" and text "Cuentas". With no space, or a
            // leading space (idx ≤ 0), the code is empty and the whole title is shown.
            int idx = titulo.IndexOf(' ');
            if (idx > 0) { codigo = titulo.Substring(0, idx); resto = titulo.Substring(idx + 1); }
            var iconoBox = new Border { Child = IconoSeccion(codigo), Margin = new Thickness(0, 0, 8, 0),
                VerticalAlignment = VerticalAlignment.Center };
            var txt = new TextBlock { Text = resto, FontSize = 16, FontWeight = FontWeights.Bold,
                Foreground = TextMain, VerticalAlignment = VerticalAlignment.Center };
            var head = new StackPanel { Orientation = Orientation.Horizontal };
            head.Children.Add(flecha);
            head.Children.Add(iconoBox);
            head.Children.Add(txt);
            var cab = new Border {
                Child = head, Padding = new Thickness(12, 8, 12, 8),
                Background = Brushes.Transparent, Cursor = System.Windows.Input.Cursors.Hand
            };
            var cont = new Border {
                Child = contenido, Visibility = abierta ? Visibility.Visible : Visibility.Collapsed,
                Padding = padReducido ? new Thickness(2, 0, 2, 2) : new Thickness(4, 0, 4, 8)
            };
            var hover = new SolidColorBrush(Color.FromRgb(0x0E, 0x14, 0x20));
            cab.MouseEnter += (s2, e2) => { cab.Background = hover; };
            cab.MouseLeave += (s2, e2) => { cab.Background = Brushes.Transparent; };
            cab.MouseLeftButtonUp += (s2, e2) => {
                bool nueva = cont.Visibility != Visibility.Visible;
                cont.Visibility = nueva ? Visibility.Visible : Visibility.Collapsed;
                flecha.Text = nueva ? "▾" : "▸";
            };
            // This field is overwritten on every call, so after building a section it holds the
            // open/close action for that section only, letting the caller fold it
            // programmatically.
            this.ultimoPlegar = (abrir) => {
                cont.Visibility = abrir ? Visibility.Visible : Visibility.Collapsed;
                flecha.Text = abrir ? "▾" : "▸";
            };
            var dock = new DockPanel { LastChildFill = true };
            // The header is docked on top, and LastChildFill makes the content take the remaining
            // space below it.
            DockPanel.SetDock(cab, Dock.Top);
            dock.Children.Add(cab);
            dock.Children.Add(cont);
            return new Border {
                BorderBrush = GridLine, BorderThickness = new Thickness(0, 1, 0, 0),
                Margin = new Thickness(0, 2, 0, 0), Child = dock
            };
        }

        // ---- Registro: últimas LogMaxLines líneas, del panel (LogLocal) y del AddOn (OnLogLine) ----
        private Action<string> logHandler;
        private Action estadoHandler;

        // Línea del propio panel; vale desde cualquier hilo.
        private void LogLocal(string msg)
        {
            // Adds a millisecond timestamp with two spaces before the message, then goes through
            // the same path as the add-on's own lines.
            AnadirLineaLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  " + msg);
        }

        private void AnadirLineaLog(string linea)
        {
            // Calls from other threads re-post themselves to the dispatcher and return, so the
            // queue and the text box are only changed on the UI thread.
            if (!Dispatcher.CheckAccess()) { Dispatcher.BeginInvoke(new Action(() => AnadirLineaLog(linea))); return; }
            logLines.Enqueue(linea);
            while (logLines.Count > LogMaxLines) logLines.Dequeue();
            // The whole box text is rebuilt from the queue on each line, and then scrolled so the
            // newest line is visible.
            if (logBox != null) { logBox.Text = string.Join(Environment.NewLine, logLines); logBox.ScrollToEnd(); }
        }

        // Mientras la ventana vive sigue el log del AddOn y sus cambios de estado (píldora, botón de
        // pánico, cinta del tope y estrategias).
        private void BindLog()
        {
            // Both handlers are kept in fields so UnbindLog can remove exactly these delegates;
            // the state lambda could not be unsubscribed otherwise.
            logHandler = AnadirLineaLog;
            // The state event may be raised from any thread, so the work is posted to the
            // dispatcher; exceptions are swallowed so a failed redraw cannot break the event.
            estadoHandler = () => Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Un pánico del propio AddOn (tope de pérdida, remoto) apaga la réplica: el interruptor también.
                    if (addon.IsGuardiaActiva && replEnabled) { replEnabled = false; UpdateReplToggle(); }
                    RefrescarPanicBtn(); RefrescarCintaTope(); RefrescarEstrategias(); if (refrescarResumenAjustes != null) refrescarResumenAjustes();
                }
                catch { }
            }));
            addon.OnLogLine += logHandler;
            addon.OnStateChanged += estadoHandler;
            RefrescarCintaTope();
        }

        private void UnbindLog()
        {
            // Detaching stops the add-on from holding references to this window through the two
            // delegates; the fields are cleared so a second call does nothing.
            if (logHandler != null) addon.OnLogLine -= logHandler;
            if (estadoHandler != null) addon.OnStateChanged -= estadoHandler;
            logHandler = null;
            estadoHandler = null;
        }

        private void MostrarLeyenda()
        {
            // The legend text is chosen by the current language code; anything other than "ES"
            // gets the English version.
            MessageBox.Show(this, JBTexts.Lang == "ES" ? LEYENDA_ES : LEYENDA_EN, JBTexts.T("❓ Leyenda"), MessageBoxButton.OK, MessageBoxImage.Information);
        }

        // Cinta del tope de contratos: solo mientras hay algo bloqueado.
        private void RefrescarCintaTope()
        {
            if (cintaTope == null) return;
            bool global = addon.TopeContratosAlcanzado;
            string[] cuentas = addon.CuentasEnTope;
            // The ribbon is hidden only when there is neither a global cap nor any capped account;
            // CuentasEnTope is read with Length, so it must not be null.
            if (!global && cuentas.Length == 0) { cintaTope.Visibility = Visibility.Collapsed; return; }
            // The global cap takes priority over per-account caps. For example, if global is false
            // and the accounts are "A" and "B", the second line reads "Cuentas sin cupo hoy: A,
            // B".
            string txt = global
                ? "⛔ " + JBTexts.T("TOPE DE CONTRATOS ALCANZADO") + "\n" + JBTexts.T("No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.")
                : "⛔ " + JBTexts.T("Cuentas sin cupo hoy") + ": " + string.Join(", ", cuentas) + "\n"
                  + JBTexts.T("Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.");
            string motivo = addon.TopeContratosMotivo;
            // When a reason is set, it is added as an extra line under the message.
            if (!string.IsNullOrEmpty(motivo)) txt += "\n" + motivo;
            cintaTopeTxt.Text = txt;
            cintaTope.Visibility = Visibility.Visible;
        }

        // Un interruptor por bot: ON replica, OFF bloquea sus entradas nuevas (la aduana).
        private void RefrescarEstrategias()
        {
            if (estrategiasPanel == null) return;
            // Pills are rebuilt from scratch on every call, so the panel always mirrors the
            // current list from GetEstrategias.
            estrategiasPanel.Children.Clear();
            foreach (KeyValuePair<string, bool> kv in addon.GetEstrategias())
            {
                string nombre = kv.Key;
                bool on = kv.Value;
                Border pill = new Border
                {
                    Child = new TextBlock
                    {
                        Text = (on ? "● " : "○ ") + nombre + (on ? "" : JBTexts.T("  (bloqueada)")),
                        FontSize = 13, FontWeight = FontWeights.SemiBold, Foreground = on ? Brushes.White : TextMuted
                    },
                    Background = new SolidColorBrush(on ? Color.FromRgb(30, 125, 70) : Color.FromRgb(42, 50, 68)),
                    BorderBrush = new SolidColorBrush(on ? Color.FromRgb(46, 184, 107) : Color.FromRgb(74, 84, 104)),
                    BorderThickness = new Thickness(1), CornerRadius = new CornerRadius(12),
                    Padding = new Thickness(10, 4, 10, 4), Margin = new Thickness(3), Cursor = Cursors.Hand,
                    ToolTip = JBTexts.T("Clic: abrir/cerrar la aduana de este bot")
                };
                // The click flips the stored flag under a lock on the dictionary. A name that is
                // missing reads as false, so its first click turns it ON. The config is then saved
                // and logged, and the pills and shield are redrawn.
                pill.MouseLeftButtonUp += (s, e) =>
                {
                    BotsReplicatorConfig cfg = addon.Config;
                    if (cfg == null || cfg.Estrategias == null) return;
                    bool ahora;
                    lock (cfg.Estrategias)
                    {
                        // The result of TryGetValue is ignored, because on a miss it leaves ahora
                        // as false.
                        cfg.Estrategias.TryGetValue(nombre, out ahora);
                        ahora = !ahora;
                        cfg.Estrategias[nombre] = ahora;
                    }
                    addon.SaveConfig();
                    LogLocal("Estrategia '" + nombre + "' " + (ahora ? "ON — replica" : "OFF — sus entradas nuevas se cancelan"));
                    // Rebuilding here shows the new state at once, without waiting for a
                    // state-change event from the add-on.
                    RefrescarEstrategias();
                    ActualizarPill();
                };
                estrategiasPanel.Children.Add(pill);
            }
        }

        private void RefrescarPanicBtn()
        {
            if (panicBtn == null) return;
            // The button has two faces: while the guard is active it ends the guard, and otherwise
            // it offers panic. The shield pill is refreshed afterwards so the two always agree.
            if (addon.IsGuardiaActiva)
            {
                panicBtn.Content = new TextBlock { Text = JBTexts.T("🟠 TERMINAR\nGUARDIA"), TextAlignment = TextAlignment.Center, FontSize = 10.5, FontWeight = FontWeights.ExtraBold };
                panicBtn.Background = new SolidColorBrush(Color.FromRgb(0xB5, 0x6A, 0x10));
            }
            else
            {
                panicBtn.Content = new TextBlock { Text = JBTexts.T("🛑\nPÁNICO"), TextAlignment = TextAlignment.Center, FontSize = 12.5, FontWeight = FontWeights.ExtraBold };
                panicBtn.Background = new SolidColorBrush(Color.FromRgb(0x8B, 0x1A, 0x1A));
            }
            ActualizarPill();
        }

        /// <summary>Barra del tope de pérdida: % consumido del tope (por la cuenta peor).</summary>
        private void ActualizarTope()
        {
            try
            {
                if (topeFill == null || topeTrack == null) return;
                // A cap of 0 or less, or a missing config, counts as off; the bar is emptied and
                // the text says so.
                double tope = addon.Config != null ? addon.Config.MaxPerdidaCuenta : 0;
                if (tope <= 0) { topeTxt.Text = JBTexts.T("Tope de pérdida diario: apagado"); topeFill.Width = 0; return; }
                double peor = 0;
                // peor starts at 0, so accounts in profit never count and only the deepest loss is
                // used.
                foreach (BotsAccountRow r in rows) if (r.PnlTotal < peor) peor = r.PnlTotal;
                // Example: with a cap of 500 and a worst PnL of -400, the fraction is 0.8. A loss
                // of -700 is clamped to 1.0, and a profit gives 0.
                double consumido = Math.Min(1.0, Math.Max(0, -peor) / tope);   // fracción 0-1
                // ancho en px = fracción × ancho real de la caja menos los bordes
                topeFill.Width = Math.Max(0, (topeTrack.ActualWidth - 2) * consumido);
                // At 80% or more the bar turns solid red; below that it uses a blue-to-gold
                // gradient.
                if (consumido >= 0.8) topeFill.Background = new SolidColorBrush(Color.FromRgb(0xD9, 0x53, 0x4F));
                else
                {
                    var lg = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(1, 0) };
                    lg.GradientStops.Add(new GradientStop(Color.FromRgb(0x38, 0xBD, 0xF8), 0));
                    lg.GradientStops.Add(new GradientStop(Color.FromRgb(0xE8, 0xC3, 0x6A), 1));
                    topeFill.Background = lg;
                }
                // The text shows the loss and the cap as negative dollars with no decimals, then
                // the percentage, e.g. "-400 $ de -500 $ · 80%".
                topeTxt.Text = string.Format(JBTexts.T("Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%"),
                    Math.Max(0, -peor), tope, consumido * 100);
            }
            catch { }
        }

        /// <summary>Señal de vida: si el fichero gen ya no es el nuestro, el Guardian
        /// ha muerto — enciendo el overlay "MUERTO".</summary>
        private void ChequearVivo()
        {
            try
            {
                // Once the overlay is shown, checks stop; nothing in this method ever hides it
                // again.
                if (overlayMuerto == null || overlayMuerto.Visibility == Visibility.Visible) return;
                // ticksVivo goes up on every timer tick and the file is read only on multiples of
                // 5, which is about every five seconds with the one-second timer.
                if (++ticksVivo % 5 != 0) return;   // cada 5s
                // A generation id read from the file that no longer matches the add-on's own GenId
                // is treated as the loss of its guardian, and the overlay is shown.
                if (addon.LeerGenFichero() != addon.GenId)
                    overlayMuerto.Visibility = Visibility.Visible;
            }
            catch { }
        }

        private void ActualizarPill()
        {
            if (escudo == null) return;
            string ico, estado, sub;
            Color c1, c2, borde;
            // The states are checked in a fixed order: expired, guard active, enabled and wired,
            // enabled only, loss cap only, then stopped. The first match sets the icon, text and
            // colours.
            if (addon.IsCaducado)
            {
                ico = "⛔"; estado = JBTexts.T("VERSIÓN CADUCADA"); sub = "";
                c1 = Color.FromRgb(0x55, 0x10, 0x15); c2 = Color.FromRgb(0x2A, 0x0A, 0x0C);
                borde = Color.FromRgb(0xD9, 0x53, 0x4F);
            }
            else if (addon.IsGuardiaActiva)
            {
                ico = "🟠"; estado = JBTexts.T("PÁNICO EJECUTADO"); sub = JBTexts.T("todo plano · guardia activa");
                c1 = Color.FromRgb(0xB5, 0x6A, 0x10); c2 = Color.FromRgb(0x6E, 0x40, 0x08);
                borde = Color.FromRgb(0xE8, 0xC3, 0x6A);
            }
            else if (addon.Config != null && addon.Config.Enabled && addon.IsWired)
            {
                ico = "🛡\uFE0F"; estado = JBTexts.T("ESCUDO ACTIVO");
                int activos = 0;
                // If reading the strategies throws, the count keeps whatever it reached before the
                // error.
                try { foreach (KeyValuePair<string,bool> kv in addon.GetEstrategias()) if (kv.Value) activos++; } catch { }
                sub = rows.Count + " " + JBTexts.T("cuentas") + " · " + activos + " " + JBTexts.T("bots replicando");
                c1 = Color.FromRgb(0x1E, 0x7D, 0x46); c2 = Color.FromRgb(0x14, 0x53, 0x2E);
                borde = Color.FromRgb(0x2E, 0xB8, 0x6B);
            }
            else if (addon.Config != null && addon.Config.Enabled)
            {
                ico = "⚠\uFE0F"; estado = JBTexts.T("EN GUARDIA"); sub = JBTexts.T("sin enganchar — mira el LOG");
                c1 = Color.FromRgb(0x8A, 0x6A, 0x25); c2 = Color.FromRgb(0x5A, 0x44, 0x16);
                borde = Color.FromRgb(0xE8, 0xC3, 0x6A);
            }
            else if (addon.Config != null && addon.Config.MaxPerdidaCuenta > 0)
            {
                ico = "👁\uFE0F"; estado = JBTexts.T("VIGILANDO"); sub = JBTexts.T("sin replicar — el tope sigue activo");
                c1 = Color.FromRgb(0x2A, 0x4A, 0x6E); c2 = Color.FromRgb(0x1A, 0x2E, 0x45);
                borde = Color.FromRgb(0x38, 0xBD, 0xF8);
            }
            else
            {
                ico = "💤"; estado = JBTexts.T("PARADO"); sub = JBTexts.T("activa la replicación");
                c1 = Color.FromRgb(0x3A, 0x42, 0x58); c2 = Color.FromRgb(0x23, 0x2A, 0x3C);
                borde = Color.FromRgb(0x8B, 0x94, 0xA8);
            }
            // The radial gradient runs from c1 near the upper centre to c2 at the edge, and the
            // same border colour is used for the outline and the shadow.
            var rg = new RadialGradientBrush {
                GradientOrigin = new Point(0.5, 0.35), Center = new Point(0.5, 0.4),
                RadiusX = 0.8, RadiusY = 0.8
            };
            rg.GradientStops.Add(new GradientStop(c1, 0.0));
            rg.GradientStops.Add(new GradientStop(c2, 1.0));
            escudo.Background = rg;
            escudo.BorderBrush = new SolidColorBrush(borde);
            var sh = escudo.Effect as System.Windows.Media.Effects.DropShadowEffect;
            // The shadow is recoloured only when escudo already has a DropShadowEffect; errors
            // from setting it are ignored.
            if (sh != null) { try { sh.Color = borde; } catch { } }
            escudoIco.Text = ico;
            escudoEstado.Text = estado;
            escudoSub.Text = sub;
            if (cintaText != null)
                cintaText.Text = "🛡\uFE0F " + estado + (sub.Length > 0 ? " · " + sub : "") + " · " + DateTime.Now.ToString("HH:mm:ss") + "  📱 Telegram";
        }

        /// <summary>Color de la celda según el signo del valor (vía converter).</summary>
        private static Style PnlCellStyle(string prop)
        {
            // The foreground is bound to the named row property and passed through PnlConv, so
            // each cell is coloured from its own value rather than from a fixed brush.
            Style s = new Style(typeof(TextBlock));
            s.Setters.Add(new Setter(TextBlock.ForegroundProperty, new System.Windows.Data.Binding(prop) { Converter = PnlConv }));
            s.Setters.Add(new Setter(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center));
            s.Setters.Add(new Setter(TextBlock.FontWeightProperty, FontWeights.SemiBold));
            return s;
        }

        private static Style CenteredCellStyle()
        {
            Style s = new Style(typeof(TextBlock));
            s.Setters.Add(new Setter(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center));
            return s;
        }

        private void UpdateReplToggle()
        {
            // This only redraws the button from the window's replEnabled field; it does not change
            // the add-on's state.
            if (replToggle == null) return;
            // Dos estados claros: ON = verde, OFF = rojo.
            LinearGradientBrush barra = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(0, 1) };
            if (replEnabled)
            {
                barra.GradientStops.Add(new GradientStop(Color.FromRgb(0x46, 0xD6, 0x82), 0.0));
                barra.GradientStops.Add(new GradientStop(Color.FromRgb(0x24, 0x93, 0x52), 0.55));
                barra.GradientStops.Add(new GradientStop(Color.FromRgb(0x1A, 0x78, 0x42), 1.0));
                replToggle.Background = barra;
                replToggle.BorderBrush = new SolidColorBrush(Color.FromRgb(0x8B, 0xF3, 0xB4));
                replToggleText.Text = JBTexts.T("● REPLICACIÓN ACTIVA");
                replToggleText.Foreground = Brushes.White;
            }
            else
            {
                barra.GradientStops.Add(new GradientStop(Color.FromRgb(0xF0, 0x6A, 0x54), 0.0));
                barra.GradientStops.Add(new GradientStop(Color.FromRgb(0xC8, 0x33, 0x24), 0.55));
                barra.GradientStops.Add(new GradientStop(Color.FromRgb(0x9E, 0x24, 0x18), 1.0));
                replToggle.Background = barra;
                replToggle.BorderBrush = new SolidColorBrush(Color.FromRgb(0xF6, 0x9E, 0x90));
                replToggleText.Text = JBTexts.T("■ REPLICACIÓN PARADA");
                replToggleText.Foreground = Brushes.White;
            }
        }

        /// <summary>Palabra con relleno + contorno rubí.</summary>
        private static System.Windows.Shapes.Path OutlinedWord(string text, double size, Brush fill)
        {
            Typeface tf = new Typeface(UiFont, FontStyles.Normal, FontWeights.Bold, FontStretches.Normal);
            // The text is turned into geometry so that it can have both a fill and a stroke; the
            // black brush passed here does not affect the Path that is returned.
            FormattedText ft = new FormattedText(text, System.Globalization.CultureInfo.InvariantCulture,
                                                 FlowDirection.LeftToRight, tf, size, Brushes.Black);
            Geometry g = ft.BuildGeometry(new Point(0, 0));
            return new System.Windows.Shapes.Path
            {
                Data = g,
                Fill = fill,
                Stroke = Ruby,
                StrokeThickness = Math.Max(1.2, size * 0.035),
                HorizontalAlignment = HorizontalAlignment.Center
            };
        }
    }
}
