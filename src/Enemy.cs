/*
 * Each hit lowers health; the hit that takes it to zero or below destroys the enemy, scores one
 * and counts toward the wave, whose last kill starts the next.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
   public int Health = 3;

   public void Damage(int amount)
   {
      // Later hits do nothing, so one enemy scores once.
      if(Health <= 0)
         return;

      Health -= amount;

      if(Health > 0)
         return;

      Destroy(gameObject);
      PlayerController.Instance.Score++;
      Settings.EnemiesThisWave++;

      if(Settings.EnemiesThisWave == Settings.EnemiesPerWave)
      {
         Settings.Wave++;
         Settings.EnemiesThisWave = 0;
      }
   }
}
