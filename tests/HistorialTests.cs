/*
 * Tests the per-account history of JBHistorial. Anotar appends semicolon-separated rows under a
 * header, Leer parses them back, Ruta builds the file path from the account name, and
 * PublicarConteo/LeerConteo keep the latest pair of counts per account. Each test instance uses a
 * fresh random account name so files never collide, and Dispose deletes that account's file
 * afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using NinjaTrader.NinjaScript.AddOns;
using Xunit;

namespace ElbenoReplicatorBots.Tests
{
    // JBHistorial escribe en la carpeta Personal del usuario: test.runsettings pone HOME en una
    // carpeta temporal antes de arrancar el proceso de pruebas (Mono lee HOME al arrancar), asi
    // la prueba nunca toca la del usuario. Si no lo esta, falla antes de escribir nada.
    public class HistorialTests : IDisposable
    {
        /// <summary>
        /// "N" format gives 32 hex digits with no dashes. The name is unique per instance and holds
        /// no character that Ruta would replace.
        /// </summary>
        private readonly string cuenta = "Cta-" + Guid.NewGuid().ToString("N");

        public HistorialTests()
        {
            string home = Environment.GetEnvironmentVariable("HOME");
            Assert.False(string.IsNullOrEmpty(home));
            // Checking for the test folder name, not just a non-empty HOME, stops a run that
            // inherited the user's real HOME.
            Assert.Contains("elbeno-replicator-bots-tests", home);
            Assert.Equal(home, Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        }

        /// <summary>
        /// Any exception from the delete is ignored, so cleanup never hides the test's own result.
        /// </summary>
        public void Dispose() { try { File.Delete(JBHistorial.Ruta(cuenta)); } catch { } }

        [Fact]
        public void AnotarEscribeCabeceraUnaVezYCulturaInvariante()
        {
            var antes = Thread.CurrentThread.CurrentCulture;
            // Spanish culture writes a comma as the decimal separator, so any formatting that
            // follows the current culture would break the expected rows, which use a point.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            try
            {
                // Decimals are written with two places (1234.5 becomes 1234.50, -20 becomes
                // -20.00), while the two trailing integers are written as they are.
                JBHistorial.Anotar(cuenta, new DateTime(2026, 3, 4, 9, 5, 7), 1234.5, 1000, 234.5, 50000.25, 3, 12);
                JBHistorial.Anotar(cuenta, new DateTime(2026, 3, 4, 9, 6, 7), -20, -20, 0, 49980, 4, 13);
            }
            finally { Thread.CurrentThread.CurrentCulture = antes; }
            // Exactly three lines show that the header was written only on the first call, not
            // before each row.
            string[] lineas = File.ReadAllLines(JBHistorial.Ruta(cuenta));
            Assert.Equal(new[] {
                JBHistorial.CABECERA,
                "2026-03-04 09:05:07;1234.50;1000.00;234.50;50000.25;3;12",
                "2026-03-04 09:06:07;-20.00;-20.00;0.00;49980.00;4;13" }, lineas);
        }

        [Fact]
        public void LeerDevuelveLosPuntosEnOrdenYSaltaLineasMalas()
        {
            // Only the first and last data rows are well formed. The empty line, the three-field
            // line and the line with a bad date must be skipped without throwing.
            File.WriteAllLines(JBHistorial.Ruta(cuenta), new[] {
                JBHistorial.CABECERA,
                "2026-01-02 10:00:00;5.00;5.00;0.00;100.00;1;2",
                "",
                "2026-01-02 10:01:00;5.00;5.00",          // corta
                "no-es-fecha;1;1;1;1;1;1",                 // sin fecha
                "2026-01-02 10:02:00;-7.25;-8.00;0.75;92.00;2;3",
            });
            var puntos = JBHistorial.Leer(cuenta);
            Assert.Equal(2, puntos.Count);
            Assert.Equal(new DateTime(2026, 1, 2, 10, 0, 0), puntos[0].T);
            Assert.Equal(5.0, puntos[0].Total);
            Assert.Equal(-7.25, puntos[1].Total);
            Assert.Equal(0.75, puntos[1].Flot);
            Assert.Equal(92.0, puntos[1].Saldo);
            Assert.Equal(3, puntos[1].Cts);
            // An account with no file gives an empty list, not an exception.
            Assert.Empty(JBHistorial.Leer("sin fichero"));
        }

        [Fact]
        public void RutaCambiaLosCaracteresInvalidosPorGuion()
        {
            // The slash and the NUL character each become an underscore, and .csv is appended.
            string nombre = Path.GetFileName(JBHistorial.Ruta("a/b\0c"));
            Assert.Equal("a_b_c.csv", nombre);
        }

        [Fact]
        public void ConteoPublicadoSeLeeYLaCuentaDesconocidaDaCero()
        {
            JBHistorial.PublicarConteo("ConteoX", 2, 7);
            JBHistorial.PublicarConteo("ConteoX", 3, 9);
            // The second publish for the same account replaces the first, so only the latest pair
            // comes back.
            Assert.Equal(new[] { 3, 9 }, JBHistorial.LeerConteo("ConteoX"));
            Assert.Equal(new[] { 0, 0 }, JBHistorial.LeerConteo("nadie"));
            // Both an unknown name and null give the pair 0, 0.
            Assert.Equal(new[] { 0, 0 }, JBHistorial.LeerConteo(null));
        }
    }
}
