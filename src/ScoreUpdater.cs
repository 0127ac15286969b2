/*
 * Writes the player's Score into a UI text every frame, disabling itself if no text is assigned.
 */
using UnityEngine.UI;
using UnityEngine;

public class ScoreUpdater : MonoBehaviour
{
   [SerializeField] Text ScoreText;

   private void Update()
   {
      if(ScoreText == null)
      {
         enabled = false;
         return;
      }

      ScoreText.text = "Score: " + PlayerController.Instance.Score.ToString();
   }
}
