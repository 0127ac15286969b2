/*
 * Drives the game through Program.Frame with text lines and checks the status line, Settings and
 * live objects. Each test starts with Program.Build, which clears the scene and restores Settings,
 * so changes made in one test don't carry over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
   /// <summary>
   /// Runs the line for the given number of frames, returning only the last status.
   /// </summary>
   static string Run(string line, int frames = 1)
   {
      for(int i = 1; i < frames; i++)
         Program.Frame(line);
      return Program.Frame(line);
   }

   [Fact]
   public void WalksAimsPausesAndOpensTheMenu()
   {
      Program.Build();
      Assert.StartsWith("at 0.05,0.00 facing 0.00,1.00", Run("D 0,5"));
      Settings.MoveModeSetting = Settings.MoveMode.ForwardBackwardStrafe;
      Assert.StartsWith("at 0.10,0.00 facing 1.00,0.00", Run("W 5,0"));
      Assert.EndsWith("| menu", Run("Escape"));
      Assert.False(Cursor.visible);
      Settings.GameIsPaused = true;
      Assert.StartsWith("at 0.10,0.00", Run("W"));
      Assert.True(Cursor.visible);
   }

   [Fact]
   public void DamageAndHealStayWithinBoundsAndPlayOnlyKnownSoundsWhenOn()
   {
      Program.Build();
      Run("");
      PlayerController player = PlayerController.Instance;
      Settings.SoundVolume = 0.5f;
      player.Damage(3);
      player.Heal(5);
      Assert.Equal(10, player.Health);
      SoundManager.Instance.PlaySound("Unknown");
      player.Damage(20);
      Settings.SoundOn = false;
      player.Heal(0);
      Assert.Matches("health 0 .* game over$", Run(""));
      Assert.Equal(new[] { "Hit 0.5", "Heal 0.5", "Hit 0.5" }, SoundManager.Instance.sources.Where(s => s.played).Select(s => s.clip.name + " " + s.volume));
   }

   [Fact]
   public void CardsArmTheirWeaponsAndSingleUseCardsAreSpent()
   {
      // A one-card deck leaves four slots null, shown as '-', and the test expects choosing the
      // empty second slot to fire nothing.
      Program.Build("Pistol1");
      Assert.EndsWith("hand Pistol1 - - - -", Run("Alpha2 click"));
      Assert.Empty(Engine.Live<Bullet>());
      Program.Build();
      // With no enemies spawned the bomb bullet meets nothing and stays live.
      Settings.MaxEnemiesInLevel = 0;
      Run("Alpha3 click");
      Bullet bullet = Assert.Single(Engine.Live<Bullet>());
      Assert.Equal((WeaponManager.WeaponType.Bomb, 3), (bullet.WeaponType, bullet.WeaponLevel));
      Run("", 10);
      // The spent Bomb3 goes to the back of the deck and its slot draws SMG2, the sixth card of
      // the default deck.
      Assert.EndsWith("hand Pistol1 SMG1 SMG2 Poison2 Pistol2", Run("click"));
      Run("");
      Run("Alpha1 click", 10);
      Assert.Equal(2, Engine.Live<Bullet>().Count);
      Run("Alpha2 click", 10);
      Assert.Equal(6, Engine.Live<Bullet>().Count);
   }

   [Fact]
   public void ShotsKillEnemiesAndTheLastKillOfAWaveStartsTheNext()
   {
      Program.Build();
      Settings.EnemiesPerWave = 2;
      Run("Alpha5 click 0,3");
      Assert.Contains("Score: 0 | Wave: 1 bar 0 ", Run("", 8));
      Run("click");
      Assert.Contains("Score: 1 | Wave: 1 bar 50 ", Run("", 8));
      Enemy enemy = Engine.Live<Enemy>()[0];
      // The first call takes a full-health enemy from 3 to 0 and scores; the second returns at the
      // guard. That second kill of EnemiesPerWave 2 starts wave 2 with the count back at 0.
      enemy.Damage(3);
      enemy.Damage(3);
      Assert.Contains("Score: 2 | Wave: 2 bar 0 ", Run(""));
   }

   [Fact]
   public void PoisonShotLeavesAFireThatHurtsEnemiesAndThePlayer()
   {
      Program.Build();
      Run("Alpha4 click 0,3");
      Run("", 10);
      Assert.Equal(1, Engine.Live<Enemy>()[0].Health);
      Assert.Contains("health 8 ", Run("W", 30));
   }
}
