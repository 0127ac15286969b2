/*
 * Drives the player each frame in a top-down 2D view: turns it to face the mouse, moves it from
 * WASD input, and passes number-key presses to the hand manager as card plays. Other scripts reach
 * it through the static Instance to apply damage and healing and to read its facing. While
 * Settings.GameIsPaused is set, the cursor is released and all input is skipped. Health stays
 * within 0..MaxHealth, and reaching 0 activates hsCanvas.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
   /// <summary>
   /// Set in Start and cleared in OnDestroy, so Instance is null before this Start runs and after
   /// destruction.
   /// </summary>
   static PlayerController _Instance;
   public static PlayerController Instance { get { return _Instance; } }

   [SerializeField] public Transform Crosshair;
   [SerializeField] public Transform BulletSpawn;
   [SerializeField] public CardHandManager handManager;
   [SerializeField] public GameObject menuCanvas;
   [SerializeField] public GameObject hsCanvas;

   public int Health = 10;
   public int MaxHealth = 10;
   public int Score = 0;

   /// <summary>
   /// Z rotation in degrees, recomputed each unpaused frame; Facing() reuses it, so it only changes
   /// while the game runs.
   /// </summary>
   float angle = 0f;
   public float playerMoveSpeed = 0.5f;
   // Start is called before the first frame update

   void Start()
   {
      _Instance = this;
      //  Set the Health at the start.
      Health = MaxHealth;
   }

   // Update is called once per frame
   void Update()
   {
      if(Settings.GameIsPaused)
      {
         Cursor.lockState = CursorLockMode.None;
         Cursor.visible = true;
         return;
      }

      Cursor.lockState = CursorLockMode.Confined;
      Cursor.visible = false;

      // Update Crosshair position.
      Crosshair.position = Input.mousePosition;

      Vector3 ppos = Camera.main.WorldToScreenPoint(transform.position);
      // Atan2 measures from +X, and subtracting 90 aims the object's local up at the mouse.
      // Example: mouse straight to the right gives 0 - 90 = -90, which turns up (0,1) into (1,0).
      angle = Mathf.Atan2(Input.mousePosition.y - ppos.y,
                          Input.mousePosition.x - ppos.x) * Mathf.Rad2Deg - 90;
      transform.rotation = Quaternion.Euler(0, 0, angle);

      float x = 0;
      float y = 0;
      // Returning here skips movement and card input, so the player stands still on any frame
      // Escape is held.
      if(Input.GetKey(KeyCode.Escape))
      {
         menuCanvas.SetActive(true);
         return;
      }
      if(Input.GetKey(KeyCode.W))
         y++;

      if(Input.GetKey(KeyCode.A))
         x--;

      if(Input.GetKey(KeyCode.S))
         y--;

      if(Input.GetKey(KeyCode.D))
         x++;

      Vector3 newPos = new Vector3(x, y);
      // Normalizing keeps diagonal moves as fast as straight ones; with no keys held the zero
      // vector stays zero.
      newPos.Normalize();
      newPos *= playerMoveSpeed * Time.deltaTime;

      if(Settings.MoveModeSetting == Settings.MoveMode.ForwardBackwardStrafe)
      {
         // In this mode the input is rotated by the facing angle, so W moves toward the mouse and
         // A/D strafe sideways.
         newPos = Quaternion.Euler(new Vector3(0, 0, angle)) * newPos;
      }

      transform.Translate(newPos, Space.World);

      int playedCard = GetPlayedCard();

      if(playedCard != -1)
      {
         handManager.PlayCard(playedCard);
      }
   }

   private void OnDestroy()
   {
      _Instance = null;
      Cursor.lockState = CursorLockMode.None;
      Cursor.visible = true;
   }

   public void Damage(int amount)
   {
      Health -= amount;

      //  Set Min value of 0.
      Health = Health < 0 ? 0 : Health;

      SoundManager.Instance.PlaySound("Hit");

      // Health is already clamped, so every hit that leaves it at 0 activates the canvas.
      if(Health == 0)
      {
         
         hsCanvas.SetActive(true);
      }
   }

   public void Heal(int amount)
   {
      Health += amount;

      //  Set Max value.
      Health = Health > MaxHealth ? MaxHealth : Health;

      SoundManager.Instance.PlaySound("Heal");
   }

   /// <summary>
   /// GetKeyDown is true only on the press frame, so holding a key plays one card; if several are
   /// pressed together the lowest key wins, and -1 means none.
   /// </summary>
   int GetPlayedCard()
   {
      if(Input.GetKeyDown(KeyCode.Alpha1))
      {
         return 0;
      }
      if(Input.GetKeyDown(KeyCode.Alpha2))
      {
         return 1;
      }
      if(Input.GetKeyDown(KeyCode.Alpha3))
      {
         return 2;
      }
      if(Input.GetKeyDown(KeyCode.Alpha4))
      {
         return 3;
      }
      if(Input.GetKeyDown(KeyCode.Alpha5))
      {
         return 4;
      }

      return -1;
   }

   /// <summary>
   /// World up rotated by the same angle as the player; bullets use it as their direction.
   /// </summary>
   public Vector3 Facing()
   {
      Vector3 facing = new Vector3(0, 1);
      facing = Quaternion.Euler(0, 0, angle) * facing;
      return facing.normalized;
   }
}
