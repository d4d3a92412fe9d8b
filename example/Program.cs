// Does the engine's part: builds one level, runs its first frame, then plays the commands read from
// standard input and prints the active objects in the scene after each.
using System;
using System.Linq;
using UnityEngine;

new GameObject ("GooglePlayManager").AddComponent<Zenritro_GPGManager> ().unlockAchievementsInThisLevel =
    Enumerable.Range (1, 10).Select (i => i * 5).ToArray ();
var goal = new GameObject ("Goal");
goal.AddComponent<CheckTrigger> ().LevelComplete = new GameObject ("LevelComplete");
var spark = Body ("Spark");
spark.AddComponent<DestroyInSec> ();
var link = new GameObject ("Link") { tag = "Link" };
link.AddComponent<CheckTrigger> ().SparkEffect = spark;
Engine.Advance (0);

for (string line; (line = Console.ReadLine ()) != null;) {
    var words = line.Split (' ');
    if (words[0] == "OnTriggerEnter") goal.SendMessage (words[0], Body (words[1]).AddComponent<Collider> ());
    else if (words[0] == "OnCollisionEnter") link.SendMessage (words[0], new Collision { gameObject = Body (words[1]) });
    else if (words[0] == "wait") Engine.Advance (float.Parse (words[1], System.Globalization.CultureInfo.InvariantCulture));
    else typeof (Zenritro_GPGManager).GetMethod (words[0]).Invoke (null, words.Skip (1).Select (w => (object)int.Parse (w)).ToArray ());
    Console.WriteLine ("Scene: " + string.Join (" ", Engine.Scene.Where (o => o.activeSelf).Select (o => o.name)));
}

// An object kept out of the scene: the prefab, and the bodies that the lines make.
static GameObject Body (string tag) {
    var body = new GameObject (tag) { tag = tag };
    Engine.Scene.Remove (body);
    return body;
}
