/*
 * Holds the replicator settings: a master name, a list of slaves each with a ratio and an active
 * flag, and limits such as the account loss cap, emergency stop ticks and per-type contract caps.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace NinjaTrader.NinjaScript.AddOns
{
    // Configuracion del replicador.
    public class ReplicatorConfig
    {
        public bool Enabled { get; set; } = true;
        public string Master { get; set; } = "";
        /// <summary>
        /// Starts as an empty list rather than null, so callers can iterate it without a check.
        /// </summary>
        public List<SlaveCfg> Slaves { get; set; } = new List<SlaveCfg>();
        public bool PorteroSinAtm { get; set; } = true;

        public string Instrumentos { get; set; } = "";
        public bool UsarMinis { get; set; } = true;
        public bool UsarMicros { get; set; } = true;
        public string Idioma { get; set; } = "ES";
        public string Licencia { get; set; } = "";

        // Tapon DD cuenta (USD).
        public double MaxPerdidaCuenta { get; set; } = 0;
        // Ticks del SL de emergencia.
        public int SlEmergenciaTicks { get; set; }
        // Topes de contratos por tipo de instrumento.
        public int TopeMicros { get; set; } = 0;
        public int TopeMinis { get; set; } = 0;

        public static ReplicatorConfig Default()
        {
            // Unlike a plain new instance, this one has Enabled set to false; every other property
            // keeps its declared default.
            return new ReplicatorConfig { Enabled = false, Master = "", Slaves = new List<SlaveCfg>() };
        }
    }

    public class SlaveCfg
    {
        public string Name { get; set; }
        public double Ratio { get; set; } = 1.0;
        public bool Active { get; set; } = true;
    }
}
