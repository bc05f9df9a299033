using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace NinjaTrader.NinjaScript.AddOns
{
    /// <summary>
    /// Registro de P&amp;L por cuenta, en CSV, en Documentos\NinjaTrader 8\TorbeTro\historial\.
    /// </summary>
    public static class JBHistorial
    {
        public const string CABECERA = "fecha;pnl_total;realizado;flotante;saldo;operaciones;contratos";

        public static string Carpeta()
        {
            string c = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                    "NinjaTrader 8", "TorbeTro", "historial");
            // Creation errors are swallowed; the path is returned anyway and later file calls fail
            // inside their own try blocks.
            try { if (!Directory.Exists(c)) Directory.CreateDirectory(c); } catch { }
            return c;
        }

        private static string Limpio(string cuenta)
        {
            var sb = new System.Text.StringBuilder();
            // A null account falls back to "cuenta"; each invalid file-name char becomes '_', so
            // names differing only in such chars share one CSV.
            foreach (char ch in (cuenta ?? "cuenta"))
                sb.Append(Array.IndexOf(Path.GetInvalidFileNameChars(), ch) >= 0 ? '_' : ch);
            return sb.ToString();
        }

        public static string Ruta(string cuenta)
        {
            return Path.Combine(Carpeta(), Limpio(cuenta) + ".csv");
        }

        /// <summary>Añade un punto a la serie de la cuenta.</summary>
        public static void Anotar(string cuenta, DateTime t, double total, double real, double flot, double saldo, int ops, int cts)
        {
            try
            {
                string f = Ruta(cuenta);
                // Checked before writing, so the header goes only into a file that did not exist
                // yet; a file removed between calls gets a new header.
                bool nuevo = !File.Exists(f);
                // Invariant culture keeps '.' as decimal mark, so values like 1234.50 never clash
                // with the ';' separator and read back in Leer.
                var ci = CultureInfo.InvariantCulture;
                string linea = string.Join(";", new[] {
                    t.ToString("yyyy-MM-dd HH:mm:ss", ci),
                    total.ToString("0.00", ci), real.ToString("0.00", ci), flot.ToString("0.00", ci),
                    saldo.ToString("0.00", ci), ops.ToString(ci), cts.ToString(ci) });
                // Header then data line in two appends; a failure in between leaves a file with
                // header only, which Leer reads as empty.
                if (nuevo) File.AppendAllText(f, CABECERA + Environment.NewLine);
                File.AppendAllText(f, linea + Environment.NewLine);
            }
            catch { }
        }

        // Publica el último conteo (operaciones, contratos) de la cuenta, solo en memoria.
        public static void PublicarConteo(string cuenta, int ops, int cts)
        {
            if (string.IsNullOrEmpty(cuenta)) return;
            // Each call replaces the pair; the lock guards the shared dictionary, which has no
            // other synchronization.
            lock (conteo) conteo[cuenta] = new[] { ops, cts };
        }

        public static int[] LeerConteo(string cuenta)
        {
            // Unknown or null account yields {0, 0}; the stored array itself is returned, not a
            // copy.
            lock (conteo) return conteo.TryGetValue(cuenta ?? "", out int[] v) ? v : new[] { 0, 0 };
        }

        /// <summary>Toda la serie de una cuenta, en orden. Si no hay fichero, lista vacía.</summary>
        public static List<Punto> Leer(string cuenta)
        {
            var lista = new List<Punto>();
            try
            {
                string f = Ruta(cuenta);
                if (!File.Exists(f)) return lista;
                var ci = CultureInfo.InvariantCulture;
                foreach (string linea in File.ReadAllLines(f))
                {
                    // Skips blank lines and the header, which is the only line starting with
                    // "fecha".
                    if (string.IsNullOrWhiteSpace(linea) || linea.StartsWith("fecha")) continue;
                    string[] c = linea.Split(';');
                    // Rows with fewer than 7 fields or an unreadable date are dropped; a bad
                    // number just leaves 0 in that field.
                    if (c.Length < 7) continue;
                    if (!DateTime.TryParse(c[0], ci, DateTimeStyles.None, out DateTime t)) continue;
                    double.TryParse(c[1], NumberStyles.Any, ci, out double tot);
                    double.TryParse(c[2], NumberStyles.Any, ci, out double re);
                    double.TryParse(c[3], NumberStyles.Any, ci, out double fl);
                    double.TryParse(c[4], NumberStyles.Any, ci, out double sa);
                    // Integers parse with the current culture, unlike the doubles above.
                    int.TryParse(c[5], out int ops);
                    int.TryParse(c[6], out int ct);
                    lista.Add(new Punto { T = t, Total = tot, Real = re, Flot = fl, Saldo = sa, Ops = ops, Cts = ct });
                }
            }
            catch { }
            return lista;
        }

        private static readonly Dictionary<string, int[]> conteo = new Dictionary<string, int[]>();

        public class Punto
        {
            public DateTime T;
            public double Total, Real, Flot, Saldo;
            public int Ops, Cts;
        }
    }

    // JBContratos — clasificación Micro/Mini del contrato de futuros.
    // MICRO = raíz de la lista cerrada de micros, o "M" + raíz grande conocida;
    // MINI = cualquier otra cosa.
    public static class JBContratos
    {
        // Micros del CME (lista cerrada, no por prefijo)
        private static readonly HashSet<string> Micros = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            // Indices
            "MNQ","MES","MYM","M2K",
            // Metales
            "MGC","SIL","MHG",
            // Energia
            "MCL","MNG","MRB","MHO",
            // Divisas
            "MAL","MPL","M6A","M6B","M6C","M6E","M6J","M6S","MIR","MSF","MJY","MBT","MET","MBC","MRE",
            // Tasa de interes
            "10Y","2YY","5YY","30Y",
            // Grano
            "MZC","MZS","MZW",
            // Crypto
            "XC","XK","XW",
        };
        // Raiz "Grande" de los CME Group (lista cerrada)
        private static readonly HashSet<string> RaicesGrandes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            // Indices
            "NQ","ES","YM","RTY","2K",
            // Metales
            "GC","SI","HG",
            // Energia
            "CL","NG","RB","HO","PL","PA",
            // Divisas
            "AL","6A","6B","6C","6E","6J","6S","6M","6N","6L","6Z",
            // Grano
            "ZC","ZS","ZW","ZL","ZM",
            // Tasa de interes
            "ZN","ZB","ZF","ZT","GE",
            // Crypto
            "BTC","ETH",
        };

        // Devuelve true si la raiz del simbolo corresponde a un micro-futuro
        public static bool EsMicro(string raiz)
        {
            // Empty or whitespace roots count as MINI.
            if (string.IsNullOrWhiteSpace(raiz)) return false;
            string s = raiz.Trim();
            if (Micros.Contains(s)) return true;  // ya es la raiz Micro (MNQ, MES, SIL...)
            // An "M" prefix makes a micro only when the rest is a known large root: "MNQ" hits the
            // list, "MCL" too, while "MX" stays MINI.
            if (s.Length > 1 && (s[0]=='M'||s[0]=='m') && RaicesGrandes.Contains(s.Substring(1))) return true;
            return false;
        }

        // Micro = topeMicros; cualquier otro = topeMinis
        public static int TopeDe(string raiz, int topeMicros, int topeMinis)
        {
            // Anything not recognized as micro, including unknown symbols, gets the Minis cap.
            if (!EsMicro(raiz)) return topeMinis;
            return topeMicros;
        }

        public static string Etiqueta(string raiz) => EsMicro(raiz) ? "MICRO" : "MINI";
    }
}
