// Stand-in for the GameFramework library: only the members that LevelDoneAds reads.
namespace GameFramework.GameObjects.Components { }

namespace GameFramework.GameStructure
{
    public class Player
    {
        public int Coins;
    }

    public class GameManager
    {
        public static GameManager Instance = new();
        public Player Player = new();
    }
}

namespace GameFramework.GameStructure.Levels
{
    public class Level
    {
        public int Number;
    }

    public class LevelManager
    {
        public static LevelManager Instance = new();
        public Level Level = new();
    }
}
