/*
 * Holds a studio's name, ID and game list, and turns a list of studios, or one studio's games,
 * into arrays of display names. Both static helpers can put "-" first (optional for studios,
 * always for games). They add one more trailing space to each later name than to the one before,
 * so equal names still give distinct strings. A null list yields just ["-"].
 */
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public class Studio
    {

        public Studio(string name, string id, List<Game> games)
        {
            this.Name = name;
            this.ID = id;
            this.Games = games;
        }

        public string Name { get; private set; }
        public string ID { get; private set; }
        public List<Game> Games { get; private set; }

        /// <summary>
        /// Example: two studios both named A give ["-", "A", "A "] when addFirstEmpty is true, and
        /// ["A", "A "] when false. Array position i therefore maps to studios[i - 1] in the first
        /// case and to studios[i] in the second.
        /// </summary>
        public static string[] GetStudioNames(List<Studio> studios, bool addFirstEmpty = true)
		{
		    if (studios == null)
		    {
		        return new[] {"-"};
		    }

		    if (addFirstEmpty)
		    {
		        string[] studioNames = new string[studios.Count + 1];
		        studioNames[0] = "-";
		        string modifier = string.Empty;

		        for (int i = 0; i < studios.Count; i++)
		        {
		            studioNames[i + 1] = studios[i].Name + modifier;
		            modifier += " ";
		        }
		        return studioNames;
		    }
		    else
		    {
		        string[] studioNames = new string[studios.Count];
		        string modifier = string.Empty;

		        for (int i = 0; i < studios.Count; i++)
		        {
		            studioNames[i] = studios[i].Name + modifier;
		            modifier += " ";
		        }
		        return studioNames;
		    }
		}
        
        public static string[] GetGameNames(int index, List<Studio> studios)
        {
            // studios[index] is read with no range check, so index must be valid for the list; a
            // null Games list for that studio also yields just ["-"].
            if (studios == null || studios[index].Games == null)
            {
                return new[] { "-" };
            }

            string[] gameNames = new string[studios[index].Games.Count + 1];
            gameNames[0] = "-";

            string modifier = string.Empty;
            for (int i = 0; i < studios[index].Games.Count; i++)
            {
                gameNames[i + 1] = studios[index].Games[i].Name + modifier;
                modifier += " ";
            }

            return gameNames;
        }
    }
}
