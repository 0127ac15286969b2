/*
 * Plays named sound effects through a pool of AudioSources created in Start, taking them in turn
 * so overlapping effects don't cut each other off until the pool wraps. Other scripts call
 * PlaySound through the static Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
   static SoundManager _Instance;

   public static SoundManager Instance { get { return _Instance; } }


   [System.Serializable]
   class Sound
   {
      public string Name = string.Empty;
      public AudioClip SoundClip;
      public float Volume = 1.0f;
   }

   [SerializeField] List<Sound> Sounds;

   int currentSource = 0;

   public List<AudioSource> sources;

   public int numSources = 10;


   // Start is called before the first frame update
   void Start()
   {
      _Instance = this;

      // numSources is read only here, so changing it later doesn't resize the pool.
      for(int i = 0; i < numSources; i++)
      {
         sources.Add(gameObject.AddComponent<AudioSource>());
         sources[i].playOnAwake = false;
      }
   }

   public void PlaySound(string Name)
   {
      if(!Settings.SoundOn)
         return;

      Sound sound = null;

      // First entry with a matching name wins; an unknown name, like SoundOn being false, plays
      // nothing.
      foreach(Sound s in Sounds)
      {
         if(s.Name == Name)
         {
            sound = s;
            break;
         }
      }

      if(sound == null)
      {
         return;
      }

      sources[currentSource].clip = sound.SoundClip;
      sources[currentSource].volume = sound.Volume * Settings.SoundVolume;
      sources[currentSource].loop = false;

      sources[currentSource].Play();
      // Wrapping with modulo reuses the oldest source: with 10 sources, an 11th overlapping sound
      // restarts on the first.
      currentSource++;
      currentSource %= sources.Count;

   }
}
