/*
 * Maps Spanish interface strings to one of ten other languages, chosen by the shared static field
 * Lang. Callers pass the Spanish text itself to T, which uses it as the lookup key. T first uses
 * Lang to find that language's table in DICTS, then looks up the Spanish text in that table. Each
 * table is a plain Dictionary<string,string> built by a collection initializer when the class is
 * first used, and nothing changes it afterwards. The only runtime state is Lang, so a change to it
 * takes effect on the next call to T.
 */
#region Using declarations
using System;
using System.Collections.Generic;
#endregion

namespace NinjaTrader.NinjaScript.AddOns
{
    /// <summary>
    /// Textos del panel en 11 idiomas.
    ///
    /// El español es la clave y el idioma por defecto: cada T("texto") devuelve el
    /// mismo texto en español, así el guardián se comporta igual que con el idioma
    /// ES elegido. En los demás idiomas busca su traducción y, si falta, cae al
    /// español. Así nunca sale un hueco en blanco.
    /// </summary>
    public static class JRTexts
    {
        /// <summary>
        /// Language code shared by every caller, since it is static. It must match a key in DICTS
        /// exactly: the default string comparer is ordinal and case-sensitive, so "EN" finds the
        /// English table but "en" finds nothing and T returns the Spanish text. Any code not
        /// listed, such as "JA", also yields Spanish. Lang must not be null. With Lang null, the
        /// check in T is false and DICTS.TryGetValue(null, ...) throws ArgumentNullException.
        /// Changing Lang affects only later calls to T. Strings already returned and shown stay as
        /// they were.
        /// </summary>
        public static string Lang = "ES";

        /// <summary>
        /// The argument is the Spanish text and the result is the text to display. Lookups are
        /// exact, ordinal matches on the whole string, including accents, emoji, leading spaces and
        /// embedded "\n". For example, "Cuantas veces se multiplica…" is stored without an accent,
        /// so a caller passing "Cuántas" gets no match and receives its own argument back.
        /// Placeholders such as {0} or {0:0} appear in both the key and every stored value. This
        /// means the returned template takes the same format arguments in any language.
        /// </summary>
        public static string T(string es)
        {
            // A null argument comes back as null whatever Lang is, so no dictionary lookup ever
            // sees a null key. When Lang is "ES" the method returns at once. This skips both
            // lookups, and DICTS has no "ES" entry anyway.
            if (es == null || Lang == "ES") return es;
            // Receives the table for the current language from the first TryGetValue. It is left
            // null when Lang is not a key in DICTS.
            Dictionary<string, string> d;
            // Receives the translated value from the second TryGetValue. It is only read when that
            // lookup succeeds.
            string v;
            // Both lookups must succeed. Because && short-circuits, d is only used after DICTS has
            // produced it. Worked case: with Lang = "DE", T("REARMAR TOPE") finds the DE table,
            // then the key, and returns "LIMIT NEU SCHARFEN". With Lang = "EN", T("SIEMPRE
            // ACTIVO") finds the EN table, but that key exists only in some tables (FR, DE, IT,
            // PT). So the second lookup fails and control falls through.
            if (DICTS.TryGetValue(Lang, out d) && d.TryGetValue(es, out v)) return v;
            // Reached when Lang names no table or the table lacks this key. The caller's own
            // Spanish string is returned unchanged, never null or an empty string.
            return es;
        }

