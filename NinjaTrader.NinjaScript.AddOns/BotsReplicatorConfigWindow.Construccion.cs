/*
 * Builds the whole window in code and assigns it to Content: implicit dark styles, a header, a
 * status shield with a pulsing glow, a scrolling ticker, a daily-limit bar, a replication toggle,
 * six settings cards, a strategies panel, the accounts DataGrid bound to rows, action buttons and
 * a log box. Settings controls are seeded from addon.Config, which may be null. Many controls are
 * stored in fields so they can be refreshed after this method returns. One closure reshapes the
 * layout by window width on Loaded and SizeChanged. Closing the window stops statsTimer and calls
 * UnbindLog.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Windows.Threading;
#endregion

namespace NinjaTrader.NinjaScript.AddOns
{
    public partial class BotsReplicatorConfigWindow : Window
    {
        /// <summary>
        /// Fields such as grid, logBox, panicBtn and the shield texts are assigned here, so
        /// anything that touches them depends on this having run. It reads addon directly and copes
        /// with a null Config through ?. and ternaries, falling back to 0, empty text, or true for
        /// the contract toggles.
        /// </summary>
        private void BuildUi() // cuenta, rol, ratio, operaciones, pnl total/realizado/flotante, saldo, cupo, tendencia
        {
            // Caja de texto con color del TEXTO (blanco) y del CURSOR (dorado) — el estilo por defecto se veía negro.
            Style txtStyle = new Style(typeof(TextBox));
            // Because the style is registered under the key typeof(TextBox), it becomes implicit
            // and reaches every TextBox in the window that has no explicit Style, including the
            // boxes built further down.
            txtStyle.Setters.Add(new Setter(TextBoxBase.CaretBrushProperty, Gold));
            // The purple selection brush is drawn at 0.55 opacity over the text, so selected
            // characters stay legible.
            txtStyle.Setters.Add(new Setter(TextBoxBase.SelectionBrushProperty, new SolidColorBrush(Color.FromRgb(107, 63, 160))));
            txtStyle.Setters.Add(new Setter(TextBoxBase.SelectionOpacityProperty, 0.55));
            txtStyle.Setters.Add(new Setter(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center));
            txtStyle.Setters.Add(new Setter(Control.FontFamilyProperty, UiFont));
            // ResourceDictionary.Add throws when the key already exists. The Contains check keeps
            // a second run on the same window from failing here, and the first style added stays
            // in place.
            if (!Resources.Contains(typeof(TextBox))) Resources.Add(typeof(TextBox), txtStyle);
            // Ventanilla con fondo y texto con color claro (por defecto se veía blanco sobre blanco).
            Style tipStyle = new Style(typeof(ToolTip));
            // Tooltips get a dark navy background with the TextMain foreground instead of the
            // system colours.
            tipStyle.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Color.FromRgb(22, 30, 48))));
            tipStyle.Setters.Add(new Setter(Control.ForegroundProperty, TextMain));
            tipStyle.Setters.Add(new Setter(Control.BorderBrushProperty, new SolidColorBrush(Color.FromRgb(58, 47, 92))));
            tipStyle.Setters.Add(new Setter(Control.BorderThicknessProperty, new Thickness(1)));
            tipStyle.Setters.Add(new Setter(Control.PaddingProperty, new Thickness(10, 7, 10, 7)));
            tipStyle.Setters.Add(new Setter(Control.FontSizeProperty, 13.5));
            tipStyle.Setters.Add(new Setter(Control.FontFamilyProperty, UiFont));
            // Tooltip width is capped at 380 px and the drop shadow is enabled. Like the TextBox
            // style, this style is registered implicitly below, so the card explanations and the
            // column-header help pick it up.
            tipStyle.Setters.Add(new Setter(FrameworkElement.MaxWidthProperty, 380.0));
            tipStyle.Setters.Add(new Setter(System.Windows.Controls.ToolTip.HasDropShadowProperty, true));
            if (!Resources.Contains(typeof(ToolTip))) Resources.Add(typeof(ToolTip), tipStyle);

            // With LastChildFill, the final child added to root (the accounts section, near the
            // end of the method) takes all remaining space. Every other band is docked Top or
            // Bottom, so the order of the Add calls below decides the vertical order on screen.
            DockPanel root = new DockPanel { LastChildFill = true, Margin = new Thickness(8), Background = Brushes.Transparent };

            // Cabecera
            DockPanel head = new DockPanel { Margin = new Thickness(0, 0, 0, 6), LastChildFill = false };
            // Cabecera con degradado morado (el pack) y escudo "JG".
            head.Background = new LinearGradientBrush(
                new GradientStopCollection(new[] { new GradientStop(Color.FromRgb(42, 22, 80), 0.0), new GradientStop(Color.FromRgb(26, 16, 48), 0.45), new GradientStop(Color.FromRgb(18, 24, 38), 1.0) }),
                new Point(0, 0), new Point(1, 0.35));

            // The title row sits on the left: a shield-shaped badge followed by the three-part
            // title.
            StackPanel titleRow = new StackPanel { Orientation = Orientation.Horizontal, VerticalAlignment = VerticalAlignment.Center };
            // Corner radii of 6 on top and 15 on the bottom round off the lower edge of the 32 by
            // 36 box, which gives the badge its shield outline.
            Border shield = new Border { Width = 32, Height = 36, CornerRadius = new CornerRadius(6, 6, 15, 15), BorderBrush = new SolidColorBrush(Color.FromRgb(155, 111, 212)), BorderThickness = new Thickness(1.5),
                        Background = new LinearGradientBrush(Color.FromRgb(107, 63, 160), Color.FromRgb(42, 22, 80), 90) };
            shield.Child = new TextBlock { Text = "JG", Foreground = Brushes.White, FontWeight = FontWeights.ExtraBold, FontSize = 14,
                        HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            titleRow.Children.Add(shield);
            // The title is built from three Runs so that each part can have its own colour and
            // size inside one TextBlock; the last part is smaller, normal weight and muted.
            TextBlock title = new TextBlock { Margin = new Thickness(8, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center, FontSize = 18, FontWeight = FontWeights.ExtraBold };
            title.Inlines.Add(new Run("ELBENO ") { Foreground = TextMain });
            title.Inlines.Add(new Run("GUARDIAN") { Foreground = new SolidColorBrush(Color.FromRgb(155, 111, 212)) });
            title.Inlines.Add(new Run("  · bots") { Foreground = TextMuted, FontSize = 12, FontWeight = FontWeights.Normal });
            titleRow.Children.Add(title);
            // head has LastChildFill turned off, so the left-docked title and the right-docked
            // buttons keep their natural widths and the space between them stays empty.
            DockPanel.SetDock(titleRow, Dock.Left);
            head.Children.Add(titleRow);

            // Recargar cuentas: relee la lista de cuentas conectadas (por si se conecta una nueva).
            Button btnReload = new Button { Content = JBTexts.T("⟳ Refrescar cuentas"), Padding = new Thickness(10, 4, 10, 4), FontSize = 12 };
            // Most user-facing strings in this method pass through JBTexts.T while the window is
            // being built. For that reason a language change is applied by building a new window,
            // as the language combo below does.
            btnReload.ToolTip = JBTexts.T("Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.");
            EstiloBoton(btnReload, Color.FromRgb(22, 30, 48), Color.FromRgb(14, 20, 32));
            btnReload.Foreground = new SolidColorBrush(Color.FromRgb(46, 184, 107));
            // The handler only calls ReloadAccounts; nothing else in the window is rebuilt by this
            // click.
            btnReload.Click += (s, e) => ReloadAccounts();
            // In a DockPanel, right-docked children are laid out from the right edge in the order
            // they are added. btnReload ends up rightmost, idiomaCombo sits to its left, and
            // btnInfo sits left of that.
            DockPanel.SetDock(btnReload, Dock.Right);
            head.Children.Add(btnReload);

            // Selector de idioma — al cambiarlo la ventana se reabre en el idioma elegido.
            idiomaCombo = new ComboBox { Width = 110, FontSize = 14, Margin = new Thickness(0, 0, 6, 0), VerticalAlignment = VerticalAlignment.Center };
            // A ComboBox dropdown takes its colours from the SystemColors window brushes.
            // Overriding WindowBrushKey and WindowTextBrushKey in the combo's own resources gives
            // the dropdown a dark background with light text without affecting anything else in
            // the window.
            idiomaCombo.Resources.Add(SystemColors.WindowBrushKey, new SolidColorBrush(Color.FromRgb(22, 30, 48))); idiomaCombo.Resources.Add(SystemColors.WindowTextBrushKey, new SolidColorBrush(Color.FromRgb(232, 236, 244)));
            // One item is added per entry of IdiomasDisponibles, in array order: a flag from
            // Bandera plus the display name. Because the order matches, SelectedIndex can be used
            // directly as an index back into the array.
            foreach (KeyValuePair<string, string> idm in IdiomasDisponibles)
            {
                StackPanel sp = new StackPanel { Orientation = Orientation.Horizontal };
                sp.Children.Add(Bandera(idm.Key));
                sp.Children.Add(new TextBlock { Text = idm.Value, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(7, 0, 0, 0) });
                idiomaCombo.Items.Add(new ComboBoxItem { Content = sp });
            }
            // Array.FindIndex returns -1 when Config is null or the saved Idioma matches no key,
            // and Math.Max turns that into 0, so the first language is preselected. The comparison
            // ignores case, so a saved value that differs from a key only in letter case still
            // selects it. The handler is attached after this assignment, so this assignment does
            // not trigger it.
            idiomaCombo.SelectedIndex = Math.Max(0, Array.FindIndex(IdiomasDisponibles, x => string.Equals(x.Key, addon.Config != null ? addon.Config.Idioma : null, StringComparison.OrdinalIgnoreCase)));
            // This local flag is captured by the SelectionChanged closure. It stays false until
            // the dispatcher callback queued below runs.
            bool idiomaListo = false;
            idiomaCombo.SelectionChanged += (sIdm, eIdm) =>
            {
                if (!idiomaListo) return;   // ignora el pintado inicial
                try
                {
                    // Math.Max guards against a SelectedIndex of -1, which would otherwise index
                    // outside the array.
                    string nuevo = IdiomasDisponibles[Math.Max(0, idiomaCombo.SelectedIndex)].Key;
                    // Lang is set before the replacement window is constructed, so the new
                    // window's strings come out in the chosen language. The handler only assigns
                    // Config.Idioma; it calls no save routine.
                    JBTexts.Lang = nuevo;
                    if (addon.Config != null) addon.Config.Idioma = nuevo;
                    // Reconstruye la ventana en el idioma elegido al momento.
                    BotsReplicatorConfigWindow nueva = new BotsReplicatorConfigWindow(addon);
                    nueva.Show();
                    Close();
                }
                catch { }
            };
            // Se activa SOLO cuando la ventana ya está montada.
            Dispatcher.BeginInvoke((Action)(() => { idiomaListo = true; }), DispatcherPriority.Loaded);
            DockPanel.SetDock(idiomaCombo, Dock.Right);
            head.Children.Add(idiomaCombo);

            // Leyenda — explica qué es cada término de la pantalla.
            Button btnInfo = new Button { Content = JBTexts.T("❓ Leyenda"), Padding = new Thickness(10, 4, 10, 4), Margin = new Thickness(0, 0, 6, 0), FontSize = 12 };
            EstiloBoton(btnInfo, Color.FromRgb(22, 30, 48), Color.FromRgb(14, 20, 32));
            btnInfo.Foreground = new SolidColorBrush(Color.FromRgb(232, 195, 106));
            btnInfo.Click += (s, e) => MostrarLeyenda();
            DockPanel.SetDock(btnInfo, Dock.Right);
            head.Children.Add(btnInfo);
            // head is the first child docked Top, so it is the topmost band. Later Top-docked
            // children stack beneath it in the order they are added.
            DockPanel.SetDock(head, Dock.Top);
            root.Children.Add(head);

            // Barrita de actualización (aparece sola cuando hay versión nueva). Al nacer colapsada NO
            // ocupa sitio del arranque.
            barraActualizacion = new Border
            {
                Visibility = Visibility.Collapsed,
                Background = new SolidColorBrush(Color.FromArgb(38, 46, 184, 107)),
                BorderBrush = new SolidColorBrush(Color.FromRgb(46, 184, 107)),
                BorderThickness = new Thickness(1), CornerRadius = new CornerRadius(10),
                Padding = new Thickness(12, 7, 12, 7), Margin = new Thickness(0, 0, 0, 8)
            };
            // A collapsed element takes no space in a DockPanel, so this bar costs nothing until
            // its Visibility is changed. It sits directly under the header.
            DockPanel.SetDock(barraActualizacion, Dock.Top);
            root.Children.Add(barraActualizacion);

            // ESCUDO DE ESTADO — lo más visible de la ventana: un vistazo y sabes si las cuentas están
            // protegidas.
            escudoIco = new TextBlock
            {
                Text = "🛡\uFE0F", FontSize = 40,
                VerticalAlignment = VerticalAlignment.Center
            };
            // Both shield texts start with no text and wrap at 280 px. They are kept in fields so
            // the protection status can be written into them later.
            escudoEstado = new TextBlock { FontSize = 18, FontWeight = FontWeights.ExtraBold, Foreground = Brushes.White, TextWrapping = TextWrapping.Wrap, MaxWidth = 280 };
            escudoSub = new TextBlock { FontSize = 12.5, Foreground = new SolidColorBrush(Color.FromRgb(207, 235, 220)), TextWrapping = TextWrapping.Wrap, MaxWidth = 280 };
            StackPanel escudoTxts = new StackPanel { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(12, 0, 0, 0) };
            escudoTxts.Children.Add(escudoEstado);
            escudoTxts.Children.Add(escudoSub);
            // The icon and the two stacked texts sit side by side, centred inside the shield.
            StackPanel escudoRow = new StackPanel
            { Orientation = Orientation.Horizontal, VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center };
            escudoRow.Children.Add(escudoIco);
            escudoRow.Children.Add(escudoTxts);

            // Contenedor gordo del escudo: un redondel con su propio borde y aura.
            escudo = new Border
            {
                Width = 400, Height = 92, CornerRadius = new CornerRadius(46), BorderThickness = new Thickness(3),
                HorizontalAlignment = HorizontalAlignment.Center,
                Child = escudoRow,
                Effect = new System.Windows.Media.Effects.DropShadowEffect
                {
                    ShadowDepth = 0, BlurRadius = 26, Color = Color.FromRgb(46, 184, 107) // se tiñe en ActualizarPill()
                }
            };
            // Latido del aura del escudo.
            try
            {
                // The blur radius animates from 16 to 46 over 1.3 s and back, so one full pulse
                // takes 2.6 s and repeats forever. The animated value overrides the initial
                // BlurRadius of 26. A failure is swallowed, and the window still builds without
                // the pulse.
                System.Windows.Media.Animation.DoubleAnimation latido = new System.Windows.Media.Animation.DoubleAnimation(
                    16, 46, TimeSpan.FromSeconds(1.3)) { AutoReverse = true, RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever };
                escudo.Effect.BeginAnimation(System.Windows.Media.Effects.DropShadowEffect.BlurRadiusProperty, latido);
            }
            catch { }
            // The shield's CornerRadius of 46 is half its Height of 92, so its ends are full
            // semicircles. It is centred at 400 px wide under the update bar.
            DockPanel.SetDock(escudo, Dock.Top);
            root.Children.Add(escudo);

            // Cinta con el texto deslizándose continuamente.
            cintaText = new TextBlock { FontSize = 12.5, Foreground = new SolidColorBrush(Color.FromRgb(56, 189, 248)), Text = "🛡️ TorbeTro" };
            // Moving the text through a RenderTransform changes only where it is drawn, so the
            // animation never triggers a new layout pass. Because cintaTT is a field, the
            // transform can be reached outside this method.
            cintaTT = new System.Windows.Media.TranslateTransform();
            cintaText.RenderTransform = cintaTT;
            // A Canvas does not limit its child's width, so a long message stays on one line.
            // ClipToBounds hides whatever lies outside the 20 px strip.
            System.Windows.Controls.Canvas cinta = new System.Windows.Controls.Canvas { ClipToBounds = true, Height = 20 };
            cinta.Children.Add(cintaText);
            // The text is nudged 1 px down inside the 20 px canvas, which itself sits inside the
            // 22 px bordered strip.
            Canvas.SetTop(cintaText, 1);
            Border cintaBorde = new Border
            {
                ClipToBounds = true, Height = 22, Width = 460, HorizontalAlignment = HorizontalAlignment.Center,
                Margin = new Thickness(0, 5, 0, 0), Background = BgGrid, BorderBrush = GridLine, BorderThickness = new Thickness(1), CornerRadius = new CornerRadius(7),
                Child = cinta
            };
            try
            {
                // X runs from 460 (the strip's width, so the text starts just past the right edge)
                // to -800 over 11 s, which is about 115 px per second. Without AutoReverse it
                // jumps back to 460 each cycle, so a message wider than 800 px is still partly
                // visible when the cycle restarts. Failures are swallowed.
                System.Windows.Media.Animation.DoubleAnimation desliza = new System.Windows.Media.Animation.DoubleAnimation(460, -800, TimeSpan.FromSeconds(11))
                { RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever };
                cintaTT.BeginAnimation(System.Windows.Media.TranslateTransform.XProperty, desliza);
            }
            catch { }
            // The ticker strip is docked just under the shield.
            DockPanel.SetDock(cintaBorde, Dock.Top);
            root.Children.Add(cintaBorde);

            // Cupo diario (el suelo del reloj): se lee al momento — hasta dónde dejarías perder —; por
            // cuenta, en la columna de Cupo hoy.
            topeTxt = new TextBlock { FontSize = 12.5, Foreground = TextMuted, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 5, 0, 2) };
            // The fill starts at Width 0 and is left-aligned, so it stays invisible until its
            // Width is set. It lives inside a 460 px track, the same width as the ticker.
            topeFill = new Border { HorizontalAlignment = HorizontalAlignment.Left, Width = 0, CornerRadius = new CornerRadius(5), Background = new SolidColorBrush(Color.FromRgb(56, 189, 248)) };
            topeTrack = new Border
            {
                Height = 11, Width = 460, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 0, 0, 4),
                Background = BgGrid, BorderBrush = GridLine, BorderThickness = new Thickness(1), CornerRadius = new CornerRadius(6), Child = topeFill
            };
            // The caption comes first, then the track; both are docked Top beneath the ticker.
            DockPanel.SetDock(topeTxt, Dock.Top);
            root.Children.Add(topeTxt);
            DockPanel.SetDock(topeTrack, Dock.Top);
            root.Children.Add(topeTrack);

            // Toggle maestro de replicación: apaga/enciende la copia a las esclavas sin cerrar NinjaTrader.
            // IMPORTANTE: NO toca a los VIGILANTES (tope diario, sin-stop, portero) — esos no se paran nunca.
            replEnabled = addon.Config?.Enabled ?? false;
            // replToggle is a Border rather than a Button, so clicks arrive through
            // MouseLeftButtonUp and the hand cursor is its only hover cue.
            replToggleText = new TextBlock { FontWeight = FontWeights.Bold, FontSize = 12, HorizontalAlignment = HorizontalAlignment.Center };
            replToggle = new Border
            {
                Child = replToggleText, CornerRadius = new CornerRadius(6), BorderThickness = new Thickness(1.5),
                Padding = new Thickness(12, 4, 12, 4), Margin = new Thickness(0, 0, 0, 8),
                HorizontalAlignment = HorizontalAlignment.Center, Cursor = Cursors.Hand,
                ToolTip = JBTexts.T("Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.")
            };
            // A click only flips the window's replEnabled field and repaints; nothing in this
            // handler writes to addon.Config. The field's starting value comes from
            // Config.Enabled, or false when Config is null.
            replToggle.MouseLeftButtonUp += (s, e) => { replEnabled = !replEnabled; UpdateReplToggle(); };
            // The initial paint makes the toggle reflect replEnabled before any click.
            UpdateReplToggle();
            DockPanel.SetDock(replToggle, Dock.Top);
            root.Children.Add(replToggle);

            // Todos los ajustes viven en UN solo panel.
            // Cada apartado es una TARJETITA que explica de un vistazo para qué sirve y qué pasa si lo
            // configuras mal. Se pinta contra el fondo profundo del bloque.
            Func<string, string, UIElement, Border> tarjeta = (titulo, explica, control) =>
            {
                // tarjeta wraps one settings control in a titled card whose whole surface shows
                // the explanation as a tooltip.
                StackPanel sp = new StackPanel { Margin = new Thickness(8, 7, 8, 8) };
                // El icono de cada tarjeta va de un color que dice de un vistazo a qué familia pertenece:
                // lo relacionado con la operación normal en azul, lo de protección en verde, los vigilantes
                // (cupo del día, SL de emergencia, portero de estrategias) en morado —el color del vigilante
                // en toda la suite— y el riesgo de cuenta en rojo.
                string icono = "";
                // The title is split at its first space: everything before it is the icon, the
                // rest is the caption. For example, "🎯 INSTRUMENTOS" gives icono "🎯" and resto
                // "INSTRUMENTOS". With no space, or a space at index 0, icono stays empty and the
                // whole title becomes the caption. Titles arrive already passed through JBTexts.T,
                // so this relies on the translated text keeping its leading icon and space.
                string resto = titulo;
                int esp = titulo.IndexOf(' ');
                if (esp > 0) { icono = titulo.Substring(0, esp); resto = titulo.Substring(esp + 1); }
                DockPanel cab = new DockPanel { Margin = new Thickness(0, 0, 0, 5), LastChildFill = true };
                // The first matching branch wins. Contains is a substring test, so the shield and
                // helmet icons, which carry a trailing variation selector, still match their bare
                // symbols. The key and ruler icons match nothing and keep the gold default.
                Brush colorIcono = new SolidColorBrush(Color.FromRgb(232, 195, 106)); // valor por defecto (oro)
                if (icono.Contains("🎯")) colorIcono = new SolidColorBrush(Color.FromRgb(56, 189, 248));        // ops normales: azul
                else if (icono.Contains("🛡")) colorIcono = new SolidColorBrush(Color.FromRgb(46, 184, 107));   // protección: verde
                else if (icono.Contains("🚧") || icono.Contains("🤖")) colorIcono = new SolidColorBrush(Color.FromRgb(192, 92, 255)); // vigilantes: morado
                else if (icono.Contains("⛑")) colorIcono = new SolidColorBrush(Color.FromRgb(255, 107, 102)); // riesgo de cuenta: rojo
                // The icon is docked left, and the caption, added last, fills the rest of the
                // header because LastChildFill is true.
                TextBlock icoTxt = new TextBlock { Text = icono, FontSize = 13, Foreground = colorIcono, Margin = new Thickness(0, 0, 5, 0), VerticalAlignment = VerticalAlignment.Top };
                DockPanel.SetDock(icoTxt, Dock.Left);
                cab.Children.Add(icoTxt);
                cab.Children.Add(new TextBlock { Text = resto, Foreground = TextMuted, FontSize = 13, TextWrapping = TextWrapping.Wrap, TextAlignment = TextAlignment.Center });
                sp.Children.Add(cab);
                // The control placed under the header is the caller's own element, so the fields
                // holding these controls point at what is actually on screen.
                sp.Children.Add(control);
                // ToolTip is set on the card Border, so hovering anywhere on the card, caption or
                // control, shows the explanation.
                Border card = new Border
                {
                    Background = new SolidColorBrush(Color.FromRgb(14, 20, 32)),
                    BorderBrush = new SolidColorBrush(Color.FromRgb(58, 47, 92)),
                    BorderThickness = new Thickness(1), CornerRadius = new CornerRadius(10),
                    Margin = new Thickness(4, 3, 4, 3), ToolTip = explica, Child = sp, VerticalAlignment = VerticalAlignment.Stretch
                };
                return card;
            };

            // The loss limit is shown with no decimals using the invariant culture, so a
            // fractional value is rounded; for example, 1250.6 appears as 1251. With a null Config
            // the box shows 0.
            topeBox = new TextBox
            {
                Width = 132, FontSize = 24, FontWeight = FontWeights.Bold, TextAlignment = TextAlignment.Center, Padding = new Thickness(8, 4, 8, 4),
                Background = new SolidColorBrush(Color.FromRgb(10, 14, 20)), Foreground = TextMain, BorderBrush = Gold,
                Text = (addon.Config?.MaxPerdidaCuenta ?? 0).ToString("0", CultureInfo.InvariantCulture), HorizontalAlignment = HorizontalAlignment.Center
            };
            // Guardián de estrategias (🤖): VIGILANTE permanente — no se puede APAGAR; la casilla queda
            // marcada y deshabilitada.
            porteroCheck = new CheckBox
            {
                Content = JBTexts.T("SIEMPRE ACTIVO"), Foreground = TextMain, FontSize = 13.5, FontWeight = FontWeights.Bold,
                IsChecked = true, IsEnabled = false,
                VerticalContentAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center,
                Margin = new Thickness(0, 10, 0, 10)
            };
            // SL de emergencia: su propio apartado (distancia del stop en ticks).
            slGuardBox = new TextBox
            {
                Width = 100, FontSize = 24, FontWeight = FontWeights.Bold, TextAlignment = TextAlignment.Center, Padding = new Thickness(8, 4, 8, 4),
                Background = new SolidColorBrush(Color.FromRgb(10, 14, 20)), Foreground = TextMain, BorderBrush = Gold,
                Text = (addon.Config != null ? addon.Config.SlEmergenciaTicks : 0).ToString("0", CultureInfo.InvariantCulture), HorizontalAlignment = HorizontalAlignment.Center
            };
            // Instrumentos: editable (escribe "MNQ,MES") + desplegable con lo más habitual.
            instrumentosBox = new ComboBox { Width = 138, FontSize = 17, FontWeight = FontWeights.Bold, IsEditable = true,
                            Text = addon.Config?.Instrumentos ?? "", HorizontalAlignment = HorizontalAlignment.Center };
            // The dropdown gets the same dark recolouring as the language combo.
            instrumentosBox.Resources.Add(SystemColors.WindowBrushKey, new SolidColorBrush(Color.FromRgb(22, 30, 48))); instrumentosBox.Resources.Add(SystemColors.WindowTextBrushKey, new SolidColorBrush(Color.FromRgb(232, 236, 244)));
            // Because the box is editable, it keeps the Config text even when that text matches no
            // item, so a combination such as "MNQ,MES" stays as typed.
            instrumentosBox.Items.Add(""); // vacío = todos los instrumentos
            // The known symbols follow the empty entry, in the order InstrumentosConocidos
            // provides them.
            foreach (string t in InstrumentosConocidos) instrumentosBox.Items.Add(t);
            // Licencia de suscriptor (JG-XXXX-XXXX-XXXX): va ENMASCARADA como la del replicador — no
            // se deja a la vista (era un dato identificativo suelto y se ve en capturas).
            licenciaBox = new PasswordBox
            {
                Width = 175, FontSize = 14.5, FontWeight = FontWeights.Bold, Padding = new Thickness(6, 4, 6, 4),
                Background = new SolidColorBrush(Color.FromRgb(10, 14, 20)), Foreground = TextMain, BorderBrush = Gold,
                Password = addon.Config?.Licencia ?? "", HorizontalAlignment = HorizontalAlignment.Center
            };
            // Cupos por tipo de contrato (estilo Apex 4.0). Vacío = sin tope de ese tipo.
            Func<string, int, TextBox> cupoBox = (txt, ancho) =>
                new TextBox
                {
                    Width = ancho, FontSize = 19, FontWeight = FontWeights.Bold, TextAlignment = TextAlignment.Center, Padding = new Thickness(4, 2, 4, 2),
                    Background = new SolidColorBrush(Color.FromRgb(10, 14, 20)), Foreground = TextMain, BorderBrush = Gold, HorizontalAlignment = HorizontalAlignment.Center,
                    Text = txt
                };
            // Both contract caps are shown as whole numbers using the invariant culture, each in a
            // 62 px box. A null Config shows 0 in both.
            topeMinisBox = cupoBox((addon.Config != null ? addon.Config.TopeMinis : 0).ToString("0", CultureInfo.InvariantCulture), 62);
            topeMicrosBox = cupoBox((addon.Config != null ? addon.Config.TopeMicros : 0).ToString("0", CultureInfo.InvariantCulture), 62);
            // contratosPanel stacks the minis row, the micros row and two explanatory captions
            // inside the contract-cap card.
            StackPanel contratosPanel = new StackPanel { Orientation = Orientation.Vertical, HorizontalAlignment = HorizontalAlignment.Center };
            // cupoFila lays out one row: a 54 px right-aligned label, the cap box, and optionally
            // the on/off pill. A null pill is simply left out.
            Func<string, TextBox, UIElement, UIElement> cupoFila = (rot, caja, pildora) =>
            {
                StackPanel r = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 1, 0, 1) };
                r.Children.Add(new TextBlock { Text = rot, Foreground = TextMuted, FontSize = 12.5, FontWeight = FontWeights.SemiBold, Width = 54, TextAlignment = TextAlignment.Right, Margin = new Thickness(0, 0, 7, 0), VerticalAlignment = VerticalAlignment.Center });
                r.Children.Add(caja);
                if (pildora != null) r.Children.Add(pildora);
                return r;
            };
            // usarMinis and usarMicros are one-element arrays, so the pill closures can change the
            // flag in place and other methods still see the new value through the same array. A
            // null Config turns both on.
            usarMinis[0] = addon.Config?.UsarMinis ?? true;
            usarMicros[0] = addon.Config?.UsarMicros ?? true;
            Func<bool[], TextBox, Border> toggleB = null; // el toggle SÍ/NO es la señal visual de si cada cupo está encendido o no.
            toggleB = (estado, caja) =>
            {
                TextBlock tb = new TextBlock { FontSize = 10.5, FontWeight = FontWeights.Bold, HorizontalAlignment = HorizontalAlignment.Center };
                Border bd = new Border { CornerRadius = new CornerRadius(9), Padding = new Thickness(7, 2, 7, 2), Margin = new Thickness(7, 0, 0, 0), Cursor = Cursors.Hand, VerticalAlignment = VerticalAlignment.Center, Child = tb, MinWidth = 40 };
                // pinta repaints from the current flag. On gives a green SÍ pill and an enabled
                // box at full opacity. Off gives a grey NO pill and a disabled box dimmed to 0.45,
                // so a switched-off cap cannot be edited.
                Action pinta = () =>
                {
                    bool on = estado[0];
                    tb.Text = on ? JBTexts.T("SÍ") : "NO";
                    tb.Foreground = on ? (Brush)new SolidColorBrush(Color.FromRgb(10, 26, 16)) : (Brush)new SolidColorBrush(Color.FromRgb(199, 207, 220));
                    bd.Background = on ? new SolidColorBrush(Color.FromRgb(46, 184, 107)) : new SolidColorBrush(Color.FromRgb(42, 50, 68));
                    bd.BorderBrush = on ? new SolidColorBrush(Color.FromRgb(46, 184, 107)) : new SolidColorBrush(Color.FromRgb(74, 84, 104));
                    bd.BorderThickness = new Thickness(1);
                    if (caja != null) { caja.IsEnabled = on; caja.Opacity = on ? 1.0 : 0.45; }
                };
                // Each click inverts the shared array element and repaints straight away.
                bd.MouseLeftButtonUp += (sP, eP) => { estado[0] = !estado[0]; pinta(); };
                // The first paint applies the saved flag, so a cap switched off in Config starts
                // out disabled.
                pinta();
                return bd;
            };
            // Each row passes the same box to both cupoFila and toggleB, so each pill enables and
            // dims only its own box.
            contratosPanel.Children.Add(cupoFila(JBTexts.T("MINIS"), topeMinisBox, toggleB(usarMinis, topeMinisBox)));
            contratosPanel.Children.Add(cupoFila(JBTexts.T("MICROS"), topeMicrosBox, toggleB(usarMicros, topeMicrosBox)));
            contratosPanel.Children.Add(new TextBlock { Text = JBTexts.T("1 mini = 10 micros"), Foreground = TextMuted, FontSize = 11, FontStyle = FontStyles.Italic, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 3, 0, 0) });
            contratosPanel.Children.Add(new TextBlock { Text = JBTexts.T("Por cuenta y dia"), Foreground = TextMuted, FontSize = 10.5, FontStyle = FontStyles.Italic, HorizontalAlignment = HorizontalAlignment.Center });

            // LAS SEIS TARJETAS, en una rejilla de 3 columnas (2 si la ventana es estrecha).
            UniformGrid segBar = new UniformGrid
            { Columns = 3, Margin = new Thickness(0, 4, 0, 8) };
            // UniformGrid fills its cells left to right, row by row. With three columns, the first
            // three cards (key, instruments, loss limit) form the top row and the next three the
            // bottom row. With two columns, the six cards form three rows of two.
            segBar.Children.Add(tarjeta(JBTexts.T("🔑 LICENCIA"), JBTexts.T("Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos."), licenciaBox));
            segBar.Children.Add(tarjeta(JBTexts.T("🎯 INSTRUMENTOS"), JBTexts.T("Este replicador SOLO ve órdenes de estos instrumentos (ej.: MNQ o MNQ,MES). Vacío = todos. Con filtros que no se pisan, los dos replicadores pueden convivir en la MISMA master."), instrumentosBox));

            segBar.Children.Add(tarjeta(JBTexts.T("🛡️ TOPE POR CUENTA  ($)"), JBTexts.T("Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado."), topeBox));
            segBar.Children.Add(tarjeta(JBTexts.T("🤖 SOLO BOTS"), JBTexts.T("Este replicador SOLO deja abrir a las estrategias: cancela al vuelo CUALQUIER entrada manual en la master de bots (con o sin ATM). Siempre activo, no se puede apagar. Cerrar/reducir a mano pasa y se replica."), porteroCheck));
            segBar.Children.Add(tarjeta(JBTexts.T("⛑️ SL DE EMERGENCIA  (ticks)"), JBTexts.T("Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa."), slGuardBox));
            segBar.Children.Add(tarjeta(JBTexts.T("📏 TOPE DE CONTRATOS"), JBTexts.T("Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden de un bot que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado."), contratosPanel));

            // Seccion wraps the card grid under a titled header, docked Top below the replication
            // toggle.
            UIElement ajustesSeccion = Seccion(JBTexts.T("⚙️ Ajustes"), segBar);
            DockPanel.SetDock(ajustesSeccion, Dock.Top);
            root.Children.Add(ajustesSeccion);

            // Cinta del tope: solo cuando se ha disparado ya. El bot ya NO cierra todo solo al tocar el tope —
            // avisa y espera (lo que se ha abierto se gestiona; no se abre nada nuevo) y deja rearmarlo aquí.
            cintaTopeTxt = new TextBlock { Foreground = Brushes.White, FontSize = 13, FontWeight = FontWeights.Bold, TextAlignment = TextAlignment.Center, TextWrapping = TextWrapping.Wrap };
            // The limit banner starts collapsed, so it takes no space. It is docked under the
            // settings and is refreshed through RefrescarCintaTope after a rearm or a reset.
            cintaTope = new Border
{
Background = new SolidColorBrush(Color.FromRgb(139, 26, 26)), BorderBrush = new SolidColorBrush(Color.FromRgb(255, 107, 102)), BorderThickness = new Thickness(1),
CornerRadius = new CornerRadius(8), Padding = new Thickness(12, 6, 12, 6), Margin = new Thickness(14, 2, 14, 8), Visibility = Visibility.Collapsed
};
            DockPanel.SetDock(cintaTope, Dock.Top);
            root.Children.Add(cintaTope);
            btnRearmarTope = new Button { Content = JBTexts.T("REARMAR TOPE"), Padding = new Thickness(14, 5, 14, 5), FontSize = 12.5, FontWeight = FontWeights.Bold, Margin = new Thickness(14, 0, 0, 0) };
            EstiloBoton(btnRearmarTope, Color.FromRgb(181, 106, 16), Color.FromRgb(110, 64, 8));
            btnRearmarTope.ToolTip = JBTexts.T("Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.");
            // After the addon rearms the contract limit, the banner is refreshed immediately.
            btnRearmarTope.Click += (sR, eR) => { addon.RearmarTopeContratos(); RefrescarCintaTope(); };
            // The button is added first and docked Right, so the text, added last, takes the
            // remaining width because LastChildFill is true.
            DockPanel cintaInterior = new DockPanel { LastChildFill = true };   // el botón a la derecha de la cinta
            DockPanel.SetDock(btnRearmarTope, Dock.Right);
            cintaInterior.Children.Add(btnRearmarTope);
            cintaTopeTxt.VerticalAlignment = VerticalAlignment.Center;
            cintaInterior.Children.Add(cintaTopeTxt);
            cintaTope.Child = cintaInterior;

            // Ajustes PLEGABLES — se pliegan según la anchura (abajo, en ajustarCompacto).
            Action<bool> plegarAjustes = ultimoPlegar;
            // This collapsed one-line summary of the saved settings is made visible only in the
            // compact layout, by ajustarCompacto.
            TextBlock resumenAjustes = new TextBlock
{
Foreground = TextMuted, FontSize = 12.5, Margin = new Thickness(14, 0, 14, 8), TextWrapping = TextWrapping.Wrap, Visibility = Visibility.Collapsed
};
            DockPanel.SetDock(resumenAjustes, Dock.Top);
            root.Children.Add(resumenAjustes);
            // refrescarResumenAjustes is kept in a field so it can be re-run later. It reads
            // addon.Config, not the boxes, so it shows the saved configuration. Example with
            // untranslated strings: MaxPerdidaCuenta 500, TopeMinis 2, TopeMicros 0,
            // SlEmergenciaTicks 40 and Instrumentos "MNQ" give "⚙ Tope -500$ · Contratos 2 MINIS /
            // - · SL emerg. 40 ticks · MNQ", with wider spacing around each dot. The contracts
            // piece is omitted when neither cap is positive, and a null Config clears the text.
            refrescarResumenAjustes = () =>
{
try
{
BotsReplicatorConfig c = addon.Config;
if (c == null) { resumenAjustes.Text = ""; return; }
List<string> trozos = new List<string>();
trozos.Add(JBTexts.T("Tope") + " " + (c.MaxPerdidaCuenta > 0 ? "-" + c.MaxPerdidaCuenta.ToString("0") + "$" : JBTexts.T("apagado")));
if (c.TopeMinis > 0 || c.TopeMicros > 0)
trozos.Add(JBTexts.T("Contratos") + " " + (c.TopeMinis > 0 ? c.TopeMinis.ToString() + " " + JBTexts.T("MINIS") : "-") + " / " + (c.TopeMicros > 0 ? c.TopeMicros.ToString() + " " + JBTexts.T("MICROS") : "-"));
trozos.Add(JBTexts.T("SL emerg.") + " " + (c.SlEmergenciaTicks > 0 ? c.SlEmergenciaTicks.ToString() + " ticks" : JBTexts.T("apagado")));
trozos.Add(string.IsNullOrWhiteSpace(c.Instrumentos) ? JBTexts.T("Todos los instrumentos") : c.Instrumentos);
resumenAjustes.Text = "⚙ " + string.Join("   ·   ", trozos);
}
catch { }
};
            // ¿Panel en COMPACTO o ancho? Segun la anchura se suben filas, fuente y cabecera de la tabla
            // y se ensancha la ultima columna (Tendencia).
            bool[] compactoAntes = { false };
            // primeraVez forces the first call through the fold-and-summary block, even though
            // compacto may equal the initial false held in compactoAntes.
            bool[] primeraVez = { true }; // la primera pasada siempre, aunque el estado sea el de por defecto
            // ajustarCompacto drives every width-dependent choice from ActualWidth. It reads grid
            // and tarjetaPanel, which are assigned later in this method; the null checks cover any
            // call made before they exist.
            Action ajustarCompacto = () =>
            {
                try
                {
                    double w = ActualWidth;
                    // ActualWidth is 0 before the first layout pass, so any width under 50 px is
                    // treated as not yet measured and skipped.
                    if (w < 50) return;
                    // At 760 px or more the cards use three columns, below that two. For example,
                    // a 900 px window gets 3 columns and a 700 px window gets 2.
                    int cols = w >= 760 ? 3 : 2;
                    if (segBar.Columns != cols) segBar.Columns = cols;
                    // El marco central crece por encima del minimo al agrandar la ventana.
                    if (tarjetaPanel != null) tarjetaPanel.MaxWidth = Math.Max(1000, w - 26);
                    // Widths under 1000 px count as compact.
                    bool compacto = w < 1000;
                    // Filas, letra y cabecera crecen con la anchura; la última columna también.
                    if (grid != null)
                    {
                        // Row height, font size and header height step up at 1000, 1250 and 1500
                        // px. At 1300 px this gives rows of 32, a font of 15.0 and headers of 38.
                        // Under 1000 px it gives 26, 14.0 and 34, which are the values the grid is
                        // created with. The header has no step at 1000, so it stays at 34 until
                        // 1250.
                        double fila = w >= 1500 ? 36 : (w >= 1250 ? 32 : (w >= 1000 ? 29 : 26));
                        double letra = w >= 1500 ? 15.5 : (w >= 1250 ? 15.0 : (w >= 1000 ? 14.5 : 14.0));
                        double cab = w >= 1500 ? 42 : (w >= 1250 ? 38 : 34);
                        // Each property is written only when it differs by more than 0.1, so
                        // repeated SizeChanged events within the same tier do not reassign it.
                        if (Math.Abs(grid.RowHeight - fila) > 0.1) grid.RowHeight = fila;
                        if (Math.Abs(grid.FontSize - letra) > 0.1) grid.FontSize = letra;
                        if (Math.Abs(grid.ColumnHeaderHeight - cab) > 0.1) grid.ColumnHeaderHeight = cab;
                        // Última columna: ancho FIJO según la anchura de la ventana.
                        DataGridColumn ultimaCol = grid.Columns.Count > 0 ? grid.Columns[grid.Columns.Count - 1] : null;
                        if (ultimaCol != null)
                        {
                            // The column gets a fixed width of 150, 126 or 96 px at the 1500 and
                            // 1250 thresholds. MinWidth is moved together with Width, so the
                            // column cannot be dragged narrower than the target.
                            double goal = w >= 1500 ? 150 : (w >= 1250 ? 126 : 96);
                            if (Math.Abs(ultimaCol.Width.Value - goal) > 0.1)
                            {
                                ultimaCol.MinWidth = goal;
                                ultimaCol.Width = new DataGridLength(goal);
                            }
                        }
                    }
                    // En compacto se muestra el resumen de los ajustes.
                    if (compacto != compactoAntes[0] || primeraVez[0])
                    {
                        compactoAntes[0] = compacto;
                        primeraVez[0] = false;
                        // plegarAjustes holds whatever ultimoPlegar referred to when its
                        // assignment ran, so later changes to ultimoPlegar are not seen here. A
                        // null delegate skips folding. Wide layouts pass true and compact ones
                        // pass false.
                        if (plegarAjustes != null) plegarAjustes(!compacto);
                        // The summary text is refreshed before it is shown, so it matches the
                        // current Config.
                        refrescarResumenAjustes();
                        resumenAjustes.Visibility = compacto ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
                catch { }
            };
            // SizeChanged covers resizing, and Loaded gives the first pass once a real width
            // exists.
            SizeChanged += (sC, eC) => ajustarCompacto();
            Loaded += (sC, eC) => ajustarCompacto();

            // --- Estrategias (bots) y su guardián ---
            // WrapPanel dentro de un ScrollViewer de altura limitada.
            estrategiasPanel = new WrapPanel { Margin = new Thickness(2) };
            // The header line sits above a ScrollViewer capped at 190 px, so a long list of
            // strategy entries scrolls inside the card instead of pushing the accounts table down.
            StackPanel estratCab = new StackPanel();
            estratCab.Children.Add(new TextBlock { Text = JBTexts.T("🤖 ESTRATEGIAS — OFF bloquea entradas nuevas de ese bot; lo abierto se gestiona hasta cerrar"), Foreground = TextMuted, FontSize = 14, Margin = new Thickness(4, 0, 0, 4) });
            estratCab.Children.Add(new ScrollViewer { Content = estrategiasPanel, MaxHeight = 190, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });
            Border estratCard = new Border
            {
                Background = RowBg,
                BorderBrush = GridLine, BorderThickness = new Thickness(1), CornerRadius = new CornerRadius(10),
                Padding = new Thickness(8), Margin = new Thickness(5, 0, 5, 10), Child = estratCab
            };
            // The strategies section is built with padReducido set to true and docked Top under
            // the settings summary.
            UIElement estratSec = Seccion(JBTexts.T("🤖 Estrategias (la aduana)"), estratCard, padReducido: true);
            DockPanel.SetDock(estratSec, Dock.Top);
            root.Children.Add(estratSec);
            // RefrescarEstrategias is called once here, after estrategiasPanel exists, to fill the
            // panel for the first time.
            RefrescarEstrategias();

            // Tabla con líneas entre filas, igual que el replicador.
            grid = new DataGrid
            {
                AutoGenerateColumns = false,
                CanUserAddRows = false,
                CanUserDeleteRows = false,
                CanUserResizeRows = false,
                HeadersVisibility = DataGridHeadersVisibility.Column,
                ItemsSource = rows,
                Background = Brushes.Transparent,
                Foreground = TextMain,
                RowBackground = new SolidColorBrush(Color.FromArgb(214, 22, 30, 40)), // ~84%: el degradado del bloque se cuela
                AlternatingRowBackground = new SolidColorBrush(Color.FromArgb(214, 27, 36, 48)),
                GridLinesVisibility = DataGridGridLinesVisibility.Horizontal,
                HorizontalGridLinesBrush = new SolidColorBrush(Color.FromRgb(27, 34, 51)),
                BorderBrush = GridLine,
                RowHeight = 26,                           // mismas filas que el replicador
                FontSize = 14,                            // y la misma letra
                VerticalScrollBarVisibility = ScrollBarVisibility.Visible,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                Margin = new Thickness(0, 0, 2, 8),
                ColumnHeaderHeight = 34                    // cabecera holgada aunque la fila se estreche
            };
            // All columns share this header look: an AccentDk background, semibold 12.5 text, and
            // a 1 px right edge plus a 2 px bottom edge as separators.
            Style headStyle = new Style(typeof(System.Windows.Controls.Primitives.DataGridColumnHeader));
            headStyle.Setters.Add(new Setter(Control.BackgroundProperty, AccentDk));
            headStyle.Setters.Add(new Setter(Control.ForegroundProperty, TextMain));
            headStyle.Setters.Add(new Setter(Control.FontWeightProperty, FontWeights.SemiBold));
            headStyle.Setters.Add(new Setter(Control.FontSizeProperty, 12.5));
            headStyle.Setters.Add(new Setter(Control.PaddingProperty, new Thickness(4, 5, 4, 5)));
            headStyle.Setters.Add(new Setter(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Center));
            headStyle.Setters.Add(new Setter(Control.BorderBrushProperty, GridLine));
            headStyle.Setters.Add(new Setter(Control.BorderThicknessProperty, new Thickness(0, 0, 1, 2)));
            grid.ColumnHeaderStyle = headStyle;
            // Cells get a transparent background and no border, so the semi-transparent row
            // colours set on the grid (alpha 214 of 255, about 84%) show through. Cell content is
            // centred vertically.
            Style cellStyle = new Style(typeof(DataGridCell));
            cellStyle.Setters.Add(new Setter(Control.PaddingProperty, new Thickness(9, 0, 9, 0)));
            cellStyle.Setters.Add(new Setter(Control.BorderThicknessProperty, new Thickness(0)));
            cellStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Transparent));
            cellStyle.Setters.Add(new Setter(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center));
            grid.CellStyle = cellStyle;
            // Las ventanillas de ayuda (tooltips) aparecen rápido y se quedan visibles bastante tiempo.
            ToolTipService.SetInitialShowDelay(this, 350);
            ToolTipService.SetShowDuration(this, 30000);

            // Star widths share out whatever space is left after the fixed Tendencia column, in
            // proportion. The eleven star columns sum to 15.5, so Cuenta at 2.4 gets about 15%.
            // With horizontal scrolling disabled, columns shrink down to their MinWidth.
            grid.Columns.Add(new DataGridTextColumn { Header = JBTexts.T("Cuenta"), Binding = new System.Windows.Data.Binding("Name"), Width = new DataGridLength(2.4, DataGridLengthUnitType.Star), MinWidth = 80, IsReadOnly = true });

            // Rol clicable: "—" -> MASTER -> "esclava" -> "—".
            DataGridTemplateColumn rolCol = new DataGridTemplateColumn { Header = JBTexts.T("Rol"), Width = new DataGridLength(1.2, DataGridLengthUnitType.Star), MinWidth = 78 };
            // Each Rol cell is a Button built from this factory. Its caption and its background
            // both bind to the row's Rol, the background going through JBRolBrushConverter.
            FrameworkElementFactory rolBtn = new FrameworkElementFactory(typeof(Button));
            rolBtn.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding("Rol"));
            rolBtn.SetBinding(Button.BackgroundProperty, new System.Windows.Data.Binding("Rol") { Converter = new JBRolBrushConverter() });
            rolBtn.SetValue(Button.ForegroundProperty, Brushes.White);
            rolBtn.SetValue(Button.FontSizeProperty, 11.5);
            rolBtn.SetValue(Button.FontWeightProperty, FontWeights.Bold);
            rolBtn.SetValue(Button.PaddingProperty, new Thickness(6, 1, 6, 1));
            rolBtn.SetValue(FrameworkElement.MarginProperty, new Thickness(3, 1, 3, 1));
            rolBtn.SetValue(Button.BorderThicknessProperty, new Thickness(0));
            rolBtn.SetValue(FrameworkElement.CursorProperty, Cursors.Hand);
            rolBtn.SetValue(FrameworkElement.ToolTipProperty, JBTexts.T("Clic: — → MASTER → esclava → —"));
            // Each click moves the row one step through the cycle: none becomes master, master
            // becomes slave, slave becomes none. Making a row master first clears IsMaster on
            // every other row, so after that path this row is the only master in rows.
            rolBtn.AddHandler(Button.ClickEvent, new RoutedEventHandler((sRol, eRol) =>
            {
                // The button's DataContext is the row it renders; if it is anything else, the
                // handler returns.
                BotsAccountRow r = (sRol as FrameworkElement)?.DataContext as BotsAccountRow;
                if (r == null) return;
                if (!r.IsMaster && !r.IsSlave) { foreach (BotsAccountRow o in rows) if (o != r) o.IsMaster = false; r.IsMaster = true; }
                else if (r.IsMaster) { r.IsMaster = false; r.IsSlave = true; }
                else { r.IsSlave = false; }
            }));
            rolCol.CellTemplate = new DataTemplate { VisualTree = rolBtn };
            grid.Columns.Add(rolCol);

            // Bots: resumen + clic abre el estado detallado de las estrategias de esa cuenta.
            DataGridTemplateColumn botsCol = new DataGridTemplateColumn { Header = JBTexts.T("Bots"), Width = new DataGridLength(1.6, DataGridLengthUnitType.Star), MinWidth = 86 };
            FrameworkElementFactory botsBtn = new FrameworkElementFactory(typeof(Button));
            // The cell shows BotsResumen, and clicks go to BotsCell_Click, which receives the
            // button as its sender.
            botsBtn.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding("BotsResumen"));
            botsBtn.SetValue(Button.FontSizeProperty, 12.0);
            botsBtn.SetValue(Button.BackgroundProperty, new SolidColorBrush(Color.FromRgb(22, 30, 48)));
            botsBtn.SetValue(Button.ForegroundProperty, new SolidColorBrush(Color.FromRgb(232, 236, 244)));
            botsBtn.SetValue(Button.BorderBrushProperty, new SolidColorBrush(Color.FromRgb(42, 51, 72)));
            botsBtn.SetValue(Button.PaddingProperty, new Thickness(4, 1, 4, 1));
            botsBtn.SetValue(FrameworkElement.MarginProperty, new Thickness(2, 1, 2, 1));
            botsBtn.AddHandler(Button.ClickEvent, new RoutedEventHandler(BotsCell_Click));
            botsCol.CellTemplate = new DataTemplate { VisualTree = botsBtn };
            grid.Columns.Add(botsCol);

            // Ratio is the only editable text column. TwoWay binding with the PropertyChanged
            // trigger pushes each edit into the row as it is typed, instead of waiting for the
            // cell to commit.
            grid.Columns.Add(new DataGridTextColumn { Header = JBTexts.T("Ratio"), Binding = new System.Windows.Data.Binding("Ratio") { Mode = System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged }, ElementStyle = CenteredCellStyle(), Width = new DataGridLength(1, DataGridLengthUnitType.Star), MinWidth = 46 });
            grid.Columns.Add(new DataGridTextColumn { Header = JBTexts.T("Ops"), Binding = new System.Windows.Data.Binding("DayOps"), ElementStyle = CenteredCellStyle(), Width = new DataGridLength(1.1, DataGridLengthUnitType.Star), MinWidth = 52, IsReadOnly = true });
            grid.Columns.Add(new DataGridTextColumn { Header = JBTexts.T("Cts"), Binding = new System.Windows.Data.Binding("DayContracts"), ElementStyle = CenteredCellStyle(), Width = new DataGridLength(1.1, DataGridLengthUnitType.Star), MinWidth = 52, IsReadOnly = true });
            // The two-section format prints positive and negative values differently: 1234.5 shows
            // as $1,234.50 and -87 as -$87.00. PnlCellStyle is given the name of the same bound
            // property.
            grid.Columns.Add(new DataGridTextColumn { Header = JBTexts.T("Total día"), Binding = new System.Windows.Data.Binding("PnlTotal") { StringFormat = "$#,##0.00;-$#,##0.00" }, ElementStyle = PnlCellStyle("PnlTotal"), Width = new DataGridLength(1.3, DataGridLengthUnitType.Star), MinWidth = 66, IsReadOnly = true });
            grid.Columns.Add(new DataGridTextColumn { Header = JBTexts.T("Realizado"), Binding = new System.Windows.Data.Binding("PnlRealized") { StringFormat = "$#,##0.00;-$#,##0.00" }, ElementStyle = PnlCellStyle("PnlRealized"), Width = new DataGridLength(1.3, DataGridLengthUnitType.Star), MinWidth = 66, IsReadOnly = true });
            grid.Columns.Add(new DataGridTextColumn { Header = JBTexts.T("Flotante"), Binding = new System.Windows.Data.Binding("PnlFloating") { StringFormat = "$#,##0.00;-$#,##0.00" }, ElementStyle = PnlCellStyle("PnlFloating"), Width = new DataGridLength(1.3, DataGridLengthUnitType.Star), MinWidth = 66, IsReadOnly = true });
            grid.Columns.Add(new DataGridTextColumn { Header = JBTexts.T("Saldo cuenta"), Binding = new System.Windows.Data.Binding("AccountTotal") { StringFormat = "$#,##0.00;-$#,##0.00" }, ElementStyle = PnlCellStyle("AccountTotal"), Width = new DataGridLength(1.7, DataGridLengthUnitType.Star), MinWidth = 104, IsReadOnly = true });
            // "Cupo hoy": los contratos que has ABIERTO hoy en la cuenta y el cupo del día, con su
            // tipo de cuenta. Los cierres no suman. Al llegar al límite se marca en rojo. Al agotarlo
            // hay que pulsar REARMAR TOPE.
            DataGridTextColumn topeCol = new DataGridTextColumn { Header = JBTexts.T("Cupo hoy"), Binding = new System.Windows.Data.Binding("TopeTexto"), Width = new DataGridLength(1.5, DataGridLengthUnitType.Star), MinWidth = 108, IsReadOnly = true };
            System.Windows.Style topeEstilo = new Style(typeof(TextBlock));
            topeEstilo.Setters.Add(new Setter(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center));
            topeEstilo.Setters.Add(new Setter(TextBlock.FontWeightProperty, FontWeights.SemiBold));
            topeEstilo.Setters.Add(new Setter(TextBlock.ForegroundProperty, TextMuted));
            // When TopeAlLimite is true the trigger turns the text red; otherwise it stays muted.
            DataTrigger topeAgotado = new DataTrigger { Binding = new System.Windows.Data.Binding("TopeAlLimite"), Value = true };
            topeAgotado.Setters.Add(new Setter(TextBlock.ForegroundProperty, new SolidColorBrush(Color.FromRgb(255, 107, 102))));
            topeEstilo.Triggers.Add(topeAgotado);
            topeCol.ElementStyle = topeEstilo;
            // Cabecera de la columna con el mismo estilo que las demás, más su ayuda.
            topeCol.HeaderStyle = new Style(typeof(System.Windows.Controls.Primitives.DataGridColumnHeader), grid.ColumnHeaderStyle);
            topeCol.HeaderStyle.Setters.Add(new Setter(FrameworkElement.ToolTipProperty, JBTexts.T("Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.")));
            grid.Columns.Add(topeCol);
            // Tendencia de P&L — sparkline: clic abre el historial con gráfica y descarga.
            DataGridTemplateColumn sparkCol = new DataGridTemplateColumn { Header = JBTexts.T("Tendencia"), Width = new DataGridLength(96), MinWidth = 96 };
            // The Transparent background makes the whole cell clickable. With no background, only
            // the thin polyline stroke would receive the mouse.
            FrameworkElementFactory sparkBd = new FrameworkElementFactory(typeof(Border));
            sparkBd.SetValue(Border.BackgroundProperty, Brushes.Transparent);
            sparkBd.SetValue(FrameworkElement.CursorProperty, Cursors.Hand);
            sparkBd.SetValue(FrameworkElement.ToolTipProperty, JBTexts.T("Clic: ampliar la gráfica"));
            FrameworkElementFactory spark = new FrameworkElementFactory(typeof(Polyline));
            // The polyline draws whatever points SparkPoints provides, in light blue, inside a
            // fixed 64 by 18 px box.
            spark.SetBinding(Polyline.PointsProperty, new System.Windows.Data.Binding("SparkPoints"));
            spark.SetValue(Polyline.StrokeProperty, new SolidColorBrush(Color.FromRgb(56, 189, 248)));
            spark.SetValue(Polyline.StrokeThicknessProperty, 1.4);
            spark.SetValue(FrameworkElement.HeightProperty, 18.0);
            spark.SetValue(FrameworkElement.WidthProperty, 64.0);
            spark.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            sparkBd.AppendChild(spark);
            // A left-button release anywhere in the cell calls AbrirGrafica for that row. Cells
            // whose DataContext is not a BotsAccountRow are ignored.
            sparkBd.AddHandler(Border.MouseLeftButtonUpEvent, new MouseButtonEventHandler((sSp, eSp) =>
            {
                BotsAccountRow row = (sSp as FrameworkElement)?.DataContext as BotsAccountRow;
                if (row != null) AbrirGrafica(row);
            }));
            // Because this column is added last, it is the one ajustarCompacto resizes.
            sparkCol.CellTemplate = new DataTemplate { VisualTree = sparkBd };
            grid.Columns.Add(sparkCol);
            // Tooltip en TODOS los encabezados de la tabla y las cuentas (quien lee se orienta de un vistazo).
            Func<string, DataGridColumn> colByHeader = h => { foreach (DataGridColumn c in grid.Columns) if (c.Header as string == h) return c; return null; };
            AyudaCol(colByHeader(JBTexts.T("Cuenta")), JBTexts.T("Nombre de la cuenta en NinjaTrader."));
            AyudaCol(colByHeader(JBTexts.T("Rol")), JBTexts.T("MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo."));
            AyudaCol(colByHeader(JBTexts.T("Ratio")), JBTexts.T("Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple."));
            AyudaCol(colByHeader(JBTexts.T("Ops")), JBTexts.T("Operaciones completas cerradas hoy en esta cuenta (de plano a plano)."));
            AyudaCol(colByHeader(JBTexts.T("Cts")), JBTexts.T("Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman."));
            AyudaCol(colByHeader(JBTexts.T("Total día")), JBTexts.T("Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante."));
            AyudaCol(colByHeader(JBTexts.T("Realizado")), JBTexts.T("Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion."));
            AyudaCol(colByHeader(JBTexts.T("Flotante")), JBTexts.T("Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano."));
            AyudaCol(colByHeader(JBTexts.T("Saldo cuenta")), JBTexts.T("Dinero de la cuenta: el capital de partida mas lo realizado."));
            AyudaCol(colByHeader(JBTexts.T("Tendencia")), JBTexts.T("Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo."));

            // --- Acciones guardar + pánico ---
            DockPanel actions = new DockPanel { Margin = new Thickness(0, 8, 0, 4) };
            Button save = new Button { Content = "💾 GUARDAR Y APLICAR", Padding = new Thickness(12, 6, 12, 6), Margin = new Thickness(0, 0, 8, 0), FontSize = 12 };
            save.ToolTip = JBTexts.T("Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.");
            // The gradient is assigned after EstiloBoton, so it replaces any Background that call
            // set.
            EstiloBoton(save, Color.FromRgb(107, 63, 160), Color.FromRgb(192, 92, 255));
            save.Background = new LinearGradientBrush(Color.FromRgb(107, 63, 160), Color.FromRgb(192, 92, 255), 0); // degradado real morado→acento
            // Saving and applying go through SaveAndApply_Click.
            save.Click += SaveAndApply_Click;
            DockPanel.SetDock(save, Dock.Left);
            actions.Children.Add(save);
            // Reset datos: termina la guardia, rearma el tope y re-engancha de cero (ResetDatos).
            Button reset = new Button { Content = JBTexts.T("🔄 Reset datos"), Padding = new Thickness(12, 6, 12, 6), Margin = new Thickness(0, 0, 8, 0), FontSize = 12 };
            reset.ToolTip = JBTexts.T("Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.");
            EstiloBoton(reset, Color.FromRgb(22, 30, 48), Color.FromRgb(14, 20, 32));
            // After addon.ResetDatos, the panic button and the limit banner are refreshed
            // immediately.
            reset.Click += (s, e) => { addon.ResetDatos(); RefrescarPanicBtn(); RefrescarCintaTope(); };
            DockPanel.SetDock(reset, Dock.Left);
            actions.Children.Add(reset);

            // panicBtn has no Content here; RefrescarPanicBtn, called once the handlers are wired,
            // gives it its initial look.
            panicBtn = new Button { Width = 72, Height = 72, Margin = new Thickness(18, 0, 0, 0), FontSize = 12 };
            panicBtn.ToolTip = JBTexts.T("Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.");
            EstiloBoton(panicBtn, Color.FromRgb(224, 82, 77), Color.FromRgb(142, 33, 29));
            // Círculo real: la plantilla redondea las esquinas y pinta el FONDO DEL BOTÓN (binding al
            // Background, que al armarse ya es rojo vivo), con borde rojo. El efecto cae sobre la forma.
            System.Windows.FrameworkElementFactory tpl = new System.Windows.FrameworkElementFactory(typeof(Border));
            // A corner radius of 36 on a 72 px square makes the border a circle. Its fill binds to
            // the button's own Background through TemplatedParent, so assigning
            // panicBtn.Background, as arming does, recolours the circle. The template is only this
            // border and a ContentPresenter, with no triggers.
            tpl.SetValue(Border.CornerRadiusProperty, new CornerRadius(36));
            tpl.SetValue(Border.BorderBrushProperty, new SolidColorBrush(Color.FromRgb(255, 107, 102)));
            tpl.SetValue(Border.BorderThicknessProperty, new Thickness(3));
            tpl.SetBinding(Border.BackgroundProperty, new System.Windows.Data.Binding("Background") { RelativeSource = new System.Windows.Data.RelativeSource(System.Windows.Data.RelativeSourceMode.TemplatedParent) });
            System.Windows.FrameworkElementFactory presenter = new System.Windows.FrameworkElementFactory(typeof(ContentPresenter));
            presenter.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            presenter.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            tpl.AppendChild(presenter);
            panicBtn.Template = new ControlTemplate(typeof(Button)) { VisualTree = tpl };
            panicBtn.Effect = new System.Windows.Media.Effects.DropShadowEffect
            {
                ShadowDepth = 0, BlurRadius = 22, Color = Color.FromRgb(217, 83, 79)
            };
            // panicArmado and panicTimer are locals captured by the closures below, so the arming
            // state exists only inside this window.
            bool panicArmado = false;
            // The arming window lasts 4 s.
            DispatcherTimer panicTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(4) };
            // desarmar clears the flag, stops the timer and repaints through RefrescarPanicBtn.
            // Because the timer is stopped, each arming produces at most one Tick.
            Action desarmar = () => { panicArmado = false; panicTimer.Stop(); RefrescarPanicBtn(); };
            // If no second click comes within 4 s, the tick disarms the button.
            panicTimer.Tick += (s, e) => desarmar();
            panicBtn.Click += (s, e) =>
            {
                // Con una guardia activa el botón termina la guardia con un solo clic, sin confirmación.
                // El PÁNICO en rojo queda para el resto de momentos.
                if (addon.IsGuardiaActiva)
                {
                    // While a guard is active, one click ends it with this reason text and clears
                    // any half-armed panic.
                    addon.TerminarGuardia("boton TERMINAR GUARDIA");
                    desarmar();
                    RefrescarPanicBtn();
                    return;
                }
                // The first click arms the button. Clicks at 0 s and 2 s fire the panic. Clicks at
                // 0 s and 5 s do not, because the timer disarmed the button at 4 s and the second
                // click arms it again.
                if (!panicArmado)
                {
                    panicArmado = true;
                    // Texto en líneas cortas dentro del círculo, centrado.
                    panicBtn.Content = new TextBlock { Text = JBTexts.T("¿SEGURO?\nPULSA\nOTRA VEZ"), TextAlignment = TextAlignment.Center, FontSize = 10, FontWeight = FontWeights.ExtraBold };
                    panicBtn.Background = new SolidColorBrush(Color.FromRgb(211, 32, 32)); // armado: rojo bien vivo
                    panicTimer.Start();
                    return;
                }
                // On a second click within the window, the button is disarmed first so the timer
                // cannot tick during the panic; the event is then logged locally and addon.Panico
                // is called.
                desarmar();
                LogLocal("🛑 PANICO confirmado — aplanando todo y apagando replicacion");
                // After the panic, the window sets replEnabled to false and repaints both the
                // toggle and the panic button.
                addon.Panico();
                // El panico apaga la replicacion: se refleja en el toggle.
                replEnabled = false; UpdateReplToggle(); RefrescarPanicBtn();
            };
            // actions keeps LastChildFill on, so the caption added last fills the space between
            // the left-docked buttons and the right-docked panic button.
            DockPanel.SetDock(panicBtn, Dock.Right);
            actions.Children.Add(panicBtn);
            actions.Children.Add(new TextBlock
            {
                Text = JBTexts.T("📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil"), Foreground = TextMuted, FontSize = 12.5,
                TextWrapping = TextWrapping.Wrap, VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(12, 0, 12, 0)
            });
            // This initial paint gives the empty panic button its starting content and colours.
            RefrescarPanicBtn();

            // Registro
            logBox = new TextBox
            {
                IsReadOnly = true, AcceptsReturn = true, VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                FontFamily = new FontFamily("Consolas"), FontSize = 15, Height = 170,
                Background = new SolidColorBrush(Color.FromRgb(10, 14, 20)), Foreground = TextMuted,
                BorderBrush = GridLine, BorderThickness = new Thickness(1)
            };
            // The log box is wrapped in its own titled section.
            UIElement logSec = Seccion(JBTexts.T("📜 Registro (log)"), logBox);
            // Bottom-docked children stack up from the bottom edge in the order they are added.
            // The log section sits at the very bottom with the action row just above it, and the
            // accounts section added after them fills the space between the Top bands and the
            // actions.
            DockPanel.SetDock(logSec, Dock.Bottom);
            root.Children.Add(logSec);
            DockPanel.SetDock(actions, Dock.Bottom);
            root.Children.Add(actions);

            // La tabla de cuentas ocupa todo el espacio libre que queda.
            root.Children.Add(Seccion(JBTexts.T("💼 Cuentas"), grid, true));

            // A single-cell Grid layers its children, drawing later ones on top: the framed
            // content first, then the overlay.
            Grid capas = new Grid();
            // Contenido con TECHO de ancho y centrado.
            Border marco = new Border
            {
                MaxWidth = 1000, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Stretch,
                Background = new SolidColorBrush(Color.FromRgb(18, 24, 38)),
                BorderBrush = new SolidColorBrush(Color.FromRgb(42, 51, 72)), BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(14), Margin = new Thickness(10, 8, 10, 8), Padding = new Thickness(6), Child = root
            };
            // tarjetaPanel is the frame with the initial 1000 px cap, which ajustarCompacto raises
            // on wide windows.
            tarjetaPanel = marco;
            capas.Children.Add(marco);
            // Overlay "ventana huérfana" tras recompilar: tapa la ventana para que se vuelva a abrir.
            overlayMuerto = new Border
            {
                Background = new SolidColorBrush(Color.FromArgb(238, 11, 14, 21)),
                Visibility = Visibility.Collapsed,
                Child = new TextBlock
                {
                    Text = JBTexts.T("♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú."),
                    Foreground = Gold, FontSize = 19, FontWeight = FontWeights.Bold,
                    TextAlignment = TextAlignment.Center, TextWrapping = TextWrapping.Wrap,
                    HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center
                }
            };
            // overlayMuerto covers all the content when it is made visible; while collapsed it
            // blocks nothing.
            capas.Children.Add(overlayMuerto);
            Border vistaSup = new Border
            {
                Background = new SolidColorBrush(Color.FromRgb(11, 14, 21)),
                Child = capas
            };
            // Nothing built in this method appears until Content is assigned. The Closed handler
            // that follows runs on every close, including the one triggered by a language switch;
            // it stops statsTimer if it exists and calls UnbindLog.
            Content = vistaSup;
            // Al cerrar: para el temporizador y suelta el log.
            Closed += (s, e) => { statsTimer?.Stop(); UnbindLog(); };
        }
    }
}
