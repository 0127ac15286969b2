/*
 * Holds game-wide options and wave counters as static fields that the player, sound and wave
 * scripts read and write directly.
 */
using UnityEngine;

public static class Settings
{
   //  Gameplay.
   public enum MoveMode
   {
      UpDownLeftRight,
      ForwardBackwardStrafe,
   }
   public static MoveMode MoveModeSetting = MoveMode.UpDownLeftRight;

   public static bool GameIsPaused = false;

   //  Audio Settings

   public static bool MusicOn = true;
   public static bool SoundOn = true;
   public static float MusicVolume = 1.0f;
   public static float SoundVolume = 1.0f;

   public static int EnemiesPerWave = 20;
   public static int MaxEnemiesInLevel = 5;
   public static int Wave = 1;
   /// <summary>
   /// Compared against EnemiesPerWave by WaveUpdater to size its progress bar.
   /// </summary>
   public static int EnemiesThisWave = 0;
}
