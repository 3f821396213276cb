using UnityEngine.SceneManagement;
using UnityEngine;

public class AI_BolsaJugador : MonoBehaviour
{
    public string nivel;
    public int emocion;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame. Once three or more emotions are held, the scene named nivel is
        // loaded.
        if (emocion >= 3)
        {
            SceneManager.LoadScene(nivel);
        }
    }
    public void Obteneritem(int item)
    {
        // No upper bound is applied, and a negative item lowers the total.
        emocion += item;
    }

}
