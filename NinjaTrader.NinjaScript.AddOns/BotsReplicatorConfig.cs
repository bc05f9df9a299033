using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace NinjaTrader.NinjaScript.AddOns
{
    /// <summary>
    /// Per-follower settings; Bots lists strategy names enabled for this follower, and null is a
    /// possible value since it has no initializer.
    /// </summary>
    public class BotsSlaveCfg
    {
        public string Name { get; set; }
        public double Ratio { get; set; } = 1.0;
        public bool Active { get; set; } = true;
        public List<string> Bots { get; set; }     // strategy names enabled on this slave
    }

    public class BotsReplicatorConfig
    {
        public bool Enabled { get; set; } = true;
        public string Master { get; set; } = "";
        public List<BotsSlaveCfg> Slaves { get; set; } = new List<BotsSlaveCfg>();
        // copiar SL/TP aunque la entrada no se replique
        public bool PorteroSinAtm { get; set; } = true;
        // estrategias (bots) a copiar: nombre tal como lo lleva la instancia -> copiar o no
        public Dictionary<string,bool> Estrategias { get; set; } = new Dictionary<string,bool>();
        // instrumentos a replicar, separados por coma (en blanco = todos)
        public string Instrumentos { get; set; } = "";
        // que contratos copiar: Minis, Micros o ambos
        public bool UsarMinis { get; set; } = true;
        public bool UsarMicros { get; set; } = true;
        // limites de seguridad global
        public double MaxPerdidaCuenta { get; set; } = 0;   // USD, 0 = off
        public int SlEmergenciaTicks { get; set; } = 0;     // ticks, 0 = off
        // idioma del panel (ES/EN)
        public string Idioma { get; set; } = "ES";
        public string Licencia { get; set; } = "";

        /// <summary>
        /// TopeMicros and TopeMinis have no initializer, so a fresh or default config starts both
        /// at 0.
        /// </summary>
        public int TopeMicros { get; set; } // tope de Micros que se inyecta a los esclavos
        public int TopeMinis { get; set; }  // tope de Minis que se inyecta a los esclavos

        // Config por defecto — SIN cuenta maestra/esclavas predefinidas. El usuario
        // debe elegir su propia cuenta maestra y sus esclavas desde el panel.
        public static BotsReplicatorConfig Default()
        {
            // Slaves is rebuilt empty and Master blank so the defaults carry no account; the user
            // must pick them in the panel.
            var c = new BotsReplicatorConfig();
            // Default() starts disabled, unlike a plain new instance, whose Enabled is true.
            c.Enabled = false;          // empieza OFF
            c.Master = "";
            c.Slaves = new List<BotsSlaveCfg>();
            return c;
        }
    }
}
