/*
 * On touching an object tagged Enemy, a poison bullet drops a copy of its fire prefab where it is,
 * at its own level, and any other bullet damages that enemy by its level; then the bullet is
 * destroyed.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
   public int WeaponLevel = 0;
   public WeaponManager.WeaponType WeaponType = WeaponManager.WeaponType.None;

   [SerializeField] GameObject poisonFirePrefab;

   private void OnTriggerEnter2D( Collider2D collision )
   {
      if(collision.gameObject.tag != "Enemy")
         return;

      if(WeaponType == WeaponManager.WeaponType.Poison)
      {
         GameObject fire = Instantiate(poisonFirePrefab);
         fire.transform.position = transform.position;
         fire.GetComponent<PoisonFire>().Level = WeaponLevel;
      }
      else
      {
         collision.GetComponent<Enemy>().Damage(WeaponLevel);
      }

      Destroy(gameObject);
   }
}