        /// <summary>
        /// English table. Each pair is {Spanish key, English value}, added through the collection
        /// initializer's Add. A repeated key would make Add throw ArgumentException while the
        /// static fields are being set up. That surfaces as a TypeInitializationException on the
        /// first use of JRTexts, including the first T call. Keys must be copied exactly from the
        /// Spanish text that callers pass. Example: with Lang = "EN", T("SÍ") returns "YES", and
        /// T("Ops") returns "Trades". Some values equal their keys, such as "Master" or "MINIS".
        /// These still count as hits and return the stored string.
        /// </summary>
        private static readonly Dictionary<string, string> EN = new Dictionary<string, string> { {
"VIGILANDO",
"WATCHING" }, {
"sin replicar — el tope sigue activo",
"not replicating - the cap is still on" }, {
"Cuentas sin cupo hoy",
"Accounts out of quota today" }, {
"Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.",
"Those accounts stop receiving until you rearm. The rest keep trading." }, {
"Por cuenta y dia",
"Per account and day" }, {
"Cupo hoy",
"Today's quota" }, {
"Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.",
"Contracts OPENED TODAY on that account and the day's quota, with its type. Closes do not count. When it runs out you must press REARM CAP. The quota is the same for every account: the prop firm sets it." }, {
"REARMAR TOPE",
"REARM CAP" }, {
"Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.",
"Allows opening positions again. The cap stays as it is: this only acknowledges that you have seen it." }, {
"TOPE DE CONTRATOS ALCANZADO",
"CONTRACT CAP REACHED" }, {
"No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.",
"Nothing opens until you rearm. Closing and reducing still work." }, {
"Nombre de la cuenta en NinjaTrader.",
"Account name in NinjaTrader." }, {
"MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo.",
"MASTER is the account you trade yourself; SLAVES copy what it does. Click the pill to change it." }, {
"Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple.",
"How many times this account multiplies what the master does. 1 = the same, 0.5 = half, 3 = triple." }, {
"Operaciones completas cerradas hoy en esta cuenta (de plano a plano).",
"Round trips closed today on this account (flat to flat)." }, {
"Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman.",
"Contracts you have OPENED today on this account. Closing does not count." }, {
"Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante.",
"Where you stand today on this account: realised plus floating." }, {
"Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion.",
"Profit or loss ALREADY CLOSED today. It does not move until you close a trade." }, {
"Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano.",
"What you are winning or losing right now with the open position. Back to zero when flat." }, {
"Dinero de la cuenta: el capital de partida mas lo realizado.",
"Money in the account: starting capital plus what you have realised." }, {
"Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo.",
"How this account's P&L has gone. Click the line to open the full history and download it." }, {
"Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.",
"Reads the list of connected NinjaTrader accounts again. Use it if a new account has just appeared." }, {
"Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.",
"Ends the guard, re-arms the cap and zeroes the day's tally. It does NOT touch positions or orders." }, {
"Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.",
"Saves the settings and applies them right away, without restarting NinjaTrader." }, {
"Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.",
"Cancels ALL orders and flattens ALL accounts. It takes two clicks: the first arms it, the second fires." }, {
"Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.",
"Turns copying orders to the slaves on or off. The watchdogs (cap, no-SL, gatekeeper) keep working even when it is stopped." }, {
"No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido.",
"You cannot switch off both contract types: nothing could be traded. Leave at least one on." }, {
"SÍ",
"YES" }, {
"En uso / tope",
"In use / cap" }, {
"Contratos ABIERTOS ahora mismo en esa cuenta y el maximo que puede llevar, con su tipo. El maximo sale del tope de la master multiplicado por el ratio de la cuenta.",
"Contracts OPEN right now on that account and the maximum it may hold, with its type. The maximum comes from the master's cap multiplied by the account's ratio." }, {
"He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres.",
"I set the MICROS cap to {0}, the equivalent of {1} minis. Change it if that is not what you want." }, {
"Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano.",
"With {0} micros there is not even one whole mini, so MINIS stay blocked. If you are going to trade minis, type their cap by hand." }, {
"He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres.",
"I set the MINIS cap to {0}, the equivalent of {1} micros. Change it if that is not what you want." }, {
"Tope de contratos",
"Contract cap" }, {
"Se mide en la master",
"Measured on the master" }, {
"Tope",
"Cap" }, {
"Contratos",
"Contracts" }, {
"SL emerg.",
"Emerg. stop" }, {
"Todos los instrumentos",
"All instruments" }, {
"apagado",
"off" }, {
"Cancela al vuelo cualquier entrada manual SIN ATM/stop: imposible abrir una posición desnuda. Los cierres y los bots pasan siempre.",
"Cancels on the fly any manual entry with NO ATM/stop: opening a naked position is impossible. Exits and bots always go through." }, {
"Clic: ampliar la gráfica",
"Click: enlarge the chart" }, {
"Clic: — → MASTER → esclava → —",
"Click: — → MASTER → slave —" }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MGC o MGC,MES). Vacío = todos. Con filtros que no se pisan, puede convivir con el replicador de BOTS en la MISMA master.",
"This replicator ONLY sees orders for these instruments (e.g. MGC or MGC,MES). Empty = all. With filters that do not overlap, it can share the SAME master with the BOTS replicator." }, {
"Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?",
"Updating means CLOSING NinjaTrader for a moment; it reopens by itself when done.\n\nBefore you continue:\n• close your positions, or make sure they ALL have their stop on the server\n• save anything you have half done\n\nUpdate now?" }, {
"Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado.",
"Maximum loss you accept TODAY on each account. When it is hit: automatic PANIC — closes orders and positions on ALL accounts.  0 = off." }, {
"Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa.",
"If a position still ends up with no stop (failed bot, leak), it plants a PHYSICAL stop on the server at this distance by itself — it protects even with the PC switched off.  0 = warning only." }, {
"Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos.",
"Not enough samples yet — keep the guardian window open for a few minutes." }, {
"⛑️ SL DE EMERGENCIA  (ticks)",
"⛑️ EMERGENCY STOP  (ticks)" }, {
"⬆️ Hay una versión nueva disponible: ",
"⬆️ A new version is available: " }, {
"🎯 INSTRUMENTOS",
"🎯 INSTRUMENTS" }, {
"🚧 PORTERO SIN ATM",
"🚧 NO-ATM GATEKEEPER" }, {
"🛡️ TOPE POR CUENTA  ($)",
"🛡️ CAP PER ACCOUNT  ($)" }, {
"Historial de la cuenta",
"Account history" }, {
"Esta sesión",
"This session" }, {
"Toda su vida",
"Its whole life" }, {
"Descargar historial",
"Download history" }, {
"P&L ahora",
"P&L now" }, {
"Mejor momento",
"Best moment" }, {
"Peor momento",
"Worst moment" }, {
"Racha máx. en contra",
"Max. drawdown" }, {
"Periodo",
"Period" }, {
"días",
"days" }, {
"Operaciones hoy",
"Trades today" }, {
"Contratos hoy",
"Contracts today" }, {
"MINIS",
"MINIS" }, {
"MICROS",
"MICROS" }, {
"1 mini = 10 micros",
"1 mini = 10 micros" }, {
"📏 TOPE DE CONTRATOS",
"📏 CONTRACT CAP" }, {
"Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado.",
"Contracts each account may OPEN per DAY, by type (1 mini = 10 micros). Closing never spends quota. An order that would exceed it gets trimmed; once the quota is used up, opening stays blocked until you press REARM CAP. On save, a missing cap is filled in and written into its box. 0 = off." }, {
"Todavía no hay historial guardado de esta cuenta.",
"No saved history for this account yet." }, {
"No se pudo exportar",
"Could not export" }, {
"Tendencia",
"Trend" }, {
"muestras",
"samples" }, {
"Rol",
"Role" }, {
"Cuenta",
"Account" }, {
"Master",
"Master" }, {
"Slave",
"Slave" }, {
"Ratio",
"Ratio" }, {
"Ops",
"Trades" }, {
"Cts",
"Cts" }, {
"Total día",
"Day total" }, {
"Realizado",
"Realized" }, {
"Flotante",
"Floating" }, {
"Saldo cuenta",
"Account balance" }, {
"Bots",
"Bots" }, {
"⟳ Refrescar cuentas",
"⟳ Refresh accounts" }, {
"Cuentas detectadas",
"Detected accounts" }, {
"● REPLICACIÓN ACTIVA",
"● REPLICATION ACTIVE" }, {
"■ REPLICACIÓN PARADA",
"■ REPLICATION STOPPED" }, {
"🛑 PÁNICO",
"🛑 PANIC" }, {
"🟠 GUARDIA ACTIVA — TERMINAR",
"🟠 GUARD ACTIVE — END IT" }, {
"🔄 Reset datos",
"🔄 Reset data" }, {
"ACTIVADO",
"ENABLED" }, {
"VERSIÓN CADUCADA",
"VERSION EXPIRED" }, {
"PÁNICO EJECUTADO",
"PANIC EXECUTED" }, {
"todo plano · guardia activa",
"all flat · guard on duty" }, {
"ESCUDO ACTIVO",
"SHIELD ACTIVE" }, {
"cuentas protegidas",
"accounts protected" }, {
"EN GUARDIA",
"ON GUARD" }, {
"sin enganchar — mira el LOG",
"not wired — check the LOG" }, {
"PARADO",
"STOPPED" }, {
"activa la replicación",
"enable replication" }, {
"🟠 TERMINAR\nGUARDIA",
"🟠 END\nGUARD" }, {
"🛑\nPÁNICO",
"🛑\nPANIC" }, {
"¿SEGURO?\nPULSA\nOTRA VEZ",
"SURE?\nCLICK\nAGAIN" }, {
"Tope de pérdida diario: apagado",
"Daily loss cap: off" }, {
"Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%",
"Daily loss cap: -{0:0} $ of -{1:0} $ · {2:0}%" }, {
"♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú.",
"♻️ NinjaScript recompiled (F5).\nThis window is now orphaned.\n\nClose it and open TorbeTro\nagain from the menu." }, {
"⚙️ Ajustes",
"⚙️ Settings" }, {
"🤖 Estrategias (la aduana)",
"🤖 Strategies (the customs gate)" }, {
"📜 Registro (log)",
"📜 Log" }, {
"💼 Cuentas",
"💼 Accounts" }, {
"📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil",
"📱 Linked to Telegram — alerts and remote panic on your phone" }, {
"Actualizar ahora",
"Update now" }, {
"TorbeTro — actualizar",
"TorbeTro — update" }, {
"Actualizando…",
"Updating…" }, {
"Reintentar",
"Retry" }, {
"Descargar",
"Download" }, {
"🔑 LICENCIA",
"🔑 LICENSE" }, {
"Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos.",
"Your subscriber key (JG-XXXX-XXXX-XXXX). Without it the guardian will not engage. Valid on 2 machines." }, {
"Instrumento(s) no reconocido(s): ",
"Unknown instrument(s): " }, {
"\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)",
"\nAre you sure they are spelled right? (e.g. micro gold is MGC)" }, {
"Voy — le pongo el ATM",
"On it — adding the ATM" }, {
"🛑 CERRAR en todas",
"🛑 CLOSE in all" } };

        /// <summary>
        /// French table, used when Lang is "FR". It also carries keys that the English table lacks,
        /// such as "🤖 SOLO BOTS", "SIEMPRE ACTIVO", "❓ Leyenda" and "  (bloqueada)". So under "FR"
        /// these are translated, while under "EN" they fall back to Spanish. The two leading spaces
        /// in "  (bloqueada)" are part of the key, and they are kept in the value "  (bloquée)".
        /// Example: T("Tope") returns "Plafond", and T("SÍ") returns "OUI".
        /// </summary>
        private static readonly Dictionary<string, string> FR = new Dictionary<string, string> { {
"VIGILANDO",
"EN VEILLE" }, {
"sin replicar — el tope sigue activo",
"sans replication - le plafond reste actif" }, {
"Cuentas sin cupo hoy",
"Comptes sans quota aujourd'hui" }, {
"Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.",
"Ces comptes ne recoivent plus jusqu'au rearmement. Les autres continuent." }, {
"Por cuenta y dia",
"Par compte et par jour" }, {
"Cupo hoy",
"Quota du jour" }, {
"Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.",
"Contrats OUVERTS AUJOURD'HUI sur ce compte et le quota du jour, avec son type. Les clotures ne comptent pas. Une fois epuise, il faut appuyer sur REARMER. Le quota est le meme pour chaque compte : c'est la societe qui le fixe." }, {
"REARMAR TOPE",
"REARMER" }, {
"Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.",
"Autorise de nouveau l'ouverture de positions. Le plafond reste : ceci ne fait que reconnaitre que vous l'avez vu." }, {
"TOPE DE CONTRATOS ALCANZADO",
"PLAFOND DE CONTRATS ATTEINT" }, {
"No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.",
"Rien ne s'ouvre tant que vous n'avez pas rearme. Cloturer et reduire fonctionnent toujours." }, {
"Nombre de la cuenta en NinjaTrader.",
"Nom du compte dans NinjaTrader." }, {
"MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo.",
"MASTER est le compte que vous tradez ; les ESCLAVES copient ce qu'il fait. Cliquez sur la pastille pour changer." }, {
"Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple.",
"Combien de fois ce compte multiplie ce que fait le master. 1 = pareil, 0,5 = moitie, 3 = triple." }, {
"Operaciones completas cerradas hoy en esta cuenta (de plano a plano).",
"Allers-retours cloture aujourd'hui sur ce compte (de plat a plat)." }, {
"Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman.",
"Contrats OUVERTS aujourd'hui sur ce compte. Les cloture ne comptent pas." }, {
"Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante.",
"Ou vous en etes aujourd'hui sur ce compte : realise plus latent." }, {
"Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion.",
"Gain ou perte DEJA CLOTURE aujourd'hui. Ne bouge pas tant que vous ne cloturez pas." }, {
"Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano.",
"Ce que vous gagnez ou perdez la maintenant avec la position ouverte. Revient a zero une fois a plat." }, {
"Dinero de la cuenta: el capital de partida mas lo realizado.",
"Argent du compte : capital de depart plus le realise." }, {
"Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo.",
"Comment a evolue le P&L de ce compte. Cliquez sur la ligne pour ouvrir l'historique complet et le telecharger." }, {
"Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.",
"Relit la liste des comptes connectes dans NinjaTrader. A utiliser si un nouveau compte vient d'apparaitre." }, {
"Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.",
"Termine la garde, rearme le plafond et remet a zero la comptabilite du jour. Ne touche NI aux positions NI aux ordres." }, {
"Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.",
"Enregistre la configuration et l'applique immediatement, sans redemarrer NinjaTrader." }, {
"Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.",
"Annule TOUS les ordres et met TOUS les comptes a plat. Deux clics : le premier arme, le second declenche." }, {
"Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.",
"Active ou desactive la copie des ordres vers les esclaves. Les gardiens (plafond, sans-SL, portier) continuent meme a l'arret." }, {
"No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido.",
"Vous ne pouvez pas desactiver les deux types de contrat : plus rien ne pourrait etre trade. Laissez-en au moins un actif." }, {
"SÍ",
"OUI" }, {
"En uso / tope",
"Utilisé / plafond" }, {
"Contratos ABIERTOS ahora mismo en esa cuenta y el maximo que puede llevar, con su tipo. El maximo sale del tope de la master multiplicado por el ratio de la cuenta.",
"Contrats OUVERTS en ce moment sur ce compte et le maximum qu'il peut porter, avec son type. Le maximum vient du plafond du master multiplie par le ratio du compte." }, {
"He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres.",
"J'ai mis le plafond MICROS a {0}, l'equivalent de {1} minis. Changez-le si ce n'est pas ce que vous voulez." }, {
"Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano.",
"Avec {0} micros il n'y a meme pas un mini entier : les MINIS restent bloques. Si vous allez trader des minis, saisissez leur plafond a la main." }, {
"He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres.",
"J'ai mis le plafond MINIS a {0}, l'equivalent de {1} micros. Changez-le si ce n'est pas ce que vous voulez." }, {
"Tope de contratos",
"Plafond de contrats" }, {
"Se mide en la master",
"Mesuré sur le master" }, {
"Tope",
"Plafond" }, {
"Contratos",
"Contrats" }, {
"SL emerg.",
"Stop urg." }, {
"Todos los instrumentos",
"Tous les instruments" }, {
"apagado",
"désactivé" }, {
"Actualizando…",
"Mise à jour…" }, {
"Actualizar ahora",
"Mettre à jour" }, {
"Cancela al vuelo cualquier entrada manual SIN ATM/stop: imposible abrir una posición desnuda. Los cierres y los bots pasan siempre.",
"Annule au vol toute entrée manuelle SANS ATM/stop : impossible d'ouvrir une position à nu. Les clôtures et les bots passent toujours." }, {
"Clic: ampliar la gráfica",
"Clic : agrandir le graphique" }, {
"Clic: — → MASTER → esclava → —",
"Clic : — → MASTER → esclave —" }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MGC o MGC,MES). Vacío = todos. Con filtros que no se pisan, puede convivir con el replicador de BOTS en la MISMA master.",
"Ce réplicateur ne voit QUE les ordres de ces instruments (ex. : MGC ou MGC,MES). Vide = tous. Avec des filtres qui ne se chevauchent pas, il peut cohabiter avec le réplicateur de BOTS sur le MÊME master." }, {
"TorbeTro — actualizar",
"TorbeTro — mise à jour" }, {
"Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?",
"Pour la mise à jour il faut FERMER NinjaTrader un instant ; il se rouvrira tout seul.\n\nAvant de continuer :\n• clôturez vos positions, ou vérifiez qu'elles ont TOUTES leur stop sur le serveur\n• enregistrez ce que vous avez en cours\n\nOn met à jour maintenant ?" }, {
"Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado.",
"Perte maximale que vous acceptez AUJOURD'HUI sur chaque compte. Au contact : PANIQUE automatique — ferme ordres et positions sur TOUS les comptes.  0 = désactivé." }, {
"Reintentar",
"Réessayer" }, {
"Rol",
"Rôle" }, {
"Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa.",
"Si malgré tout une position se retrouve sans stop (bot en échec, fuite), il place seul un stop PHYSIQUE sur le serveur à cette distance — il protège même PC éteint.  0 = alerte seulement." }, {
"Tendencia",
"Tendance" }, {
"Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos.",
"Pas encore assez d'échantillons — laissez la fenêtre du gardien ouverte quelques minutes." }, {
"muestras",
"échantillons" }, {
"⛑️ SL DE EMERGENCIA  (ticks)",
"⛑️ STOP D'URGENCE  (ticks)" }, {
"⬆️ Hay una versión nueva disponible: ",
"⬆️ Une nouvelle version est disponible : " }, {
"🎯 INSTRUMENTOS",
"🎯 INSTRUMENTS" }, {
"🚧 PORTERO SIN ATM",
"🚧 PORTIER SANS ATM" }, {
"🛡️ TOPE POR CUENTA  ($)",
"🛡️ PLAFOND PAR COMPTE  ($)" }, {
"Historial de la cuenta",
"Historique du compte" }, {
"Esta sesión",
"Cette session" }, {
"Toda su vida",
"Toute sa vie" }, {
"Descargar historial",
"Télécharger l'historique" }, {
"P&L ahora",
"P&L actuel" }, {
"Mejor momento",
"Meilleur moment" }, {
"Peor momento",
"Pire moment" }, {
"Racha máx. en contra",
"Repli max." }, {
"Periodo",
"Période" }, {
"días",
"jours" }, {
"Operaciones hoy",
"Trades aujourd'hui" }, {
"Contratos hoy",
"Contrats aujourd'hui" }, {
"MINIS",
"MINIS" }, {
"MICROS",
"MICROS" }, {
"1 mini = 10 micros",
"1 mini = 10 micros" }, {
"📏 TOPE DE CONTRATOS",
"📏 PLAFOND DE CONTRATS" }, {
"Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado.",
"Contrats que chaque compte peut OUVRIR par JOUR, par type (1 mini = 10 micros). Les clotures ne consomment pas le quota. Un ordre qui depasse est reduit ; quota epuise, l'ouverture reste bloquee jusqu'a REARMER. A l'enregistrement, le plafond manquant se remplit seul dans sa case. 0 = desactive." }, {
"Todavía no hay historial guardado de esta cuenta.",
"Pas encore d'historique enregistré pour ce compte." }, {
"No se pudo exportar",
"Export impossible" }, {
"Cuenta",
"Compte" }, {
"Master",
"Master" }, {
"Slave",
"Slave" }, {
"Ratio",
"Ratio" }, {
"Ops",
"Ops" }, {
"Cts",
"Cts" }, {
"Total día",
"Total jour" }, {
"Realizado",
"Réalisé" }, {
"Flotante",
"Flottant" }, {
"Saldo cuenta",
"Solde du compte" }, {
"Bots",
"Bots" }, {
"⟳ Refrescar cuentas",
"⟳ Rafraîchir les comptes" }, {
"Cuentas detectadas",
"Comptes détectés" }, {
"● REPLICACIÓN ACTIVA",
"● RÉPLICATION ACTIVE" }, {
"■ REPLICACIÓN PARADA",
"■ RÉPLICATION ARRÊTÉE" }, {
"🛑 PÁNICO",
"🛑 PANIQUE" }, {
"🟠 GUARDIA ACTIVA — TERMINAR",
"🟠 GARDE ACTIVE — TERMINER" }, {
"🔄 Reset datos",
"🔄 Réinit. données" }, {
"🤖 SOLO BOTS",
"🤖 BOTS UNIQUEMENT" }, {
"SIEMPRE ACTIVO",
"TOUJOURS ACTIF" }, {
"ACTIVADO",
"ACTIVÉ" }, {
"❓ Leyenda",
"❓ Légende" }, {
"  (bloqueada)",
"  (bloquée)" }, {
"Voy — le pongo el ATM",
"J'y vais — j'ajoute l'ATM" }, {
"🛑 CERRAR en todas",
"🛑 FERMER partout" }, {
"Instrumento(s) no reconocido(s): ",
"Instrument(s) non reconnu(s) : " }, {
"\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)",
"\nÊtes-vous sûr de l'orthographe ? (ex. : l'or micro est MGC)" }, {
"Este replicador SOLO deja abrir a las estrategias: cancela al vuelo CUALQUIER entrada manual en la master de bots (con o sin ATM). Siempre activo, no se puede apagar. Cerrar/reducir a mano pasa y se replica.",
"Ce réplicateur ne laisse ouvrir QUE les stratégies : il annule à la volée TOUTE entrée manuelle sur le compte master des bots (avec ou sans ATM). Toujours actif. Fermer/réduire à la main passe et se réplique." }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MNQ o MNQ,MES). Vacío = todos. Con filtros que no se pisan, los dos replicadores pueden convivir en la MISMA master.",
"Ce réplicateur ne voit QUE les ordres de ces instruments (ex. : MNQ ou MNQ,MES). Vide = tous. Avec des filtres disjoints, les deux réplicateurs cohabitent sur le MÊME master." }, {
"🛡️ TORBETRO · BOTS — solo estrategias · las entradas manuales se CANCELAN",
"🛡️ TORBETRO · BOTS — stratégies uniquement · les entrées manuelles sont ANNULÉES" }, {
"VERSIÓN CADUCADA",
"VERSION EXPIRÉE" }, {
"PÁNICO EJECUTADO",
"PANIQUE EXÉCUTÉE" }, {
"todo plano · guardia activa",
"tout à plat · garde active" }, {
"ESCUDO ACTIVO",
"BOUCLIER ACTIF" }, {
"cuentas protegidas",
"comptes protégés" }, {
"EN GUARDIA",
"EN GARDE" }, {
"sin enganchar — mira el LOG",
"non accroché — voir le LOG" }, {
"PARADO",
"ARRÊTÉ" }, {
"activa la replicación",
"activez la réplication" }, {
"🟠 TERMINAR\nGUARDIA",
"🟠 FINIR\nGARDE" }, {
"🛑\nPÁNICO",
"🛑\nPANIQUE" }, {
"¿SEGURO?\nPULSA\nOTRA VEZ",
"SÛR ?\nCLIQUEZ\nENCORE" }, {
"Tope de pérdida diario: apagado",
"Plafond de perte quotidien : désactivé" }, {
"Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%",
"Plafond de perte quotidien : -{0:0} $ sur -{1:0} $ · {2:0}%" }, {
"♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú.",
"♻️ NinjaScript recompilé (F5).\nCette fenêtre est orpheline.\n\nFermez-la et rouvrez TorbeTro\ndepuis le menu." }, {
"⚙️ Ajustes",
"⚙️ Réglages" }, {
"🤖 Estrategias (la aduana)",
"🤖 Stratégies (la douane)" }, {
"📜 Registro (log)",
"📜 Journal (log)" }, {
"💼 Cuentas",
"💼 Comptes" }, {
"📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil",
"📱 Lié à Telegram — alertes et panique à distance sur votre mobile" }, {
"🔑 LICENCIA",
"🔑 LICENCE" }, {
"Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos.",
"Votre clé d'abonné (JG-XXXX-XXXX-XXXX). Sans elle, le gardien ne s'engage pas. Valable sur 2 machines." } };

        /// <summary>
        /// German table, used when Lang is "DE". Like the French table, it includes the bots-only
        /// strings, such as "🤖 SOLO BOTS" → "🤖 NUR BOTS". Column headings may be translated to
        /// longer text: "Ops" → "Trades" and "Cts" → "Kontr.". So the returned width can differ
        /// from the Spanish one. Multi-line keys such as "🟠 TERMINAR\nGUARDIA" map to values with
        /// their own line break ("🟠 WACHE\nBEENDEN"). The caller still has to pass the exact
        /// Spanish key, newline included.
        /// </summary>
        private static readonly Dictionary<string, string> DE = new Dictionary<string, string> { {
"VIGILANDO",
"WACHT" }, {
"sin replicar — el tope sigue activo",
"ohne Replikation - das Limit bleibt aktiv" }, {
"Cuentas sin cupo hoy",
"Konten ohne Kontingent heute" }, {
"Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.",
"Diese Konten erhalten nichts mehr, bis du neu scharfst. Die uebrigen handeln weiter." }, {
"Por cuenta y dia",
"Pro Konto und Tag" }, {
"Cupo hoy",
"Tageskontingent" }, {
"Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.",
"HEUTE EROFFNETE Kontrakte auf diesem Konto und das Tageskontingent, mit Typ. Schliessungen zahlen nicht. Ist es aufgebraucht, musst du LIMIT NEU SCHARFEN druecken. Das Kontingent gilt gleich fuer jedes Konto: die Prop-Firma legt es fest." }, {
"REARMAR TOPE",
"LIMIT NEU SCHARFEN" }, {
"Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.",
"Erlaubt wieder das Eroffnen von Positionen. Das Limit bleibt: damit bestaetigst du nur, dass du es gesehen hast." }, {
"TOPE DE CONTRATOS ALCANZADO",
"KONTRAKT-LIMIT ERREICHT" }, {
"No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.",
"Es wird nichts eroffnet, bis du neu scharfst. Schliessen und Reduzieren gehen weiter." }, {
"Nombre de la cuenta en NinjaTrader.",
"Kontoname in NinjaTrader." }, {
"MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo.",
"MASTER ist das Konto, das du selbst handelst; die SLAVES kopieren es. Klick auf die Pille zum Andern." }, {
"Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple.",
"Wie oft dieses Konto das vervielfacht, was der Master macht. 1 = gleich, 0,5 = halb, 3 = dreifach." }, {
"Operaciones completas cerradas hoy en esta cuenta (de plano a plano).",
"Heute auf diesem Konto abgeschlossene Trades (von flat zu flat)." }, {
"Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman.",
"Heute auf diesem Konto EROFFNETE Kontrakte. Schliessungen zahlen nicht." }, {
"Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante.",
"Stand heute auf diesem Konto: realisiert plus schwebend." }, {
"Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion.",
"Heute BEREITS REALISIERTER Gewinn oder Verlust. Bewegt sich erst beim Schliessen." }, {
"Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano.",
"Was du gerade mit der offenen Position gewinnst oder verlierst. Zurück auf null, sobald flat." }, {
"Dinero de la cuenta: el capital de partida mas lo realizado.",
"Geld auf dem Konto: Startkapital plus Realisiertes." }, {
"Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo.",
"Wie sich der P&L dieses Kontos entwickelt hat. Klick auf die Linie fur die vollstandige Historie zum Download." }, {
"Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.",
"Liest die Liste der verbundenen NinjaTrader-Konten erneut. Nutze es, wenn gerade ein neues Konto aufgetaucht ist." }, {
"Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.",
"Beendet die Wache, scharft das Limit neu und setzt die Tagesabrechnung auf null. Positionen und Orders bleiben unberuhrt." }, {
"Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.",
"Speichert die Einstellungen und wendet sie sofort an, ohne NinjaTrader neu zu starten." }, {
"Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.",
"Storniert ALLE Orders und schliesst ALLE Konten glatt. Zwei Klicks: der erste scharft, der zweite loest aus." }, {
"Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.",
"Schaltet das Kopieren der Orders an die Slaves ein oder aus. Die Wachter (Limit, Ohne-SL, Tursteher) arbeiten auch im Stopp weiter." }, {
"No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido.",
"Du kannst nicht beide Kontraktarten abschalten: dann liesse sich nichts mehr handeln. Lass mindestens eine an." }, {
"SÍ",
"JA" }, {
"En uso / tope",
"Belegt / Limit" }, {
"Contratos ABIERTOS ahora mismo en esa cuenta y el maximo que puede llevar, con su tipo. El maximo sale del tope de la master multiplicado por el ratio de la cuenta.",
"AKTUELL offene Kontrakte auf diesem Konto und das Maximum, das es halten darf, mit Typ. Das Maximum ergibt sich aus dem Limit des Masters mal dem Ratio des Kontos." }, {
"He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres.",
"Ich habe das MICROS-Limit auf {0} gesetzt, das Aquivalent von {1} Minis. Andere es, wenn du es anders willst." }, {
"Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano.",
"Mit {0} Micros ergibt sich kein ganzer Mini, daher bleiben MINIS gesperrt. Wenn du Minis handeln willst, trage ihr Limit von Hand ein." }, {
"He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres.",
"Ich habe das MINIS-Limit auf {0} gesetzt, das Aquivalent von {1} Micros. Andere es, wenn du es anders willst." }, {
"Tope de contratos",
"Kontrakt-Limit" }, {
"Se mide en la master",
"Am Master gemessen" }, {
"Tope",
"Limit" }, {
"Contratos",
"Kontrakte" }, {
"SL emerg.",
"Not-Stop" }, {
"Todos los instrumentos",
"Alle Instrumente" }, {
"apagado",
"aus" }, {
"Actualizando…",
"Aktualisiere…" }, {
"Actualizar ahora",
"Jetzt aktualisieren" }, {
"Cancela al vuelo cualquier entrada manual SIN ATM/stop: imposible abrir una posición desnuda. Los cierres y los bots pasan siempre.",
"Storniert sofort jeden manuellen Einstieg OHNE ATM/Stop: eine nackte Position ist unmöglich. Schließungen und Bots kommen immer durch." }, {
"Clic: ampliar la gráfica",
"Klick: Diagramm vergrößern" }, {
"Clic: — → MASTER → esclava → —",
"Klick: — → MASTER → Slave —" }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MGC o MGC,MES). Vacío = todos. Con filtros que no se pisan, puede convivir con el replicador de BOTS en la MISMA master.",
"Dieser Replikator sieht NUR Orders dieser Instrumente (z.B. MGC oder MGC,MES). Leer = alle. Mit Filtern, die sich nicht überschneiden, kann er sich denselben Master mit dem BOTS-Replikator teilen." }, {
"TorbeTro — actualizar",
"TorbeTro — Aktualisierung" }, {
"Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?",
"Für die Aktualisierung muss NinjaTrader kurz GESCHLOSSEN werden; es öffnet sich danach von selbst.\n\nVorher:\n• Positionen schließen oder sicherstellen, dass ALLE ihren Stop auf dem Server haben\n• Angefangenes speichern\n\nJetzt aktualisieren?" }, {
"Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado.",
"Maximaler Verlust, den du HEUTE je Konto akzeptierst. Bei Berührung: automatischer PANIK-Stopp — schließt Orders und Positionen auf ALLEN Konten.  0 = aus." }, {
"Reintentar",
"Erneut versuchen" }, {
"Rol",
"Rolle" }, {
"Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa.",
"Falls eine Position doch ohne Stop bleibt (fehlgeschlagener Bot, Leck), setzt es selbst einen PHYSISCHEN Stop auf dem Server in diesem Abstand — schützt auch bei ausgeschaltetem PC.  0 = nur Warnung." }, {
"Tendencia",
"Trend" }, {
"Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos.",
"Noch nicht genug Messpunkte — lass das Guardian-Fenster ein paar Minuten offen." }, {
"muestras",
"Messpunkte" }, {
"⛑️ SL DE EMERGENCIA  (ticks)",
"⛑️ NOT-STOP  (Ticks)" }, {
"⬆️ Hay una versión nueva disponible: ",
"⬆️ Eine neue Version ist verfügbar: " }, {
"🎯 INSTRUMENTOS",
"🎯 INSTRUMENTE" }, {
"🚧 PORTERO SIN ATM",
"🚧 TÜRSTEHER OHNE ATM" }, {
"🛡️ TOPE POR CUENTA  ($)",
"🛡️ LIMIT JE KONTO  ($)" }, {
"Historial de la cuenta",
"Kontoverlauf" }, {
"Esta sesión",
"Diese Sitzung" }, {
"Toda su vida",
"Gesamte Historie" }, {
"Descargar historial",
"Verlauf herunterladen" }, {
"P&L ahora",
"P&L jetzt" }, {
"Mejor momento",
"Bester Moment" }, {
"Peor momento",
"Schlechtester Moment" }, {
"Racha máx. en contra",
"Max. Rückgang" }, {
"Periodo",
"Zeitraum" }, {
"días",
"Tage" }, {
"Operaciones hoy",
"Trades heute" }, {
"Contratos hoy",
"Kontrakte heute" }, {
"MINIS",
"MINIS" }, {
"MICROS",
"MICROS" }, {
"1 mini = 10 micros",
"1 Mini = 10 Micros" }, {
"📏 TOPE DE CONTRATOS",
"📏 KONTRAKT-LIMIT" }, {
"Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado.",
"Kontrakte, die jedes Konto pro TAG OEFFNEN darf, nach Typ (1 Mini = 10 Micros). Schliessen verbraucht nie Kontingent. Eine Order darueber wird gekuerzt; ist das Kontingent verbraucht, bleibt Oeffnen blockiert bis LIMIT NEU SCHARFEN. Beim Speichern wird ein fehlendes Limit ausgefuellt und ins Feld geschrieben. 0 = aus." }, {
"Todavía no hay historial guardado de esta cuenta.",
"Für dieses Konto ist noch kein Verlauf gespeichert." }, {
"No se pudo exportar",
"Export fehlgeschlagen" }, {
"Cuenta",
"Konto" }, {
"Master",
"Master" }, {
"Slave",
"Slave" }, {
"Ratio",
"Ratio" }, {
"Ops",
"Trades" }, {
"Cts",
"Kontr." }, {
"Total día",
"Tagessumme" }, {
"Realizado",
"Realisiert" }, {
"Flotante",
"Schwebend" }, {
"Saldo cuenta",
"Kontostand" }, {
"Bots",
"Bots" }, {
"⟳ Refrescar cuentas",
"⟳ Konten aktualisieren" }, {
"Cuentas detectadas",
"Erkannte Konten" }, {
"● REPLICACIÓN ACTIVA",
"● REPLIKATION AKTIV" }, {
"■ REPLICACIÓN PARADA",
"■ REPLIKATION GESTOPPT" }, {
"🛑 PÁNICO",
"🛑 PANIK" }, {
"🟠 GUARDIA ACTIVA — TERMINAR",
"🟠 WACHE AKTIV — BEENDEN" }, {
"🔄 Reset datos",
"🔄 Daten zurücksetzen" }, {
"🤖 SOLO BOTS",
"🤖 NUR BOTS" }, {
"SIEMPRE ACTIVO",
"IMMER AKTIV" }, {
"ACTIVADO",
"AKTIVIERT" }, {
"❓ Leyenda",
"❓ Legende" }, {
"  (bloqueada)",
"  (blockiert)" }, {
"Voy — le pongo el ATM",
"Mach ich — ATM wird gesetzt" }, {
"🛑 CERRAR en todas",
"🛑 ALLE SCHLIESSEN" }, {
"Instrumento(s) no reconocido(s): ",
"Unbekannte(s) Instrument(e): " }, {
"\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)",
"\nSind Sie sicher, dass sie richtig geschrieben sind? (z. B. Micro-Gold ist MGC)" }, {
"Este replicador SOLO deja abrir a las estrategias: cancela al vuelo CUALQUIER entrada manual en la master de bots (con o sin ATM). Siempre activo, no se puede apagar. Cerrar/reducir a mano pasa y se replica.",
"Dieser Replikator lässt nur Strategien eröffnen: JEDE manuelle Order auf dem Bot-Masterkonto wird sofort storniert (mit oder ohne ATM). Immer aktiv. Manuelles Schließen/Reduzieren geht durch und wird repliziert." }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MNQ o MNQ,MES). Vacío = todos. Con filtros que no se pisan, los dos replicadores pueden convivir en la MISMA master.",
"Dieser Replikator sieht NUR Orders dieser Instrumente (z. B. MNQ oder MNQ,MES). Leer = alle. Mit disjunkten Filtern können beide Replikatoren auf DEMSELBEN Master koexistieren." }, {
"🛡️ TORBETRO · BOTS — solo estrategias · las entradas manuales se CANCELAN",
"🛡️ TORBETRO · BOTS — nur Strategien · manuelle Orders werden STORNIERT" }, {
"VERSIÓN CADUCADA",
"VERSION ABGELAUFEN" }, {
"PÁNICO EJECUTADO",
"PANIK AUSGEFÜHRT" }, {
"todo plano · guardia activa",
"alles flach · Wache aktiv" }, {
"ESCUDO ACTIVO",
"SCHILD AKTIV" }, {
"cuentas protegidas",
"Konten geschützt" }, {
"EN GUARDIA",
"AUF WACHE" }, {
"sin enganchar — mira el LOG",
"nicht eingehängt — siehe LOG" }, {
"PARADO",
"GESTOPPT" }, {
"activa la replicación",
"Replikation einschalten" }, {
"🟠 TERMINAR\nGUARDIA",
"🟠 WACHE\nBEENDEN" }, {
"🛑\nPÁNICO",
"🛑\nPANIK" }, {
"¿SEGURO?\nPULSA\nOTRA VEZ",
"SICHER?\nNOCHMAL\nKLICKEN" }, {
"Tope de pérdida diario: apagado",
"Tägliches Verlustlimit: aus" }, {
"Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%",
"Tägliches Verlustlimit: -{0:0} $ von -{1:0} $ · {2:0}%" }, {
"♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú.",
"♻️ NinjaScript neu kompiliert (F5).\nDieses Fenster ist verwaist.\n\nSchließen Sie es und öffnen Sie TorbeTro\nerneut über das Menü." }, {
"⚙️ Ajustes",
"⚙️ Einstellungen" }, {
"🤖 Estrategias (la aduana)",
"🤖 Strategien (der Zoll)" }, {
"📜 Registro (log)",
"📜 Protokoll (Log)" }, {
"💼 Cuentas",
"💼 Konten" }, {
"📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil",
"📱 Mit Telegram verbunden — Alarme und Fern-Panik auf dem Handy" }, {
"🔑 LICENCIA",
"🔑 LIZENZ" }, {
"Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos.",
"Ihr Abonnentenschlüssel (JG-XXXX-XXXX-XXXX). Ohne ihn hängt sich der Wächter nicht ein. Gültig auf 2 Geräten." } };

        /// <summary>
        /// Italian table, used when Lang is "IT". Example: T("SÍ") returns "SI", and T("MINIS")
        /// returns "MINI". "Periodo" maps to the identical word "Periodo", which is still a hit,
        /// not a fallback. This table also holds the bots-only and legend keys ("❓ Leyenda" → "❓
        /// Legenda"). So those strings come out in Italian rather than Spanish.
        /// </summary>
        private static readonly Dictionary<string, string> IT = new Dictionary<string, string> { {
"VIGILANDO",
"IN VEGLIA" }, {
"sin replicar — el tope sigue activo",
"senza replicare - il limite resta attivo" }, {
"Cuentas sin cupo hoy",
"Conti senza quota oggi" }, {
"Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.",
"Quei conti smettono di ricevere finche non riarmi. Gli altri continuano a operare." }, {
"Por cuenta y dia",
"Per conto e per giorno" }, {
"Cupo hoy",
"Quota di oggi" }, {
"Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.",
"Contratti APERTI OGGI su quel conto e la quota del giorno, con il suo tipo. Le chiusure non contano. Quando si esaurisce bisogna premere RIARMA. La quota e la stessa per ogni conto: la fissa la societa." }, {
"REARMAR TOPE",
"RIARMA" }, {
"Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.",
"Permette di nuovo l'apertura di posizioni. Il limite resta: questo solo riconosce che l'hai visto." }, {
"TOPE DE CONTRATOS ALCANZADO",
"LIMITE DI CONTRATTI RAGGIUNTO" }, {
"No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.",
"Non si apre nulla finche non riarmi. Chiudere e ridurre continuano a funzionare." }, {
"Nombre de la cuenta en NinjaTrader.",
"Nome del conto in NinjaTrader." }, {
"MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo.",
"MASTER e il conto che operi tu; le SCHIAVE copiano quello che fa. Clicca sulla pillola per cambiarlo." }, {
"Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple.",
"Quante volte questo conto moltiplica cio che fa il master. 1 = uguale, 0,5 = meta, 3 = triplo." }, {
"Operaciones completas cerradas hoy en esta cuenta (de plano a plano).",
"Operazioni complete chiuse oggi su questo conto (da piatto a piatto)." }, {
"Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman.",
"Contratti APERTI oggi su questo conto. Le chiusure non contano." }, {
"Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante.",
"A che punto sei oggi su questo conto: realizzato piu flottante." }, {
"Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion.",
"Utile o perdita GIA CHIUSA oggi. Non si muove finche non chiudi un'operazione." }, {
"Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano.",
"Quanto stai guadagnando o perdendo ora con la posizione aperta. Torna a zero quando sei piatto." }, {
"Dinero de la cuenta: el capital de partida mas lo realizado.",
"Denaro del conto: capitale iniziale piu il realizzato." }, {
"Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo.",
"Come e andato il P&L di questo conto. Clicca sulla linea per aprire lo storico completo e scaricarlo." }, {
"Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.",
"Rilegge l'elenco dei conti collegati in NinjaTrader. Usalo se e appena comparso un conto nuovo." }, {
"Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.",
"Termina la guardia, riarma il limite e azzera la contabilita del giorno. NON tocca posizioni ne ordini." }, {
"Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.",
"Salva la configurazione e la applica subito, senza riavviare NinjaTrader." }, {
"Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.",
"Annulla TUTTI gli ordini e azzera TUTTI i conti. Servono due clic: il primo arma, il secondo spara." }, {
"Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.",
"Accende o spegne la copia degli ordini alle schiave. I guardiani (limite, senza-SL, portiere) continuano anche da fermo." }, {
"No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido.",
"Non puoi spegnere entrambi i tipi di contratto: non si potrebbe operare nulla. Lasciane almeno uno acceso." }, {
"SÍ",
"SI" }, {
"En uso / tope",
"In uso / limite" }, {
"Contratos ABIERTOS ahora mismo en esa cuenta y el maximo que puede llevar, con su tipo. El maximo sale del tope de la master multiplicado por el ratio de la cuenta.",
"Contratti APERTI in questo momento su quel conto e il massimo che puo tenere, con il suo tipo. Il massimo viene dal limite del master moltiplicato per il ratio del conto." }, {
"He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres.",
"Ho messo il limite MICRO a {0}, l'equivalente di {1} mini. Cambialo se non e quello che vuoi." }, {
"Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano.",
"Con {0} micro non esce nemmeno un mini intero, quindi i MINI restano bloccati. Se hai intenzione di operare mini, scrivi il loro limite a mano." }, {
"He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres.",
"Ho messo il limite MINI a {0}, l'equivalente di {1} micro. Cambialo se non e quello che vuoi." }, {
"Tope de contratos",
"Limite di contratti" }, {
"Se mide en la master",
"Si misura sul master" }, {
"Tope",
"Limite" }, {
"Contratos",
"Contratti" }, {
"SL emerg.",
"Stop emerg." }, {
"Todos los instrumentos",
"Tutti gli strumenti" }, {
"apagado",
"spento" }, {
"Actualizando…",
"Aggiornamento…" }, {
"Actualizar ahora",
"Aggiorna ora" }, {
"Cancela al vuelo cualquier entrada manual SIN ATM/stop: imposible abrir una posición desnuda. Los cierres y los bots pasan siempre.",
"Annulla al volo qualsiasi entrata manuale SENZA ATM/stop: impossibile aprire una posizione nuda. Le chiusure e i bot passano sempre." }, {
"Clic: ampliar la gráfica",
"Clic: ingrandisci il grafico" }, {
"Clic: — → MASTER → esclava → —",
"Clic: — → MASTER → schiava —" }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MGC o MGC,MES). Vacío = todos. Con filtros que no se pisan, puede convivir con el replicador de BOTS en la MISMA master.",
"Questo replicatore vede SOLO gli ordini di questi strumenti (es.: MGC o MGC,MES). Vuoto = tutti. Con filtri che non si sovrappongono può convivere con il replicatore dei BOT sullo STESSO master." }, {
"TorbeTro — actualizar",
"TorbeTro — aggiornamento" }, {
"Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?",
"Per aggiornare bisogna CHIUDERE NinjaTrader un momento; si riapre da solo alla fine.\n\nPrima di continuare:\n• chiudi le posizioni, o assicurati che TUTTE abbiano lo stop sul server\n• salva quello che hai a metà\n\nAggiorniamo adesso?" }, {
"Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado.",
"Perdita massima che accetti OGGI su ogni conto. Al tocco: PANICO automatico — chiude ordini e posizioni su TUTTI i conti.  0 = spento." }, {
"Reintentar",
"Riprova" }, {
"Rol",
"Ruolo" }, {
"Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa.",
"Se comunque una posizione resta senza stop (bot fallito, fuga), piazza da solo uno stop FISICO sul server a questa distanza — protegge anche a PC spento.  0 = solo avviso." }, {
"Tendencia",
"Tendenza" }, {
"Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos.",
"Non ci sono ancora abbastanza campioni — lascia la finestra del guardiano aperta qualche minuto." }, {
"muestras",
"campioni" }, {
"⛑️ SL DE EMERGENCIA  (ticks)",
"⛑️ STOP DI EMERGENZA  (tick)" }, {
"⬆️ Hay una versión nueva disponible: ",
"⬆️ È disponibile una nuova versione: " }, {
"🎯 INSTRUMENTOS",
"🎯 STRUMENTI" }, {
"🚧 PORTERO SIN ATM",
"🚧 PORTIERE SENZA ATM" }, {
"🛡️ TOPE POR CUENTA  ($)",
"🛡️ LIMITE PER CONTO  ($)" }, {
"Historial de la cuenta",
"Storico del conto" }, {
"Esta sesión",
"Questa sessione" }, {
"Toda su vida",
"Tutta la sua vita" }, {
"Descargar historial",
"Scarica lo storico" }, {
"P&L ahora",
"P&L ora" }, {
"Mejor momento",
"Momento migliore" }, {
"Peor momento",
"Momento peggiore" }, {
"Racha máx. en contra",
"Max. ribasso" }, {
"Periodo",
"Periodo" }, {
"días",
"giorni" }, {
"Operaciones hoy",
"Operazioni oggi" }, {
"Contratos hoy",
"Contratti oggi" }, {
"MINIS",
"MINI" }, {
"MICROS",
"MICRO" }, {
"1 mini = 10 micros",
"1 mini = 10 micro" }, {
"📏 TOPE DE CONTRATOS",
"📏 LIMITE DI CONTRATTI" }, {
"Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado.",
"Contratti che ogni conto puo APRIRE al GIORNO, per tipo (1 mini = 10 micro). Le chiusure non consumano quota. Un ordine oltre il limite viene ridotto; esaurita la quota, aprire resta bloccato finche non premi RIARMA. Al salvataggio, il limite mancante si compila da solo nella sua casella. 0 = spento." }, {
"Todavía no hay historial guardado de esta cuenta.",
"Non c'è ancora storico salvato per questo conto." }, {
"No se pudo exportar",
"Esportazione non riuscita" }, {
"Cuenta",
"Conto" }, {
"Master",
"Master" }, {
"Slave",
"Slave" }, {
"Ratio",
"Ratio" }, {
"Ops",
"Ops" }, {
"Cts",
"Ctr." }, {
"Total día",
"Totale giorno" }, {
"Realizado",
"Realizzato" }, {
"Flotante",
"Flottante" }, {
"Saldo cuenta",
"Saldo conto" }, {
"Bots",
"Bots" }, {
"⟳ Refrescar cuentas",
"⟳ Aggiorna conti" }, {
"Cuentas detectadas",
"Conti rilevati" }, {
"● REPLICACIÓN ACTIVA",
"● REPLICAZIONE ATTIVA" }, {
"■ REPLICACIÓN PARADA",
"■ REPLICAZIONE FERMA" }, {
"🛑 PÁNICO",
"🛑 PANICO" }, {
"🟠 GUARDIA ACTIVA — TERMINAR",
"🟠 GUARDIA ATTIVA — TERMINA" }, {
"🔄 Reset datos",
"🔄 Reset dati" }, {
"🤖 SOLO BOTS",
"🤖 SOLO BOT" }, {
"SIEMPRE ACTIVO",
"SEMPRE ATTIVO" }, {
"ACTIVADO",
"ATTIVATO" }, {
"❓ Leyenda",
"❓ Legenda" }, {
"  (bloqueada)",
"  (bloccata)" }, {
"Voy — le pongo el ATM",
"Ci penso io — metto l'ATM" }, {
"🛑 CERRAR en todas",
"🛑 CHIUDI in tutti" }, {
"Instrumento(s) no reconocido(s): ",
"Strumento/i non riconosciuto/i: " }, {
"\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)",
"\nSei sicuro che siano scritti bene? (es.: l'oro micro è MGC)" }, {
"Este replicador SOLO deja abrir a las estrategias: cancela al vuelo CUALQUIER entrada manual en la master de bots (con o sin ATM). Siempre activo, no se puede apagar. Cerrar/reducir a mano pasa y se replica.",
"Questo replicatore lascia aprire SOLO alle strategie: cancella al volo QUALSIASI ingresso manuale sul conto master dei bot (con o senza ATM). Sempre attivo. Chiudere/ridurre a mano passa e viene replicato." }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MNQ o MNQ,MES). Vacío = todos. Con filtros que no se pisan, los dos replicadores pueden convivir en la MISMA master.",
"Questo replicatore vede SOLO gli ordini di questi strumenti (es.: MNQ o MNQ,MES). Vuoto = tutti. Con filtri che non si sovrappongono, i due replicatori convivono sullo STESSO master." }, {
"🛡️ TORBETRO · BOTS — solo estrategias · las entradas manuales se CANCELAN",
"🛡️ TORBETRO · BOTS — solo strategie · gli ingressi manuali vengono CANCELLATI" }, {
"VERSIÓN CADUCADA",
"VERSIONE SCADUTA" }, {
"PÁNICO EJECUTADO",
"PANICO ESEGUITO" }, {
"todo plano · guardia activa",
"tutto flat · guardia attiva" }, {
"ESCUDO ACTIVO",
"SCUDO ATTIVO" }, {
"cuentas protegidas",
"conti protetti" }, {
"EN GUARDIA",
"IN GUARDIA" }, {
"sin enganchar — mira el LOG",
"non agganciato — guarda il LOG" }, {
"PARADO",
"FERMO" }, {
"activa la replicación",
"attiva la replicazione" }, {
"🟠 TERMINAR\nGUARDIA",
"🟠 FINE\nGUARDIA" }, {
"🛑\nPÁNICO",
"🛑\nPANICO" }, {
"¿SEGURO?\nPULSA\nOTRA VEZ",
"SICURO?\nCLICCA\nANCORA" }, {
"Tope de pérdida diario: apagado",
"Limite di perdita giornaliero: spento" }, {
"Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%",
"Limite di perdita giornaliero: -{0:0} $ su -{1:0} $ · {2:0}%" }, {
"♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú.",
"♻️ NinjaScript ricompilato (F5).\nQuesta finestra è rimasta orfana.\n\nChiudila e riapri TorbeTro\ndal menu." }, {
"⚙️ Ajustes",
"⚙️ Impostazioni" }, {
"🤖 Estrategias (la aduana)",
"🤖 Strategie (la dogana)" }, {
"📜 Registro (log)",
"📜 Registro (log)" }, {
"💼 Cuentas",
"💼 Conti" }, {
"📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil",
"📱 Collegato a Telegram — avvisi e panico remoto sul tuo cellulare" }, {
"🔑 LICENCIA",
"🔑 LICENZA" }, {
"Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos.",
"La tua chiave di abbonato (JG-XXXX-XXXX-XXXX). Senza di essa il guardiano non si aggancia. Valida su 2 computer." } };

        /// <summary>
        /// Portuguese table, used when Lang is "PT". Example: T("Ratio") returns "Rácio", T("Rol")
        /// returns "Função" and T("🔄 Reset datos") returns "🔄 Repor dados". Values such as "PARADO"
        /// and "Realizado" are spelled the same as their keys. In those cases the output looks like
        /// the Spanish text even though the lookup succeeded.
        /// </summary>
        private static readonly Dictionary<string, string> PT = new Dictionary<string, string> { {
"VIGILANDO",
"A VIGIAR" }, {
"sin replicar — el tope sigue activo",
"sem replicar - o limite continua ativo" }, {
"Cuentas sin cupo hoy",
"Contas sem quota hoje" }, {
"Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.",
"Essas contas deixam de receber ate rearmares. As restantes continuam a operar." }, {
"Por cuenta y dia",
"Por conta e por dia" }, {
"Cupo hoy",
"Quota de hoje" }, {
"Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.",
"Contratos ABERTOS HOJE nessa conta e a quota do dia, com o seu tipo. Os fechos nao contam. Quando acaba tens de carregar em REARMAR. A quota e a mesma para cada conta: quem a define e a empresa." }, {
"REARMAR TOPE",
"REARMAR" }, {
"Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.",
"Volta a permitir a abertura de posicoes. O limite mantem-se: isto so reconhece que o viste." }, {
"TOPE DE CONTRATOS ALCANZADO",
"LIMITE DE CONTRATOS ATINGIDO" }, {
"No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.",
"Nao se abre nada ate rearmares. Fechar e reduzir continuam a funcionar." }, {
"Nombre de la cuenta en NinjaTrader.",
"Nome da conta no NinjaTrader." }, {
"MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo.",
"MASTER e a conta que operas tu; as ESCRAVAS copiam o que faz. Clica na pilula para mudar." }, {
"Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple.",
"Quantas vezes esta conta multiplica o que faz a master. 1 = igual, 0,5 = metade, 3 = triplo." }, {
"Operaciones completas cerradas hoy en esta cuenta (de plano a plano).",
"Operacoes completas fechadas hoje nesta conta (de plano a plano)." }, {
"Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman.",
"Contratos ABERTOS hoje nesta conta. Os fechos nao contam." }, {
"Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante.",
"Onde estas hoje nesta conta: realizado mais flutuante." }, {
"Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion.",
"Lucro ou perda JA FECHADA hoje. Nao se move ate fechares uma operacao." }, {
"Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano.",
"O que estas a ganhar ou perder agora com a posicao aberta. Volta a zero quando ficas plano." }, {
"Dinero de la cuenta: el capital de partida mas lo realizado.",
"Dinheiro da conta: capital inicial mais o realizado." }, {
"Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo.",
"Como correu o P&L desta conta. Clica na linha para abrir o historico completo e descarrega-lo." }, {
"Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.",
"Le de novo a lista de contas ligadas no NinjaTrader. Usa-o se acabou de aparecer uma conta nova." }, {
"Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.",
"Termina a guarda, rearma o limite e poe a zero a contabilidade do dia. NAO toca em posicoes nem ordens." }, {
"Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.",
"Guarda a configuracao e aplica-a de imediato, sem reiniciar o NinjaTrader." }, {
"Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.",
"Cancela TODAS as ordens e aplana TODAS as contas. Sao precisos dois cliques: o primeiro arma, o segundo dispara." }, {
"Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.",
"Liga ou desliga a copia de ordens para as escravas. Os vigilantes (limite, sem-SL, porteiro) continuam a trabalhar mesmo parado." }, {
"No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido.",
"Nao podes desligar os dois tipos de contrato: nao se poderia operar nada. Deixa pelo menos um ligado." }, {
"SÍ",
"SIM" }, {
"En uso / tope",
"Em uso / limite" }, {
"Contratos ABIERTOS ahora mismo en esa cuenta y el maximo que puede llevar, con su tipo. El maximo sale del tope de la master multiplicado por el ratio de la cuenta.",
"Contratos ABERTOS neste momento nessa conta e o maximo que pode ter, com o seu tipo. O maximo vem do limite da master multiplicado pelo racio da conta." }, {
"He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres.",
"Coloquei o limite de MICROS em {0}, o equivalente a {1} minis. Muda-o se nao for o que queres." }, {
"Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano.",
"Com {0} micros nao da nem um mini inteiro, por isso os MINIS ficam bloqueados. Se vais operar minis, escreve o limite a mao." }, {
"He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres.",
"Coloquei o limite de MINIS em {0}, o equivalente a {1} micros. Muda-o se nao for o que queres." }, {
"Tope de contratos",
"Limite de contratos" }, {
"Se mide en la master",
"Medido na master" }, {
"Tope",
"Limite" }, {
"Contratos",
"Contratos" }, {
"SL emerg.",
"Stop emerg." }, {
"Todos los instrumentos",
"Todos os instrumentos" }, {
"apagado",
"desligado" }, {
"Actualizando…",
"A atualizar…" }, {
"Actualizar ahora",
"Atualizar agora" }, {
"Cancela al vuelo cualquier entrada manual SIN ATM/stop: imposible abrir una posición desnuda. Los cierres y los bots pasan siempre.",
"Cancela na hora qualquer entrada manual SEM ATM/stop: impossível abrir uma posição a descoberto. Os fechos e os bots passam sempre." }, {
"Clic: ampliar la gráfica",
"Clique: ampliar o gráfico" }, {
"Clic: — → MASTER → esclava → —",
"Clique: — → MASTER → escrava —" }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MGC o MGC,MES). Vacío = todos. Con filtros que no se pisan, puede convivir con el replicador de BOTS en la MISMA master.",
"Este replicador SÓ vê ordens destes instrumentos (ex.: MGC ou MGC,MES). Vazio = todos. Com filtros que não se sobrepõem, pode conviver com o replicador de BOTS no MESMO master." }, {
"TorbeTro — actualizar",
"TorbeTro — atualizar" }, {
"Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?",
"Para atualizar é preciso FECHAR o NinjaTrader um momento; volta a abrir sozinho no fim.\n\nAntes de continuar:\n• fecha as tuas posições, ou garante que TODAS têm o stop no servidor\n• guarda o que tiveres a meio\n\nAtualizamos agora?" }, {
"Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado.",
"Perda máxima que aceitas HOJE em cada conta. Ao tocar: PÂNICO automático — fecha ordens e posições em TODAS as contas.  0 = desligado." }, {
"Reintentar",
"Tentar de novo" }, {
"Rol",
"Função" }, {
"Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa.",
"Se mesmo assim uma posição ficar sem stop (bot falhado, fuga), coloca sozinho um stop FÍSICO no servidor a esta distância — protege mesmo com o PC desligado.  0 = só avisa." }, {
"Tendencia",
"Tendência" }, {
"Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos.",
"Ainda não há amostras suficientes — deixa a janela do guardião aberta uns minutos." }, {
"muestras",
"amostras" }, {
"⛑️ SL DE EMERGENCIA  (ticks)",
"⛑️ STOP DE EMERGÊNCIA  (ticks)" }, {
"⬆️ Hay una versión nueva disponible: ",
"⬆️ Há uma versão nova disponível: " }, {
"🎯 INSTRUMENTOS",
"🎯 INSTRUMENTOS" }, {
"🚧 PORTERO SIN ATM",
"🚧 PORTEIRO SEM ATM" }, {
"🛡️ TOPE POR CUENTA  ($)",
"🛡️ LIMITE POR CONTA  ($)" }, {
"Historial de la cuenta",
"Histórico da conta" }, {
"Esta sesión",
"Esta sessão" }, {
"Toda su vida",
"Toda a sua vida" }, {
"Descargar historial",
"Descarregar histórico" }, {
"P&L ahora",
"P&L agora" }, {
"Mejor momento",
"Melhor momento" }, {
"Peor momento",
"Pior momento" }, {
"Racha máx. en contra",
"Queda máx." }, {
"Periodo",
"Período" }, {
"días",
"dias" }, {
"Operaciones hoy",
"Operações hoje" }, {
"Contratos hoy",
"Contratos hoje" }, {
"MINIS",
"MINIS" }, {
"MICROS",
"MICROS" }, {
"1 mini = 10 micros",
"1 mini = 10 micros" }, {
"📏 TOPE DE CONTRATOS",
"📏 LIMITE DE CONTRATOS" }, {
"Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado.",
"Contratos que cada conta pode ABRIR por DIA, por tipo (1 mini = 10 micros). Os fechos nao gastam cota. Uma ordem que passe e cortada; esgotada a cota, abrir fica bloqueado ate premir REARMAR. Ao guardar, o tope em falta preenche-se sozinho na sua casela. 0 = desligado." }, {
"Todavía no hay historial guardado de esta cuenta.",
"Ainda não há histórico guardado desta conta." }, {
"No se pudo exportar",
"Não foi possível exportar" }, {
"Cuenta",
"Conta" }, {
"Master",
"Master" }, {
"Slave",
"Slave" }, {
"Ratio",
"Rácio" }, {
"Ops",
"Ops" }, {
"Cts",
"Cts" }, {
"Total día",
"Total do dia" }, {
"Realizado",
"Realizado" }, {
"Flotante",
"Flutuante" }, {
"Saldo cuenta",
"Saldo da conta" }, {
"Bots",
"Bots" }, {
"⟳ Refrescar cuentas",
"⟳ Atualizar contas" }, {
"Cuentas detectadas",
"Contas detetadas" }, {
"● REPLICACIÓN ACTIVA",
"● REPLICAÇÃO ATIVA" }, {
"■ REPLICACIÓN PARADA",
"■ REPLICAÇÃO PARADA" }, {
"🛑 PÁNICO",
"🛑 PÂNICO" }, {
"🟠 GUARDIA ACTIVA — TERMINAR",
"🟠 GUARDA ATIVA — TERMINAR" }, {
"🔄 Reset datos",
"🔄 Repor dados" }, {
"🤖 SOLO BOTS",
"🤖 SÓ BOTS" }, {
"SIEMPRE ACTIVO",
"SEMPRE ATIVO" }, {
"ACTIVADO",
"ATIVADO" }, {
"❓ Leyenda",
"❓ Legenda" }, {
"  (bloqueada)",
"  (bloqueada)" }, {
"Voy — le pongo el ATM",
"É comigo — vou pôr o ATM" }, {
"🛑 CERRAR en todas",
"🛑 FECHAR em todas" }, {
"Instrumento(s) no reconocido(s): ",
"Instrumento(s) não reconhecido(s): " }, {
"\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)",
"\nTem a certeza de que estão bem escritos? (ex.: o ouro micro é MGC)" }, {
"Este replicador SOLO deja abrir a las estrategias: cancela al vuelo CUALQUIER entrada manual en la master de bots (con o sin ATM). Siempre activo, no se puede apagar. Cerrar/reducir a mano pasa y se replica.",
"Este replicador SÓ deixa abrir às estratégias: cancela na hora QUALQUER entrada manual na conta master dos bots (com ou sem ATM). Sempre ativo. Fechar/reduzir à mão passa e é replicado." }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MNQ o MNQ,MES). Vacío = todos. Con filtros que no se pisan, los dos replicadores pueden convivir en la MISMA master.",
"Este replicador SÓ vê ordens destes instrumentos (ex.: MNQ ou MNQ,MES). Vazio = todos. Com filtros que não se sobrepõem, os dois replicadores convivem na MESMA master." }, {
"🛡️ TORBETRO · BOTS — solo estrategias · las entradas manuales se CANCELAN",
"🛡️ TORBETRO · BOTS — só estratégias · as entradas manuais são CANCELADAS" }, {
"VERSIÓN CADUCADA",
"VERSÃO EXPIRADA" }, {
"PÁNICO EJECUTADO",
"PÂNICO EXECUTADO" }, {
"todo plano · guardia activa",
"tudo plano · guarda ativa" }, {
"ESCUDO ACTIVO",
"ESCUDO ATIVO" }, {
"cuentas protegidas",
"contas protegidas" }, {
"EN GUARDIA",
"EM GUARDA" }, {
"sin enganchar — mira el LOG",
"não engatado — vê o LOG" }, {
"PARADO",
"PARADO" }, {
"activa la replicación",
"ativa a replicação" }, {
"🟠 TERMINAR\nGUARDIA",
"🟠 FIM\nGUARDA" }, {
"🛑\nPÁNICO",
"🛑\nPÂNICO" }, {
"¿SEGURO?\nPULSA\nOTRA VEZ",
"DE CERTEZA?\nCLICA\nOUTRA VEZ" }, {
"Tope de pérdida diario: apagado",
"Limite de perda diário: desligado" }, {
"Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%",
"Limite de perda diário: -{0:0} $ de -{1:0} $ · {2:0}%" }, {
"♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú.",
"♻️ NinjaScript recompilado (F5).\nEsta janela ficou órfã.\n\nFecha-a e abre o TorbeTro\nde novo a partir do menu." }, {
"⚙️ Ajustes",
"⚙️ Definições" }, {
"🤖 Estrategias (la aduana)",
"🤖 Estratégias (a alfândega)" }, {
"📜 Registro (log)",
"📜 Registo (log)" }, {
"💼 Cuentas",
"💼 Contas" }, {
"📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil",
"📱 Ligado ao Telegram — alertas e pânico remoto no teu telemóvel" }, {
"🔑 LICENCIA",
"🔑 LICENÇA" }, {
"Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos.",
"A tua chave de subscritor (JG-XXXX-XXXX-XXXX). Sem ela o guardião não engata. Válida em 2 equipamentos." } };

        /// <summary>
        /// Polish table, used when Lang is "PL". It has no "🤖 SOLO BOTS", "SIEMPRE ACTIVO", "❓
        /// Leyenda" or "  (bloqueada)" entries, so T returns those Spanish keys unchanged under
        /// "PL". Example: T("SÍ") returns "TAK", and T("Flotante") returns "Niezrealizowane", a
        /// much longer word than the key.
        /// </summary>
        private static readonly Dictionary<string, string> PL = new Dictionary<string, string> { {
"VIGILANDO",
"CZUWA" }, {
"sin replicar — el tope sigue activo",
"bez replikacji - limit nadal dziala" }, {
"Cuentas sin cupo hoy",
"Konta bez limitu na dzis" }, {
"Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.",
"Te konta przestaja otrzymywac zlecenia do czasu ponownego uzbrojenia. Pozostale dzialaja dalej." }, {
"Por cuenta y dia",
"Na konto i dzien" }, {
"Cupo hoy",
"Dzisiejszy limit" }, {
"Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.",
"Kontrakty OTWARTE DZIS na tym koncie i dzienny limit, wraz z typem. Zamkniecia sie nie licza. Po wyczerpaniu trzeba nacisnac PONOWNE UZBROJENIE. Limit jest taki sam dla kazdego konta: ustala go firma." }, {
"REARMAR TOPE",
"UZBROJ PONOWNIE" }, {
"Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.",
"Znow pozwala otwierac pozycje. Limit zostaje: to tylko potwierdzenie, ze go zauwazyles." }, {
"TOPE DE CONTRATOS ALCANZADO",
"OSIAGNIETO LIMIT KONTRAKTOW" }, {
"No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.",
"Nic sie nie otworzy, dopoki nie uzbroisz ponownie. Zamykanie i redukcja nadal dzialaja." }, {
"Nombre de la cuenta en NinjaTrader.",
"Nazwa konta w NinjaTrader." }, {
"MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo.",
"MASTER to konto, ktorym handlujesz sam; PODRZEDNE kopiuja to, co robi. Kliknij pigulke, aby zmienic." }, {
"Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple.",
"Ile razy to konto zwieksza to, co robi master. 1 = tyle samo, 0,5 = polowa, 3 = trzykrotnie." }, {
"Operaciones completas cerradas hoy en esta cuenta (de plano a plano).",
"Pelne transakcje zamkniete dzis na tym koncie (od zera do zera)." }, {
"Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman.",
"Kontrakty OTWARTE dzis na tym koncie. Zamkniecia sie nie licza." }, {
"Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante.",
"Twoj dzisiejszy wynik na tym koncie: zrealizowany plus otwarty." }, {
"Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion.",
"Zysk lub strata JUZ ZAMKNIETA dzis. Nie zmienia sie, dopoki nie zamkniesz transakcji." }, {
"Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano.",
"Ile zyskujesz lub tracisz teraz na otwartej pozycji. Wraca do zera po zamknieciu." }, {
"Dinero de la cuenta: el capital de partida mas lo realizado.",
"Pieniadze na koncie: kapital poczatkowy plus zrealizowany wynik." }, {
"Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo.",
"Jak szedl wynik tego konta. Kliknij linie, aby otworzyc pelna historie i ja pobrac." }, {
"Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.",
"Ponownie wczytuje liste podlaczonych kont NinjaTrader. Uzyj, gdy wlasnie pojawilo sie nowe konto." }, {
"Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.",
"Konczy warte, ponownie uzbraja limit i zeruje dzienne liczniki. NIE rusza pozycji ani zlecen." }, {
"Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.",
"Zapisuje konfiguracje i stosuje ja od razu, bez restartu NinjaTrader." }, {
"Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.",
"Anuluje WSZYSTKIE zlecenia i zamyka WSZYSTKIE konta. Potrzebne sa dwa klikniecia: pierwsze uzbraja, drugie odpala." }, {
"Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.",
"Wlacza lub wylacza kopiowanie zlecen na konta podrzedne. Straznicy (limit, brak-SL, bramkarz) dzialaja nawet po zatrzymaniu." }, {
"No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido.",
"Nie mozesz wylaczyc obu typow kontraktow: nie dalo by sie niczym handlowac. Zostaw co najmniej jeden wlaczony." }, {
"SÍ",
"TAK" }, {
"En uso / tope",
"W użyciu / limit" }, {
"Contratos ABIERTOS ahora mismo en esa cuenta y el maximo que puede llevar, con su tipo. El maximo sale del tope de la master multiplicado por el ratio de la cuenta.",
"Kontrakty OTWARTE w tej chwili na tym koncie i maksimum, jakie moze miec, wraz z typem. Maksimum wynika z limitu mastera pomnozonego przez ratio konta." }, {
"He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres.",
"Ustawilem limit MIKRO na {0}, czyli rownowartosc {1} mini. Zmien go, jesli chcesz inaczej." }, {
"Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano.",
"Przy {0} mikro nie wychodzi nawet jedno pelne mini, wiec MINI pozostaja zablokowane. Jesli bedziesz handlowac mini, wpisz ich limit recznie." }, {
"He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres.",
"Ustawilem limit MINI na {0}, czyli rownowartosc {1} mikro. Zmien go, jesli chcesz inaczej." }, {
"Tope de contratos",
"Limit kontraktow" }, {
"Se mide en la master",
"Mierzony na masterze" }, {
"Tope",
"Limit" }, {
"Contratos",
"Kontrakty" }, {
"SL emerg.",
"Stop awar." }, {
"Todos los instrumentos",
"Wszystkie instrumenty" }, {
"apagado",
"wyłączone" }, {
"Actualizando…",
"Aktualizowanie…" }, {
"Actualizar ahora",
"Aktualizuj teraz" }, {
"Cancela al vuelo cualquier entrada manual SIN ATM/stop: imposible abrir una posición desnuda. Los cierres y los bots pasan siempre.",
"Anuluje w locie każde ręczne wejście BEZ ATM/stopa: otwarcie nagiej pozycji jest niemożliwe. Zamknięcia i boty zawsze przechodzą." }, {
"Clic: ampliar la gráfica",
"Klik: powiększ wykres" }, {
"Clic: — → MASTER → esclava → —",
"Klik: — → MASTER → podrzędne —" }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MGC o MGC,MES). Vacío = todos. Con filtros que no se pisan, puede convivir con el replicador de BOTS en la MISMA master.",
"Ten replikator widzi TYLKO zlecenia tych instrumentów (np. MGC lub MGC,MES). Puste = wszystkie. Przy filtrach, które się nie pokrywają, może dzielić TEN SAM master z replikatorem BOTÓW." }, {
"TorbeTro — actualizar",
"TorbeTro — aktualizacja" }, {
"Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?",
"Aktualizacja wymaga chwilowego ZAMKNIĘCIA NinjaTrader; otworzy się sam po zakończeniu.\n\nZanim przejdziesz dalej:\n• zamknij pozycje albo upewnij się, że WSZYSTKIE mają stop na serwerze\n• zapisz to, co masz w toku\n\nAktualizujemy teraz?" }, {
"Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado.",
"Maksymalna strata, którą akceptujesz DZIŚ na każdym koncie. Po jej dotknięciu: automatyczna PANIKA — zamyka zlecenia i pozycje na WSZYSTKICH kontach.  0 = wyłączone." }, {
"Reintentar",
"Spróbuj ponownie" }, {
"Rol",
"Rola" }, {
"Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa.",
"Jeśli mimo to pozycja zostanie bez stopa (błąd bota, wyciek), sam stawia FIZYCZNY stop na serwerze w tej odległości — chroni nawet przy wyłączonym komputerze.  0 = tylko ostrzeżenie." }, {
"Tendencia",
"Trend" }, {
"Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos.",
"Za mało próbek — zostaw okno strażnika otwarte przez kilka minut." }, {
"muestras",
"próbek" }, {
"⛑️ SL DE EMERGENCIA  (ticks)",
"⛑️ STOP AWARYJNY  (ticki)" }, {
"⬆️ Hay una versión nueva disponible: ",
"⬆️ Dostępna jest nowa wersja: " }, {
"🎯 INSTRUMENTOS",
"🎯 INSTRUMENTY" }, {
"🚧 PORTERO SIN ATM",
"🚧 STRAŻNIK BEZ ATM" }, {
"🛡️ TOPE POR CUENTA  ($)",
"🛡️ LIMIT NA KONTO  ($)" }, {
"Historial de la cuenta",
"Historia konta" }, {
"Esta sesión",
"Ta sesja" }, {
"Toda su vida",
"Cale zycie" }, {
"Descargar historial",
"Pobierz historie" }, {
"P&L ahora",
"P&L teraz" }, {
"Mejor momento",
"Najlepszy moment" }, {
"Peor momento",
"Najgorszy moment" }, {
"Racha máx. en contra",
"Maks. obsuniecie" }, {
"Periodo",
"Okres" }, {
"días",
"dni" }, {
"Operaciones hoy",
"Transakcje dzis" }, {
"Contratos hoy",
"Kontrakty dzis" }, {
"MINIS",
"MINI" }, {
"MICROS",
"MIKRO" }, {
"1 mini = 10 micros",
"1 mini = 10 mikro" }, {
"📏 TOPE DE CONTRATOS",
"📏 LIMIT KONTRAKTOW" }, {
"Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado.",
"Kontrakty, ktore kazde konto moze OTWORZYC DZIENNIE, wedlug typu (1 mini = 10 micro). Zamkniecia nie zuzywaja limitu. Zlecenie ponad limit jest przycinane; po wyczerpaniu limitu otwieranie jest zablokowane az do UZBROJ PONOWNIE. Przy zapisie brakujacy limit uzupelnia sie sam w swoim polu. 0 = wylaczone." }, {
"Todavía no hay historial guardado de esta cuenta.",
"Brak zapisanej historii tego konta." }, {
"No se pudo exportar",
"Nie udalo sie wyeksportowac" }, {
"Cuenta",
"Konto" }, {
"Master",
"Master" }, {
"Slave",
"Slave" }, {
"Ratio",
"Ratio" }, {
"Ops",
"Transakcje" }, {
"Cts",
"Kontr." }, {
"Total día",
"Suma dnia" }, {
"Realizado",
"Zrealizowane" }, {
"Flotante",
"Niezrealizowane" }, {
"Saldo cuenta",
"Saldo konta" }, {
"Bots",
"Bots" }, {
"⟳ Refrescar cuentas",
"⟳ Odśwież konta" }, {
"Cuentas detectadas",
"Wykryte konta" }, {
"● REPLICACIÓN ACTIVA",
"● REPLIKACJA AKTYWNA" }, {
"■ REPLICACIÓN PARADA",
"■ REPLIKACJA ZATRZYMANA" }, {
"🛑 PÁNICO",
"🛑 PANIKA" }, {
"🟠 GUARDIA ACTIVA — TERMINAR",
"🟠 WARTA AKTYWNA — ZAKOŃCZ" }, {
"🔄 Reset datos",
"🔄 Reset danych" }, {
"ACTIVADO",
"WŁĄCZONE" }, {
"VERSIÓN CADUCADA",
"WERSJA WYGASŁA" }, {
"PÁNICO EJECUTADO",
"PANIKA WYKONANA" }, {
"todo plano · guardia activa",
"wszystko płasko · warta czuwa" }, {
"ESCUDO ACTIVO",
"TARCZA AKTYWNA" }, {
"cuentas protegidas",
"konta chronione" }, {
"EN GUARDIA",
"NA WARCIE" }, {
"sin enganchar — mira el LOG",
"niepodpięty — sprawdź LOG" }, {
"PARADO",
"ZATRZYMANY" }, {
"activa la replicación",
"włącz replikację" }, {
"🟠 TERMINAR\nGUARDIA",
"🟠 KONIEC\nWARTY" }, {
"🛑\nPÁNICO",
"🛑\nPANIKA" }, {
"¿SEGURO?\nPULSA\nOTRA VEZ",
"NA PEWNO?\nKLIKNIJ\nJESZCZE RAZ" }, {
"Tope de pérdida diario: apagado",
"Dzienny limit straty: wyłączony" }, {
"Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%",
"Dzienny limit straty: -{0:0} $ z -{1:0} $ · {2:0}%" }, {
"♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú.",
"♻️ NinjaScript przekompilowany (F5).\nTo okno zostało osierocone.\n\nZamknij je i otwórz TorbeTro\nponownie z menu." }, {
"⚙️ Ajustes",
"⚙️ Ustawienia" }, {
"🤖 Estrategias (la aduana)",
"🤖 Strategie (urząd celny)" }, {
"📜 Registro (log)",
"📜 Dziennik (log)" }, {
"💼 Cuentas",
"💼 Konta" }, {
"📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil",
"📱 Połączono z Telegramem — alerty i zdalna panika na telefonie" }, {
"🔑 LICENCIA",
"🔑 LICENCJA" }, {
"Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos.",
"Twój klucz subskrybenta (JG-XXXX-XXXX-XXXX). Bez niego strażnik się nie podepnie. Ważny na 2 komputerach." }, {
"Instrumento(s) no reconocido(s): ",
"Nierozpoznane instrumenty: " }, {
"\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)",
"\nNa pewno są dobrze wpisane? (np. mikro złoto to MGC)" }, {
"Voy — le pongo el ATM",
"Robię — dodaję ATM" }, {
"🛑 CERRAR en todas",
"🛑 ZAMKNIJ na wszystkich" } };

        /// <summary>
        /// Swedish table, used when Lang is "SV". Like the Polish table, it lacks the bots-only and
        /// legend keys, which therefore fall back to Spanish. Example: T("📜 Registro (log)")
        /// returns "📜 Logg", and T("SÍ") returns "JA". The emoji prefix is kept in both key and
        /// value.
        /// </summary>
        private static readonly Dictionary<string, string> SV = new Dictionary<string, string> { {
"VIGILANDO",
"BEVAKAR" }, {
"sin replicar — el tope sigue activo",
"utan replikering - taket ar kvar" }, {
"Cuentas sin cupo hoy",
"Konton utan kvot idag" }, {
"Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.",
"De kontona slutar ta emot tills du aterstaller. Ovriga fortsatter handla." }, {
"Por cuenta y dia",
"Per konto och dag" }, {
"Cupo hoy",
"Dagens kvot" }, {
"Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.",
"Kontrakt som OPPNATS IDAG pa det kontot och dagens kvot, med typ. Stangningar raknas inte. Nar den tar slut maste du trycka pa ATERSTALL. Kvoten ar densamma for varje konto: prop-firman satter den." }, {
"REARMAR TOPE",
"ATERSTALL" }, {
"Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.",
"Tillater att oppna positioner igen. Taket star kvar: detta bekraftar bara att du sett det." }, {
"TOPE DE CONTRATOS ALCANZADO",
"KONTRAKTSTAK NATT" }, {
"No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.",
"Inget oppnas forran du aterstaller. Att stanga och minska fungerar fortfarande." }, {
"Nombre de la cuenta en NinjaTrader.",
"Kontonamn i NinjaTrader." }, {
"MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo.",
"MASTER ar kontot du handlar sjalv; SLAVARNA kopierar det. Klicka pa pillret for att andra." }, {
"Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple.",
"Hur manga ganger detta konto multiplicerar det mastern gor. 1 = samma, 0,5 = halva, 3 = tredubbelt." }, {
"Operaciones completas cerradas hoy en esta cuenta (de plano a plano).",
"Avslutade affarer idag pa detta konto (fran platt till platt)." }, {
"Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman.",
"Kontrakt du OPPNAT idag pa detta konto. Stangningar raknas inte." }, {
"Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante.",
"Dagens resultat pa detta konto: realiserat plus flytande." }, {
"Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion.",
"Vinst eller forlust som REDAN STANGTS idag. Rors inte forran du stanger en affar." }, {
"Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano.",
"Vad du vinner eller forlorar just nu pa den oppna positionen. Aterstalls till noll nar du ar platt." }, {
"Dinero de la cuenta: el capital de partida mas lo realizado.",
"Pengar pa kontot: startkapital plus realiserat." }, {
"Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo.",
"Hur kontots P&L har gatt. Klicka pa linjen for att oppna hela historiken och ladda ner den." }, {
"Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.",
"Laser om listan over anslutna NinjaTrader-konton. Anvand den om ett nytt konto just dykt upp." }, {
"Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.",
"Avslutar vakten, aterstaller taket och nollstallar dagens rakning. Ror INTE positioner eller order." }, {
"Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.",
"Sparar installningarna och tillampar dem direkt, utan att starta om NinjaTrader." }, {
"Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.",
"Avbryter ALLA order och plattar ut ALLA konton. Det kravs tva klick: det forsta osakrar, det andra avfyrar." }, {
"Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.",
"Slar pa eller av kopieringen av order till slavarna. Vakterna (tak, utan-SL, dorrvakt) jobbar vidare aven nar den ar stoppad." }, {
"No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido.",
"Du kan inte stanga av bada kontraktstyperna: da gar inget att handla. Lat minst en vara pa." }, {
"SÍ",
"JA" }, {
"En uso / tope",
"I bruk / tak" }, {
"Contratos ABIERTOS ahora mismo en esa cuenta y el maximo que puede llevar, con su tipo. El maximo sale del tope de la master multiplicado por el ratio de la cuenta.",
"Kontrakt som ar OPPNA just nu pa det kontot och det hogsta det far halla, med typ. Maxtalet kommer fran masterns tak multiplicerat med kontots ratio." }, {
"He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres.",
"Jag satte MIKRO-taket till {0}, motsvarande {1} mini. Andra det om du vill annat." }, {
"Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano.",
"Med {0} mikro blir det inte ens en hel mini, sa MINI forblir blockerade. Ska du handla mini, skriv in deras tak for hand." }, {
"He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres.",
"Jag satte MINI-taket till {0}, motsvarande {1} mikro. Andra det om du vill annat." }, {
"Tope de contratos",
"Kontraktstak" }, {
"Se mide en la master",
"Mäts på mastern" }, {
"Tope",
"Tak" }, {
"Contratos",
"Kontrakt" }, {
"SL emerg.",
"Nödstopp" }, {
"Todos los instrumentos",
"Alla instrument" }, {
"apagado",
"av" }, {
"Actualizando…",
"Uppdaterar…" }, {
"Actualizar ahora",
"Uppdatera nu" }, {
"Cancela al vuelo cualquier entrada manual SIN ATM/stop: imposible abrir una posición desnuda. Los cierres y los bots pasan siempre.",
"Avbryter direkt varje manuell order UTAN ATM/stopp: att öppna en naken position är omöjligt. Stängningar och botar släpps alltid igenom." }, {
"Clic: ampliar la gráfica",
"Klick: förstora diagrammet" }, {
"Clic: — → MASTER → esclava → —",
"Klick: — → MASTER → slav —" }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MGC o MGC,MES). Vacío = todos. Con filtros que no se pisan, puede convivir con el replicador de BOTS en la MISMA master.",
"Denna replikator ser ENDAST order för dessa instrument (t.ex. MGC eller MGC,MES). Tomt = alla. Med filter som inte överlappar kan den dela SAMMA master med BOT-replikatorn." }, {
"TorbeTro — actualizar",
"TorbeTro — uppdatering" }, {
"Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?",
"Uppdateringen kräver att NinjaTrader STÄNGS ett ögonblick; det öppnas av sig självt efteråt.\n\nInnan du fortsätter:\n• stäng dina positioner, eller se till att ALLA har sin stopp på servern\n• spara det du har påbörjat\n\nUppdaterar vi nu?" }, {
"Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado.",
"Största förlust du accepterar IDAG på varje konto. Vid träff: automatisk PANIK — stänger order och positioner på ALLA konton.  0 = av." }, {
"Reintentar",
"Försök igen" }, {
"Rol",
"Roll" }, {
"Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa.",
"Om en position ändå blir utan stopp (misslyckad bot, läcka) sätter den själv en FYSISK stopp på servern på detta avstånd — skyddar även med datorn avstängd.  0 = bara varning." }, {
"Tendencia",
"Trend" }, {
"Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos.",
"Inte tillräckligt med mätpunkter än — låt väktarfönstret stå öppet några minuter." }, {
"muestras",
"mätpunkter" }, {
"⛑️ SL DE EMERGENCIA  (ticks)",
"⛑️ NÖDSTOPP  (ticks)" }, {
"⬆️ Hay una versión nueva disponible: ",
"⬆️ En ny version finns tillgänglig: " }, {
"🎯 INSTRUMENTOS",
"🎯 INSTRUMENT" }, {
"🚧 PORTERO SIN ATM",
"🚧 DÖRRVAKT UTAN ATM" }, {
"🛡️ TOPE POR CUENTA  ($)",
"🛡️ TAK PER KONTO  ($)" }, {
"Historial de la cuenta",
"Kontohistorik" }, {
"Esta sesión",
"Denna session" }, {
"Toda su vida",
"Hela dess liv" }, {
"Descargar historial",
"Ladda ner historik" }, {
"P&L ahora",
"P&L nu" }, {
"Mejor momento",
"Basta stund" }, {
"Peor momento",
"Samsta stund" }, {
"Racha máx. en contra",
"Max. nedgang" }, {
"Periodo",
"Period" }, {
"días",
"dagar" }, {
"Operaciones hoy",
"Affarer idag" }, {
"Contratos hoy",
"Kontrakt idag" }, {
"MINIS",
"MINI" }, {
"MICROS",
"MIKRO" }, {
"1 mini = 10 micros",
"1 mini = 10 mikro" }, {
"📏 TOPE DE CONTRATOS",
"📏 KONTRAKTSTAK" }, {
"Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado.",
"Kontrakt som varje konto far OPPNA per DAG, per typ (1 mini = 10 micro). Stangningar forbrukar aldrig kvoten. En order over kapas; nar kvoten ar slut ar oppning blockerad tills ATERSTALL trycks. Vid sparning fylls ett saknat tak i automatiskt i sin ruta. 0 = av." }, {
"Todavía no hay historial guardado de esta cuenta.",
"Ingen sparad historik for detta konto annu." }, {
"No se pudo exportar",
"Kunde inte exportera" }, {
"Cuenta",
"Konto" }, {
"Master",
"Master" }, {
"Slave",
"Slave" }, {
"Ratio",
"Ratio" }, {
"Ops",
"Affärer" }, {
"Cts",
"Kontr." }, {
"Total día",
"Totalt idag" }, {
"Realizado",
"Realiserat" }, {
"Flotante",
"Flytande" }, {
"Saldo cuenta",
"Kontosaldo" }, {
"Bots",
"Bots" }, {
"⟳ Refrescar cuentas",
"⟳ Uppdatera konton" }, {
"Cuentas detectadas",
"Upptäckta konton" }, {
"● REPLICACIÓN ACTIVA",
"● REPLIKERING AKTIV" }, {
"■ REPLICACIÓN PARADA",
"■ REPLIKERING STOPPAD" }, {
"🛑 PÁNICO",
"🛑 PANIK" }, {
"🟠 GUARDIA ACTIVA — TERMINAR",
"🟠 VAKT AKTIV — AVSLUTA" }, {
"🔄 Reset datos",
"🔄 Återställ data" }, {
"ACTIVADO",
"AKTIVERAT" }, {
"VERSIÓN CADUCADA",
"VERSIONEN HAR GÅTT UT" }, {
"PÁNICO EJECUTADO",
"PANIK UTFÖRD" }, {
"todo plano · guardia activa",
"allt flat · vakten på plats" }, {
"ESCUDO ACTIVO",
"SKÖLD AKTIV" }, {
"cuentas protegidas",
"skyddade konton" }, {
"EN GUARDIA",
"PÅ VAKT" }, {
"sin enganchar — mira el LOG",
"inte inkopplad — se LOGGEN" }, {
"PARADO",
"STOPPAD" }, {
"activa la replicación",
"aktivera replikeringen" }, {
"🟠 TERMINAR\nGUARDIA",
"🟠 AVSLUTA\nVAKT" }, {
"🛑\nPÁNICO",
"🛑\nPANIK" }, {
"¿SEGURO?\nPULSA\nOTRA VEZ",
"SÄKER?\nKLICKA\nIGEN" }, {
"Tope de pérdida diario: apagado",
"Dagligt förlusttak: av" }, {
"Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%",
"Dagligt förlusttak: -{0:0} $ av -{1:0} $ · {2:0}%" }, {
"♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú.",
"♻️ NinjaScript omkompilerat (F5).\nDetta fönster är föräldralöst.\n\nStäng det och öppna TorbeTro\nigen från menyn." }, {
"⚙️ Ajustes",
"⚙️ Inställningar" }, {
"🤖 Estrategias (la aduana)",
"🤖 Strategier (tullen)" }, {
"📜 Registro (log)",
"📜 Logg" }, {
"💼 Cuentas",
"💼 Konton" }, {
"📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil",
"📱 Kopplad till Telegram — larm och fjärrpanik i mobilen" }, {
"🔑 LICENCIA",
"🔑 LICENS" }, {
"Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos.",
"Din prenumerantnyckel (JG-XXXX-XXXX-XXXX). Utan den kopplas väktaren inte in. Gäller på 2 datorer." }, {
"Instrumento(s) no reconocido(s): ",
"Okända instrument: " }, {
"\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)",
"\nÄr du säker på stavningen? (t.ex. mikro-guld är MGC)" }, {
"Voy — le pongo el ATM",
"Fixar — lägger på ATM" }, {
"🛑 CERRAR en todas",
"🛑 STÄNG i alla" } };

        /// <summary>
        /// Romanian table, used when Lang is "RO". Example: T("Ratio") returns "Raport", and
        /// T("Rol") returns "Rol", identical to the key. The format template "Tope de pérdida
        /// diario: -{0:0} $ de -{1:0} $ · {2:0}%" maps to a value with the same three placeholders
        /// in the same order. So the format arguments line up unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> RO = new Dictionary<string, string> { {
