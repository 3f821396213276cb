using System.Collections.Generic;
using UnityEngine;


public class SoundManager : MonoBehaviour
{
    public AudioSource sfx, musica;
    public List<AudioClip> canciones;

    private static SoundManager instancia = null;
    public static SoundManager GetInstancia()
    {
        return instancia;
    }

    void Awake()
    {
        // The first instance is kept across loads. Later ones remove only this component.
        if (instancia == null)
        {
            instancia = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
            Destroy(this);

        // The main camera needs at least two AudioSources: index 0 for music, index 1 for effects.
        sfx = Camera.main.GetComponents<AudioSource>()[1];
        musica = Camera.main.GetComponents<AudioSource>()[0];
    }

    public void TocaCancionDeNivel(int nivel)
    {
        // Level songs play on this object's own AudioSource, not on musica. nivel must be a valid
        // index into canciones.
        GetComponent<AudioSource>().clip = canciones[nivel];
        GetComponent<AudioSource>().Play();
    }

     public void playSFX(AudioClip sonido)
     {
        // The camera's sources go with their scene: take the new main camera's.
        if (sfx == null)
            sfx = Camera.main.GetComponents<AudioSource>()[1];
        sfx.clip = sonido;
        sfx.Play();

     }

    public void playMusic(AudioClip audio)
     {
         if (musica == null)
             musica = Camera.main.GetComponents<AudioSource>()[0];
         musica.clip = audio;
         musica.Play();
     }

     

     

}
