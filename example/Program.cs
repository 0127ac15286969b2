// Plays Unity's part: builds the scene in code, then runs a frame of 0.1 s a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
   static PlayerController player;
   static Text scoreText, waveText;
   static RectTransform bar;
   /// <summary>
   /// Read when Program is first used, before any build or test changes Settings; Build writes
   /// these values back so every build starts alike.
   /// </summary>
   static Dictionary<FieldInfo, object> settings = typeof(Settings).GetFields().ToDictionary(f => f, f => f.GetValue(null));

   public static void Main()
   {
      Build();
      for(string line; (line = Console.ReadLine()) != null;)
         Console.WriteLine(Frame(line));
   }

   public static void Build(string deck = "Pistol1 SMG1 Bomb3 Poison2 Pistol2 SMG2 Bomb1 Poison3 Pistol3 SMG3 Bomb2 Poison1")
   {
      // Clears the scene and input first, so objects from a previous build neither update nor
      // collide.
      Engine.Reset();
      foreach((FieldInfo field, object value) in settings)
         field.SetValue(null, value);
      Camera.main = new GameObject().AddComponent<Camera>();

      GameObject p = new GameObject { tag = "Player" };
      p.AddComponent<Collider2D>();
      player = p.AddComponent<PlayerController>();
      player.Crosshair = new GameObject().transform;
      player.BulletSpawn = p.transform;
      player.menuCanvas = Inactive();
      player.hsCanvas = Inactive();

      GameObject m = new GameObject();
      // Sound is a non-public nested type, so the list is built by reflection to fit the Sounds
      // field.
      Type sound = typeof(SoundManager).GetNestedType("Sound", BindingFlags.NonPublic);
      IList sounds = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(sound));
      foreach(string name in new[] { "Fire", "Hit", "Heal" })
         sounds.Add(Set(Set(Activator.CreateInstance(sound), "Name", name), "SoundClip", new AudioClip { name = name }));
      Set(m.AddComponent<SoundManager>(), "Sounds", sounds).sources = new();
      // Each deck word splits into a name and one trailing digit: Bomb3 gives Name Bomb and Level
      // '3' - '0' = 3, so a level is a single digit.
      player.handManager = Set(m.AddComponent<CardHandManager>(), "deck", Set(m.AddComponent<CardDeckManager>(), "Deck",
         deck.Split(' ').Select(c => new CardDeckManager.Card { Name = c[..^1], Level = c[^1] - '0' }).ToList()));

      // Prefabs stay inactive so the engine neither runs nor collides them; Instantiate gives
      // active copies.
      GameObject fire = Inactive();
      fire.AddComponent<Collider2D>().radius = 1;
      fire.AddComponent<PoisonFire>();
      GameObject bullet = Inactive();
      bullet.AddComponent<Collider2D>().radius = 0.1f;
      bullet.AddComponent<Rigidbody2D>();
      Set(bullet.AddComponent<Bullet>(), "poisonFirePrefab", fire);
      m.AddComponent<WeaponManager>().bulletPrefab = bullet;
      // Tagged so Bullet treats the copies as enemies; Instantiate copies the tag.
      GameObject enemy = Inactive("Enemy");
      enemy.AddComponent<Collider2D>();
      enemy.AddComponent<Enemy>();
      // The spawner sits at the origin, so the first enemy appears at 0,3.
      Set(new GameObject().AddComponent<EnemySpawner>(), "enemyPrefab", enemy);

      GameObject hud = new GameObject();
      Set(hud.AddComponent<ScoreUpdater>(), "ScoreText", scoreText = new GameObject().AddComponent<Text>());
      WaveUpdater wave = Set(hud.AddComponent<WaveUpdater>(), "waveText", waveText = new GameObject().AddComponent<Text>());
      Set(Set(wave, "fullWidth", 100f), "pgBar", (bar = new GameObject().AddComponent<RectTransform>()).gameObject);
   }

   public static string Frame(string line)
   {
      string[] words = line.Split(' ');
      // Any word of the form x,y moves the mouse; with several, the last parsable one wins.
      foreach(string[] xy in words.Select(w => w.Split(',')).Where(xy => xy.Length == 2))
         if(float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
            Input.mouse = new Vector3(x, y);
      // Called every frame, even for an empty line, so keys and the button count as released when
      // a line leaves them out; key names must match KeyCode exactly.
      Input.Set(words.Where(Enum.GetNames<KeyCode>().Contains).Select(Enum.Parse<KeyCode>), words.Contains("click"));
      Engine.Frame(0.1f);

      string status = $"at {Show(player.transform.position)} facing {Show(player.Facing())} health {player.Health} | {scoreText.text} | {waveText.text} bar {bar.sizeDelta.x:0.#} | hand "
         + string.Join(" ", player.handManager.Hand.Select(c => c == null ? "-" : c.Name + c.Level));
      if(player.menuCanvas.activeSelf)
         status += " | menu";
      if(player.hsCanvas.activeSelf)
         status += " | game over";
      return status;
   }

   /// <summary>
   /// Adding 0 turns a rounded -0 into 0, so tiny negative values print as 0.00 rather than -0.00.
   /// </summary>
   static string Show(Vector3 v) => $"{Math.Round(v.x, 2) + 0:F2},{Math.Round(v.y, 2) + 0:F2}";

   static GameObject Inactive(string tag = null)
   {
      GameObject g = new GameObject { tag = tag };
      g.SetActive(false);
      return g;
   }

   //  As Unity's scene loader does.
   static T Set<T>(T target, string field, object value)
   {
      // A missing field makes GetField return null and this line throw; returning the target lets
      // calls nest.
      target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
      return target;
   }
}
