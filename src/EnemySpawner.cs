/*
 * Every frame drops enemies at zero health or below and spawns until MaxEnemiesInLevel remain,
 * each 3 units from the spawner and 137.5 degrees round from the last.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
   [SerializeField] GameObject enemyPrefab;

   List<Enemy> enemies = new List<Enemy>();
   int spawned = 0;

   void Update()
   {
      enemies.RemoveAll(e => e.Health <= 0);

      while(enemies.Count < Settings.MaxEnemiesInLevel)
      {
         GameObject go = Instantiate(enemyPrefab);
         go.transform.position = transform.position + Quaternion.Euler(0, 0, spawned * 137.5f) * new Vector3(0, 3);

         enemies.Add(go.GetComponent<Enemy>());
         spawned++;
      }
   }
}
