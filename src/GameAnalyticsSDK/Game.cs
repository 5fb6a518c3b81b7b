/*
 * Holds a game's name, which only the constructor sets; outside code can read it but not change
 * it.
 */
namespace GameAnalyticsSDK
{
    public class Game
    {

        public Game(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
