/*
 * Plays fixed slots of the Sounds array on request: slots 0 to 3 and 7 are played directly, 4 to 6
 * start looping only when not already playing, and StopSounds stops every slot.
 */
using UnityEngine;

public class Soundmanager : MonoBehaviour
{
    /// <summary>
    /// Slot order matters: 0 bandaid, 1 completion, 2 cream, 3 plucker, 4 rub, 5 water, 6 bubble, 7
    /// injection.
    /// </summary>
    public  AudioSource[] Sounds;

    // Start is called before the first frame update
    void Start()
    {

        
    }

    public  void PlaybandaidSound() {

        Sounds[0].Play();
    
    }
    public  void PlayCompletionSound() {

        Sounds[1].Play();
    
    }
    public  void PlayCreamSound()
    {

        Sounds[2].Play();
    
    }
    public  void PlayPluckerSound() {

        Sounds[3].Play();
    
    }
    public  void PlayRubSound()
    {
        // The length guard lets the array end before this slot; the isPlaying check keeps repeated
        // calls from restarting the loop.
        if (Sounds.Length > 4)
        {
            if (!Sounds[4].isPlaying)
            {
                Sounds[4].Play();
                Sounds[4].loop = true;
            }
        }
    }
    public  void PlaywaterSound() {

        if (Sounds.Length > 5)
        {
            if (!Sounds[5].isPlaying)
            {
                Sounds[5].Play();
                Sounds[5].loop = true;
            }
        }
    
    
    }
    public  void PlaybubbleSound() {

        if (Sounds.Length > 6)
        {
            if (!Sounds[6].isPlaying)
            {
                Sounds[6].Play();
                Sounds[6].loop = true;
            }
        }      
    
    }
    public  void PlayinjectionSound() {

        Sounds[7].Play();
    
    }


    public void StopSounds() {

        foreach (AudioSource Audio in Sounds)
        {

            Audio.Stop();
        
        }
    
    
    }
}
