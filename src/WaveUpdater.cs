/*
 * Shows the current wave number and stretches a progress bar to the share of this wave's enemies,
 * reading Settings every frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class WaveUpdater : MonoBehaviour
{
   [SerializeField] float fullWidth;
   [SerializeField] Text waveText;
   [SerializeField] GameObject pgBar;

   private void Update()
   {
      // The float cast avoids integer division; 5 of 20 enemies gives 0.25, a bar a quarter of
      // fullWidth.
      float percent = (float)Settings.EnemiesThisWave / Settings.EnemiesPerWave;
      waveText.text = string.Format("Wave: {0}", Settings.Wave);

      RectTransform rt = pgBar.GetComponent<RectTransform>();
      rt.sizeDelta = new Vector2(fullWidth * percent, rt.rect.height);
   }
}
