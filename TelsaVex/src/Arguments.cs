/*
 * Parses command-line tokens into a case-insensitive table of names and values. A switch starts
 * with -, -- or /. Its value comes inline after = or :, or from the next bare token. A switch with
 * neither gets "true". One pending switch name is carried from each token to the next, so how a
 * token is handled depends on the one before it.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace TelsaVex
{
    public class Arguments
    {
        // Variables
        private StringDictionary Parameters;

        // Constructor
        public Arguments(string[] Args)
        {
            //Creation de l'instance en lui attribuant la nouvelle table
            Parameters = new StringDictionary();
            // Spliter splits only at a leading switch marker and at = or :. Remover strips at most
            // one quote, single or double, from each end, so 'abc' becomes abc.
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            // Holds a switch from the previous token that is still waiting for a value, or null
            // when none is pending.
            string Parameter = null;
            if (Args != null)
            {
                string[] Parts;

                // on boucle sur chaque arguments passé au paramètres
                foreach (string Txt in Args)
                {
                    // The limit of 3 keeps any later ":" or "=" inside the value, so "-path=C:\x"
                    // gives "", "path", "C:\x". A token with no leading switch is left whole.
                    Parts = Regex.IsMatch(Txt, @"^(-{1,2}|/)") ? Spliter.Split(Txt, 3) : new[] { Txt };

                    switch (Parts.Length)
                    {
                        // si le parametre n'a pas de valeur
                        case 1:
                            // A bare token is the value of the pending switch, as in "-path"
                            // followed by "C:\x". The first value given for a name wins. With
                            // nothing pending, such as the leading command word, the token is
                            // dropped.
                            if (Parameter != null)
                            {
                                if (!Parameters.ContainsKey(Parameter))
                                {
                                    Parts[0] = Remover.Replace(Parts[0], "$1");
                                    Parameters.Add(Parameter, Parts[0]);
                                }
                                Parameter = null;
                            }
                            break;
                        case 2:
                            // A new switch means the pending one had no value, so the pending one
                            // is stored as "true" before the new one takes its place.
                            if (Parameter != null)
                            {
                                if (!Parameters.ContainsKey(Parameter))
                                    Parameters.Add(Parameter, "true");
                            }
                            Parameter = Parts[1];
                            break;
                        case 3:
                            if (Parameter != null)
                                if (!Parameters.ContainsKey(Parameter))
                                    Parameters.Add(Parameter, "true");
                            Parameter = Parts[1];
                            if (!Parameters.ContainsKey(Parameter))
                            {
                                Parts[2] = Remover.Replace(Parts[2], "$1");
                                Parameters.Add(Parameter, Parts[2]);
                            }
                            Parameter = null;
                            break;

                    }
                }
                // A switch that is the last token has nothing after it to take as a value, so it
                // is also stored as "true".
                if (Parameter != null)
                {
                    if (!Parameters.ContainsKey(Parameter))
                        Parameters.Add(Parameter, "true");
                }

            }
        }

        // Retourne la valeur d'un parametre
        public string this[string Param]
        {
            get
            {
                // StringDictionary lower-cases its keys, so lookup ignores case. It returns null
                // for a name that was never given.
                return Parameters[Param];
            }
        }

        //Retourne le nombre de paramètres trouvés
        public int Count
        {
            get
            {
                return Parameters.Count;
            }
        }
    }
}
