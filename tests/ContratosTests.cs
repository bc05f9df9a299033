using System;
using NinjaTrader.NinjaScript.AddOns;
using Xunit;

namespace ElbenoReplicatorBots.Tests
{
    // Las dos copias de la clasificacion (JBContratos del AddOn y JRContratos del copiador
    // hermano) tienen que dar lo mismo.
    public class ContratosTests
    {
        public static readonly object[][] Casos =
        {
            new object[] { "MNQ", true },    // micro de la lista
            new object[] { "MZN", true },    // "M" + raiz grande conocida
            new object[] { "mes", true },    // sin distinguir mayusculas
            new object[] { " MNQ ", true },  // se recorta
            new object[] { "ES", false },    // raiz grande
            new object[] { "MX", false },    // "M" + algo que no es raiz grande
            new object[] { "M", false },
            new object[] { "  ", false },
            new object[] { null, false },
        };

        [Theory, MemberData(nameof(Casos))]
        public void ClasificaMicroOMini(string raiz, bool micro)
        {
            Func<string, bool>[] esMicro = { JBContratos.EsMicro, JRContratos.EsMicro };
            Func<string, int, int, int>[] topeDe = { JBContratos.TopeDe, JRContratos.TopeDe };
            Func<string, string>[] etiqueta = { JBContratos.Etiqueta, JRContratos.Etiqueta };
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(micro, esMicro[i](raiz));
                Assert.Equal(micro ? 30 : 3, topeDe[i](raiz, 30, 3));
                Assert.Equal(micro ? "MICRO" : "MINI", etiqueta[i](raiz));
            }
        }
    }
}
