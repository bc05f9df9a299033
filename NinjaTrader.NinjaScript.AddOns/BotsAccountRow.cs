/*
 * A bindable account row for a grid that raises PropertyChanged so cells refresh when a value
 * changes. It holds daily counters, PnL figures, the master or slave role, an optional bot
 * selection shown as a short summary, and a daily cap label. Callers feed PnL to RegistrarMuestra
 * repeatedly; it keeps a time history sampled at least 5 seconds apart and rebuilds a 64 by 16
 * polyline from the latest 60 samples, replacing SparkPoints each time a sample is accepted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NinjaTrader.NinjaScript.AddOns
{
    public class BotsAccountRow : INotifyPropertyChanged
    {
        public string Name { get; set; }
        // Lista de bots seleccionados para la cuenta.
        // null/vacía = TODOS.
        public List<string> Bots
        {
            get { return bots; }
            set
            {
                // An empty list is stored as null, so both mean every bot. Only BotsResumen is
                // notified, not Bots, because the cell shows the summary.
                bots = (value != null && value.Count == 0) ? null : value;
                OnPropertyChanged("BotsResumen");
            }
        }
        // Resumen para la celda.
        public string BotsResumen
        {
            get
            {
                if (bots == null || bots.Count == 0) return "TODOS ▾";
                // With bots A, B and C the cell reads "A +2 ▾"; only the first name is shown.
                return bots.Count == 1 ? (bots[0] + " ▾")
                                       : (bots[0] + " +" + (bots.Count - 1) + " ▾");
            }
        }
        private bool isMaster; private bool isSlave; private int dayOps; private int dayContracts;
        private double pnlTotal; private double pnlRealized; private double pnlFloating; private double accountTotal;
        private List<string> bots;                  // null / vacía = TODOS
        /// <summary>
        /// Each of these setters raises its event only when the value actually differs, and doubles
        /// are compared exactly.
        /// </summary>
        public int DayOps { get { return dayOps; } set { if (dayOps != value) { dayOps = value; OnPropertyChanged("DayOps"); } } }
        public int DayContracts { get { return dayContracts; } set { if (dayContracts != value) { dayContracts = value; OnPropertyChanged("DayContracts"); } } }
        public double PnlTotal { get { return pnlTotal; } set { if (pnlTotal != value) { pnlTotal = value; OnPropertyChanged("PnlTotal"); } } }
        public double PnlRealized { get { return pnlRealized; } set { if (pnlRealized != value) { pnlRealized = value; OnPropertyChanged("PnlRealized"); } } }
        public double PnlFloating { get { return pnlFloating; } set { if (pnlFloating != value) { pnlFloating = value; OnPropertyChanged("PnlFloating"); } } }
        public double AccountTotal { get { return accountTotal; } set { if (accountTotal != value) { accountTotal = value; OnPropertyChanged("AccountTotal"); } } }

        // ===== Master / Esclava =====
        // La UI usa SIEMPRE el setter; el interno IsMasterSilent evita bucle
        // al propagar por código (exclusividad sin recursión).
        public bool IsMaster
        {
            get { return isMaster; }
            set
            {
                if (isMaster == value) return;
                isMaster = value; OnPropertyChanged("IsMaster"); OnPropertyChanged("Rol");
                // Turning master on clears IsSlave through its setter, which raises IsSlave and
                // Rol too; turning master off leaves IsSlave unchanged.
                if (value) IsSlave = false;   // exclusividad: una sola master
            }
        }
        /// <summary>
        /// Rol is computed and has no backing field, so the role setters raise it by name; master
        /// wins if both flags were set.
        /// </summary>
        public string Rol { get { return IsMaster ? "MASTER" : (IsSlave ? "ESCLAVA" : "—"); } }
        private double ratio = 1.0;
        public double Ratio { get { return ratio; } set { if (ratio != value) { ratio = value; OnPropertyChanged("Ratio"); } } }
        private bool isActive = true;
        public bool IsActive { get { return isActive; } set { if (isActive != value) { isActive = value; OnPropertyChanged("IsActive"); } } }

        public bool IsSlave
        {
            get { return isSlave; }
            set { if (isSlave != value) { isSlave = value; OnPropertyChanged("IsSlave"); OnPropertyChanged("Rol"); } }
        }
        /// <summary>
        /// Changes the flag without the IsSlave clearing the IsMaster setter does and raises only
        /// IsMaster, not Rol.
        /// </summary>
        public void IsMasterSilent(bool v) { if (isMaster != v) { isMaster = v; OnPropertyChanged("IsMaster"); } }

        // ===== SPARKLINE: histórico real de la curva de PnL =====
        public readonly List<KeyValuePair<DateTime, double>> Historial =
            new List<KeyValuePair<DateTime, double>>();
        private System.Windows.Media.PointCollection sparkPoints = new System.Windows.Media.PointCollection();
        public System.Windows.Media.PointCollection SparkPoints
        {
            get { return sparkPoints; }
            // There is no equality check here, so assigning a new collection always refreshes the
            // bound view.
            set { sparkPoints = value; OnPropertyChanged("SparkPoints"); }
        }
        // Muestreo ≥5s, ventana 1 h.
        public int LastExecCount { get; set; } = -1;   // -1 = primer tick

        public void RegistrarMuestra(double pnl)
        {
            var ahora = DateTime.Now;
            if (Historial.Count > 0)
            {
                var ult = Historial[Historial.Count - 1].Key;
                // A sample less than 5 seconds after the last one is dropped entirely, so neither
                // the publish call nor the polyline update runs.
                if ((ahora - ult).TotalSeconds < 5) return;
            }
            Historial.Add(new KeyValuePair<DateTime, double>(ahora, pnl));
            JBHistorial.PublicarConteo(Name, DayOps, DayContracts);
            // 720 samples covers one hour at 5 seconds; at most one oldest entry is removed per
            // accepted sample.
            if (Historial.Count > 720) Historial.RemoveAt(0);   // red de memoria (1 h a 5s)

            // Polilínea normalizada del PnL: ventana de las últimas 60 muestras.
            const double W = 64, H = 16;
            var pc = new System.Windows.Media.PointCollection();
            int n = Historial.Count, ini = Math.Max(0, n - 60);
            int span = n - ini;
            double mn = double.MaxValue, mx = double.MinValue;
            for (int i = ini; i < n; i++)
            {
                double v = Historial[i].Value;
                if (v < mn) mn = v;
                if (v > mx) mx = v;
            }
            // A flat series is widened by 1 on each side to avoid dividing by zero: all values at
            // 50 give the range 49 to 51 and a y of 9.
            if (mx - mn < 1e-9) { mn -= 1; mx += 1; }
            for (int i = ini; i < n; i++)
            {
                // Points spread across 0 to 64; with a single sample Math.Max keeps the divisor at
                // 1 and x is 0. With 60 samples the step is 64/59.
                double x = (i - ini) * W / Math.Max(1, span - 1);
                // Screen y grows downward, so the minimum maps to 16 and the maximum to 2. With a
                // range of -100 to 100, a value of 0 gives 16 - 0.5 × 14 = 9.
                double y = H - (Historial[i].Value - mn) / (mx - mn) * (H - 2);
                pc.Add(new System.Windows.Point(x, y));
            }
            SparkPoints = pc;
        }

        // Tope diario: texto a mostrar y marca de límite alcanzado.
        private string topeTexto = "—";
        public string TopeTexto
        {
            get { return topeTexto; }
            set { if (topeTexto != value) { topeTexto = value; OnPropertyChanged("TopeTexto"); } }
        }
        private bool topeAlLimite;
        public bool TopeAlLimite
        {
            get { return topeAlLimite; }
            set { if (topeAlLimite != value) { topeAlLimite = value; OnPropertyChanged("TopeAlLimite"); } }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no handlers attached nothing happens; the name passed is what the view matches
        /// against its bindings.
        /// </summary>
        protected void OnPropertyChanged(string p) { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(p)); }
    }
}
