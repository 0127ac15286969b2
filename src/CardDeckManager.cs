/*
 * Works the deck as a queue: Draw takes the front card, or null when empty, and Discard adds to
 * the back, so discards return only after every other card.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardDeckManager : MonoBehaviour
{
   [System.Serializable]
   internal class Card
   {
      public string Name = string.Empty;
      public int Level = 1;
   }

   [SerializeField] List<Card> Deck;

   internal Card Draw()
   {
      if(Deck.Count == 0)
         return null;

      Card card = Deck[0];
      Deck.RemoveAt(0);
      return card;
   }

   internal void Discard(Card card)
   {
      Deck.Add(card);
   }
}
