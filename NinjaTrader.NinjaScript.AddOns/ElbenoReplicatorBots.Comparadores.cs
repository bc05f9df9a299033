/*
 * Small predicate objects hold a value in a public field and test orders or slave bindings against
 * it, so the field must be set before the test method runs.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NinjaTrader.Cbi;
using NinjaTrader.NinjaScript;

namespace NinjaTrader.NinjaScript.AddOns
{
    public partial class ElbenoReplicatorBots : AddOnBase
    {
        /// <summary>
        /// String == compares by value; if kv is left default its Key is null, so only orders whose
        /// KeyOf returns null match.
        /// </summary>
        private sealed class OrderKeyMatch { public KeyValuePair<string, System.Collections.Generic.List<Order>> kv; public OrderKeyMatch(){} internal bool MatchesKey(Order o){return ElbenoReplicatorBots.KeyOf(o)==kv.Key;} }
        /// <summary>
        /// Same test as OrderKeyMatch.
        /// </summary>
        private sealed class OrderKeyFilter { public KeyValuePair<string, System.Collections.Generic.List<Order>> kv; public OrderKeyFilter(){} internal bool MatchesKey(Order o){return ElbenoReplicatorBots.KeyOf(o)==kv.Key;} }
        private sealed class OrderKeyCheck { public KeyValuePair<string, System.Collections.Generic.List<Order>> kv; public OrderKeyCheck(){} internal bool MatchesKey(Order o){return ElbenoReplicatorBots.KeyOf(o)==kv.Key;} }
        /// <summary>
        /// The object casts force reference comparison, so only the same Account instance matches,
        /// never an equal copy.
        /// </summary>
        private sealed class AccountBindingMatch { public Account acc; public AccountBindingMatch(){} internal bool MatchesAccount(SlaveBinding s){return (object)s.Account==(object)acc;} }
    }
}
