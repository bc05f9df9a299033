/*
 * Tests the translation tables JBTexts (AddOn) and JRTexts (sibling copier). T returns a Spanish
 * key unchanged under ES and its English text under EN. It falls back to the key when the language
 * or the entry is missing. Lang is static, so each class resets it to ES in Dispose after every
 * test.
 */
using System;
using NinjaTrader.NinjaScript.AddOns;
using Xunit;

namespace ElbenoReplicatorBots.Tests
{
    // JBTexts.Lang es estatico: todas las pruebas que lo tocan viven en esta clase (sin paralelo).
    public class JBTextsTests : IDisposable
    {
        public void Dispose() { JBTexts.Lang = "ES"; }

        [Fact]
        public void EnEspanolDevuelveLaClaveTalCual()
        {
            JBTexts.Lang = "ES";
            Assert.Equal("TOPE DE CONTRATOS ALCANZADO", JBTexts.T("TOPE DE CONTRATOS ALCANZADO"));
        }

        [Fact]
        public void EnInglesTraduceLaClave()
        {
            JBTexts.Lang = "EN";
            Assert.Equal("CONTRACT CAP REACHED", JBTexts.T("TOPE DE CONTRATOS ALCANZADO"));
            Assert.Equal("  (blocked)", JBTexts.T("  (bloqueada)"));
        }

        /// <summary>
        /// The cases fall back for three different reasons: a key no table holds, an unknown
        /// language code, and a lowercase code. The last shows that the language match is
        /// case-sensitive.
        /// </summary>
        [Theory]
        [InlineData("EN", "texto que ninguna tabla tiene")]
        [InlineData("XX", "TOPE DE CONTRATOS ALCANZADO")]
        [InlineData("en", "TOPE DE CONTRATOS ALCANZADO")]
        public void SinTraduccionCaeAlEspanol(string idioma, string texto)
        {
            JBTexts.Lang = idioma;
            Assert.Equal(texto, JBTexts.T(texto));
        }

        [Fact]
        public void LaTraduccionConservaLosHuecosDeFormato()
        {
            JBTexts.Lang = "EN";
            // Under {0:0}, 150.4 rounds to 150 and 30.2 to 30. The English text must therefore
            // keep all three placeholders with the same formats.
            string s = string.Format(JBTexts.T("Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%"), 150.4, 500, 30.2);
            Assert.Equal("Daily loss cap: -150 $ of -500 $ · 30%", s);
        }
    }

    public class JRTextsTests : IDisposable
    {
        public void Dispose() { JRTexts.Lang = "ES"; }

        [Fact]
        public void TraduceYCaeAlEspanol()
        {
            JRTexts.Lang = "ES";
            Assert.Equal("TOPE DE CONTRATOS ALCANZADO", JRTexts.T("TOPE DE CONTRATOS ALCANZADO"));
            JRTexts.Lang = "EN";
            Assert.Equal("CONTRACT CAP REACHED", JRTexts.T("TOPE DE CONTRATOS ALCANZADO"));
            Assert.Equal("no existe", JRTexts.T("no existe"));
            // JRTexts does not recognise lowercase en either, and falls back to the Spanish key.
            JRTexts.Lang = "en";
            Assert.Equal("TOPE DE CONTRATOS ALCANZADO", JRTexts.T("TOPE DE CONTRATOS ALCANZADO"));
        }
    }
}
