// Plays the Unity player's part: builds the levels and runs their frames.
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Road returns the car's ScoreKeeper; speed is the first argument, or 10, and float.Parse
        // throws on text that is not a number.
        var score = Road(args.Length > 0 ? float.Parse(args[0]) : 10);

        // 64 frames a second, 30 s at most. A piece passing z = 0 within 1 on x hits the car once.
        var hit = new HashSet<GameObject>();
        // Stops after 1920 frames, or as soon as anything calls Application.LoadLevel, which sets
        // loadedLevelName from null.
        for (int frame = 1; frame <= 30 * 64 && Application.loadedLevelName == null; frame++)
        {
            Engine.Step(1f / 64);
            // The prefabs were removed from Objects in Spawner, so only copies in the level whose
            // first component is Movement are found here.
            var pieces = Engine.Objects.Where(o => o.components[0] is Movement).ToList();
            // hit.Add comes last in the condition, so a piece is recorded only once it is in
            // range, and Add returning false on a second try blocks a repeat message.
            foreach (var p in pieces.Where(p => p.transform.position.Z <= 0 && MathF.Abs(p.transform.position.X) < 1 && hit.Add(p)))
                score.gameObject.SendMessage("OnCollisionEnter", new Collision(p));
            if (frame % 64 == 0)
                Console.WriteLine(score.scoretext.text + string.Concat(pieces.Select(p => "\n  " + p.name + " " + p.transform.position)));
        }

        if (Application.loadedLevelName == "0")
        {
            var menu = Menu();
            Engine.Step(1f / 64);
            Console.WriteLine(menu.HighScore.text);
        }
    }

    public static ScoreKeeper Road(float speed)
    {
        var car = new GameObject();
        car.AddComponent<OnCollisionCar3D>();
        var score = car.AddComponent<ScoreKeeper>();
        score.scoretext = new Text();
        Spawner<SpawnOncomingRoad>("Road", "Untagged");
        Spawner<SpawnOncomingCones>("Cones", "Wall");
        Spawner<SpawnOncomingBarrier>("Barrier", "Wall");
        Spawner<SpawnOncomingFence>("Fence", "Wall");
        return score;

        void Spawner<T>(string name, string tag) where T : MonoBehaviour, new()
        {
            // dynamic lets any spawner type take OBJ and destructtime, resolved at run time; a
            // type without them throws.
            dynamic spawner = new GameObject().AddComponent<T>();
            var piece = new GameObject { name = name, tag = tag };
            piece.AddComponent<Movement>().Velocity = new Vector3(0, 0, -speed);
            Engine.Objects.Remove(piece); // A prefab, out of the level
            spawner.OBJ = piece;
            spawner.destructtime = 100 / speed;
        }
    }

    public static ScoreMenu Menu()
    {
        var menu = new GameObject().AddComponent<ScoreMenu>();
        menu.HighScore = new Text();
        return menu;
    }
}
