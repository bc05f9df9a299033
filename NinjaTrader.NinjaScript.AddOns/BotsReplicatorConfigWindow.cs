/*
 * Checks a server for a newer build and installs it, holds the window's control fields and texts,
 * and builds its shared styling: frozen brushes, P&L and role colour converters, gradient buttons,
 * flags, section icons and column tooltips. The update check runs once on a thread-pool thread and
 * compares the server version with MI_VERSION. When the server's is newer, it marshals
 * MostrarAvisoActualizacion onto the UI thread, which fills barraActualizacion with a notice and a
 * button. After a Yes/No confirmation, the button calls LanzarActualizador. That method downloads
 * the zip on another worker thread, writes and starts a PowerShell script, and shuts the
 * application down so the script can replace the dll. Static brushes are frozen by Pincel so they
 * can be shared by every control and converter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using NinjaTrader.Core;
using Path = System.IO.Path;

namespace NinjaTrader.NinjaScript.AddOns
{
    public partial class BotsReplicatorConfigWindow : Window
    {
		// ---- Actualización automática ----
		// Se comprueba el servidor; si hay versión nueva sale una barra con
		// "Actualizar ahora", que pregunta, se baja el zip y reinstala.
		private const string MI_VERSION = "1.3.0";

        /// <summary>
        /// The add-on passed to the constructor; its events, Config, guard state and generation
        /// file feed every refresh of the window.
        /// </summary>
        private readonly ElbenoReplicatorBots addon;
        private DataGrid       grid;
        private TextBox        logBox;
		/// <summary>
		/// Local state of the replication switch; UpdateReplToggle only reads it, and the state
		/// handler forces it to false when the add-on's guard turns on.
		/// </summary>
		private bool replEnabled;
		private TextBox topeBox, slGuardBox;
		private ComboBox instrumentosBox;
		private ComboBox idiomaCombo;
		private TextBox topeMinisBox, topeMicrosBox;
		private PasswordBox licenciaBox;
		private CheckBox porteroCheck;
        private WrapPanel estrategiasPanel;
        private Button panicBtn;
		private Border barraActualizacion;
		private Button btnRearmarTope;
		private Border cintaTope;
		private TextBlock cintaTopeTxt;
		private DispatcherTimer cintaTopeTimer;
		private Border tarjetaPanel;                                      // panel actual en pantalla (para medir su altura y animar la ventana)
		/// <summary>
		/// Seccion overwrites this on every call with a delegate that opens or closes the section
		/// it has just built, so it only ever reaches the latest section.
		/// </summary>
		private Action<bool> ultimoPlegar;                                // último estado aplicado al panel (para no repetir la animación en cada refresco)
		/// <summary>
		/// May stay null; the state handler checks it before calling it after each add-on state
		/// change.
		/// </summary>
		private Action refrescarResumenAjustes;                            // recalcula la cabecera cuando se guardan Ajustes allí dentro
		/// <summary>
		/// Advanced by ChequearVivo only while the dead overlay is hidden; every fifth value
		/// triggers a read of the generation file.
		/// </summary>
		private int ticksVivo;                                             // contador de latido
		private Border replToggle;
        private TextBlock replToggleText;
		private TextBlock statusText;
		private Border statusPill;
		private Border escudo;
		private TextBlock escudoIco;
		private TextBlock escudoEstado;
		private TextBlock escudoSub;
		private TextBlock cintaText;
		private TranslateTransform cintaTT;
		private Border topeFill;
		private Border topeTrack;
		private TextBlock topeTxt;
		private Border overlayMuerto;
        /// <summary>
        /// AnadirLineaLog drops the oldest queued lines until at most 60 remain, then rebuilds the
        /// whole log box text from the queue.
        /// </summary>
        private const int LogMaxLines = 60;
        /// <summary>
        /// Ticks every second on the UI thread and drives stats, the loss-cap bar and the liveness
        /// check, in that order.
        /// </summary>
        private DispatcherTimer statsTimer;

		/// <summary>
		/// MostrarLeyenda shows this text only when JBTexts.Lang is exactly "ES"; every other
		/// language, French or German included, gets LEYENDA_EN.
		/// </summary>
		private const string LEYENDA_ES = "LEYENDA DEL REPLICADOR DE BOTS\n\n● / ■ REPLICACION — interruptor general. Parado = no se replica nada (las protecciones de tope y guardia siguen vivas).\n\n🟢🟡🟠🔴 PILDORA DE ESTADO — verde: enganchado y replicando · amarillo: enganchando o sin master · naranja: GUARDIA activa tras un panico · rojo: panico o bloqueo (mira el log, la razon esta escrita).\n\nMASTER — la cuenta donde disparan los bots. Solo una.\nSLAVE — cuentas que copian a la master. RATIO multiplica el tamano (1 = identico, 2 = doble).\n\nFILA ESTRATEGIAS — cada bot que dispara se descubre solo por su nombre de senal y aparece aqui con su interruptor. NACE EN OFF: hasta que lo pongas ON no replica nada (las entradas se cancelan). Sirve para CUALQUIER bot, tuyo o comprado — el replicador no distingue marcas.\n\nCOLUMNA BOTS (por esclava) — el desplegable de cada cuenta elige QUE bots replica ESA cuenta: TODOS o una seleccion. Ejemplo: bot A a las cuentas 1-2, bot B a la 3.\n\n🛡\uFE0F TOPE POR CUENTA — perdida maxima del dia (realizado + flotante) por cuenta. Al tocarla: PANICO automatico, aplana TODAS las cuentas y activa la GUARDIA. Guardar y aplicar lo rearma.\n\n🤖 SOLO BOTS — cancela al vuelo cualquier entrada manual en la master de bots. Siempre activo en este replicador.\n\n⛑\uFE0F SL DE EMERGENCIA — si una posicion se queda sin stop, planta uno fisico en el servidor a esa distancia en ticks. 0 = solo avisa.\n\n🎯 INSTRUMENTOS — este replicador solo ve ordenes de esos instrumentos. Con filtros que no se pisan, puede convivir con el replicador manual en la MISMA master (p. ej. bots=MNQ, manual=MGC).\n\n🛑 PANICO — boton rojo: replicacion OFF + aplana todo en todas las cuentas. Tras el panico queda la GUARDIA: bloquea reentradas del bot hasta que desactives las estrategias en NT8 y pulses TERMINAR GUARDIA.\n\n🔄 RESET DATOS — limpia la contabilidad interna y re-engancha de cero. No toca posiciones.\n";
		private const string LEYENDA_EN = "BOTS REPLICATOR LEGEND\n\n● / ■ REPLICATION — master switch. Stopped = nothing replicates (loss-cap and guard protections stay alive).\n\n🟢🟡🟠🔴 STATUS PILL — green: wired and replicating · yellow: wiring or no master · orange: GUARD active after a panic · red: panic or block (check the log, the reason is written there).\n\nMASTER — the account where your bots fire. Only one.\nSLAVE — accounts copying the master. RATIO multiplies size (1 = identical, 2 = double).\n\nSTRATEGIES ROW — every bot that fires is auto-discovered by its signal name and shows up here with its switch. BORN OFF: until you turn it ON nothing replicates (entries are cancelled). Works with ANY bot, yours or purchased — the replicator is brand-agnostic.\n\nBOTS COLUMN (per slave) — each account's dropdown picks WHICH bots that account replicates: ALL or a selection. Example: bot A to accounts 1-2, bot B to account 3.\n\n🛡\uFE0F LOSS CAP PER ACCOUNT — max daily loss (realized + floating) per account. When hit: automatic PANIC, flattens ALL accounts and arms the GUARD. Save & apply re-arms it.\n\n🤖 BOTS ONLY — cancels any manual entry on the bots master on the fly. Always on in this replicator.\n\n⛑\uFE0F EMERGENCY SL — if a position is left without a stop, places a physical server-side stop at that tick distance. 0 = warn only.\n\n🎯 INSTRUMENTS — this replicator only sees orders for those instruments. With non-overlapping filters it can coexist with the manual replicator on the SAME master (e.g. bots=MNQ, manual=MGC).\n\n🛑 PANIC — red button: replication OFF + flatten everything in all accounts. After a panic the GUARD stays on: it blocks bot re-entries until you disable the strategies in NT8 and press END GUARD.\n\n🔄 RESET DATA — clears internal bookkeeping and re-wires from scratch. Does not touch positions.\n";

		// Colores propios (lo heredado de clases base oscuras nos traicionaba)
		private static readonly Brush TextMain  = Pincel(232, 236, 244);   // texto principal
		private static readonly Brush TextMuted = Pincel(154, 164, 181);   // texto secundario
		private static readonly Brush GridLine  = Pincel(42, 51, 72);      // bordes y líneas
		private static readonly Brush Gold      = Pincel(232, 195, 106);   // oro: cursor, bordes de casillas
		private static readonly Brush BgWindow  = Pincel(11, 14, 21);      // fondo de la ventana
		private static readonly Brush BgGrid    = Pincel(14, 20, 32);      // fondo de pistas y cintas
		private static readonly Brush RowBg     = Pincel(18, 24, 38);      // fondo de tarjetas
		private static readonly Brush AccentDk  = Pincel(42, 22, 80);      // cabecera de la tabla (morado del pack)
		private static readonly Brush Ruby      = Pincel(155, 17, 30);     // contorno rubí
		/// <summary>
		/// Shared by the window's font and by OutlinedWord, so outlined words match the rest of the
		/// text.
		/// </summary>
		private static readonly FontFamily UiFont = new FontFamily("Segoe UI");
		// P&L: verde si es >= 0, rojo si es negativo.
		private static readonly IValueConverter PnlConv = new ConvPnl();

		/// <summary>
		/// Freezing makes the brush read-only and usable from any thread, which lets static fields
		/// and converters share one instance; a frozen brush can't be recoloured later.
		/// </summary>
		internal static Brush Pincel(byte r, byte g, byte b) {
			var x = new SolidColorBrush(Color.FromRgb(r, g, b));
			x.Freeze();
			return x;
		}

		/// <summary>
		/// Colours a cell by sign: the value is converted with the invariant culture, and anything
		/// that throws during conversion falls back to 0, which is green. For example, -12.5 gives
		/// red, while 0 and 3 give green.
		/// </summary>
		private sealed class ConvPnl : IValueConverter {
			private static readonly Brush Verde = Pincel(46, 184, 107), Rojo = Pincel(229, 83, 61);
			public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
				double v = 0;
				try { v = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture); } catch { }
				return v >= 0 ? Verde : Rojo;
			}
			/// <summary>
			/// The binding is one-way; returning DoNothing leaves the source untouched if WPF ever
			/// tries to write back.
			/// </summary>
			public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) { return Binding.DoNothing; }
		}

		// Idiomas del panel (los de JBTexts y Bandera), el español primero.
		private static readonly KeyValuePair<string, string>[] IdiomasDisponibles = {
			new KeyValuePair<string, string>("ES", "Español"), new KeyValuePair<string, string>("EN", "English"),
			new KeyValuePair<string, string>("FR", "Français"), new KeyValuePair<string, string>("DE", "Deutsch"),
			new KeyValuePair<string, string>("IT", "Italiano"), new KeyValuePair<string, string>("PT", "Português"),
			new KeyValuePair<string, string>("PL", "Polski"), new KeyValuePair<string, string>("SV", "Svenska"),
			new KeyValuePair<string, string>("RO", "Română"), new KeyValuePair<string, string>("RU", "Русский"),
			new KeyValuePair<string, string>("ZH", "中文") };

		// Raíces habituales del desplegable de instrumentos.
		private static readonly string[] InstrumentosConocidos = { "MNQ", "MES", "MYM", "M2K", "MGC", "MCL", "NQ", "ES", "YM", "RTY", "GC", "CL" };

		// --- Botones con gradiente (relieve + brillo) ---
		private static void EstiloBoton(Button b, Color c1, Color c2) {
			// Vertical gradient: c1 at the top edge fading to c2 at the bottom.
			var g = new LinearGradientBrush();
			g.StartPoint = new Point(0, 0); g.EndPoint = new Point(0, 1);
			g.GradientStops.Add(new GradientStop(c1, 0));
			g.GradientStops.Add(new GradientStop(c2, 1));
			b.Background = g;
			b.Foreground = Brushes.White;
			b.FontWeight = FontWeights.Bold;
			b.Cursor = Cursors.Hand;
			b.BorderThickness = new Thickness(0);
			// The template replaces the Button's default chrome with a rounded Border, so the
			// stock hover and pressed visuals no longer appear; the Border takes the button's own
			// Background, so later Background changes still show.
			var tpl = new FrameworkElementFactory(typeof(Border));
			tpl.SetValue(Border.CornerRadiusProperty, new CornerRadius(7));
			tpl.SetBinding(Border.BackgroundProperty, new Binding("Background") { RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent) });
			var cp = new FrameworkElementFactory(typeof(ContentPresenter));
			cp.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
			cp.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
			// OJO: la plantilla SUSTITUYE el visual de Button y perdería su Padding;
			// se lleva al Margin del contenido.
			cp.SetBinding(FrameworkElement.MarginProperty, new Binding("Padding") { RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent) });
			tpl.AppendChild(cp);
			// Each call sets a fresh template on that button only; the gradient and the template
			// must both be applied for the colours to render.
			b.Template = new ControlTemplate(typeof(Button)) { VisualTree = tpl };
		}

		// Descarga y reinstalación asistida: un script de PowerShell externo espera a que
		// se cierre NinjaTrader, extrae, sustituye la dll y lo reabre. El add-on ya está
		// cargado así que su dll no se puede pisar in situ.
		private void LanzarActualizador(string url, string nombreDll, Button boton) {
			// Everything runs on a pool thread so the download and file work never block the UI;
			// LogLocal marshals itself, and UI changes go through Dispatcher.BeginInvoke.
			ThreadPool.QueueUserWorkItem(_ => {
				try {
					// A fixed folder under the user's temp path; any zip left from an earlier
					// attempt is deleted so DownloadFile writes a fresh file.
					string tmp = Path.Combine(Path.GetTempPath(), "TorbeTro-update");
					Directory.CreateDirectory(tmp);
					string zip = Path.Combine(tmp, "nuevo.zip");
					if (File.Exists(zip)) File.Delete(zip);
					// Blocking download; any failure here or later jumps to the catch, which logs
					// and re-enables the button.
					using (var wc = new WebClient()) wc.DownloadFile(url, zip);
					// Target folder for the new dll, under NinjaTrader's user data directory.
					string custom = Path.Combine(Globals.UserDataDir, "bin", "Custom");
					// Ruta del propio ejecutable, para reabrir NinjaTrader al terminar.
					string nt8Exe = Process.GetCurrentProcess().MainModule.FileName;
					string script = Path.Combine(tmp, "actualizar.ps1");
					var sb = new StringBuilder();
					// The script ignores its own errors, so a failed step prints nothing and the
					// later steps still run.
					sb.AppendLine("$ErrorActionPreference='SilentlyContinue'");
					sb.AppendLine("Write-Host 'TorbeTro - actualizando, no cierres esta ventana...'");
					// Waits while any NinjaTrader process exists, at most 60 one-second sleeps,
					// then 2 more seconds before touching files.
					sb.AppendLine("$i=0; while ((Get-Process NinjaTrader -ErrorAction SilentlyContinue) -and $i -lt 60) { Start-Sleep 1; $i++ }");
					sb.AppendLine("Start-Sleep 2");
					// Paths go inside PowerShell single-quoted strings, where a literal quote is
					// written as two quotes, so each quote in the path is doubled.
					sb.AppendLine("$zip='" + zip.Replace("'", "''") + "'");
					sb.AppendLine("$dest='" + tmp.Replace("'", "''") + "\\extraido'");
					// Clears any previous extraction so ExtractToDirectory does not hit existing
					// files.
					sb.AppendLine("Remove-Item $dest -Recurse -Force -ErrorAction SilentlyContinue");
					sb.AppendLine("Add-Type -AssemblyName System.IO.Compression.FileSystem");
					sb.AppendLine("[IO.Compression.ZipFile]::ExtractToDirectory($zip,$dest)");
					// Takes the first dll found anywhere in the extracted tree; with several dlls,
					// the others are ignored.
					sb.AppendLine("$nuevo = Get-ChildItem $dest -Filter *.dll -Recurse | Select-Object -First 1");
					sb.AppendLine("$custom='" + custom.Replace("'", "''") + "'");
					sb.AppendLine("if ($nuevo) {");
					// Only when a dll was found: removes every dll in Custom whose name starts
					// with the given name, or with "TorbeTro" when it is null, then copies the new
					// dll in under its own file name.
					sb.AppendLine("  Get-ChildItem $custom -Filter '" + (nombreDll ?? "TorbeTro").Replace("'", "''") + "*.dll' | ForEach-Object { Remove-Item $_.FullName -Force }");
					sb.AppendLine("  Copy-Item $nuevo.FullName -Destination (Join-Path $custom $nuevo.Name) -Force");
					sb.AppendLine("  Write-Host 'Actualizado correctamente.'");
					sb.AppendLine("} else { Write-Host 'No se encontro el archivo nuevo.' }");
					sb.AppendLine("Start-Sleep 1");
					// Reopens NinjaTrader from the executable path captured before shutdown,
					// whether or not the copy succeeded.
					sb.AppendLine("Start-Process '" + nt8Exe.Replace("'", "''") + "'");
					File.WriteAllText(script, sb.ToString());
					// Started through the shell as its own process, so it keeps running after this
					// application exits.
					Process.Start(new ProcessStartInfo("powershell.exe", "-NoProfile -ExecutionPolicy Bypass -File \"" + script + "\"") { UseShellExecute = true });
					LogLocal("⬆️ ACTUALIZACION: descargada la version nueva. Cerrando NinjaTrader para instalarla...");
					// Pauses the worker for 1.2 s before posting the shutdown to the UI thread.
					Thread.Sleep(1200);
					Dispatcher.BeginInvoke(new Action(() => {
						// Posts an empty action to Globals.RandomDispatcher before shutting down;
						// any exception is swallowed so the shutdown call still runs.
						try { Globals.RandomDispatcher.BeginInvoke(new Action(() => { }), new object[0]); } catch { }
						// Ending the application lets the script's wait loop finish and the file
						// swap begin.
						try { Application.Current.Shutdown(); } catch { }
					}));
				} catch (Exception ex) {
					// The button is restored as "Reintentar" and enabled again, so the user can
					// start the whole download over.
					LogLocal("⚠️ ACTUALIZACION fallida: " + ex.Message + " — descargala a mano desde updates.example");
					Dispatcher.BeginInvoke(new Action(() => { boton.IsEnabled = true; boton.Content = JBTexts.T("Reintentar"); }));
				}
			});
		}

		/// <summary>
		/// Called once from the constructor; runs on a pool thread, and any network or parse
		/// failure is swallowed without a message.
		/// </summary>
		private void ComprobarActualizacion() {
			ThreadPool.QueueUserWorkItem(_ => {
				try {
					// GET of /api/version on the public server with a 7000 ms timeout.
					var req = (HttpWebRequest)WebRequest.Create(ElbenoReplicatorBots.UrlServidorPublica() + "/api/version");
					req.Timeout = 7000;
					string txt;
					using (var resp = req.GetResponse())
					using (var sr = new StreamReader(resp.GetResponseStream())) txt = sr.ReadToEnd();
					var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
					// The JSON is expected to hold a "bots" object; a missing or non-object "bots"
					// ends the check silently.
					var root = ser.Deserialize<Dictionary<string, object>>(txt);
					if (root == null || !root.ContainsKey("bots")) return;
					var b = root["bots"] as Dictionary<string, object>;
					if (b == null) return;
					// A missing key or a non-string value becomes null, so notas can be null as
					// well as the default empty string; MostrarAvisoActualizacion treats both as
					// no notes.
					string ultima = b.ContainsKey("version") ? b["version"] as string : null;
					string url    = b.ContainsKey("url")     ? b["url"]     as string : null;
					string notas  = b.ContainsKey("notas")   ? b["notas"]   as string : "";
					string nombreDll = b.ContainsKey("dll")  ? b["dll"]     as string : null;
					if (string.IsNullOrWhiteSpace(ultima)) return;
					Version vNueva, vYo;
					// Both strings must parse as System.Version. For example, server "1.3.1" beats
					// "1.3.0" and shows the bar, while "1.3" counts as older than "1.3.0" because
					// its missing build part ranks lower, so nothing is shown.
					if (!Version.TryParse(ultima, out vNueva) || !Version.TryParse(MI_VERSION, out vYo)) return;
					if (vNueva <= vYo) return;                       // al día (o más nueva que el servidor)
					// Marshalled to the UI thread, because the notice bar is a WPF control.
					Dispatcher.BeginInvoke(new Action(() => MostrarAvisoActualizacion(ultima, url, notas, nombreDll)));
				} catch { }                                          // sin red o servidor: silencio, no es grave
			});
		}

		/// <summary>
		/// Does nothing when the notice bar field has not been set; any exception while building
		/// the notice is swallowed.
		/// </summary>
		private void MostrarAvisoActualizacion(string ultima, string url, string notas, string nombreDll) {
			try {
				if (barraActualizacion == null) return;
				// LastChildFill gives the notice text whatever width the right-docked button
				// leaves.
				var fila = new DockPanel { LastChildFill = true };
				var btn = new Button {
					Content = JBTexts.T("Actualizar ahora"), Padding = new Thickness(14, 5, 14, 5),
					FontSize = 12.5, Margin = new Thickness(10, 0, 0, 0)
				};
				EstiloBoton(btn, Color.FromRgb(46, 184, 107), Color.FromRgb(28, 122, 66));
				// Only a Yes answer starts the update; No or closing the box leaves the button
				// ready for another try.
				btn.Click += (_, __) => {
					var bres = MessageBox.Show(
						JBTexts.T("Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?"),
						JBTexts.T("TorbeTro — actualizar"), MessageBoxButton.YesNo, MessageBoxImage.Question);
					if (bres != MessageBoxResult.Yes) return;
					// Disabled so a second click can't start a parallel download; only the failure
					// path re-enables it.
					btn.IsEnabled = false; btn.Content = JBTexts.T("Actualizando…");
					LanzarActualizador(url, nombreDll, btn);
				};
				// The button is added before the text, because DockPanel fills the last child,
				// which must be the text.
				DockPanel.SetDock(btn, Dock.Right); fila.Children.Add(btn);
				fila.Children.Add(new TextBlock {
					Text = JBTexts.T("⬆️ Hay una versión nueva disponible: ") + ultima + (string.IsNullOrWhiteSpace(notas) ? "" : "  —  " + notas),
					Foreground = TextMain, FontSize = 13, FontWeight = FontWeights.SemiBold, VerticalAlignment = VerticalAlignment.Center,
					TextWrapping = TextWrapping.Wrap
				});
				// Replaces any earlier content, so a repeated call shows a single notice rather
				// than stacking them.
				barraActualizacion.Child = fila;
				barraActualizacion.Visibility = Visibility.Visible;
			} catch { }
		}

		// Bandera dibujada con rectángulos para el selector de idioma.
		private static UIElement Bandera(string code) {
			// A 22×14 canvas clipped to its bounds; rectangles paint in call order, so later ones
			// cover earlier ones, and an unknown code gives an empty canvas inside the frame.
			var c = new Canvas { Width = 22, Height = 14, ClipToBounds = true, SnapsToDevicePixels = true };
			// Helper that adds one filled rectangle at (x, y) with size w×h and colour (cr, cg,
			// cb).
			Action<double, double, double, double, byte, byte, byte> R = (x, y, w, h, cr, cg, cb) => {
				var rc = new Rectangle { Width = w, Height = h, Fill = new SolidColorBrush(Color.FromRgb(cr, cg, cb)) };
				Canvas.SetLeft(rc, x); Canvas.SetTop(rc, y); c.Children.Add(rc);
			};
			switch (code) {
			case "ES": R(0,0,22,14, 170,21,27); R(0,3.5,22,7, 241,191,0); break;                       // rojigualda
			// The cross is drawn as wide white bars and then narrower coloured bars on top, so the
			// white shows only as edges around them.
			case "EN": R(0,0,22,14, 1,33,105); R(0,5,22,4, 255,255,255); R(9,0,4,14, 255,255,255); R(0,5.8,22,2.4, 200,16,46); R(9.8,0,2.4,14, 200,16,46); break; // UK
			case "FR": R(0,0,7.33,14, 0,46,156); R(7.33,0,7.34,14, 255,255,255); R(14.67,0,7.33,14, 206,17,38); break; // azul·blanco·rojo
			case "DE": R(0,0,22,4.67, 0,0,0); R(0,4.67,22,4.67, 221,0,0); R(0,9.33,22,4.67, 255,206,0); break;          // negro·rojo·oro
			case "IT": R(0,0,7.33,14, 0,146,70); R(7.33,0,7.34,14, 255,255,255); R(14.67,0,7.33,14, 206,43,55); break; // verde·blanco·rojo
			case "PT": R(0,0,8.8,14, 4,106,56); R(8.8,0,13.2,14, 218,41,28); break;                                    // verde·rojo
			case "PL": R(0,0,22,7, 255,255,255); R(0,7,22,7, 220,20,60); break;                                        // blanco·rojo
			case "SV": R(0,0,22,14, 0,91,153); R(0,5.5,22,3, 254,203,0); R(6.5,0,3,14, 254,203,0); break;             // azul·oro con cruz oro
			case "RO": R(0,0,7.33,14, 0,43,127); R(7.33,0,7.34,14, 252,209,22); R(14.67,0,7.33,14, 206,17,38); break; // azul·amarillo·rojo
			case "RU": R(0,0,22,4.67, 255,255,255); R(0,4.67,22,4.67, 0,57,166); R(0,9.33,22,4.67, 213,43,30); break;  // blanco·azul·rojo
			case "ZH": R(0,0,22,14, 222,41,16); R(2,2,4,4, 255,222,0); break;                                          // rojo con marca de oro
			}
			// 24×16 is the 22×14 canvas plus the 1 px border on each side.
			return new Border { Child = c, Width = 24, Height = 16,
				BorderBrush = new SolidColorBrush(Color.FromRgb(0x2A, 0x33, 0x48)), BorderThickness = new Thickness(1),
				VerticalAlignment = VerticalAlignment.Center };
		}

        // Iconos VECTORIALES de las cabeceras (los emoji se renderizaban raro).
        private static UIElement IconoSeccion(string ico)
        {
            // Picks the drawing with Contains on the code Seccion takes from the first word of the
            // title; an empty code or an unmatched one falls through to the default drawing.
            var c = new Canvas { Width = 20, Height = 20 };
            Action<System.Windows.Shapes.Shape, double, double> P = (sh, x, y) =>
            {
                Canvas.SetLeft(sh, x); Canvas.SetTop(sh, y); c.Children.Add(sh);
            };
            // The checks run in order, so a code holding several of these symbols gets the first
            // match.
            if (ico.Contains("⚙"))
            {
                // engranaje: 4 barras giradas (8 puntas) + disco + agujero
                for (int i = 0; i < 4; i++)
                {
                    var r = new System.Windows.Shapes.Rectangle { Width = 4, Height = 20, RadiusX = 1.4, RadiusY = 1.4,
                        Fill = new SolidColorBrush(Color.FromRgb(0x8E, 0x99, 0xAB)) };
                    // Each 4×20 bar rotates about its own centre (2, 10); placed at x = 8, that
                    // centre lands at (10, 10). Angles 0, 45, 90 and 135 give eight tips around
                    // the middle.
                    r.RenderTransform = new System.Windows.Media.RotateTransform(i * 45, 2, 10);
                    P(r, 8, 0);
                }
                var ext = new System.Windows.Shapes.Ellipse { Width = 13, Height = 13, Fill = new SolidColorBrush(Color.FromRgb(0xB4, 0xBE, 0xCC)) };
                // The 13 px disc at 3.5 and the 5.5 px hole at 7.25 are both centred on (10, 10),
                // over the bars.
                P(ext, 3.5, 3.5);
                var ag = new System.Windows.Shapes.Ellipse { Width = 5.5, Height = 5.5, Fill = new SolidColorBrush(Color.FromRgb(0x12, 0x18, 0x26)) };
                P(ag, 7.25, 7.25);
            }
            else if (ico.Contains("🤖"))
            {
                // robot: antena + cabeza + ojos + detalle
                var ant = new System.Windows.Shapes.Rectangle { Width = 2, Height = 4, Fill = new SolidColorBrush(Color.FromRgb(0xD9, 0x53, 0x4F)) };
                P(ant, 9, 1.5);
                var bola = new System.Windows.Shapes.Ellipse { Width = 3.5, Height = 3.5, Fill = new SolidColorBrush(Color.FromRgb(0xD9, 0x53, 0x4F)) };
                P(bola, 8.25, 0);
                var head = new System.Windows.Shapes.Rectangle { Width = 16, Height = 12.5, RadiusX = 3.5, RadiusY = 3.5,
                    Fill = Brushes.White, Stroke = new SolidColorBrush(Color.FromRgb(0xD9, 0x53, 0x4F)), StrokeThickness = 1.6 };
                P(head, 2, 6);
                var o1 = new System.Windows.Shapes.Ellipse { Width = 3.4, Height = 3.4, Fill = new SolidColorBrush(Color.FromRgb(0x1F, 0x7A, 0xE0)) };
                P(o1, 5.6, 9.4);
                var o2 = new System.Windows.Shapes.Ellipse { Width = 3.4, Height = 3.4, Fill = new SolidColorBrush(Color.FromRgb(0x1F, 0x7A, 0xE0)) };
                P(o2, 11.2, 9.4);
                var boca = new System.Windows.Shapes.Rectangle { Width = 6.5, Height = 1.6, RadiusX = 0.8, RadiusY = 0.8,
                    Fill = new SolidColorBrush(Color.FromRgb(0x9A, 0xA4, 0xB5)) };
                P(boca, 6.75, 14.6);
            }
            else if (ico.Contains("💼"))
            {
                // portafolio (cuentas): asa + maletin
                var asa = new System.Windows.Shapes.Rectangle { Width = 7, Height = 4.5, RadiusX = 2, RadiusY = 2,
                    Stroke = new SolidColorBrush(Color.FromRgb(0x5E, 0x3A, 0x1A)), StrokeThickness = 1.6, Fill = Brushes.Transparent };
                P(asa, 6.5, 2.5);
                var male = new System.Windows.Shapes.Rectangle { Width = 17, Height = 12, RadiusX = 2.2, RadiusY = 2.2,
                    Fill = new SolidColorBrush(Color.FromRgb(0x8B, 0x5A, 0x2B)), Stroke = new SolidColorBrush(Color.FromRgb(0x5E, 0x3A, 0x1A)), StrokeThickness = 1.2 };
                P(male, 1.5, 6);
                var linea = new System.Windows.Shapes.Rectangle { Width = 17, Height = 1.4, Fill = new SolidColorBrush(Color.FromRgb(0x5E, 0x3A, 0x1A)) };
                P(linea, 1.5, 10.5);
                var cierre = new System.Windows.Shapes.Rectangle { Width = 3.6, Height = 3.6, RadiusX = 0.8, RadiusY = 0.8,
                    Fill = new SolidColorBrush(Color.FromRgb(0xE8, 0xC3, 0x6A)) };
                P(cierre, 8.2, 9);
            }
            else
            {
                // por defecto: pergamino de datos
                var lomo = new System.Windows.Shapes.Rectangle { Width = 15, Height = 15, RadiusX = 1.6, RadiusY = 1.6,
                    Fill = new SolidColorBrush(Color.FromRgb(0xE8, 0xC3, 0x6A)), Stroke = new SolidColorBrush(Color.FromRgb(0xB8, 0x93, 0x3C)), StrokeThickness = 1 };
                P(lomo, 2.5, 2.5);
                var e1 = new System.Windows.Shapes.Ellipse { Width = 4.2, Height = 15, Fill = new SolidColorBrush(Color.FromRgb(0xC7, 0xA1, 0x44)) };
                P(e1, 0.8, 2.5);
                var e2 = new System.Windows.Shapes.Ellipse { Width = 4.2, Height = 15, Fill = new SolidColorBrush(Color.FromRgb(0xC7, 0xA1, 0x44)) };
                P(e2, 15, 2.5);
                for (int i = 0; i < 3; i++)
                {
                    var r = new System.Windows.Shapes.Rectangle { Width = 7.5, Height = 1.1, Fill = new SolidColorBrush(Color.FromRgb(0x8A, 0x72, 0x23)) };
                    // The three text lines sit at y = 6, 9.2 and 12.4, 3.2 px apart.
                    P(r, 6.2, 6 + i * 3.2);
                }
            }
            return c;
        }

		// Tooltip de ayuda en la cabecera de la columna, sobre el estilo de cabecera del grid.
		private void AyudaCol(System.Windows.Controls.DataGridColumn col, string texto)
		{
			// A null column is ignored; grid must already be assigned, because the new style is
			// based on its ColumnHeaderStyle.
			if (col == null) return;
			// Basing the style on the grid's header style keeps the shared header look and only
			// adds the tooltip.
			var est = new Style(typeof(DataGridColumnHeader), grid.ColumnHeaderStyle);
			est.Setters.Add(new Setter(ToolTipProperty, texto));
			col.HeaderStyle = est;
        }
    }

    // Color de la píldora del Rol: MASTER morado, ESCLAVA azul, "—" gris.
    public class JBRolBrushConverter : IValueConverter
    {
        /// <summary>
        /// Frozen brushes from Pincel, shared by every binding that uses this converter.
        /// </summary>
        private static readonly Brush Master = BotsReplicatorConfigWindow.Pincel(155, 111, 212),
            Esclava = BotsReplicatorConfigWindow.Pincel(31, 122, 224), Ninguno = BotsReplicatorConfigWindow.Pincel(58, 66, 88);

        public JBRolBrushConverter() { }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A case-sensitive match: only exactly "MASTER" or "ESCLAVA" get their colour, and
            // null, non-strings and any other text get the grey brush.
            string rol = value as string;
            return rol == "MASTER" ? Master : (rol == "ESCLAVA" ? Esclava : Ninguno);
        }

        /// <summary>
        /// One-way binding only; nothing is written back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) { return Binding.DoNothing; }
    }
}
