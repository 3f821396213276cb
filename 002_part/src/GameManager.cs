/*
 * Stores the first GameManager as instancia. On each scene load it asks SoundManager to play that
 * scene's song and records the index in actualEsceneIndex, so SoundManager's instance must already
 * exist.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public int actualEsceneIndex;
    public static GameManager instancia = null;
    public static GameManager GetInstancia()
    {
        return instancia;
    }

    public void CargarNivel(int nivel)
     {
         SceneManager.LoadScene(nivel);
     }


    void Awake()
    {
        // A later GameManager neither replaces the stored one nor is destroyed.
        if (instancia == null)
            instancia = this;
    }

    private void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // The indices are Prueva 0, Scene02 1, EpicBossFinal 2 and Resultados 3, each an entry of
        // SoundManager.canciones; any other scene changes nothing.
        if(scene.name.Equals("Prueva"))
        {
            SoundManager.GetInstancia().TocaCancionDeNivel (0);
            actualEsceneIndex = 0;
        }

        // This check reads the active scene rather than the scene just loaded.
        if (SceneManager.GetActiveScene().name.Equals("Scene02"))
        {
            SoundManager.GetInstancia().TocaCancionDeNivel (1);
            actualEsceneIndex = 1;
        }

        if (scene.name.Equals("EpicBossFinal"))
        {
            SoundManager.GetInstancia().TocaCancionDeNivel (2);
            actualEsceneIndex = 2;
        }

        if (scene.name.Equals("Resultados"))
        {
            SoundManager.GetInstancia().TocaCancionDeNivel (3);
            actualEsceneIndex = 3;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
