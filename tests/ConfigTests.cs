/*
 * Tests the configuration classes of the AddOn and of its sibling copier. Default() must give a
 * disabled setup with an empty master and no slaves, while a plain constructor starts enabled. A
 * JSON round trip through JavaScriptSerializer must keep every field.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;
using NinjaTrader.NinjaScript.AddOns;
using Xunit;

namespace ElbenoReplicatorBots.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void DefaultEmpiezaApagadoYSinCuentas()
        {
            var d = BotsReplicatorConfig.Default();
            Assert.False(d.Enabled);
            Assert.Equal("", d.Master);
            Assert.Empty(d.Slaves);
            // Default() and the parameterless constructor disagree on Enabled, and the test pins
            // both values. A config made with new is switched on; one from Default() starts off.
            Assert.True(new BotsReplicatorConfig().Enabled);

            var r = ReplicatorConfig.Default();
            Assert.False(r.Enabled);
            Assert.Equal("", r.Master);
            Assert.Empty(r.Slaves);
            Assert.True(new ReplicatorConfig().Enabled);
        }

        // Es el formato que LoadConfig/SaveConfig escriben con JavaScriptSerializer.
        [Fact]
        public void IdaYVueltaJsonConservaCadaCampo()
        {
            var c = new BotsReplicatorConfig
            {
                Enabled = false, Master = "Sim101", PorteroSinAtm = false, Instrumentos = "MNQ,MES",
                UsarMinis = false, UsarMicros = true, MaxPerdidaCuenta = 750.5, SlEmergenciaTicks = 40,
                Idioma = "EN", Licencia = "JG-1", TopeMicros = 30, TopeMinis = 3,
                Slaves = new List<BotsSlaveCfg> {
                    new BotsSlaveCfg { Name = "Sim102", Ratio = 0.5, Active = false, Bots = new List<string> { "BotA", "BotB" } },
                    new BotsSlaveCfg { Name = "Sim103" } },
                Estrategias = new Dictionary<string, bool> { { "BotA", true }, { "BotB", false } }
            };
            var ser = new JavaScriptSerializer();
            string json = ser.Serialize(c);
            var v = ser.Deserialize<BotsReplicatorConfig>(json);
            // Reserializing and comparing text with the first serialization catches any field that
            // is dropped or altered on the way back, without naming each field. The asserts after
            // it spot-check a few values.
            Assert.Equal(json, ser.Serialize(v));
            Assert.Equal(0.5, v.Slaves[0].Ratio);
            Assert.Equal(new[] { "BotA", "BotB" }, v.Slaves[0].Bots);
            // Sim103 was built without Bots, so its list must come back as null and not as an
            // empty list.
            Assert.Null(v.Slaves[1].Bots);
            Assert.False(v.Estrategias["BotB"]);

            var r = new ReplicatorConfig { Enabled = false, Master = "M", Instrumentos = "MGC", UsarMinis = false,
                Idioma = "DE", Licencia = "L", MaxPerdidaCuenta = 300, SlEmergenciaTicks = 8, TopeMicros = 20, TopeMinis = 2,
                PorteroSinAtm = false, Slaves = new List<SlaveCfg> { new SlaveCfg { Name = "S", Ratio = 2, Active = false } } };
            string jr = ser.Serialize(r);
            Assert.Equal(jr, ser.Serialize(ser.Deserialize<ReplicatorConfig>(jr)));
            // The whole-number ratio 2 must come back as 2.0 in a double field.
            Assert.Equal(2.0, ser.Deserialize<ReplicatorConfig>(jr).Slaves[0].Ratio);
        }
    }
}
