/*
 * Deals Level damage to any collider tagged Enemy or Player that enters its trigger, so it hurts
 * both sides.
 */
using UnityEngine;

public class PoisonFire : MonoBehaviour
{
   public int Level = 0;

   private void OnTriggerEnter2D( Collider2D collision )
   {
      if(collision.gameObject.tag == "Enemy")
      {
         collision.GetComponent<Enemy>().Damage(Level);
      }

      if(collision.gameObject.tag == "Player")
      {
         PlayerController.Instance.Damage(Level);
      }
   }
}
