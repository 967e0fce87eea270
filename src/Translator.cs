/*
 * Provides one process-wide table of UI strings for the device language and looks text up in it.
 * The table is filled once, in the private constructor, from Application.systemLanguage, using the
 * same four English keys for every language. The instance is created through the nested holder
 * class on first use of Instance. Translate returns the entry for a key, or the key itself when
 * there is none, and applies an optional text substitution afterward.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sealed, with a private constructor, so Nested.instance is the only instance.
/// </summary>
public sealed class Translator
{
    private Translator()
    {
        // Initialize that shit
        translations = new Dictionary<string, string>();

        // The language is read once, so a language change while the app runs does not reach the
        // shared instance.
        switch (Application.systemLanguage)
        {
            // Each case adds the same four keys, with values written as escaped text for that
            // language.
            case SystemLanguage.Czech:
                // Dictionary.Add throws on a repeated key, so each case may list a key only once.
                translations.Add("Unlock all", "Odemknout v\u0161echno");
                translations.Add("Already purchased?", "U\u017e jste koupili hru?");
                translations.Add("Restore now!", "Obnovte si ji te\u010f!");
                translations.Add("Cannot connect to store.", "K obchodu se nelze p\u0159ipojit");
                break;
            case SystemLanguage.Finnish:
                translations.Add("Unlock all", "Avaa kaikki");
                translations.Add("Already purchased?", "Oletko jo ostanut pelin?");
                translations.Add("Restore now!", "Lataa se nyt!");
                translations.Add("Cannot connect to store.", "Yhteytt\u00e4 ei voitu muodostaa");
                break;
            case SystemLanguage.German:
                translations.Add("Unlock all", "Alle freischalten");
                translations.Add("Already purchased?", "Bereits gekauft?");
                translations.Add("Restore now!", "Jetzt wiederherstellen!");
                translations.Add("Cannot connect to store.", "Verbindung zum Store kann nicht hergestellt werden");
                break;
            case SystemLanguage.Slovak:
                translations.Add("Unlock all", "Odomkn\u00fa\u0165 v\u0161etko");
                translations.Add("Already purchased?", "U\u017e ste k\u00fapili hru?");
                translations.Add("Restore now!", "Obnovte si ju teraz!");
                translations.Add("Cannot connect to store.", "K obchodu sa ned\u00e1 pripoji\u0165");
                break;
            case SystemLanguage.Spanish:
                translations.Add("Unlock all", "Desbloquear todo");
                translations.Add("Already purchased?", "\u00bfYa la hab\u00edas comprado?");
                translations.Add("Restore now!", "\u00a1Rest\u00e1urala!");
                translations.Add("Cannot connect to store.", "No se puede conectar con la tienda");
                break;
            case SystemLanguage.Chinese:
                translations.Add("Unlock all", "\u89e3\u9501\u6240\u6709");
                translations.Add("Already purchased?", "\u5df2\u7ecf\u8d2d\u4e70\uff1f");
                translations.Add("Restore now!", "\u73b0\u5728\u8fd8\u539f\uff01 \u5b8c\u6210");
                translations.Add("Cannot connect to store.", "\u65e0\u6cd5\u8fde\u63a5\u81f3\u5e97\u94fa");
                break;
            case SystemLanguage.Turkish:
                translations.Add("Unlock all", "T\u00fcm\u00fcn\u00fcn kilidini a\u00e7");
                translations.Add("Already purchased?", "Daha \u00f6nce sat\u0131n m\u0131 ald\u0131n\u0131z?");
                translations.Add("Restore now!", "Hemen yeniden y\u00fckleyin!");
                translations.Add("Cannot connect to store.", "Ma\u011fazaya ba\u011flan\u0131lam\u0131yor");
                break;
            case SystemLanguage.Danish:
                translations.Add("Unlock all", "L\u00e5s op for alle");
                translations.Add("Already purchased?", "Allerede k\u00f8bt?");
                translations.Add("Restore now!", "Gendan nu!");
                translations.Add("Cannot connect to store.", "Kan ikke forbinde til butikken");
                break;
            case SystemLanguage.Dutch:
                translations.Add("Unlock all", "Alles ontgrendelen");
                translations.Add("Already purchased?", "Al gekocht?");
                translations.Add("Restore now!", "Nu herstellen!");
                translations.Add("Cannot connect to store.", "Kan geen verbinding maken met de store");
                break;
            case SystemLanguage.French:
                translations.Add("Unlock all", "Tout d\u00e9bloquer");
                translations.Add("Already purchased?", "D\u00e9j\u00e0 achet\u00e9?");
                translations.Add("Restore now!", "R\u00e9initialiser maintenant!");
                translations.Add("Cannot connect to store.", "Connexion \u00e0 la boutique impossible");
                break;
            case SystemLanguage.Italian:
                translations.Add("Unlock all", "Sblocca tutto");
                translations.Add("Already purchased?", "Gi\u00e0 acquistato?");
                translations.Add("Restore now!", "Ripristina!");
                translations.Add("Cannot connect to store.", "Impossibile connettersi al negozio");
                break;
            case SystemLanguage.Portuguese:
                translations.Add("Unlock all", "Desbloquear tudo");
                translations.Add("Already purchased?", "J\u00e1 comprou?");
                translations.Add("Restore now!", "Retome agora!");
                translations.Add("Cannot connect to store.", "N\u00e3o foi poss\u00edvel fazer a conex\u00e3o com a loja");
                break;
            case SystemLanguage.Russian:
                translations.Add("Unlock all", "\u0420\u0430\u0437\u0431\u043b\u043e\u043a\u0438\u0440\u043e\u0432\u0430\u0442\u044c \u0432\u0441\u0435");
                translations.Add("Already purchased?", "\u0423\u0436\u0435 \u043f\u0440\u0438\u043e\u0431\u0440\u0435\u0442\u0435\u043d\u043e?");
                translations.Add("Restore now!", "\u0412\u043e\u0441\u0441\u0442\u0430\u043d\u043e\u0432\u0438\u0442\u044c \u0441\u0435\u0439\u0447\u0430\u0441!");
                translations.Add("Cannot connect to store.", "\u041e\u0442\u0441\u0443\u0442\u0441\u0442\u0432\u0443\u0435\u0442 \u043f\u043e\u0434\u043a\u043b\u044e\u0447\u0435\u043d\u0438\u0435 \u043a \u043c\u0430\u0433\u0430\u0437\u0438\u043d\u0443");
                break;
            case SystemLanguage.Swedish:
                translations.Add("Unlock all", "L\u00e5s upp allihop");
                translations.Add("Already purchased?", "Har du redan k\u00f6pt appen?");
                translations.Add("Restore now!", "H\u00e4mta appen nu!");
                translations.Add("Cannot connect to store.", "Anslutning misslyckades.");
                break;
            case SystemLanguage.Thai:
                translations.Add("Unlock all", "\u0e1b\u0e25\u0e14\u0e25\u0e47\u0e2d\u0e04\u0e17\u0e31\u0e49\u0e07\u0e2b\u0e21\u0e14");
                translations.Add("Already purchased?", "\u0e0b\u0e37\u0e49\u0e2d\u0e41\u0e25\u0e49\u0e27\u0e2b\u0e23\u0e37\u0e2d\u0e44\u0e21\u0e48?");
                translations.Add("Restore now!", "\u0e02\u0e13\u0e30\u0e19\u0e35\u0e49 \u0e01\u0e33\u0e25\u0e31\u0e07\u0e04\u0e37\u0e19\u0e04\u0e48\u0e32\u0e02\u0e49\u0e2d\u0e21\u0e39\u0e25!");
                translations.Add("Cannot connect to store.", "\u0e44\u0e21\u0e48\u0e2a\u0e32\u0e21\u0e32\u0e23\u0e16\u0e40\u0e0a\u0e37\u0e48\u0e2d\u0e21\u0e15\u0e48\u0e2d\u0e44\u0e1b\u0e22\u0e31\u0e07\u0e23\u0e49\u0e32\u0e19\u0e04\u0e49\u0e32\u0e44\u0e14\u0e49");
                break;
            // Languages without their own case get English values, so every language yields the
            // same four keys.
            default:
                translations.Add("Unlock all", "Unlock all");
                translations.Add("Already purchased?", "Already purchased?");
                translations.Add("Restore now!", "Restore now!");
                translations.Add("Cannot connect to store.", "Cannot connect to store");
                break;
        }
    }

    public static Translator Instance
    {
        get
        {
            // The first read of Nested.instance runs its initializer, which builds the table;
            // later reads return the same object.
            return Nested.instance;
        }
    }

    /// <summary>
    /// For example, with German as the system language, Translate("Restore now!") returns "Jetzt
    /// wiederherstellen!" and Translate("Settings") returns "Settings" unchanged.
    /// </summary>
    public string Translate(string key, string placeholder = null, string replace = null)
    {
        // ContainsKey guards the indexer, which would throw for a missing key.
        if (translations.ContainsKey(key))
        {
            // Substitution runs on the translated text, so the placeholder must appear in every
            // language's value. On the default table, Translate("Unlock all", "all", "everything")
            // gives "Unlock everything", but the German "Alle freischalten" has no case-sensitive
            // "all" and comes back unchanged.
            if (placeholder != null)
            {
                // A null replace removes every occurrence of the placeholder.
                return translations[key].Replace(placeholder, replace);
            }
            else
            {
                return translations[key];
            }
        }
        else
        {
            if (placeholder != null)
            {
                return key.Replace(placeholder, replace);
            }

            // Unknown keys pass through, so untranslated text shows as written.
            return key;
        }
    }

    private class Nested
    {
        /// <summary>
        /// The explicit static constructor stops the runtime from running the field initializer
        /// before Nested is first used, so the table is built on the first access to Instance; the
        /// runtime runs this initialization once, even across threads.
        /// </summary>
        static Nested()
        { }
        internal static readonly Translator instance = new Translator();
    }

    /// <summary>
    /// Public and mutable, so other code can add or change entries after construction, and those
    /// changes affect every later Translate call.
    /// </summary>
    public Dictionary<string, string> translations;
}
