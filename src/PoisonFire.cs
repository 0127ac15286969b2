using UnityEngine;

public class PoisonFire : MonoBehaviour
{
   public int Level = 0;

   private void OnTriggerEnter2D( Collider2D collision )
   {
      if(collision.gameObject.tag == "Enemy")
      {
         Enemy enemy = collision.GetComponent<Enemy>();
         enemy.Damage(Level);
      }

      if(collision.gameObject.tag == "Player")
      {
         PlayerController pc = PlayerController.Instance;
         pc.Damage(Level);
      }
   }
}
