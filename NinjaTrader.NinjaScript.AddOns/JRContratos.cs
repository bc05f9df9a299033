/*
 * Decides whether a contract root is micro by a case-insensitive lookup in two fixed sets, and
 * turns that result into a cap or a label. TopeDe and Etiqueta both rely on EsMicro, so any root
 * it rejects (unknown, empty, null or whitespace) gets the mini cap and the "MINI" label.
 */
using System;
using System.Collections.Generic;

namespace NinjaTrader.NinjaScript.AddOns
{
    // Clasifica las raices de contratos como MICRO o MINI y devuelve el tope que corresponde.
    public static class JRContratos
    {
        private static readonly HashSet<string> Micros = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "MNQ","MES","MYM","M2K","MGC","SIL","MHG","MCL","MNG","MRB","MHO","MAL","MPL",
            "M6A","M6B","M6C","M6E","M6J","M6S","MIR","MSF","MJY","MBT","MET","MBC","MRE",
            "10Y","2YY","5YY","30Y","MZC","MZS","MZW","XC","XK","XW"
        };
        private static readonly HashSet<string> RaicesGrandes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "NQ","ES","YM","RTY","2K","GC","SI","HG","CL","NG","RB","HO","PL","PA","AL",
            "6A","6B","6C","6E","6J","6S","6M","6N","6L","6Z","ZC","ZS","ZW","ZL","ZM",
            "ZN","ZB","ZF","ZT","GE","BTC","ETH"
        };

        public static bool EsMicro(string raiz)
        {
            if (string.IsNullOrWhiteSpace(raiz)) return false;
            // Trimming lets " MES " match, and both sets ignore case, so "mes" matches too.
            var r = raiz.Trim();
            if (Micros.Contains(r)) return true; // raiz directa micro
            // A root not listed as micro still counts if it is M plus a large root: "M6N" is not
            // in Micros, but "6N" is in RaicesGrandes, so it is micro. The length check stops a
            // lone "M" from being looked up as an empty string.
            if (r.Length > 1 && (r[0]=='M' || r[0]=='m'))
                if (RaicesGrandes.Contains(r.Substring(1))) return true; // prefijo M sobre grande
            return false;
        }

        public static int TopeDe(string raiz, int topeMicros, int topeMinis)
        {
            return EsMicro(raiz) ? topeMicros : topeMinis;
        }

        public static string Etiqueta(string raiz)
        {
            return EsMicro(raiz) ? "MICRO" : "MINI";
        }
    }
}