"VIGILANDO",
"SUPRAVEGHEAZA" }, {
"sin replicar — el tope sigue activo",
"fara replicare - plafonul ramane activ" }, {
"Cuentas sin cupo hoy",
"Conturi fara cota azi" }, {
"Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.",
"Acele conturi nu mai primesc pana nu rearmezi. Restul continua sa tranzactioneze." }, {
"Por cuenta y dia",
"Pe cont si pe zi" }, {
"Cupo hoy",
"Cota de azi" }, {
"Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.",
"Contracte DESCHISE AZI pe acel cont si cota zilei, cu tipul lor. Inchiderile nu conteaza. Cand se termina trebuie sa apesi REARMEAZA. Cota este aceeasi pentru fiecare cont: o stabileste firma." }, {
"REARMAR TOPE",
"REARMEAZA" }, {
"Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.",
"Permite din nou deschiderea de pozitii. Plafonul ramane: asta doar confirma ca l-ai vazut." }, {
"TOPE DE CONTRATOS ALCANZADO",
"PLAFON DE CONTRACTE ATINS" }, {
"No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.",
"Nu se deschide nimic pana nu rearmezi. Inchiderea si reducerea functioneaza in continuare." }, {
"Nombre de la cuenta en NinjaTrader.",
"Numele contului in NinjaTrader." }, {
"MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo.",
"MASTER este contul pe care il tranzactionezi tu; SCLAVII copiaza ce face. Clic pe pastila pentru a schimba." }, {
"Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple.",
"De cate ori acest cont multiplica ce face masterul. 1 = la fel, 0,5 = jumatate, 3 = triplu." }, {
"Operaciones completas cerradas hoy en esta cuenta (de plano a plano).",
"Tranzactii complete inchise azi pe acest cont (de la plat la plat)." }, {
"Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman.",
"Contracte DESCHISE azi pe acest cont. Inchiderile nu conteaza." }, {
"Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante.",
"Unde esti azi pe acest cont: realizat plus flotant." }, {
"Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion.",
"Profit sau pierdere DEJA INCHISA azi. Nu se misca pana nu inchizi o tranzactie." }, {
"Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano.",
"Cat castigi sau pierzi chiar acum cu pozitia deschisa. Revine la zero cand esti plat." }, {
"Dinero de la cuenta: el capital de partida mas lo realizado.",
"Banii din cont: capitalul de start plus realizatul." }, {
"Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo.",
"Cum a mers P&L-ul acestui cont. Clic pe linie pentru istoricul complet si descarcare." }, {
"Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.",
"Reciteste lista conturilor conectate in NinjaTrader. Foloseste-l daca tocmai a aparut un cont nou." }, {
"Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.",
"Incheie garda, rearmeaza plafonul si aduce la zero contabilitatea zilei. NU atinge pozitii sau ordine." }, {
"Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.",
"Salveaza configuratia si o aplica imediat, fara sa reporneasca NinjaTrader." }, {
"Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.",
"Anuleaza TOATE ordinele si aplatizeaza TOATE conturile. Sunt necesare doua clicuri: primul armeaza, al doilea trage." }, {
"Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.",
"Porneste sau opreste copierea ordinelor catre sclavi. Paznicii (plafon, fara-SL, portar) lucreaza chiar si oprit." }, {
"No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido.",
"Nu poti opri ambele tipuri de contract: nu s-ar putea tranzactiona nimic. Lasa cel putin unul pornit." }, {
"SÍ",
"DA" }, {
"En uso / tope",
"În uz / plafon" }, {
"Contratos ABIERTOS ahora mismo en esa cuenta y el maximo que puede llevar, con su tipo. El maximo sale del tope de la master multiplicado por el ratio de la cuenta.",
"Contracte DESCHISE chiar acum pe acel cont si maximul pe care il poate tine, cu tipul lor. Maximul vine din plafonul masterului inmultit cu ratio-ul contului." }, {
"He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres.",
"Am pus plafonul MICRO la {0}, echivalentul a {1} mini. Schimba-l daca nu asta vrei." }, {
"Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano.",
"Cu {0} micro nu iese nici macar un mini intreg, deci MINI raman blocate. Daca vei tranzactiona mini, scrie plafonul manual." }, {
"He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres.",
"Am pus plafonul MINI la {0}, echivalentul a {1} micro. Schimba-l daca nu asta vrei." }, {
"Tope de contratos",
"Plafon de contracte" }, {
"Se mide en la master",
"Se măsoară pe master" }, {
"Tope",
"Plafon" }, {
"Contratos",
"Contracte" }, {
"SL emerg.",
"Stop urg." }, {
"Todos los instrumentos",
"Toate instrumentele" }, {
"apagado",
"oprit" }, {
"Actualizando…",
"Se actualizează…" }, {
"Actualizar ahora",
"Actualizează acum" }, {
"Cancela al vuelo cualquier entrada manual SIN ATM/stop: imposible abrir una posición desnuda. Los cierres y los bots pasan siempre.",
"Anulează din zbor orice intrare manuală FĂRĂ ATM/stop: imposibil să deschizi o poziţie descoperită. Închiderile şi boţii trec întotdeauna." }, {
"Clic: ampliar la gráfica",
"Clic: măreşte graficul" }, {
"Clic: — → MASTER → esclava → —",
"Clic: — → MASTER → sclav —" }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MGC o MGC,MES). Vacío = todos. Con filtros que no se pisan, puede convivir con el replicador de BOTS en la MISMA master.",
"Acest replicator vede DOAR ordinele acestor instrumente (ex.: MGC sau MGC,MES). Gol = toate. Cu filtre care nu se suprapun, poate coexista cu replicatorul de BOŢI pe ACELAŞI master." }, {
"TorbeTro — actualizar",
"TorbeTro — actualizare" }, {
"Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?",
"Actualizarea cere să ÎNCHIZI NinjaTrader o clipă; se redeschide singur la final.\n\nÎnainte să continui:\n• închide-ţi poziţiile sau asigură-te că TOATE au stopul pe server\n• salvează ce ai în lucru\n\nActualizăm acum?" }, {
"Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado.",
"Pierderea maximă pe care o accepţi ASTĂZI pe fiecare cont. La atingere: PANICĂ automată — închide ordine şi poziţii pe TOATE conturile.  0 = oprit." }, {
"Reintentar",
"Încearcă din nou" }, {
"Rol",
"Rol" }, {
"Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa.",
"Dacă totuşi o poziţie rămâne fără stop (bot eşuat, scurgere), pune singur un stop FIZIC pe server la această distanţă — protejează chiar şi cu PC-ul oprit.  0 = doar avertizează." }, {
"Tendencia",
"Tendinţă" }, {
"Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos.",
"Încă nu sunt destule eşantioane — lasă fereastra gardianului deschisă câteva minute." }, {
"muestras",
"eşantioane" }, {
"⛑️ SL DE EMERGENCIA  (ticks)",
"⛑️ STOP DE URGENŢĂ  (tick-uri)" }, {
"⬆️ Hay una versión nueva disponible: ",
"⬆️ Există o versiune nouă disponibilă: " }, {
"🎯 INSTRUMENTOS",
"🎯 INSTRUMENTE" }, {
"🚧 PORTERO SIN ATM",
"🚧 PORTAR FĂRĂ ATM" }, {
"🛡️ TOPE POR CUENTA  ($)",
"🛡️ PLAFON PE CONT  ($)" }, {
"Historial de la cuenta",
"Istoricul contului" }, {
"Esta sesión",
"Aceasta sesiune" }, {
"Toda su vida",
"Toata viata sa" }, {
"Descargar historial",
"Descarca istoricul" }, {
"P&L ahora",
"P&L acum" }, {
"Mejor momento",
"Cel mai bun moment" }, {
"Peor momento",
"Cel mai prost moment" }, {
"Racha máx. en contra",
"Scadere max." }, {
"Periodo",
"Perioada" }, {
"días",
"zile" }, {
"Operaciones hoy",
"Tranzactii azi" }, {
"Contratos hoy",
"Contracte azi" }, {
"MINIS",
"MINI" }, {
"MICROS",
"MICRO" }, {
"1 mini = 10 micros",
"1 mini = 10 micro" }, {
"📏 TOPE DE CONTRATOS",
"📏 PLAFON DE CONTRACTE" }, {
"Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado.",
"Contracte pe care fiecare cont le poate DESCHIDE pe ZI, pe tip (1 mini = 10 micro). Inchiderile nu consuma cota. Un ordin peste limita este redus; cota epuizata, deschiderea ramane blocata pana la REARMEAZA. La salvare, plafonul lipsa se completeaza singur in caseta lui. 0 = oprit." }, {
"Todavía no hay historial guardado de esta cuenta.",
"Inca nu exista istoric salvat pentru acest cont." }, {
"No se pudo exportar",
"Exportul a esuat" }, {
"Cuenta",
"Cont" }, {
"Master",
"Master" }, {
"Slave",
"Slave" }, {
"Ratio",
"Raport" }, {
"Ops",
"Tranzacții" }, {
"Cts",
"Ctr." }, {
"Total día",
"Total zi" }, {
"Realizado",
"Realizat" }, {
"Flotante",
"Flotant" }, {
"Saldo cuenta",
"Sold cont" }, {
"Bots",
"Bots" }, {
"⟳ Refrescar cuentas",
"⟳ Reîmprospătare conturi" }, {
"Cuentas detectadas",
"Conturi detectate" }, {
"● REPLICACIÓN ACTIVA",
"● REPLICARE ACTIVĂ" }, {
"■ REPLICACIÓN PARADA",
"■ REPLICARE OPRITĂ" }, {
"🛑 PÁNICO",
"🛑 PANICĂ" }, {
"🟠 GUARDIA ACTIVA — TERMINAR",
"🟠 GARDĂ ACTIVĂ — ÎNCHEIE" }, {
"🔄 Reset datos",
"🔄 Resetare date" }, {
"ACTIVADO",
"ACTIVAT" }, {
"VERSIÓN CADUCADA",
"VERSIUNE EXPIRATĂ" }, {
"PÁNICO EJECUTADO",
"PANICĂ EXECUTATĂ" }, {
"todo plano · guardia activa",
"totul flat · garda activă" }, {
"ESCUDO ACTIVO",
"SCUT ACTIV" }, {
"cuentas protegidas",
"conturi protejate" }, {
"EN GUARDIA",
"DE GARDĂ" }, {
"sin enganchar — mira el LOG",
"neconectat — vezi LOG-ul" }, {
"PARADO",
"OPRIT" }, {
"activa la replicación",
"activează replicarea" }, {
"🟠 TERMINAR\nGUARDIA",
"🟠 ÎNCHEIE\nGARDA" }, {
"🛑\nPÁNICO",
"🛑\nPANICĂ" }, {
"¿SEGURO?\nPULSA\nOTRA VEZ",
"SIGUR?\nAPASĂ\nDIN NOU" }, {
"Tope de pérdida diario: apagado",
"Plafon zilnic de pierdere: oprit" }, {
"Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%",
"Plafon zilnic de pierdere: -{0:0} $ din -{1:0} $ · {2:0}%" }, {
"♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú.",
"♻️ NinjaScript recompilat (F5).\nAceastă fereastră a rămas orfană.\n\nÎnchide-o și deschide TorbeTro\ndin nou din meniu." }, {
"⚙️ Ajustes",
"⚙️ Setări" }, {
"🤖 Estrategias (la aduana)",
"🤖 Strategii (vama)" }, {
"📜 Registro (log)",
"📜 Jurnal (log)" }, {
"💼 Cuentas",
"💼 Conturi" }, {
"📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil",
"📱 Conectat la Telegram — alerte și panică de la distanță pe mobil" }, {
"🔑 LICENCIA",
"🔑 LICENȚĂ" }, {
"Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos.",
"Cheia ta de abonat (JG-XXXX-XXXX-XXXX). Fără ea, gardianul nu se conectează. Valabilă pe 2 calculatoare." }, {
"Instrumento(s) no reconocido(s): ",
"Instrument(e) nerecunoscut(e): " }, {
"\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)",
"\nSigur sunt scrise corect? (ex.: aurul micro este MGC)" }, {
"Voy — le pongo el ATM",
"Mă ocup — pun ATM-ul" }, {
"🛑 CERRAR en todas",
"🛑 ÎNCHIDE în toate" } };

        /// <summary>
        /// Russian table, used when Lang is "RU". Values are returned exactly as stored, whether
        /// written in Cyrillic or in Latin letters. T does not alter or convert the text. Example:
        /// T("Ratio") returns "Коэфф.", and T("Bots") returns "Боты". Keys missing here, such as
        /// "SIEMPRE ACTIVO", come back in Spanish.
        /// </summary>
        private static readonly Dictionary<string, string> RU = new Dictionary<string, string> { {
"VIGILANDO",
"НАБЛЮДАЕТ" }, {
"sin replicar — el tope sigue activo",
"без репликации — лимит работает" }, {
"Cuentas sin cupo hoy",
"Scheta bez kvoty segodnya" }, {
"Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.",
"Eti scheta perestayut poluchat zayavki do perevzvoda. Ostalnye prodolzhayut torgovat." }, {
"Por cuenta y dia",
"Na schet i den" }, {
"Cupo hoy",
"Kvota na segodnya" }, {
"Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.",
"Kontrakty, OTKRYTYE SEGODNYA na etom schete, i dnevnaya kvota, s tipom. Zakrytiya ne schitayutsya. Kogda ona konchitsya, nuzhno nazhat PEREVZVESTI. Kvota odinakova dlya kazhdogo scheta: ee zadaet prop-firma." }, {
"REARMAR TOPE",
"PEREVZVESTI" }, {
"Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.",
"Snova razreshaet otkryvat pozitsii. Limit ostaetsya: eto lish podtverzhdenie, chto vy ego videli." }, {
"TOPE DE CONTRATOS ALCANZADO",
"LIMIT KONTRAKTOV DOSTIGNUT" }, {
"No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.",
"Nichego ne otkroetsya, poka ne perevzvedete. Zakrytie i umenshenie rabotayut." }, {
"Nombre de la cuenta en NinjaTrader.",
"Imya scheta v NinjaTrader." }, {
"MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo.",
"MASTER - schet, kotorym vy torguete sami; VEDOMYE kopiruyut ego. Nazhmite na pilyulyu, chtoby izmenit." }, {
"Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple.",
"Vo skolko raz etot schet umnozhaet to, chto delaet master. 1 = tak zhe, 0,5 = polovina, 3 = vtroe." }, {
"Operaciones completas cerradas hoy en esta cuenta (de plano a plano).",
"Zakrytye segodnya sdelki na etom schete (ot nulya do nulya)." }, {
"Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman.",
"Kontrakty, OTKRYTYE segodnya na etom schete. Zakrytiya ne schitayutsya." }, {
"Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante.",
"Rezultat za segodnya po etomu schetu: realizovannyy plyus plavayushchiy." }, {
"Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion.",
"Pribyl ili ubytok, UZHE ZAFIKSIROVANNYY segodnya. Ne menyaetsya, poka ne zakroete sdelku." }, {
"Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano.",
"Skolko vy vyigryvaete ili teryaete pryamo seychas na otkrytoy pozitsii. Vozvrashchaetsya k nulyu." }, {
"Dinero de la cuenta: el capital de partida mas lo realizado.",
"Dengi na schete: nachalnyy kapital plyus realizovannoe." }, {
"Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo.",
"Kak shel P&L etogo scheta. Nazhmite na liniyu, chtoby otkryt polnuyu istoriyu i skachat ee." }, {
"Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.",
"Zanovo chitaet spisok podklyuchennyh schetov NinjaTrader. Ispolzuyte, esli tolko chto poyavilsya novyy schet." }, {
"Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.",
"Zavershaet dezhurstvo, vzvodit limit zanovo i obnulyaet dnevnoy schet. NE trogaet pozitsii i zayavki." }, {
"Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.",
"Sohranyaet nastroyki i primenyaet ih srazu, bez perezapuska NinjaTrader." }, {
"Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.",
"Otmenyaet VSE zayavki i zakryvaet VSE pozitsii na VSEH schetah. Nuzhny dva klika: pervyy vzvodit, vtoroy strelyaet." }, {
"Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.",
"Vklyuchaet ili vyklyuchaet kopirovanie zayavok na vedomye scheta. Storozha (limit, bez-SL, vratar) rabotayut dazhe pri ostanovke." }, {
"No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido.",
"Nelzya otklyuchit oba tipa kontraktov: torgovat budet nechem. Ostavte hotya by odin vklyuchennym." }, {
"SÍ",
"ДА" }, {
"En uso / tope",
"Занято / лимит" }, {
"Contratos ABIERTOS ahora mismo en esa cuenta y el maximo que puede llevar, con su tipo. El maximo sale del tope de la master multiplicado por el ratio de la cuenta.",
"Kontrakty, OTKRYTYE pryamo seychas na etom schete, i maksimum, kotoryy on mozhet derzhat, s tipom. Maksimum = limit master-scheta, umnozhennyy na ratio scheta." }, {
"He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres.",
"Postavil limit MICRO = {0}, chto ravno {1} mini. Izmenite, esli nuzhno inache." }, {
"Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano.",
"Pri {0} micro ne poluchaetsya dazhe odnogo mini, poetomu MINI ostayutsya zablokirovany. Esli budete torgovat mini, vvedite ih limit vruchnuyu." }, {
"He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres.",
"Postavil limit MINI = {0}, chto ravno {1} micro. Izmenite, esli nuzhno inache." }, {
"Tope de contratos",
"Лимит контрактов" }, {
"Se mide en la master",
"Считается по master-счёту" }, {
"Tope",
"Лимит" }, {
"Contratos",
"Контракты" }, {
"SL emerg.",
"Авар. стоп" }, {
"Todos los instrumentos",
"Все инструменты" }, {
"apagado",
"выкл." }, {
"Actualizando…",
"Обновление…" }, {
"Actualizar ahora",
"Обновить сейчас" }, {
"Cancela al vuelo cualquier entrada manual SIN ATM/stop: imposible abrir una posición desnuda. Los cierres y los bots pasan siempre.",
"Мгновенно отменяет любой ручной вход БЕЗ ATM/стопа: открыть позицию без защиты невозможно. Закрытия и боты проходят всегда." }, {
"Clic: ampliar la gráfica",
"Клик: увеличить график" }, {
"Clic: — → MASTER → esclava → —",
"Клик: — → MASTER → ведомый —" }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MGC o MGC,MES). Vacío = todos. Con filtros que no se pisan, puede convivir con el replicador de BOTS en la MISMA master.",
"Этот репликатор видит ТОЛЬКО заявки по этим инструментам (напр.: MGC или MGC,MES). Пусто = все. Если фильтры не пересекаются, он может работать на ТОМ ЖЕ счёте вместе с репликатором БОТОВ." }, {
"TorbeTro — actualizar",
"TorbeTro — обновление" }, {
"Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?",
"Для обновления нужно ненадолго ЗАКРЫТЬ NinjaTrader; он откроется сам.\n\nПеред этим:\n• закройте позиции или убедитесь, что у ВСЕХ есть стоп на сервере\n• сохраните незаконченное\n\nОбновляем сейчас?" }, {
"Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado.",
"Максимальный убыток, который вы допускаете СЕГОДНЯ на каждом счёте. При достижении: автоматическая ПАНИКА — закрывает заявки и позиции на ВСЕХ счетах.  0 = выкл." }, {
"Reintentar",
"Повторить" }, {
"Rol",
"Роль" }, {
"Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa.",
"Если позиция всё же осталась без стопа (сбой бота, утечка), сам ставит ФИЗИЧЕСКИЙ стоп на сервере на этом расстоянии — защищает даже при выключенном ПК.  0 = только предупреждение." }, {
"Tendencia",
"Тренд" }, {
"Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos.",
"Пока недостаточно точек — оставьте окно хранителя открытым на несколько минут." }, {
"muestras",
"точек" }, {
"⛑️ SL DE EMERGENCIA  (ticks)",
"⛑️ АВАРИЙНЫЙ СТОП  (тики)" }, {
"⬆️ Hay una versión nueva disponible: ",
"⬆️ Доступна новая версия: " }, {
"🎯 INSTRUMENTOS",
"🎯 ИНСТРУМЕНТЫ" }, {
"🚧 PORTERO SIN ATM",
"🚧 КОНТРОЛЬ БЕЗ ATM" }, {
"🛡️ TOPE POR CUENTA  ($)",
"🛡️ ЛИМИТ НА СЧЁТ  ($)" }, {
"Historial de la cuenta",
"История счета" }, {
"Esta sesión",
"Эта сессия" }, {
"Toda su vida",
"Вся жизнь" }, {
"Descargar historial",
"Скачать историю" }, {
"P&L ahora",
"P&L сейчас" }, {
"Mejor momento",
"Лучший момент" }, {
"Peor momento",
"Худший момент" }, {
"Racha máx. en contra",
"Макс. просадка" }, {
"Periodo",
"Период" }, {
"días",
"дней" }, {
"Operaciones hoy",
"Сделок сегодня" }, {
"Contratos hoy",
"Контрактов сегодня" }, {
"MINIS",
"МИНИ" }, {
"MICROS",
"МИКРО" }, {
"1 mini = 10 micros",
"1 мини = 10 микро" }, {
"📏 TOPE DE CONTRATOS",
"📏 ЛИМИТ КОНТРАКТОВ" }, {
"Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado.",
"Kontrakty, kotorye kazhdyy schet mozhet OTKRYT za DEN, po tipu (1 mini = 10 micro). Zakrytiya ne rashoduyut kvotu. Zayavka sverh limita urezaetsya; kogda kvota ischerpana, otkrytie zablokirovano do PEREVZVESTI. Pri sohranenii nedostayushchiy limit zapolnyaetsya sam v svoem pole. 0 = vyklyucheno." }, {
"Todavía no hay historial guardado de esta cuenta.",
"Для этого счета еще нет сохраненной истории." }, {
"No se pudo exportar",
"Не удалось экспортировать" }, {
"Cuenta",
"Счёт" }, {
"Master",
"Master" }, {
"Slave",
"Slave" }, {
"Ratio",
"Коэфф." }, {
"Ops",
"Сделки" }, {
"Cts",
"Контр." }, {
"Total día",
"Итог дня" }, {
"Realizado",
"Реализовано" }, {
"Flotante",
"Плавающий" }, {
"Saldo cuenta",
"Баланс счёта" }, {
"Bots",
"Боты" }, {
"⟳ Refrescar cuentas",
"⟳ Обновить счета" }, {
"Cuentas detectadas",
"Обнаруженные счета" }, {
"● REPLICACIÓN ACTIVA",
"● РЕПЛИКАЦИЯ АКТИВНА" }, {
"■ REPLICACIÓN PARADA",
"■ РЕПЛИКАЦИЯ ОСТАНОВЛЕНА" }, {
"🛑 PÁNICO",
"🛑 ПАНИКА" }, {
"🟠 GUARDIA ACTIVA — TERMINAR",
"🟠 ОХРАНА АКТИВНА — ЗАВЕРШИТЬ" }, {
"🔄 Reset datos",
"🔄 Сброс данных" }, {
"ACTIVADO",
"ВКЛЮЧЕНО" }, {
"VERSIÓN CADUCADA",
"ВЕРСИЯ УСТАРЕЛА" }, {
"PÁNICO EJECUTADO",
"ПАНИКА ВЫПОЛНЕНА" }, {
"todo plano · guardia activa",
"всё закрыто · охрана на посту" }, {
"ESCUDO ACTIVO",
"ЩИТ АКТИВЕН" }, {
"cuentas protegidas",
"счетов под защитой" }, {
"EN GUARDIA",
"НА ПОСТУ" }, {
"sin enganchar — mira el LOG",
"не подключён — смотри ЛОГ" }, {
"PARADO",
"ОСТАНОВЛЕН" }, {
"activa la replicación",
"включи репликацию" }, {
"🟠 TERMINAR\nGUARDIA",
"🟠 СНЯТЬ\nОХРАНУ" }, {
"🛑\nPÁNICO",
"🛑\nПАНИКА" }, {
"¿SEGURO?\nPULSA\nOTRA VEZ",
"УВЕРЕН?\nНАЖМИ\nЕЩЁ РАЗ" }, {
"Tope de pérdida diario: apagado",
"Дневной лимит убытка: выключен" }, {
"Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%",
"Дневной лимит убытка: -{0:0} $ из -{1:0} $ · {2:0}%" }, {
"♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú.",
"♻️ NinjaScript перекомпилирован (F5).\nЭто окно осталось без владельца.\n\nЗакрой его и открой TorbeTro\nзаново из меню." }, {
"⚙️ Ajustes",
"⚙️ Настройки" }, {
"🤖 Estrategias (la aduana)",
"🤖 Стратегии (таможня)" }, {
"📜 Registro (log)",
"📜 Журнал (лог)" }, {
"💼 Cuentas",
"💼 Счета" }, {
"📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil",
"📱 Привязан к Telegram — оповещения и удалённая паника на телефоне" }, {
"🔑 LICENCIA",
"🔑 ЛИЦЕНЗИЯ" }, {
"Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos.",
"Твой ключ подписчика (JG-XXXX-XXXX-XXXX). Без него страж не подключится. Действует на 2 компьютерах." }, {
"Instrumento(s) no reconocido(s): ",
"Нераспознанные инструменты: " }, {
"\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)",
"\nТочно написаны правильно? (напр.: микро-золото — MGC)" }, {
"Voy — le pongo el ATM",
"Сейчас — ставлю ATM" }, {
"🛑 CERRAR en todas",
"🛑 ЗАКРЫТЬ на всех" } };

        /// <summary>
        /// Chinese table, used when Lang is "ZH". Values use full-width punctuation and CJK text,
        /// and they keep the same {n} placeholders as their keys. For example, "{0} 手微型不足一手迷你…"
        /// keeps {0} at the start. Example: T("SÍ") returns "开", and T("Cts") returns "手数". Visible
        /// width differs greatly from the Spanish string, so any layout sized to the Spanish text
        /// gets a different length back.
        /// </summary>
        private static readonly Dictionary<string, string> ZH = new Dictionary<string, string> { {
"VIGILANDO",
"守望中" }, {
"sin replicar — el tope sigue activo",
"未复制 — 上限仍然生效" }, {
"Cuentas sin cupo hoy",
"今日额度用尽的账户" }, {
"Esas cuentas dejan de recibir hasta que rearmes. Las demas siguen operando.",
"这些账户在你重置前不再接收订单。其余账户继续交易。" }, {
"Por cuenta y dia",
"按账户按天" }, {
"Cupo hoy",
"今日额度" }, {
"Contratos que se han ABIERTO HOY en esa cuenta y el cupo del dia, con su tipo. Los cierres no suman. Al agotarlo hay que pulsar REARMAR TOPE. El cupo es el mismo para cada cuenta: lo pone la fondeada.",
"该账户今日开出的合约数与当日额度，并标明类型。平仓不计入。用完后必须点击「重置上限」。每个账户额度相同，由资金方设定。" }, {
"REARMAR TOPE",
"重置上限" }, {
"Vuelve a permitir la apertura de posiciones. El tope sigue puesto: esto solo reconoce que lo has visto.",
"重新允许开仓。上限不变：这只是确认你已看到。" }, {
"TOPE DE CONTRATOS ALCANZADO",
"已达合约上限" }, {
"No se abre nada hasta que rearmes. Cerrar y reducir siguen funcionando.",
"在你重置之前不会开仓。平仓和减仓仍然可用。" }, {
"Nombre de la cuenta en NinjaTrader.",
"NinjaTrader 中的账户名称。" }, {
"MASTER es la cuenta que mandas tu; las ESCLAVAS copian lo que hace. Haz clic en la pildora para cambiarlo.",
"MASTER 是你亲自交易的账户；从账户复制它的操作。点击标签可切换。" }, {
"Cuantas veces se multiplica en esta cuenta lo que hace la master. 1 = lo mismo, 0,5 = la mitad, 3 = el triple.",
"该账户对主账户操作的倍数。1 = 相同，0.5 = 一半，3 = 三倍。" }, {
"Operaciones completas cerradas hoy en esta cuenta (de plano a plano).",
"该账户今日完成的完整交易（从空仓到空仓）。" }, {
"Contratos que has ABIERTO hoy en esta cuenta. Los cierres no suman.",
"该账户今日开出的合约数。平仓不计入。" }, {
"Lo que llevas hoy en esta cuenta: lo realizado mas lo flotante.",
"该账户今日合计：已实现加浮动。" }, {
"Ganancia o perdida YA CERRADA hoy. No se mueve hasta que cierras una operacion.",
"今日已实现的盈亏。在平仓前不会变动。" }, {
"Lo que ganas o pierdes ahora mismo con la posicion abierta. Vuelve a cero al quedar plano.",
"当前持仓的浮动盈亏。平仓后归零。" }, {
"Dinero de la cuenta: el capital de partida mas lo realizado.",
"账户资金：初始资本加已实现盈亏。" }, {
"Como ha ido el P&L de esta cuenta. Haz clic en la linea para abrir el historial completo y descargarlo.",
"该账户的盈亏走势。点击曲线可打开完整历史并下载。" }, {
"Vuelve a leer la lista de cuentas conectadas en NinjaTrader. Uselo si acaba de aparecer una cuenta nueva.",
"重新读取已连接的 NinjaTrader 账户列表。刚出现新账户时使用。" }, {
"Termina la guardia, rearma el tope y pone a cero la contabilidad del dia. NO toca posiciones ni ordenes.",
"结束守护、重新武装上限并清零当日统计。不会触碰持仓或订单。" }, {
"Guarda la configuracion y la aplica al momento, sin reiniciar NinjaTrader.",
"保存设置并立即生效，无需重启 NinjaTrader。" }, {
"Cancela TODAS las ordenes y aplana TODAS las cuentas. Hacen falta dos clics: el primero lo arma, el segundo dispara.",
"取消所有订单并平掉所有账户的持仓。需要点击两次：第一次待命，第二次执行。" }, {
"Enciende o apaga la copia de ordenes a las esclavas. Los vigilantes (tope, sin-SL, portero) siguen trabajando aunque este parada.",
"开启或关闭向从账户复制订单。即使停止，各守卫（上限、无止损、门卫）仍在运行。" }, {
"No puedes apagar los dos tipos de contrato: no se podria operar nada. Deja al menos uno encendido.",
"不能同时关闭两种合约类型，否则将无法交易。请至少保留一种开启。" }, {
"SÍ",
"开" }, {
"En uso / tope",
"已用 / 上限" }, {
"Contratos ABIERTOS ahora mismo en esa cuenta y el maximo que puede llevar, con su tipo. El maximo sale del tope de la master multiplicado por el ratio de la cuenta.",
"该账户当前持有的合约数与允许的最大数量，并标明类型。最大值由主账户上限乘以该账户的比例得出。" }, {
"He puesto el tope de MICROS en {0}, que es el equivalente a {1} minis. Cambialo si no es lo que quieres.",
"已将微型上限设为 {0}，相当于 {1} 手迷你。如需调整请修改。" }, {
"Con {0} micros no sale ni un mini entero, asi que los MINIS quedan bloqueados. Si vas a operar minis, escribe su tope a mano.",
"{0} 手微型不足一手迷你，因此迷你合约被拦截。如要交易迷你，请手动填写其上限。" }, {
"He puesto el tope de MINIS en {0}, que es el equivalente a {1} micros. Cambialo si no es lo que quieres.",
"已将迷你上限设为 {0}，相当于 {1} 手微型。如需调整请修改。" }, {
"Tope de contratos",
"合约上限" }, {
"Se mide en la master",
"以主账户为准" }, {
"Tope",
"上限" }, {
"Contratos",
"合约" }, {
"SL emerg.",
"紧急止损" }, {
"Todos los instrumentos",
"全部品种" }, {
"apagado",
"关闭" }, {
"Actualizando…",
"正在更新…" }, {
"Actualizar ahora",
"立即更新" }, {
"Cancela al vuelo cualquier entrada manual SIN ATM/stop: imposible abrir una posición desnuda. Los cierres y los bots pasan siempre.",
"即时取消任何没有 ATM/止损的手动入场：不可能开出裸仓。平仓和机器人始终放行。" }, {
"Clic: ampliar la gráfica",
"点击：放大图表" }, {
"Clic: — → MASTER → esclava → —",
"点击：— → MASTER → 从账户 —" }, {
"Este replicador SOLO ve órdenes de estos instrumentos (ej.: MGC o MGC,MES). Vacío = todos. Con filtros que no se pisan, puede convivir con el replicador de BOTS en la MISMA master.",
"本复制器只看这些品种的订单（如 MGC 或 MGC,MES）。留空 = 全部。只要过滤器不重叠，就能与机器人复制器共用同一主账户。" }, {
"TorbeTro — actualizar",
"TorbeTro — 更新" }, {
"Para actualizar hay que CERRAR NinjaTrader un momento; se abrira solo al terminar.\n\nAntes de seguir:\n• cierra tus posiciones o asegurate de que TODAS tienen su stop en el servidor\n• guarda lo que tengas a medias\n\n¿Actualizamos ahora?",
"更新需要暂时关闭 NinjaTrader；完成后会自动重开。\n\n继续前请：\n• 平掉持仓，或确认全部持仓已在服务器上挂好止损\n• 保存未完成的内容\n\n现在更新吗？" }, {
"Pérdida máxima que aceptas HOY en cada cuenta. Al tocarla: PÁNICO automático — cierra órdenes y posiciones en TODAS las cuentas.  0 = apagado.",
"你今天在每个账户上能接受的最大亏损。触及时：自动恐慌平仓 — 关闭所有账户的订单与持仓。0 = 关闭。" }, {
"Reintentar",
"重试" }, {
"Rol",
"角色" }, {
"Si aun así una posición se queda sin stop (bot fallido, fuga), planta solo un stop FÍSICO en el servidor a esta distancia — protege incluso con el PC apagado.  0 = solo avisa.",
"如果持仓仍然没有止损（机器人失败、漏掉），它会自己在服务器上挂上这个距离的实体止损 — 即使电脑关机也有保护。0 = 仅提醒。" }, {
"Tendencia",
"趋势" }, {
"Todavía no hay muestras suficientes — deja la ventana del guardián abierta unos minutos.",
"样本还不够 — 请让守护窗口开着几分钟。" }, {
"muestras",
"样本" }, {
"⛑️ SL DE EMERGENCIA  (ticks)",
"⛑️ 紧急止损（点）" }, {
"⬆️ Hay una versión nueva disponible: ",
"⬆️ 有新版本可用：" }, {
"🎯 INSTRUMENTOS",
"🎯 品种" }, {
"🚧 PORTERO SIN ATM",
"🚧 无 ATM 守门员" }, {
"🛡️ TOPE POR CUENTA  ($)",
"🛡️ 单账户上限（$）" }, {
"Historial de la cuenta",
"账户历史" }, {
"Esta sesión",
"本次会话" }, {
"Toda su vida",
"全部历史" }, {
"Descargar historial",
"下载历史" }, {
"P&L ahora",
"当前盈亏" }, {
"Mejor momento",
"最佳时刻" }, {
"Peor momento",
"最差时刻" }, {
"Racha máx. en contra",
"最大回撤" }, {
"Periodo",
"周期" }, {
"días",
"天" }, {
"Operaciones hoy",
"今日交易" }, {
"Contratos hoy",
"今日合约" }, {
"MINIS",
"迷你" }, {
"MICROS",
"微型" }, {
"1 mini = 10 micros",
"1 迷你 = 10 微型" }, {
"📏 TOPE DE CONTRATOS",
"📏 合约上限" }, {
"Contratos que cada cuenta puede ABRIR al DIA, por tipo (1 mini = 10 micros). Los cierres no gastan cupo. Una orden que se pase se recorta; agotado el cupo, abrir queda bloqueado hasta pulsar REARMAR TOPE. Al guardar, el tope que falte se rellena solo y se escribe en su casilla. 0 = apagado.",
"每个账户每天可开仓的合约数，按类型（1迷你=10微型）。平仓不消耗额度。超额订单会被削减；额度用尽后，开仓保持锁定，直到按下重置上限。保存时，缺少的上限会自动填入其框中。0 = 关闭。" }, {
"Todavía no hay historial guardado de esta cuenta.",
"此账户尚无保存的历史。" }, {
"No se pudo exportar",
"导出失败" }, {
"Cuenta",
"账户" }, {
"Master",
"Master" }, {
"Slave",
"Slave" }, {
"Ratio",
"比例" }, {
"Ops",
"笔数" }, {
"Cts",
"手数" }, {
"Total día",
"当日合计" }, {
"Realizado",
"已实现" }, {
"Flotante",
"浮动" }, {
"Saldo cuenta",
"账户余额" }, {
"Bots",
"机器人" }, {
"⟳ Refrescar cuentas",
"⟳ 刷新账户" }, {
"Cuentas detectadas",
"检测到的账户" }, {
"● REPLICACIÓN ACTIVA",
"● 复制运行中" }, {
"■ REPLICACIÓN PARADA",
"■ 复制已停止" }, {
"🛑 PÁNICO",
"🛑 紧急平仓" }, {
"🟠 GUARDIA ACTIVA — TERMINAR",
"🟠 守护运行中 — 结束" }, {
"🔄 Reset datos",
"🔄 重置数据" }, {
"ACTIVADO",
"已启用" }, {
"VERSIÓN CADUCADA",
"版本已过期" }, {
"PÁNICO EJECUTADO",
"紧急平仓已执行" }, {
"todo plano · guardia activa",
"全部平仓 · 守护值守中" }, {
"ESCUDO ACTIVO",
"护盾已启用" }, {
"cuentas protegidas",
"个账户受保护" }, {
"EN GUARDIA",
"守护中" }, {
"sin enganchar — mira el LOG",
"未接入——查看日志" }, {
"PARADO",
"已停止" }, {
"activa la replicación",
"请启用复制" }, {
"🟠 TERMINAR\nGUARDIA",
"🟠 结束\n守护" }, {
"🛑\nPÁNICO",
"🛑\n紧急平仓" }, {
"¿SEGURO?\nPULSA\nOTRA VEZ",
"确定？\n请再\n点一次" }, {
"Tope de pérdida diario: apagado",
"每日亏损上限：关闭" }, {
"Tope de pérdida diario: -{0:0} $ de -{1:0} $ · {2:0}%",
"每日亏损上限：-{0:0} $ / -{1:0} $ · {2:0}%" }, {
"♻️ NinjaScript recompilado (F5).\nEsta ventana quedó huérfana.\n\nCiérrala y abre TorbeTro\nde nuevo desde el menú.",
"♻️ NinjaScript 已重新编译（F5）。\n此窗口已失效。\n\n请关闭它并从菜单\n重新打开 TorbeTro。" }, {
"⚙️ Ajustes",
"⚙️ 设置" }, {
"🤖 Estrategias (la aduana)",
"🤖 策略（关卡）" }, {
"📜 Registro (log)",
"📜 日志" }, {
"💼 Cuentas",
"💼 账户" }, {
"📱 Vinculado a Telegram — alertas y pánico remoto en tu móvil",
"📱 已连接 Telegram——手机接收警报并可远程紧急平仓" }, {
"🔑 LICENCIA",
"🔑 许可证" }, {
"Tu clave de suscriptor (JG-XXXX-XXXX-XXXX). Sin ella el guardián no se engancha. Válida en 2 equipos.",
"你的订阅密钥（JG-XXXX-XXXX-XXXX）。没有它守护程序不会启动。可在 2 台电脑上使用。" }, {
"Instrumento(s) no reconocido(s): ",
"无法识别的品种: " }, {
"\n¿Seguro que están bien escritos? (ej.: el oro micro es MGC)",
"\n确定拼写正确吗？（例如：微型黄金是 MGC）" }, {
"Voy — le pongo el ATM",
"马上——加上ATM" }, {
"🛑 CERRAR en todas",
"🛑 全部平仓" } };

        /// <summary>
        /// Maps each language code to its table; T reads it first. It has ten entries (EN, FR, DE,
        /// IT, PT, PL, SV, RO, RU, ZH), and none for "ES", which T handles before any lookup.
        /// Static field initializers run in textual order, so every table above is already built
        /// when this one is created. If this declaration were moved above them, it would store null
        /// tables, and T would throw NullReferenceException on the second lookup. To add a
        /// language, declare its table above this line and add its uppercase code here. Lang then
        /// selects it.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> DICTS = new Dictionary<string, Dictionary<string, string>> { {
"EN",
EN }, {
"FR",
FR }, {
"DE",
DE }, {
"IT",
IT }, {
"PT",
PT }, {
"PL",
PL }, {
"SV",
SV }, {
"RO",
RO }, {
"RU",
RU }, {
"ZH",
ZH } };
    }
}
