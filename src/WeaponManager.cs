/*
 * Fires bullets from the player's spawn point along its facing, using the weapon most recently set
 * from a card. SetWeapon turns a card name into a type, fire delay and auto-fire and single-use
 * flags. Update then waits until the delay has passed and the mouse is pressed, held for auto-fire
 * and newly pressed otherwise. Each bullet carries the weapon type and level, and single-use
 * weapons call DiscardCurrent after a shot.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour
{
   public enum WeaponType
   {
      None,
      Pistol,
      SMG,
      Bomb,
      Poison,
   }

   static WeaponManager _Instance;
   public static WeaponManager Instance { get { return _Instance; } }

   [SerializeField] public GameObject bulletPrefab;
   /// <summary>
   /// Minimum seconds between shots; timeSinceFire counts up toward it.
   /// </summary>
   float WeaponDelay = 1.0f;
   float timeSinceFire = 0;


   bool autoFire = false;
   bool isSingleUse = false;

   WeaponType currentWeapon = WeaponType.None;
   int currentWeaponLevel = 0;

   public float bulletSpeed = 4.0f;

   // Start is called before the first frame update
   void Start()
   {
      _Instance = this;
   }

   // Update is called once per frame
   void Update()
   {
      timeSinceFire += Time.deltaTime;

      // With no weapon nothing fires, but timeSinceFire keeps growing.
      if(timeSinceFire < WeaponDelay || currentWeapon == WeaponType.None)
         return;

      bool fire = false;

      if(autoFire && Input.GetMouseButton(0))
      {
         fire = true;
      }
      else if(!autoFire && Input.GetMouseButtonDown(0))
      {
         fire = true;
      }

      if(!fire)
         return;

      // Reset only after a shot, so the delay is measured from the last fire.
      timeSinceFire = 0;

      GameObject go = Instantiate(bulletPrefab);
      go.transform.position = PlayerController.Instance.BulletSpawn.position;

      var rb = go.GetComponent<Rigidbody2D>();
      rb.velocity = PlayerController.Instance.Facing() * bulletSpeed;

      SoundManager.Instance.PlaySound("Fire");

      var bullet = go.GetComponent<Bullet>();

      bullet.WeaponLevel = currentWeaponLevel;
      bullet.WeaponType = currentWeapon;

      if(isSingleUse)
      {  
         CardHandManager.Instance.DiscardCurrent();
      }
   }

   public void SetWeapon(WeaponType type, int weaponLevel, bool autoFire, float fireDelay, bool isSingleUse = false)
   {
      currentWeapon = type;
      currentWeaponLevel = weaponLevel;
      this.autoFire = autoFire;
      this.isSingleUse = isSingleUse;

      // Setting timeSinceFire to the delay as well makes a newly chosen weapon ready at once
      // instead of after a full delay.
      WeaponDelay = timeSinceFire = fireDelay;
   }

   internal void SetWeapon(CardDeckManager.Card card)
   {
      WeaponType weaponType;

      bool autoFire = false;
      float fireDelay = 1.0f;
      bool singleUse = false;

      // Names not listed give None, which Update never fires. Example: SMG held down fires every
      // 0.25 s, while Pistol needs a fresh click at least 0.75 s apart.
      switch(card.Name)
      {
         case "Bomb":
            weaponType = WeaponType.Bomb;
            fireDelay = 1.0f;
            singleUse = true;
            break;
         case "Pistol":
            weaponType = WeaponType.Pistol;
            fireDelay = 0.75f;
            break;
         case "SMG":
            weaponType = WeaponType.SMG;
            fireDelay = 0.25f;
            autoFire = true;
            break;
         case "Poison":
            weaponType = WeaponType.Poison;
            fireDelay = 0.01f;
            singleUse = true;
            break;
         default:
            weaponType = WeaponType.None;
            break;
      }

      SetWeapon(weaponType, card.Level, autoFire, fireDelay, singleUse);
   }
}
