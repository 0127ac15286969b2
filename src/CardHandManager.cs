/*
 * Fills five slots from the deck at Start, leaving null once the deck runs out; PlayCard arms the
 * weapon with a slot's card and remembers that slot, which DiscardCurrent sends back to the deck,
 * refills with a fresh draw and sets the weapon to None.
 */
using UnityEngine;

public class CardHandManager : MonoBehaviour
{
   static CardHandManager _Instance;
   public static CardHandManager Instance { get { return _Instance; } }

   [SerializeField] CardDeckManager deck;

   internal CardDeckManager.Card[] Hand = new CardDeckManager.Card[5];
   int currentCard = -1;

   void Start()
   {
      _Instance = this;

      for(int i = 0; i < Hand.Length; i++)
         Hand[i] = deck.Draw();
   }

   public void PlayCard(int index)
   {
      if(Hand[index] == null)
         return;

      currentCard = index;
      WeaponManager.Instance.SetWeapon(Hand[index]);
   }

   public void DiscardCurrent()
   {
      deck.Discard(Hand[currentCard]);
      Hand[currentCard] = deck.Draw();

      WeaponManager.Instance.SetWeapon(WeaponManager.WeaponType.None, 0, false, 0);
   }
}
